/*
 * Shared test helpers: they give the test run a private registry folder, run form code on an STA
 * thread while a WinForms timer closes and records message boxes, and lay out an SDK folder of
 * text tables plus a SQLite Secudoc.db for the program to read. RegistroSDK must run before a
 * frmPrincipal is built so the form finds the folder. AbreEmpresa, or the forms' own buttons, must
 * start the SDK before any catalog call. Private members of the forms are reached by reflection,
 * all with one set of binding flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using FuncionesSDK;
using Microsoft.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UtileriaUUID.Tests
{
    /// <summary>What the tests share: a UI thread, message boxes, the registry, private members.</summary>
    static class Ayudas
    {
        /// <summary>
        /// Covers private instance and static members, so every reflective lookup below uses the
        /// same flags.
        /// </summary>
        const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Runs once, on first use of Ayudas, so the variable is set before RegistroSDK touches
        /// Registry.LocalMachine and the run starts from an empty registry folder.
        /// </summary>
        static Ayudas()
        {
            // Mono keeps HKLM under this folder; the test run owns it.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Temporal());
        }

        /// <summary>
        /// Each call makes a new, empty folder named with a GUID in "N" form, so separate calls get
        /// separate folders and tests share no data.
        /// </summary>
        public static string Temporal()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "utileriauuid-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        /// <summary>Runs the forms' code on a thread of its own, as a program's UI thread.</summary>
        public static void EnHilo(Action accion)
        {
            Exception error = null;
            // An exception left unhandled on a worker thread would end the process, so the lambda
            // keeps it to be raised again on the caller's thread after Join.
            var hilo = new Thread(() => { try { accion(); } catch (Exception e) { error = e; } });
            // WinForms controls and message boxes need a single-threaded apartment.
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            hilo.Join();
            // Wrapping rather than rethrowing e keeps its original stack trace inside
            // InnerException.
            if (error != null)
                throw new TargetInvocationException(error);
        }

        /// <summary>Closes each message box that accion shows and returns their texts.</summary>
        public static List<string> Mensajes(Action accion)
        {
            var textos = new List<string>();
            // A WinForms timer ticks on the thread that made it, and only while that thread pumps
            // messages, which a modal message box inside accion does; every 50 ms it sweeps the
            // open forms.
            var reloj = new System.Windows.Forms.Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                // ToList copies the matches first, because Close removes a form from
                // Application.OpenForms while it is being enumerated.
                foreach (Form caja in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Each text is read before its box closes, and boxes are modal, so the list
                    // keeps the order in which they appeared.
                    textos.Add((string)caja.GetType().GetField("msgbox_text", Privado).GetValue(caja));
                    caja.Close();
                }
            };
            reloj.Start();
            // The timer stops even when accion throws, so no later tick closes a box that belongs
            // to another call.
            try { accion(); }
            finally { reloj.Stop(); }
            return textos;
        }

        /// <summary>Writes the SDK folder where frmPrincipal.rutaSDK reads it, under the key that
        /// the form itself builds.</summary>
        public static void RegistroSDK(string carpeta)
        {
            // Only the side effects of building one real form are wanted here, so a
            // NullReferenceException from that is ignored.
            try { new frmPrincipal().Dispose(); } catch (NullReferenceException) { }
            // No constructor runs on this second instance, and GC.SuppressFinalize keeps the
            // finalizer from running on the half-built object.
            object forma = FormatterServices.GetUninitializedObject(typeof(frmPrincipal));
            GC.SuppressFinalize(forma);
            // Anything rutaSDK throws arrives wrapped in TargetInvocationException and is ignored;
            // only the value it leaves in szRegKeySistema is used next.
            try { Invoca(forma, "rutaSDK"); } catch (TargetInvocationException) { }
            string llave = (string)typeof(frmPrincipal).GetField("szRegKeySistema", Privado).GetValue(forma);
            // CreateSubKey opens the key if it already exists, so a later call with another folder
            // overwrites DirectorioBase.
            using (var clave = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(llave))
                clave.SetValue("DirectorioBase", carpeta);
        }

        /// <summary>Writes an SDK folder of the stand-in with two companies; the first, "uno",
        /// holds concepts, clients, products, warehouses, documents and a Secudoc.db.</summary>
        public static string Instalacion()
        {
            // empresas.txt lists two companies with relative data folders, but only "uno" gets
            // tables; no folder is ever made for "dos".
            string sdk = Temporal(), uno = Path.Combine(sdk, "uno");
            Tabla(sdk, "empresas.txt", "CNOMBREEMPRESA|CRUTADATOS", "Empresa Uno|uno", "Empresa Dos|dos");
            // FAC and NCR have CESCFD 1, PED and DEV have 0; CNATURAL01 is 0 for FAC and PED and 1
            // for NCR and DEV.
            Tabla(uno, "conceptos.txt", "CIDCONCE01|CCODIGOC01|CNOMBREC01|CESCFD|CNATURAL01",
                "1|FAC|Factura|1|0", "2|NCR|Nota de crédito|1|1", "3|PED|Pedido|0|0", "4|DEV|Devolución|0|1");
            Tabla(uno, "clientes.txt", "CCODIGOC01|CRAZONSO01", "C1|Cliente Uno", "C2|Cliente Dos");
            Tabla(uno, "productos.txt", "CCODIGOP01|CNOMBREP01|CTIPOPRO01|CCONTROL01",
                "P1|Producto uno, caja con 12 piezas|1|0", "S1|Servicio uno|3|0", "P2|Producto dos|1|0");
            Tabla(uno, "almacenes.txt", "CCODIGOALMACEN|CNOMBREALMACEN", "A1|Almacén uno de la planta norte", "A2|Almacén dos");
            // Documents 1 and 4 already carry U-1 and U-3, while 2, 3 and 5 have no UUID; U-2 and
            // U-5 below share serie, folio and total with documents 2 and 3.
            Tabla(uno, "documentos.txt", "CIDDOCUMENTO|CCODIGOCONCEPTO|CCODIGOCLIENTE|CFECHA|CSERIEDO01|CFOLIO|CTOTAL|CUUID",
                "1|FAC|C1|03/01/2023|A|1.00|100.00|U-1", "2|FAC|C1|03/02/2023|A|2.00|200.00|",
                "3|NCR|C2|03/03/2023|B|5.00|50.00|", "4|FAC|C2|03/04/2023|A|3.00|300.00|U-3",
                "5|PED|C2|03/05/2023|C|7.00|70.00|");
            // Holds the same text the cancellation test types as the CSD password; a different
            // password there gets error 9.
            File.WriteAllText(Path.Combine(uno, "csd.txt"), "secreto\n");
            // U-1 and U-3 already appear in documentos.txt, so the cancellation grid is expected
            // to list only U-2, U-4 and U-5.
            Estampado(uno, 1, "U-1", "A", "1", "100.00");
            Estampado(uno, 2, "U-2", "A", "2", "200.00");
            Estampado(uno, 3, "U-3", "A", "3", "300.00");
            Estampado(uno, 4, "U-4", "C", "7", "2000.00");
            Estampado(uno, 5, "U-5", "B", "5", "50.00");
            // registered before 2022-01-19: not read
            Estampado(uno, 6, "U-0", "A", "2", "200.00", 44000);
            return sdk;
        }

        /// <summary>
        /// Writes a pipe-separated table with its header first; the folder is created if missing,
        /// and an existing file is replaced.
        /// </summary>
        public static void Tabla(string carpeta, string archivo, params string[] lineas)
        {
            Directory.CreateDirectory(carpeta);
            File.WriteAllLines(Path.Combine(carpeta, archivo), lineas);
        }

        /// <summary>Adds a stamped CFDI to the company's Secudoc.db through a connection of its own, as the
        /// system that stamps CFDIs writes it.</summary>
        public static void Estampado(string empresa, int id, string uuid, string serie, string folio, string total, double registro = 45000)
        {
            // Pooling=False makes Dispose close the file for real, so the program under test sees
            // the row and no handle stays open on Secudoc.db.
            using (var conexion = new SqliteConnection("Data Source=" + Path.Combine(empresa, "Secudoc.db") + ";Pooling=False"))
            {
                conexion.Open();
                var orden = conexion.CreateCommand();
                // The table is created on the first call for a folder; ID is the primary key, so
                // reusing an id for the same company fails on insert.
                orden.CommandText = "CREATE TABLE IF NOT EXISTS DOCUMENTS (ID INTEGER PRIMARY KEY, blobDocument BLOB, stampUUID TEXT, certID TEXT, dateREGISTRATION REAL);"
                    + "INSERT INTO DOCUMENTS VALUES ($id, $xml, $uuid, '30001000000500000001', $registro)";
                orden.Parameters.AddWithValue("$id", id);
                // Serie, folio and total go into the Comprobante attributes; date, receptor and
                // certID are the same for every row.
                orden.Parameters.AddWithValue("$xml", Encoding.UTF8.GetBytes("<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" Serie=\"" + serie
                    + "\" Folio=\"" + folio + "\" Total=\"" + total + "\" Fecha=\"2023-03-01T10:00:00\" TipoDeComprobante=\"I\">"
                    + "<cfdi:Receptor Rfc=\"XAXX010101000\" Nombre=\"CLIENTE\"/></cfdi:Comprobante>"));
                orden.Parameters.AddWithValue("$uuid", uuid);
                orden.Parameters.AddWithValue("$registro", registro);
                orden.ExecuteNonQuery();
            }
        }

        /// <summary>Starts the SDK in the folder and opens its first company, as a caller of the
        /// public helpers does.</summary>
        public static string AbreEmpresa(string sdk)
        {
            // The working directory is moved to the SDK folder before the SDK starts; both calls
            // must return 0, and any other code fails the test at once.
            SDK.SetCurrentDirectory(sdk);
            Xunit.Assert.Equal(0, SDK.fSetNombrePAQ(""));
            Xunit.Assert.Equal(0, SDK.fAbreEmpresa(Path.Combine(sdk, "uno")));
            return Path.Combine(sdk, "uno");
        }

        public static T Control<T>(Form forma, string nombre) where T : Control
        {
            // Nested controls are searched too; Single throws when no control, or more than one,
            // has that name.
            return (T)forma.Controls.Find(nombre, true).Single();
        }

        public static object Invoca(object objeto, string metodo, params object[] argumentos)
        {
            // GetMethod gives null for an unknown name, so Invoke then throws
            // NullReferenceException; exceptions from the method itself arrive wrapped in
            // TargetInvocationException.
            return objeto.GetType().GetMethod(metodo, Privado).Invoke(objeto, argumentos);
        }
    }
}
