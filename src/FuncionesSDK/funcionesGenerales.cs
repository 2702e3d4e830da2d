using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Microsoft.Data.Sqlite;
using System.Xml;

namespace FuncionesSDK
{
	internal class funcionesGenerales
	{
		#region Métodos generales

		/// <summary>
		/// Reverse lookup: it scans the pairs and returns the key of the first entry, in
		/// enumeration order, whose value equals valorLista. With no match, or an empty dictionary,
		/// it returns string.Empty.
		/// </summary>
		public static string selecLista(string valorLista, Dictionary<string, string> diccionario)
		{
			string llaveDic = string.Empty;

			foreach (KeyValuePair<string, string> i in diccionario)
			{
				if (i.Value == valorLista)
				{
					llaveDic = i.Key;
					break;
				}
			}
			return llaveDic;
		}

        /// <summary>
        /// opc picks which concepts are added: 2 adds all, 1 adds those whose CNATURAL01 is not
        /// "1", 5 adds those with CESCFD "1", and 7 adds those with both flags "1". Any other value
        /// adds none. Because opc is a single value, each concept is added at most once, and a
        /// repeated code makes Add throw.
        /// </summary>
        public static void todosConceptos(ComboBox cmbConcepto, Dictionary<string, string> dConceptos, int opc)
        {
            cmbConcepto.Items.Clear();
            dConceptos.Clear();

            StringBuilder oCodigoConcepto = new StringBuilder(30);
            StringBuilder oNombreConcepto = new StringBuilder(60);
            StringBuilder oBandCFDI = new StringBuilder(10 + 1);
            StringBuilder oBandNatural = new StringBuilder(30);

            // The reads below also assign lError, but fPosSiguienteConceptoDocto overwrites it
            // last, so only the positioning calls decide when the loop ends.
            SDK.lError = SDK.fPosPrimerConceptoDocto();
            while (SDK.lError == 0)
            {
                SDK.lError = SDK.fLeeDatoConceptoDocto("CCODIGOC01", oCodigoConcepto, 30);
                SDK.lError = SDK.fLeeDatoConceptoDocto("CNOMBREC01", oNombreConcepto, 60);
                SDK.lError = SDK.fLeeDatoConceptoDocto("CESCFD", oBandCFDI, 10 + 1);
                SDK.rError("fLeeDatoConceptoDocto", SDK.fLeeDatoConceptoDocto("CNATURAL01", oBandNatural, 30));

                if (opc == 2)
                {
                    dConceptos.Add(oCodigoConcepto.ToString(), oNombreConcepto.ToString());
                    cmbConcepto.Items.Add(oNombreConcepto.ToString());
                }

                if (!oBandNatural.ToString().Equals("1") && opc == 1)
                {
                    dConceptos.Add(oCodigoConcepto.ToString(), oNombreConcepto.ToString());
                    cmbConcepto.Items.Add(oNombreConcepto.ToString());
                }

                if (oBandCFDI.ToString().Equals("1"))
                {
                    if (opc == 5)
                    {
                        dConceptos.Add(oCodigoConcepto.ToString(), oNombreConcepto.ToString());
                        cmbConcepto.Items.Add(oNombreConcepto.ToString());
                    }

                    if (oBandNatural.ToString().Equals("1") && opc == 7)
                    {
                        dConceptos.Add(oCodigoConcepto.ToString(), oNombreConcepto.ToString());
                        cmbConcepto.Items.Add(oNombreConcepto.ToString());
                    }
                }
                SDK.lError = SDK.fPosSiguienteConceptoDocto();
			}
        }

