/*
 * Builds lists of codes by walking the product, customer/supplier and warehouse records through
 * the static cursor functions of `SDK`, reading each field into a `StringBuilder` buffer. Each
 * listing moves the cursor to the first record, then advances and rereads until the code comes
 * back empty. All listings share that one cursor, so they should not be interleaved. The remaining
 * helpers turn a dictionary value back into its key, replace null or empty input with "" or "0",
 * and declare two user32 imports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

namespace FuncionesSDK
{
    public static class listas
    {    
        private static int lError;
        private static StringBuilder aValor;
        private static StringBuilder aValor2;

        private static List<string> listaProductos = new List<string>();
        private static List<string> listaAlmacenes = new List<string>();
        /// <summary>
        /// Reads the named field of the product the cursor currently points at into a 255-character
        /// buffer.
        /// </summary>
        public static string leeDatoProducto(string campo)
        {
            StringBuilder Valor = new StringBuilder(255);
            SDK.fLeeDatoProducto(campo, Valor, 255);
            return Valor.ToString();
        }

        /// <summary>
        /// Keeps only products whose `CTIPOPRO01` field equals `num`; for example, "1" keeps only
        /// products of type "1". The local list hides the static field, so each call returns a new
        /// list.
        /// </summary>
        public static List<string> lista_Productos(string num)      //crear listas con los codigos de los productos
        {
            List<string> listaProductos = new List<string>();
            lError = SDK.fPosPrimerProducto();
            string codigos = leeDatoProducto("CCODIGOP01");
            do
            {
                if (leeDatoProducto("CTIPOPRO01").Equals(num))
                {
                    listaProductos.Add(codigos);
                }
                lError = SDK.fPosSiguienteProducto();
                codigos = leeDatoProducto("CCODIGOP01");
            }
            while (codigos !="");
            return listaProductos;
        }

        public static string leeDatoCliente(string campo)
        {
            StringBuilder Valor = new StringBuilder(255);
            SDK.fLeeDatoCteProv(campo, Valor, 255);
            return Valor.ToString();
        }

        /// <summary>
        /// Adds every code, including the first. Because the body of `do` runs before the test, an
        /// empty first code is still added once.
        /// </summary>
        public static List<string> lista_Clientes()         //crear listas con los codigos de los clientes
        {
            List<string> lista_Clientes = new List<string>();
            lError = SDK.fPosPrimerCteProv();
            string codigo = leeDatoCliente("CCODIGOC01");
            do
            {
                lista_Clientes.Add(codigo);
                lError = SDK.fPosSiguienteCteProv();
                codigo = leeDatoCliente("CCODIGOC01");
            }
            while (codigo != "");
            return lista_Clientes;
        }

        /// <summary>
        /// The first code is added before the loop. Inside the loop the cursor advances before
        /// reading, and the `break` fires on an empty code, so the empty value that ends the walk
        /// is never stored. Buffers hold 30, 60 and 10 characters.
        /// </summary>
        public static List<string> todosProductos()                  //para almacenar en una tabla
        {
            listaProductos.Clear();
            aValor = new StringBuilder(30);
            aValor2 = new StringBuilder(60);
            StringBuilder aValor3 = new StringBuilder(10);
            SDK.lError = SDK.fPosPrimerProducto();
            SDK.lError = SDK.fLeeDatoProducto("CCODIGOP01", aValor, 30);
            SDK.lError = SDK.fLeeDatoProducto("CNOMBREP01", aValor2, 60);
            listaProductos.Add(aValor.ToString());
            do
            {
                SDK.lError = SDK.fPosSiguienteProducto();
                SDK.lError = SDK.fLeeDatoProducto("CCODIGOP01", aValor, 30);
                SDK.lError = SDK.fLeeDatoProducto("CNOMBREP01", aValor2, 60);
                SDK.lError = SDK.fLeeDatoProducto("CCONTROL01", aValor3, 10);
                if (aValor.ToString() == "")
                    break;
                listaProductos.Add(aValor.ToString());
            } while (aValor.ToString() != "");
            return listaProductos;
        }
        public static List<string> todosAlmacenes()            //para almacenar en una lista
        {
            listaAlmacenes.Clear();
            aValor = new StringBuilder(30);
            aValor2 = new StringBuilder(60);
            SDK.lError = SDK.fPosPrimerAlmacen();
            SDK.lError = SDK.fLeeDatoAlmacen("CCODIGOALMACEN", aValor, 30);
            SDK.lError = SDK.fLeeDatoAlmacen("CNOMBREALMACEN", aValor2, 60);
            listaAlmacenes.Add(aValor.ToString());
            do            
            {                
                SDK.lError = SDK.fPosSiguienteAlmacen();
                SDK.lError = SDK.fLeeDatoAlmacen("CCODIGOALMACEN", aValor, 30);
                SDK.lError = SDK.fLeeDatoAlmacen("CNOMBREALMACEN", aValor2, 60);
                if (aValor.ToString() == "")
                    break;
                listaAlmacenes.Add(aValor.ToString());
            } while (aValor.ToString() != "");
            return listaAlmacenes;
        }
        /// <summary>
        /// Reverse lookup that returns the key of the first entry, in enumeration order, whose
        /// value equals `valorLista`. For example, {"A":"Uno"} with "Uno" gives "A"; no match gives
        /// `string.Empty`.
        /// </summary>
        public static string selecLista (string valorLista, Dictionary<string, string> diccionario)
        {
            string valor = string.Empty;
            foreach (var opcion in diccionario)
            {
                if (opcion.Value == valorLista)
                {
                    valor = opcion.Key;
                    break;
                }
            }
            return valor;
        }
    }
    public static class funciones  //funciones que se usan en repetidas ocasiones
    {
        /// <summary>
        /// P/Invoke declarations for the Win32 `ReleaseCapture` and `SendMessage` functions.
        /// </summary>
        [DllImport("user32.DLL", EntryPoint = "ReleaseCapture")]
        public extern static void ReleaseCapture();
        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        public extern static void SendMessage(System.IntPtr hWnd, int wMsg, int wParam, int lParam);
        public static string txtVacio(string dato)
        {
            if (dato == null)
                return "";
            else
                return dato;
        }
        public static string objVacio(object dato)
        {
            if (dato != null)
                return dato.ToString();
            else
                return "";
        }

        /// <summary>
        /// Maps both null and "" to "0" and leaves any other text unchanged; for example, "12"
        /// stays "12".
        /// </summary>
        public static string numVacio(string dato)
        {
            if (dato == null || dato.Equals(""))
                return "0";
            else
                return dato;
        }
        /// <summary>
        /// Unlike `numVacio`, a non-null object whose `ToString` gives "" yields "" rather than
        /// "0".
        /// </summary>
        public static string numVacioObj(object dato)
        {
            if (dato!=null)
                return dato.ToString();
            else
                return "0";
        }
    }
}
