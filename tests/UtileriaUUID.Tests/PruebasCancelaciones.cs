/*
 * UI tests for the cancellation screen. Each one writes a fresh SDK folder, points the registry at
 * it and clicks through the main form on an STA thread to open frmCancelaciones, then checks its
 * grids, concept list and message boxes. Ingresa owns both forms and disposes them after the test
 * body, even when it fails. Private methods are called directly where a button click would stop at
 * the licence check.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FuncionesSDK;
using Xunit;

namespace UtileriaUUID.Tests
{
    /// <summary>The cancellation screen, reached as its user reaches it: Iniciar SDK, Ingresar.</summary>
    public class PruebasCancelaciones
    {
        /// <summary>
        /// The registry is written before the main form is built so its path box already holds sdk;
        /// both clicks must show no message box, and exactly one frmCancelaciones must be open
        /// afterwards, or Single fails.
        /// </summary>
        static void Ingresa(string sdk, Action<frmCancelaciones> prueba)
        {
            Ayudas.EnHilo(() =>
            {
                Ayudas.RegistroSDK(sdk);
                var principal = new frmPrincipal();
                principal.Show();
                Assert.Empty(Ayudas.Mensajes(() =>
                {
                    Ayudas.Control<Button>(principal, "btnIniciarSDK").PerformClick();
                    Ayudas.Control<Button>(principal, "btnIngresar").PerformClick();
                }));
                var cancelaciones = Application.OpenForms.OfType<frmCancelaciones>().Single();
                try { prueba(cancelaciones); }
                finally
                {
                    // Disposal runs even when an assertion fails, so no window stays in
                    // Application.OpenForms.
                    cancelaciones.Dispose();
                    principal.Dispose();
                }
            });
        }

        /// <summary>
        /// Each row becomes its cell values joined by "|", with a null cell as an empty field; a
        /// row U-2, XAXX010101000, A, 2, 200.00 with an empty status reads
        /// "U-2|XAXX010101000|A|2|200.00|".
        /// </summary>
        static string[] Filas(Form forma, string tabla)
        {
            return Ayudas.Control<DataGridView>(forma, tabla).Rows.Cast<DataGridViewRow>()
                .Select(fila => string.Join("|", fila.Cells.Cast<DataGridViewCell>().Select(celda => celda.Value))).ToArray();
        }

        static string[] Conceptos(Form forma)
        {
            // The cast to string fails if the combo holds anything other than plain strings.
            return Ayudas.Control<ComboBox>(forma, "cbConcepto").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void IngresarMuestraLosUUIDQueElSistemaNoTieneYSusDocumentosSinUUID()
        {
            Ingresa(Ayudas.Instalacion(), cancelaciones =>
            {
                // Only the concepts with CESCFD 1 are expected; PED and DEV are absent.
                Assert.Equal(new[] { "Factura", "Nota de crédito" }, Conceptos(cancelaciones));
                // U-1 and U-3, already in documentos.txt, and U-0, registered too early, are
                // absent; the empty last column is the status that a cancellation fills.
                Assert.Equal(new[] { "U-2|XAXX010101000|A|2|200.00|", "U-4|XAXX010101000|C|7|2000.00|", "U-5|XAXX010101000|B|5|50.00|" },
                    Filas(cancelaciones, "dgvUUID"));
                // The last two fields match the Secudoc.db ID and the CIDDOCUMENTO of each pair:
                // U-5 is row 5 in Secudoc.db and document 3.
                Assert.Equal(new[] { "U-2|A|2|200.00|Factura|A|2|200.00|2|2", "U-5|B|5|50.00|Nota de crédito|B|5|50.00|5|3" },
                    Filas(cancelaciones, "dgvRelaciones"));
            });
        }

        [Fact]
        public void CancelarPideConceptoYContrasenaYPasaPorLaLicencia()
        {
            Ingresa(Ayudas.Instalacion(), cancelaciones =>
            {
                var cancelar = Ayudas.Control<Button>(cancelaciones, "btnCancelar");
                var contrasena = Ayudas.Control<TextBox>(cancelaciones, "txtContrasenaCan");
                var uuids = Ayudas.Control<DataGridView>(cancelaciones, "dgvUUID");
                // The concept check comes before the password check: with neither set, only the
                // concept message appears.
                Assert.Equal(new[] { "Selecciona un concepto para realizar la cancelación." }, Ayudas.Mensajes(cancelar.PerformClick));
                Ayudas.Control<ComboBox>(cancelaciones, "cbConcepto").SelectedIndex = 0;
                Assert.Equal(new[] { "Captura la contraseña del CSD para realizar la cancelación." }, Ayudas.Mensajes(cancelar.PerformClick));

                contrasena.Text = "secreto";
                // With a password and every row selected, the click stops at the licence check and
                // shows only its error.
                uuids.SelectAll();
                Assert.Equal(new[] { "Error en fInicializaLicenseInfo: No hay una licencia válida del sistema para esta operación." },
                    Ayudas.Mensajes(cancelar.PerformClick));
                // No status cell is filled after that error, so the licence check runs before any
                // cancellation.
                Assert.All(Filas(cancelaciones, "dgvUUID"), fila => Assert.EndsWith("|", fila));

                // behind the licence check
                Assert.Empty(Ayudas.Mensajes(() => Ayudas.Invoca(cancelaciones, "fCancelarSeleccionados")));
                // Statuses are read from column 5 and compared as written, trailing spaces
                // included; U-4 is expected to come back as still in process.
                Assert.Equal(new[] { "Cancelado sin aceptación ", "Cancelación en proceso", "Cancelado sin aceptación " },
                    uuids.Rows.Cast<DataGridViewRow>().Select(fila => fila.Cells[5].Value));

                // A wrong password with one row selected yields SDK error 9 in a single message
                // box.
                contrasena.Text = "otra";
                uuids.ClearSelection();
                uuids.Rows[0].Selected = true;
                Assert.Equal(new[] { "9 - La contraseña del certificado de sello digital (CSD) es incorrecta." },
                    Ayudas.Mensajes(() => Ayudas.Invoca(cancelaciones, "fCancelarSeleccionados")));
            });
        }

        [Fact]
        public void ActualizarReleeLosDatosSinRepetirConceptos()
        {
            string sdk = Ayudas.Instalacion();
            Ingresa(sdk, cancelaciones =>
            {
                // A row is added to Secudoc.db while the screen is open, so only the refresh
                // button can bring it in.
                Ayudas.Estampado(Path.Combine(sdk, "uno"), 7, "U-7", "D", "8", "10.00");
                Assert.Empty(Ayudas.Mensajes(Ayudas.Control<Button>(cancelaciones, "btnActualizar1").PerformClick));
                Assert.Contains("U-7|XAXX010101000|D|8|10.00|", Filas(cancelaciones, "dgvUUID"));

                // U-8 shares serie, folio and total with U-2, so it is expected to pair with
                // document 2 as well.
                Ayudas.Estampado(Path.Combine(sdk, "uno"), 8, "U-8", "A", "2", "200.00");
                // The second refresh button is reached on the second tab.
                Ayudas.Control<TabControl>(cancelaciones, "tabUtileria").SelectedIndex = 1;
                Assert.Empty(Ayudas.Mensajes(Ayudas.Control<Button>(cancelaciones, "btnActualizar2").PerformClick));
                Assert.Contains("U-8|A|2|200.00|Factura|A|2|200.00|8|2", Filas(cancelaciones, "dgvRelaciones"));
                // After two refreshes the combo still holds two entries, so reloading must clear
                // it before filling it again.
                Assert.Equal(new[] { "Factura", "Nota de crédito" }, Conceptos(cancelaciones));
            });
        }

        [Fact]
        public void CerrarLaPantallaCierraLaEmpresaYTerminaElSDK()
        {
            Ingresa(Ayudas.Instalacion(), cancelaciones =>
            {
                // A zero return shows concepts can still be read while the screen is up; after
                // Close both calls must fail, so closing has to close the company and end the SDK.
                Assert.Equal(0, SDK.fPosPrimerConceptoDocto());
                cancelaciones.Close();
                int empresa = 0;
                Assert.NotEqual(0, SDK.fPosPrimerConceptoDocto());
                Assert.NotEqual(0, SDK.fPosPrimerEmpresa(ref empresa, new StringBuilder(255), new StringBuilder(255)));
                // Closing the cancellation screen is expected to close the main form too.
                Assert.Empty(Application.OpenForms.Cast<Form>());
            });
        }
    }
}