		internal static void DocumentosSecudoc(List<Documentos> listDocumentosSD)
		{
			listDocumentosSD.Clear();
			string sqlConnectionStringD = "Data Source=" + System.IO.Path.Combine(frmPrincipal.rutaEmpresa, "Secudoc.db");
			// The fixed start date becomes an OLE Automation day count, which is bound to
			// $lFechaInicioD. Only rows whose dateREGISTRATION is at or above that number are
			// read.
			double lFechaInicioD = DateTime.ParseExact("19/01/2022", "dd/MM/yyyy", null).ToOADate();

			using (var sqlConnectionD = new SqliteConnection(sqlConnectionStringD))
			{
				sqlConnectionD.Open();

				var sqlCommandD = sqlConnectionD.CreateCommand();
				// Column order matters: the ID, the XML blob, the UUID and the certificate are
				// read by ordinals 0 to 3.
				sqlCommandD.CommandText = @"SELECT ID, blobDocument, stampUUID, certID FROM DOCUMENTS WHERE dateREGISTRATION >= $lFechaInicioD";
				sqlCommandD.Parameters.AddWithValue("$lFechaInicioD", lFechaInicioD);

				using (var reader = sqlCommandD.ExecuteReader())
				{
					while (reader.Read())
					{
						XmlDocument xmlDocD = new XmlDocument();

						string sIdDoctoD = reader.GetString(0);
						string sUUIDD = reader.GetString(2);
						string sCertificado = reader.GetString(3);

						// The blob is streamed straight into the XML parser. A blob that is not
						// well-formed XML makes Load throw and ends the method with the list
						// partly filled.
						using (var streamD = reader.GetStream(1))
						{
							xmlDocD.Load(streamD);
						}

						// Only the first cfdi:Comprobante element is used. Serie is optional and
						// falls back to "", while TipoDeComprobante, Folio, Total and Fecha must
						// exist, or .Value throws on a null node.
						XmlNode nodeD = xmlDocD.GetElementsByTagName("cfdi:Comprobante").Item(0);

						string sSerieD = "";
						XmlNode nodeSD = nodeD.Attributes.GetNamedItem("Serie");
						if (nodeSD != null)
						{
							sSerieD = nodeSD.Value;
						}


						string sTipoDoctoD = nodeD.Attributes.GetNamedItem("TipoDeComprobante").Value;

						string sFolioD = nodeD.Attributes.GetNamedItem("Folio").Value;

						string sTotalD = nodeD.Attributes.GetNamedItem("Total").Value;

						string sFechaD = nodeD.Attributes.GetNamedItem("Fecha").Value;
						// Fecha is split at its first 'T'. For a value ending in T10:15:00, sHoraD
						// is 10:15:00 and sFechaD is everything before the T. With no 'T', the
						// time becomes the whole value and the date Substring throws.
						string sHoraD = sFechaD.Substring(sFechaD.IndexOf("T") + 1);
						sFechaD = sFechaD.Substring(0, sFechaD.IndexOf("T"));

						// The first cfdi:Receptor in the document supplies Rfc and Nombre, and
						// both are required.
						nodeD = xmlDocD.GetElementsByTagName("cfdi:Receptor").Item(0);

						string sRFCRecD = nodeD.Attributes.GetNamedItem("Rfc").Value;

						string sNombreRecD = nodeD.Attributes.GetNamedItem("Nombre").Value;

						// vConcepto is left null for documents read from this source.
						listDocumentosSD.Add(new Documentos() { vIdDocto = sIdDoctoD, vUUID = sUUIDD, vSerie = sSerieD, vFolio = sFolioD, vTotal = sTotalD, vRFCReceptor = sRFCRecD, vRazonRec = sNombreRecD, vFechaEmision = sFechaD, vHoraEmision = sHoraD, vTipoDocto = sTipoDoctoD, vCertificado = sCertificado });
					}
				}
			}
		}


