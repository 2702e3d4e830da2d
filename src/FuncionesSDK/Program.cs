using System;
using System.Windows.Forms;

namespace FuncionesSDK
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal de la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The process ends through Application.Exit in frmPrincipal's FormClosed, including
            // while the cancellation screen is open.
            Application.Run(new frmPrincipal());
        }
    }
}
