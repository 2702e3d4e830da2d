using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using FuncionesSDK;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UtileriaUUID.Tests
{
    /// <summary>What the tests share: a UI thread, message boxes, the registry, private members.</summary>
    static class Ayudas
    {
        const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static Ayudas()
        {
            // Mono keeps HKLM under this folder; the test run owns it.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Temporal());
        }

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
            var hilo = new Thread(() => { try { accion(); } catch (Exception e) { error = e; } });
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            hilo.Join();
            if (error != null)
                throw new TargetInvocationException(error);
        }

        /// <summary>Closes each message box that accion shows and returns their texts.</summary>
        public static List<string> Mensajes(Action accion)
        {
            var textos = new List<string>();
            var reloj = new System.Windows.Forms.Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                foreach (Form caja in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    textos.Add((string)caja.GetType().GetField("msgbox_text", Privado).GetValue(caja));
                    caja.Close();
                }
            };
            reloj.Start();
            try { accion(); }
            finally { reloj.Stop(); }
            return textos;
        }

        /// <summary>Writes the SDK folder where frmPrincipal.rutaSDK reads it, under the key that
        /// the form itself builds.</summary>
        public static void RegistroSDK(string carpeta)
        {
            try { new frmPrincipal().Dispose(); } catch (NullReferenceException) { }
            object forma = FormatterServices.GetUninitializedObject(typeof(frmPrincipal));
            GC.SuppressFinalize(forma);
            try { Invoca(forma, "rutaSDK"); } catch (TargetInvocationException) { }
            string llave = (string)typeof(frmPrincipal).GetField("szRegKeySistema", Privado).GetValue(forma);
            using (var clave = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(llave))
                clave.SetValue("DirectorioBase", carpeta);
        }

        public static T Control<T>(Form forma, string nombre) where T : Control
        {
            return (T)forma.Controls.Find(nombre, true).Single();
        }

        public static object Invoca(object objeto, string metodo, params object[] argumentos)
        {
            return objeto.GetType().GetMethod(metodo, Privado).Invoke(objeto, argumentos);
        }
    }
}
