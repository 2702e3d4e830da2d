/*
 * Tests the program's start-up and its small value helpers. The real entry point runs against a
 * registry folder written beforehand, Iniciar SDK is tried on a good folder and on an empty one,
 * and the null and lookup helpers are checked on fixed inputs. The form tests run on an STA thread
 * and close their own forms, so Application.Run can return.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FuncionesSDK;
using Xunit;

namespace UtileriaUUID.Tests
{
    public class PruebasInicio
    {
        [Fact]
        public void ElProgramaAbreLaConexionConLaRutaDelSDKDelRegistro()
        {
            string carpeta = Ayudas.Temporal();
            string mostrada = null;
            Ayudas.EnHilo(() =>
            {
                Ayudas.RegistroSDK(carpeta);
                // The entry point blocks in its message loop; this timer, polling every 100 ms on
                // the same thread, reads the path box once the main form exists and then closes it
                // so the loop ends.
                var reloj = new Timer { Interval = 100 };
                reloj.Tick += (s, e) =>
                {
                    var forma = Application.OpenForms.OfType<frmPrincipal>().FirstOrDefault();
                    // The first ticks can come before the form is open.
                    if (forma == null)
                        return;
                    // Stopped first, so a later tick never touches the closed form.
                    reloj.Stop();
                    mostrada = Ayudas.Control<TextBox>(forma, "txtRutaSDK").Text;
                    forma.Close();
                };
                reloj.Start();
                // Runs the program's entry point as a launch would; it returns only after the
                // timer has closed the form.
                typeof(frmPrincipal).Assembly.EntryPoint.Invoke(null, null);
            });
            // The form must show exactly the folder written to DirectorioBase.
            Assert.Equal(carpeta, mostrada);
        }

        [Fact]
        public void IniciarSDKListaTodasLasEmpresasOMuestraElMensajeDelSDK()
        {
            string sdk = Ayudas.Instalacion(), vacia = Ayudas.Temporal();
            Ayudas.EnHilo(() =>
            {
                Ayudas.RegistroSDK(sdk);
                using (var forma = new frmPrincipal())
                {
                    forma.Show();
                    var empresas = Ayudas.Control<ComboBox>(forma, "cboEmpresas");
                    Assert.Empty(Ayudas.Mensajes(Ayudas.Control<Button>(forma, "btnIniciarSDK").PerformClick));
                    Assert.True(empresas.Enabled);
                    // Each entry is the SDK root joined by "/" with its CRUTADATOS value, and
                    // "dos" is listed though it has no folder.
                    Assert.Equal(new[] { sdk + "/uno", sdk + "/dos" }, empresas.Items.Cast<string>());
                    Assert.Equal(0, empresas.SelectedIndex);
                }
                using (var forma = new frmPrincipal())
                {
                    forma.Show();
                    // The second form is pointed at a folder with no empresas.txt.
                    Ayudas.Control<TextBox>(forma, "txtRutaSDK").Text = vacia;
                    var mensajes = Ayudas.Mensajes(Ayudas.Control<Button>(forma, "btnIniciarSDK").PerformClick);
                    Assert.Equal(new[] { "Error en fSetNombrePAQ: El directorio del SDK no tiene la tabla de empresas (empresas.txt)." }, mensajes);
                    // After the failure the company list stays disabled and the start button stays
                    // enabled, so the user can try again.
                    Assert.False(Ayudas.Control<ComboBox>(forma, "cboEmpresas").Enabled);
                    Assert.True(Ayudas.Control<Button>(forma, "btnIniciarSDK").Enabled);
                }
            });
        }

        [Fact]
        public void LosValoresVaciosSeSustituyenYLasListasSeBuscanPorValorOLlave()
        {
            // txtVacio maps null to "", numVacio maps null or "" to "0", while numVacioObj gives
            // "0" only for null and returns "" unchanged.
            Assert.Equal("", funciones.txtVacio(null));
            Assert.Equal("", funciones.txtVacio(""));
            Assert.Equal("a", funciones.txtVacio("a"));
            Assert.Equal("", funciones.objVacio(null));
            Assert.Equal("12", funciones.objVacio(12));
            Assert.Equal("0", funciones.numVacio(null));
            Assert.Equal("0", funciones.numVacio(""));
            Assert.Equal("5", funciones.numVacio("5"));
            Assert.Equal("0", funciones.numVacioObj(null));
            Assert.Equal("", funciones.numVacioObj(""));
            Assert.Equal("7.5", funciones.numVacioObj(7.5m));

            // Keys are directories and values are names: selecLista looks up a name and returns
            // its key, selecListaValor looks up a key and returns its name.
            var empresas = new Dictionary<string, string> { { "/e/uno", "Uno" }, { "/e/dos", "Dos" } };
            Assert.Equal("/e/dos", listas.selecLista("Dos", empresas));
            Assert.Equal("/e/dos", funcionesGenerales.selecLista("Dos", empresas));
            Assert.Equal("Dos", SDK.selecListaValor("/e/dos", empresas));
            // Null, empty or unknown input gives "" from all three helpers instead of throwing.
            foreach (string ausente in new[] { null, "", "Tres" })
            {
                Assert.Equal("", listas.selecLista(ausente, empresas));
                Assert.Equal("", funcionesGenerales.selecLista(ausente, empresas));
                Assert.Equal("", SDK.selecListaValor(ausente, empresas));
            }
        }
    }
}