		/// <summary>
		/// Keeps only concepts whose CESCFD flag is "1" and adds their names to the combo; the
		/// combo is cleared with the list.
		/// </summary>
		internal static void todosConceptos(List<Conceptos> listConceptos, ComboBox cmbConcepto)
		{
			// Both outputs are emptied first, so repeated calls replace the contents rather than
			// append.
			listConceptos.Clear();
			cmbConcepto.Items.Clear();

			StringBuilder oIdConcepto = new StringBuilder(30);
			StringBuilder oCodigoAlfaConcepto = new StringBuilder(30);
			StringBuilder oNombreConcepto = new StringBuilder(60);
			StringBuilder oBanderaCFD = new StringBuilder(10 + 1);
			StringBuilder oBanderaNatural = new StringBuilder(30);

			SDK.lError = SDK.fPosPrimerConceptoDocto();
			while (SDK.lError == 0)
			{
				// As in the other overload, these read results do not stop the loop; only
				// fPosSiguienteConceptoDocto does.
				SDK.lError = SDK.fLeeDatoConceptoDocto("CIDCONCE01", oIdConcepto, 30);
				SDK.lError = SDK.fLeeDatoConceptoDocto("CCODIGOC01", oCodigoAlfaConcepto, 30);
				SDK.lError = SDK.fLeeDatoConceptoDocto("CNOMBREC01", oNombreConcepto, 60);
				SDK.lError = SDK.fLeeDatoConceptoDocto("CESCFD", oBanderaCFD, 10 + 1);
				SDK.rError("fLeeDatoConceptoDocto", SDK.fLeeDatoConceptoDocto("CNATURAL01", oBanderaNatural, 30));

				if (oBanderaCFD.ToString().Equals("1"))
				{
					listConceptos.Add(new Conceptos() { vIdConcepto = oIdConcepto.ToString(), vCodigoConcepto = oCodigoAlfaConcepto.ToString(), vNombreConcepto = oNombreConcepto.ToString() });

					cmbConcepto.Items.Add(oNombreConcepto.ToString());
				}

				SDK.lError = SDK.fPosSiguienteConceptoDocto();
			}
		}

		/// <summary>
		/// Sets one filter per client and concept pair, so 3 clients and 2 concepts give 6 passes,
		/// each covering a fixed start date through today. Documents whose UUID lookup returns text
		/// go to listDocumentos; the rest go to listDoctoSinU along with their concept code. An
		/// empty client or concept list leaves both outputs empty.
		/// </summary>
		internal static void todosDocumentosFE(List<Documentos> listDocumentos, List<string> listClientes, List<Conceptos> listConceptos, List<Documentos> listDoctoSinU)
		{
			listDoctoSinU.Clear();
			listDocumentos.Clear();

			SDK.lError = 0;


			foreach (string cliente in listClientes)
			{
				foreach (Conceptos conce in listConceptos)
				{
					// The end date is formatted month-first, like the start-date literal passed
					// beside it.
					string sStrFFin = DateTime.Today.ToString("MM/dd/yyyy");
					SDK.lError = SDK.fSetFiltroDocumento("01/19/2022", sStrFFin, conce.vCodigoConcepto, cliente);

					SDK.lError = SDK.fPosPrimerDocumento();

					while (SDK.fPosEOF() == 0)
					{
						// Buffers are recreated for each document, so no text from a previous
						// document carries over.
						StringBuilder oIdDocto = new StringBuilder(255);
						StringBuilder oSUUID = new StringBuilder(255);
						StringBuilder oSerie = new StringBuilder(255);
						StringBuilder oFolio = new StringBuilder(255);
						StringBuilder oTotal = new StringBuilder(255);

						SDK.rError("fLeeDatoDocumento", SDK.fLeeDatoDocumento("CIDDOCUMENTO", oIdDocto, 255));
						SDK.rError("fLeeDatoDocumento", SDK.fLeeDatoDocumento("CSERIEDO01", oSerie, 255));
						SDK.rError("fLeeDatoDocumento", SDK.fLeeDatoDocumento("CFOLIO", oFolio, 255));
						SDK.rError("fLeeDatoDocumento", SDK.fLeeDatoDocumento("CTOTAL", oTotal, 255));

						string sSerie = oSerie.ToString();

						SDK.fDocumentoUUID(conce.vCodigoConcepto, sSerie, Convert.ToDouble(oFolio.ToString()), oSUUID);

						// Drops the last three characters of the folio text, so 1234567 becomes
						// 1234. A folio shorter than three characters makes Remove throw.
						oFolio.Remove(oFolio.Length - 3, 3);
						if (!oSUUID.ToString().Equals(""))
						{
							listDocumentos.Add(new Documentos() { vIdDocto = oIdDocto.ToString(), vUUID = oSUUID.ToString(), vSerie = sSerie, vFolio = oFolio.ToString(), vTotal = oTotal.ToString() });
						}
						else
						{
							listDoctoSinU.Add(new Documentos() { vIdDocto = oIdDocto.ToString(), vSerie = sSerie, vFolio = oFolio.ToString(), vTotal = oTotal.ToString(), vConcepto = conce.vCodigoConcepto });
						}

						// Advancing here is what moves the cursor toward EOF; its return code is
						// not checked.
						SDK.fPosSiguienteDocumento();
					}
				}

			}
		}



