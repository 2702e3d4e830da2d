/*
 * Tests the public catalog, company and error helpers against the folder from Ayudas.Instalacion,
 * after opening its first company as a caller would. Lists are compared in file order. Helpers
 * that show message boxes run on an STA thread inside Ayudas.Mensajes, so the boxes get closed and
 * their texts compared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuncionesSDK;
using Xunit;

namespace UtileriaUUID.Tests
{
    /// <summary>The public helpers over the SDK, called as a caller's code calls them.</summary>
    public class PruebasSDK
    {
        [Fact]
        public void LasListasDeCatalogosRecorrenCadaRegistroYFiltran()
        {
            Ayudas.AbreEmpresa(Ayudas.Instalacion());
            // Filtering is on CTIPOPRO01: type 1 gives P1 and P2, type 3 gives S1; the unfiltered
            // lists keep the order of the file.
            Assert.Equal(new[] { "P1", "P2" }, listas.lista_Productos("1"));
            Assert.Equal(new[] { "S1" }, listas.lista_Productos("3"));
            Assert.Equal(new[] { "P1", "S1", "P2" }, listas.todosProductos());
            Assert.Equal(new[] { "A1", "A2" }, listas.todosAlmacenes());
            Assert.Equal(new[] { "C1", "C2" }, listas.lista_Clientes());

            var clientes = new Dictionary<string, string>();
            funcionesGenerales.todosClientes(clientes);
            Assert.Equal(new Dictionary<string, string> { { "C1", "Cliente Uno" }, { "C2", "Cliente Dos" } }, clientes);

            var combo = new ComboBox();
            var conceptos = new Dictionary<string, string>();
            var esperados = new Dictionary<int, string[]>
            {
                { 2, new[] { "FAC", "NCR", "PED", "DEV" } }, { 1, new[] { "FAC", "PED" } },
                { 5, new[] { "FAC", "NCR" } }, { 7, new[] { "NCR" } }
            };
            foreach (var filtro in esperados)
            {
                // The combo and dictionary are reused across filters, so each call must leave only
                // the new filter's rows, with the combo items in the order of the dictionary's
                // values.
                funcionesGenerales.todosConceptos(combo, conceptos, filtro.Key);
                Assert.Equal(filtro.Value, conceptos.Keys);
                Assert.Equal(conceptos.Values, combo.Items.Cast<string>());
            }

            List<string> mensajes = null;
            // An unknown code makes conceptoCFDI show a box, so it runs where Mensajes can close
            // it; only XYZ is expected to show one.
            Ayudas.EnHilo(() => mensajes = Ayudas.Mensajes(() =>
            {
                Assert.True(funcionesGenerales.conceptoCFDI("NCR"));
                Assert.False(funcionesGenerales.conceptoCFDI("PED"));
                Assert.False(funcionesGenerales.conceptoCFDI("XYZ"));
            }));
            Assert.Equal(new[] { "Error en fBuscaConceptoDocto: No existe el concepto de documento." }, mensajes);
        }

        [Fact]
        public void LasListasDeEmpresasDanLosDirectoriosDeTodas()
        {
            string sdk = Ayudas.Instalacion();
            Ayudas.AbreEmpresa(sdk);
            var directorios = new[] { sdk + "/uno", sdk + "/dos" };
            // Both lists give directories rather than names, in the order of empresas.txt.
            Assert.Equal(directorios, SDK.lista_empresas());
            Assert.Equal(directorios, SDK.GetEmpresasAdminPaq());

            // Once the SDK has ended no company can be read, and neither list makes one up.
            SDK.fTerminaSDK();
            Assert.Empty(SDK.lista_empresas());
            Assert.Empty(SDK.GetEmpresasAdminPaq());
        }

        [Fact]
        public void LosErroresDelSDKSeMuestranYElLogSeAcumula()
        {
            Ayudas.AbreEmpresa(Ayudas.Instalacion());
            string texto = null;
            int codigo = -1;
            List<string> mensajes = null;
            Ayudas.EnHilo(() => mensajes = Ayudas.Mensajes(() =>
            {
                // rError gives "" for 0 and shows nothing; for a non-zero code it shows "Error: "
                // with the SDK text, and the two-argument form adds the function name and returns
                // the code.
                Assert.Equal("", SDK.rError(0));
                texto = SDK.rError(SDK.fAbreEmpresa("/no/existe"));
                codigo = SDK.rError("fAbreEmpresa", SDK.fAbreEmpresa("/no/existe"));
            }));
            Assert.Equal("El directorio no corresponde a una empresa.", texto);
            Assert.NotEqual(0, codigo);
            Assert.Equal(new[] { "Error: " + texto, "Error en fAbreEmpresa: " + texto }, mensajes);

            // The log sits in the startup folder, joined here with a backslash; deleting it first
            // lets the line count start from zero.
            string log = Application.StartupPath + @"\SDK_log.txt";
            File.Delete(log);
            var consola = new StringWriter();
            var anterior = Console.Out;
            Console.SetOut(consola);
            try
            {
                SDK.generarLog("primera entrada");
                SDK.generarLog("segunda entrada");
            }
            finally { Console.SetOut(anterior); }
            var lineas = File.ReadAllLines(log);
            // Two entries give seven lines in all, each message at the third line of its block,
            // indexes 2 and 5.
            Assert.Equal(7, lineas.Length);
            Assert.Equal(new[] { "primera entrada", "segunda entrada" }, new[] { lineas[2], lineas[5] });
            // Each call echoes the whole file so far to the console: four lines after the first
            // entry, then all seven after the second.
            Assert.Equal(string.Join(Environment.NewLine, lineas.Take(4).Concat(lineas)) + Environment.NewLine, consola.ToString());
        }
    }
}
