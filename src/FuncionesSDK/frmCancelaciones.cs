/*
 * Lists Secudoc documents whose UUID has no match among the FE documents, lets the user cancel
 * selected ones through the SDK, and lets the user link them to FE documents with the same series
 * and folio by writing to the company table. FOnLoad and the Actualizar buttons load the shared
 * lists through funcionesGenerales and then rebuild both grids. The cancel grid must be rebuilt
 * first because it recomputes listUUIDFiltrado, which the relation grid reads. Closing the form
 * shuts down the SDK and exits the application.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;



namespace FuncionesSDK
{
    public partial class frmCancelaciones : Form
    {
        #region variables públicas
        Dictionary<string, string> dConceptosCFDi_ID = new Dictionary<string, string>();
        List<String> listClientes = new List<string>();
        /// <summary>
        /// FE documents; only their UUIDs matter to the cancel grid, as an exclusion set.
        /// </summary>
        List<Documentos> listDocumentos = new List<Documentos>();
        /// <summary>
        /// Secudoc documents, the source list that fFiltraUUID filters.
        /// </summary>
        List<Documentos> listDocumentosSD = new List<Documentos>();
        List<Conceptos> listConceptos = new List<Conceptos>();
        /// <summary>
        /// Replaced by fFiltraUUID on each cancel-grid refresh; fLlenarGridRelacion and
        /// btnRelacionar_Click read it, so it is current only after fLlenarGridCancelacion has run.
        /// </summary>
        List<Documentos> listUUIDFiltrado = new List<Documentos>();
        List<Documentos> listDoctoSinU = new List<Documentos>();
        #endregion

        public frmCancelaciones()
        {
            InitializeComponent();
        }

        #region Métodos

        private void FCerrarAplicacion(object sender, FormClosedEventArgs e)
        {
            // The frmPrincipal flags ensure the company is closed only if it was opened and the
            // SDK ended only if it was started; Application.Exit then ends the whole program, not
            // just this form.
            if (frmPrincipal.abreEmpresa == true) SDK.fCierraEmpresa();
            if (frmPrincipal.iniciaSDK == true) SDK.fTerminaSDK();
            Application.Exit();
        }
        #endregion

        private void FOnLoad(object sender, EventArgs e)
        {
            funcionesGenerales.todosConceptos(listConceptos, cbConcepto);
            funcionesGenerales.todosClientes(listClientes);
            funcionesGenerales.todosDocumentosFE(listDocumentos, listClientes, listConceptos, listDoctoSinU);
            funcionesGenerales.DocumentosSecudoc(listDocumentosSD);
            // The cancellation grid fills before the relation grid because it recomputes
            // listUUIDFiltrado.
            fLlenarGridCancelacion();
            fLlenarGridRelacion();
        }

        //Métodos
        private void fLlenarGridRelacion()
        {
            dgvRelaciones.Rows.Clear();
            // Every pair of a filtered document and a listDoctoSinU entry with equal series and
            // folio gives one row, so a document matching two entries appears twice.
            foreach (Documentos itemUUID in listUUIDFiltrado)
                foreach (Documentos itemSD in listDoctoSinU)
                {
                    if (itemUUID.vSerie.Equals(itemSD.vSerie) && itemUUID.vFolio.Equals(itemSD.vFolio))
                    {
                        // The concept is looked up by the FE document's concept code, and its name
                        // fills the "Concepto FE" column.
                        Conceptos concepto = listConceptos.Find(x => x.vCodigoConcepto == itemSD.vConcepto);
                        // The last two values go to the hidden columns 8 (colIdDoctoSecudoc) and 9
                        // (colIdDoctoFE), which btnRelacionar_Click reads back.
                        dgvRelaciones.Rows.Add(itemUUID.vUUID, itemUUID.vSerie, itemUUID.vFolio, itemUUID.vTotal, concepto.vNombreConcepto, 
                        itemSD.vSerie, itemSD.vFolio, itemSD.vTotal, itemUUID.vIdDocto, itemSD.vIdDocto);
                         
                    }
                }
        }

        private void fLlenarGridCancelacion()
        {
            dgvUUID.Rows.Clear();
            fFiltraUUID();
            foreach (Documentos item in listUUIDFiltrado)
            {
                // Only five values are given, so Estado stays empty until a cancellation sets it.
                dgvUUID.Rows.Add(item.vUUID, item.vRFCReceptor, item.vSerie, item.vFolio, item.vTotal);
            }
        }
         
        private void fFiltraUUID()
        {
            // FindAll returns a new list, so earlier references to listUUIDFiltrado keep the old
            // contents.
            listUUIDFiltrado = listDocumentosSD.FindAll(noExisteEnFE);
        }

        private Boolean noExisteEnFE(Documentos obj)
        {
            // Keeps a document only when no entry in listDocumentos has the same UUID.
            return !listDocumentos.Exists(x => x.vUUID == obj.vUUID);
        }

        //Llamados al SDK
        #region Llamados al SDK


        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (cbConcepto.Text.Length > 0) 
            { 
                if (txtContrasenaCan.Text.Length > 0)
                {
                    // Cancellation runs only if the license info initializes with result 0.
                    // Otherwise nothing is sent, and rError shows the SDK's message.
                    if (SDK.rError("fInicializaLicenseInfo", SDK.fInicializaLicenseInfo(frmPrincipal.sSistema)) == 0)
                    {
                        fCancelarSeleccionados();

                    }
                }
                else
                { 
                    MessageBox.Show(this, "Captura la contraseña del CSD para realizar la cancelación.", "Capturar Contraseña", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtContrasenaCan.Focus();
                }
            }
            else 
            { 
                MessageBox.Show(this, "Selecciona un concepto para realizar la cancelación.", "Seleccionar concepto", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbConcepto.Focus();
            }
        }

        /// <summary>
        /// Cancels each selected UUID with reason "02" and writes the status in Estado, or shows
        /// the SDK's message; btnCancelar_Click calls it once the licence check passes.
        /// </summary>
        private void fCancelarSeleccionados()
        {
            // Each selected row is sent on its own; an error on one row shows a message and the
            // loop continues with the next.
            foreach (DataGridViewRow dataRow in dgvUUID.SelectedRows){

                int aError = 0;
                int aEstatusCancelacion = 0;
                // Cells 0, 1 and 4 are the UUID, RFC Receptor and Total columns of dgvUUID.
                object UUID = dataRow.Cells[0].Value;
                object Serie = dataRow.Cells[1].Value;
                object Total = dataRow.Cells[4].Value;
                // The combo text is matched against concept names to obtain the concept id passed
                // to the SDK.
                string Concepto = listConceptos.Find(x => x.vNombreConcepto == cbConcepto.Text).vIdConcepto;

                // Reason "02" is the one announced in lblAdvertencia; the cancellation status
                // comes back through the ref argument.
                aError = SDK.fCancelaUUID40(UUID.ToString(), "02", "", Serie.ToString(), Convert.ToDouble(Total), Concepto, txtContrasenaCan.Text, ref aEstatusCancelacion);

                if (aError == 0)
                {
                    // Cell 5 is Estado; for example, status 4 writes "Cancelado con aceptación".
                    dataRow.Cells[5].Value = fEstatusCancelacion(aEstatusCancelacion);
                }
                else
                {
                    StringBuilder mCadena = new StringBuilder(200);
                    // fError writes the text for the code into the 200-character buffer.
                    SDK.fError(aError, mCadena, 200);
                    MessageBox.Show(this, aError.ToString() + " - " + mCadena.ToString(), "Capturar Contraseña", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Maps status codes 1 to 5 to text; any other code, including 0, returns an empty string
        /// and leaves Estado blank.
        /// </summary>
        private String fEstatusCancelacion(int aEstatusCancelacion)
        {
            String result = "";
            switch (aEstatusCancelacion)
            {
                case 1:
                    result = "Cancelación en proceso";
                    break;
                case 2:
                    result = "Cancelado por plazo vencido ";
                    break;
                case 3:
                    result = "Cancelado sin aceptación ";
                    break;
                case 4:
                    result = "Cancelado con aceptación";
                    break;
                case 5:
                    result = "Cancelación rechazada por el Receptor";
                    break;
            }
            return result;
        }
        #endregion

        #region refrescar grid

        private void btnRelacionar_Click(object sender, EventArgs e)
        {
            if (dgvRelaciones.SelectedRows.Count > 0){ 
                
                // Counted before any removal so the comparison below tells whether at least one
                // update went through.
                int cantFilas = dgvRelaciones.Rows.Count;
            
                // One connection through the Visual FoxPro OLE DB provider on the company path,
                // opened and closed around each row's update.
                OleDbConnection oleDbConn = new OleDbConnection("Provider=vfpoledb.1;" + "Data Source=" + frmPrincipal.rutaEmpresa + ";" + "Collating Sequence=general");

                foreach (DataGridViewRow row in dgvRelaciones.SelectedRows)
                {

                    // Hidden column 8 holds the Secudoc document id, which selects the document
                    // whose data is copied.
                    Documentos uuid = listUUIDFiltrado.Find(x => x.vIdDocto == row.Cells[8].Value.ToString());
                    // vFechaEmision must be exactly in yyyy-MM-dd form, or ParseExact throws.
                    DateTime fecha = DateTime.ParseExact(uuid.vFechaEmision, "yyyy-MM-dd", null);

                    try
                    {
                        oleDbConn.Open();

                        using (OleDbCommand cmdQueryAdmDocsFE = oleDbConn.CreateCommand())
                        {
                            // The date is written inline as DATE(year, month, day) from the parsed
                            // parts; every other value is a positional ? parameter.
                            cmdQueryAdmDocsFE.CommandText = "UPDATE MGW10045 SET cIdDocAlDi = ?" + 
                            ", cIdFirmaRl = ?,cEstado = 2, cFechaEmi=DATE(" + fecha.Year.ToString() + "," + fecha.Month.ToString() + 
                            "," + fecha.Day.ToString() + "), cHoraEmi=?" + 
                            ",cTipo = ?, cRFC=?, cRazon=?, cTotal=?, cUUID=?  " +
                            "WHERE cIdDocto =?";
                            // OleDb binds ? by position, so these calls must follow the
                            // placeholder order: cIdDocAlDi, cIdFirmaRl, cHoraEmi, cTipo, cRFC,
                            // cRazon, cTotal, cUUID, then the WHERE id.
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", Convert.ToDouble(uuid.vIdDocto));
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", Convert.ToDouble(uuid.vCertificado));
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", uuid.vHoraEmision);
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", uuid.vTipoDocto);
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", uuid.vRFCReceptor);
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", uuid.vRazonRec);
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", Convert.ToDouble(uuid.vTotal));
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", uuid.vUUID);
                            // The WHERE id comes from hidden column 9, so the FE document's row
                            // receives the Secudoc document's data.
                            cmdQueryAdmDocsFE.Parameters.AddWithValue("?", Convert.ToInt32(row.Cells[9].Value));
                            
                            cmdQueryAdmDocsFE.ExecuteNonQuery();
                        }

                        // Only a row whose update went through leaves the grid.
                        dgvRelaciones.Rows.Remove(row);
                    }
                    finally
                    {
                        // Close runs even when the update throws; the exception then leaves the
                        // loop, the remaining rows are not updated and the reload below is
                        // skipped.
                        oleDbConn.Close();
                    }
                }
                
                // Lists reload only if a row left the grid; concepts and clients are not reloaded
                // here, unlike in btnActualizar1_Click.
                if (cantFilas != dgvRelaciones.Rows.Count)
                { 
                    funcionesGenerales.todosDocumentosFE(listDocumentos, listClientes, listConceptos, listDoctoSinU);
                    funcionesGenerales.DocumentosSecudoc(listDocumentosSD);
                    fLlenarGridCancelacion();
                    fLlenarGridRelacion();
                }
            }
            
        }

        /// <summary>
        /// Both Actualizar buttons are wired to this handler, which repeats the FOnLoad sequence.
        /// </summary>
        private void btnActualizar1_Click(object sender, EventArgs e)
        {
            funcionesGenerales.todosConceptos(listConceptos, cbConcepto);
            funcionesGenerales.todosClientes(listClientes);
            funcionesGenerales.todosDocumentosFE(listDocumentos, listClientes, listConceptos, listDoctoSinU);
            funcionesGenerales.DocumentosSecudoc(listDocumentosSD);
            fLlenarGridCancelacion();
            fLlenarGridRelacion();
        }

        #endregion
    }
}