		/// <summary>
		/// Reads from the first client on, moving to the next after each add; the loop stops on
		/// the first empty code.
		/// </summary>
		internal static void todosClientes(List<string> listClientes)
		{
			listClientes.Clear();

			StringBuilder oCodigoCteProv = new StringBuilder(30);

			SDK.lError = SDK.fPosPrimerCteProv();
			do
			{
				SDK.lError = SDK.fLeeDatoCteProv("CCODIGOC01", oCodigoCteProv, 30);

				// The while condition tests the same non-empty value that was just added, so the
				// loop exits only through this break.
				if (oCodigoCteProv.ToString() == "")
					break;

				listClientes.Add(oCodigoCteProv.ToString());

				SDK.lError = SDK.fPosSiguienteCteProv();
			}
			while (oCodigoCteProv.ToString() != "");
		}

		/// <summary>
		/// Like the list overload, this reads the first client too. An empty first code is still
		/// added as a key before the check.
		/// </summary>
		public static void todosClientes(Dictionary<string, string> dClientes)
		{
			dClientes.Clear();

			StringBuilder oCodigoCteProv = new StringBuilder(30);
			StringBuilder oNombreCteProv = new StringBuilder(60);

			SDK.lError = SDK.fPosPrimerCteProv();

			SDK.lError = SDK.fLeeDatoCteProv("CCODIGOC01", oCodigoCteProv, 30);
			SDK.lError = SDK.fLeeDatoCteProv("CRAZONSO01", oNombreCteProv, 60);
			dClientes.Add(oCodigoCteProv.ToString(), oNombreCteProv.ToString());

			// Each later record is read after advancing. As in the list overload, only the break
			// on an empty code ends the loop, and a repeated code makes Add throw.
			if (oCodigoCteProv.ToString() != "")
			{
				do
				{
					SDK.lError = SDK.fPosSiguienteCteProv();

					SDK.lError = SDK.fLeeDatoCteProv("CCODIGOC01", oCodigoCteProv, 30);
					SDK.lError = SDK.fLeeDatoCteProv("CRAZONSO01", oNombreCteProv, 60);

					if (oCodigoCteProv.ToString() == "")
						break;

					dClientes.Add(oCodigoCteProv.ToString(), oNombreCteProv.ToString());
				}
				while (oCodigoCteProv.ToString() != "");
			}
		}

		/// <summary>
		/// Returns true only when the concept is found, its CESCFD field is read, and the flag
		/// equals "1". A non-zero code from either call, or any other flag value, gives false.
		/// </summary>
		public static bool conceptoCFDI(string concepto)
		{
			StringBuilder oBandCFDI = new StringBuilder(10 + 1);

			if (SDK.rError("fBuscaConceptoDocto", SDK.fBuscaConceptoDocto(concepto)) == 0)
			{
				if (SDK.rError("fLeeDatoConceptoDocto", SDK.fLeeDatoConceptoDocto("CESCFD", oBandCFDI, 10 + 1)) == 0)
				{
					if (oBandCFDI.ToString() == "1")
					{
						return true;
					}
				}
			}
            return false;
		}

		#endregion
	}
}
