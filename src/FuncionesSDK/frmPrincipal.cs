using System;
using System.Text;
using System.Windows.Forms;

namespace FuncionesSDK
{
    public partial class frmPrincipal : Form
    {
		#region Declaración de variables para acceso al SDK

		/// <summary>
		/// Static so the cancellation screen and the helpers can read the product name, company
		/// path and open/started flags after this form is hidden.
		/// </summary>
		public static string sNombrePAQ = "";
		public static string rutaEmpresa = "";
		public static string nombreEmpresa = "";
		
		public static byte sSistema;
		public static byte esPruebas;
		/// <summary>
		/// Only the flags below are read on close; this one is set here and read nowhere.
		/// </summary>
		public static byte inicioSesionSDK = 1;
		
		public static bool abreEmpresa = false;
		public static bool iniciaSDK = false;

		private string szRegKeySistema = "";

		private static System.Collections.Generic.Dictionary<string, string> dEmpresas;

		#endregion 

		#region Constructor del formulario

		public frmPrincipal()
        {
            InitializeComponent();

            panelInicio.Visible = true;

			sNombrePAQ = "CONTPAQ I Facturacion";
			sSistema = 1;

			// Runs in the constructor, so a missing registry key or DirectorioBase value makes
			// OpenSubKey or GetValue return null and the form fails to construct.
			rutaSDK();
		}

        #endregion

        #region Método para obtener ruta del SDK

        private void rutaSDK()
        {
            // esPruebas is never assigned, so it stays 0 and the registry lookup always runs; any
            // other value leaves the path box empty for manual entry.
            if (esPruebas == 0)
			{
				szRegKeySistema = @"SOFTWARE\\Computación en Acción, SA CV\\" + sNombrePAQ;
				object oRegKeyDatosUsuario = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(szRegKeySistema).GetValue("DirectorioBase");

				txtRutaSDK.Text = oRegKeyDatosUsuario.ToString();
			}
		}

		#endregion

		#region Eventos del formulario

		/** Evento del formulario al darse el click para iniciar el SDK de CONTPAQ I */
		private void btnIniciarSDK_Click(object sender, EventArgs e)
		{
			// The working directory must be the SDK folder before fSetNombrePAQ, otherwise the SDK
			// libraries are not found.
			SDK.SetCurrentDirectory(txtRutaSDK.Text);
			if (SDK.rError("fSetNombrePAQ",SDK.fSetNombrePAQ(sNombrePAQ)) == 0)
            {
                btnIniciarSDK.Enabled = false;
                txtRutaSDK.Enabled = false;
                cboEmpresas.Enabled = true;
                btnIngresar.Enabled = true;

				// Filling the list needs the SDK started, so it runs only after fSetNombrePAQ
				// returns 0.
				listaEmpresasNombre();

                iniciaSDK = true;
            }
		}

        /** Evento del formulario al darse el click para abrir la empresa en CONTPAQ I */
		private void btnIngresar_Click_1(object sender, EventArgs e)
		{
			// The combo holds company directories (the SDK's third buffer in listaEmpresasNombre), so
			// rutaEmpresa and fAbreEmpresa get the chosen directory, and nombreEmpresa its name.
			rutaEmpresa = cboEmpresas.SelectedItem.ToString();
			nombreEmpresa = SDK.selecListaValor(cboEmpresas.SelectedItem.ToString(), dEmpresas);

			if (SDK.rError("fAbreEmpresa", SDK.fAbreEmpresa(cboEmpresas.SelectedItem.ToString()))==0)
			{
				abreEmpresa = true;
				Hide();

				// This form is hidden, not closed, so closing it later still runs the FormClosed
				// cleanup.
				frmCancelaciones cancelacion = new frmCancelaciones();
				cancelacion.Show();
			}
		}


        /** Evento del formulario al darse el click para cerrar la empresa y terminar el SDK de CONTPAQ I */
		private void frmPrincipal_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Close the company before ending the SDK; each call runs only if its start succeeded.
			if (abreEmpresa)
				SDK.fCierraEmpresa();

			if (iniciaSDK)
				SDK.fTerminaSDK();

            Application.Exit();
        }

        #endregion

        #region Métodos del formulario
        /** Método para listar las empresas disponibles para el SDK de COMTPAQ I */
        private void listaEmpresasNombre()
		{
			dEmpresas = new System.Collections.Generic.Dictionary<string, string>();

			StringBuilder oNombreEmpresa = new StringBuilder(255);
			StringBuilder oDirectorioEmpresa = new StringBuilder(255);

			int piEmpresa = 0;

			// The first position is listed too; the loop moves to the next one after each add.
			SDK.lError = SDK.fPosPrimerEmpresa(ref piEmpresa, oNombreEmpresa, oDirectorioEmpresa);

			while (SDK.lError == 0)
			{
				// A repeated company directory makes Add throw.
				dEmpresas.Add(oDirectorioEmpresa.ToString(), oNombreEmpresa.ToString());
				cboEmpresas.Items.Add(oDirectorioEmpresa.ToString());

				SDK.lError = SDK.fPosSiguienteEmpresa(ref piEmpresa, oNombreEmpresa, oDirectorioEmpresa);
			}

			// Throws if no company was added.
			cboEmpresas.SelectedIndex = 0;
		}
        #endregion


    }
}
