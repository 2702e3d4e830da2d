/*
 * Declares the entry points of a native Windows library as static extern methods, plus a few
 * managed helpers built on them. The entry points cover companies, products, documents, movements,
 * customer and supplier records, concepts, classifications and their values, parameters,
 * addresses, agents, warehouses, units, bank accounts and CFDI operations. Most return an int
 * status; rError treats 0 as no error and otherwise asks fError for the message and shows it in a
 * dialog. Many positioning calls take no argument, so they act on a current record kept inside the
 * library, and the field calls read or write that record by field name. lista_empresas and the
 * method after it walk the company list until a nonzero status, and generarLog appends timestamped
 * entries to a text file beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace FuncionesSDK
{
    /// <summary>
    /// Has no access modifier, so it is internal and visible only inside its own assembly. Every
    /// member is static, so callers never create an instance and all state sits in the static field
    /// lError and inside the native library.
    /// </summary>
    class SDK
    {
        /// <summary>
        /// aSerie is marshaled as a writable ANSI buffer whose size is the capacity the caller
        /// gives the StringBuilder. aFolio is passed by reference, so the library can write a
        /// number back into the caller's double.
        /// </summary>
        [DllImport(@"MGWServicios.dll")]
        public static extern int fSiguienteFolio([MarshalAs(UnmanagedType.LPStr)] string aCodigoConcepto, [MarshalAs(UnmanagedType.LPStr)]  StringBuilder aSerie, ref double aFolio);

        /// <summary>
        /// Binds to the Win32 ANSI export, which returns nonzero on success and zero on failure,
        /// the opposite of the 0-means-success status of the library calls. It changes the current
        /// directory of the whole process, so every relative path resolved after the call uses the
        /// new directory.
        /// </summary>
        [DllImport("KERNEL32", CharSet = CharSet.Ansi)]
        public static extern int SetCurrentDirectory(string pPtrDirActual);

        /// <summary>
        /// With no CharSet given, strings are marshaled as ANSI, the same as the declarations that
        /// name CharSet.Ansi.
        /// </summary>
        [DllImport("MGWServicios.dll")]
        public static extern int fSetNombrePAQ(string aNombrePAQ);

        /// <summary>
        /// SetLastError = true makes the runtime save the Win32 last error after the call, which
        /// Marshal.GetLastWin32Error can read before another call overwrites it.
        /// </summary>
        [DllImport("MGWServicios.dll", SetLastError = true)]
        public static extern int fInicializaSDK();

        /// <summary>
        /// EntryPoint names the same export as the method name. The call returns nothing, so there
        /// is no status to pass to rError.
        /// </summary>
        [DllImport("MGWServicios.dll", EntryPoint = "fTerminaSDK")]
        public static extern void fTerminaSDK();

        /// <summary>
        /// Writes the text for NumeroError into Mensaje. Longitud must not exceed the
        /// StringBuilder's capacity; both rError overloads pass 512 with a 512-character buffer.
        /// </summary>
        [DllImport("MGWServicios.dll")]
        public static extern void fError(int NumeroError, System.Text.StringBuilder Mensaje, int Longitud);

        [DllImport("MGWServicios.dll")]
        public static extern int fAbreEmpresa(string Directorio);

        /// <summary>
        /// Returns no status. SetLastError only records the Win32 last error for
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("MGWServicios.dll", SetLastError = true)]
        public static extern void fCierraEmpresa();

        /// <summary>
        /// Reads the first company, writing its id through vaIdEmpresa and its name and directory
        /// into the two buffers. No length is passed, so the buffers must be large enough for
        /// whatever the library writes; the helpers below use 255 characters.
        /// </summary>
        [DllImport("MGWServicios.dll")]
        public static extern int fPosPrimerEmpresa(ref int vaIdEmpresa, System.Text.StringBuilder aNombreEmpresa, System.Text.StringBuilder aDirectorioEmpresa);

        /// <summary>
        /// Same parameters as fPosPrimerEmpresa. The helpers pass back the id variable that the
        /// previous call wrote.
        /// </summary>
        [DllImport("MGWServicios.dll")]
        public static extern int fPosSiguienteEmpresa(ref int vaIdEmpresa, System.Text.StringBuilder aNombreEmpresa, System.Text.StringBuilder aDirectorioEmpresa);

        /// <summary>
        /// The first argument is a ref int through which the library can write an id for the new
        /// product. The record is passed by reference as well.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaProducto(ref int aIdProducto, ref SDK.tProduto astProducto);

        /// <summary>
        /// Finds a product by its code, while fBuscaIdProducto finds it by numeric id.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaProducto(string aCodProducto);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaIdProducto(int aIdProducto);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fInsertaProducto();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBorraProducto();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fCancelarModificacionProducto();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fEditaProducto();

        /// <summary>
        /// Takes a field name and a value as plain strings; with no CharSet given, both go as ANSI.
        /// </summary>
        [DllImport(@"MGWServicios.DLL")]
        public static extern int fSetDatoProducto(string aCampo, string aValor);

        [DllImport(@"MGWServicios.DLL")]
        public static extern int fGuardaProducto();

        [DllImport(@"MGWServicios.DLL")]
        public static extern int fEliminarProducto(string aCodProducto);

        /// <summary>
        /// Reads the named field of the current product into aValor; aLen should match the buffer's
        /// capacity.
        /// </summary>
        [DllImport("MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoProducto(string aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.dll")]
        public static extern int fSetDescripcionProducto(string aCampo, string aValor);

        /// <summary>
        /// Unlike fAltaProducto, the product is named by its code, and no id is returned.
        /// </summary>
        [DllImport("MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fActualizaProducto(string aCodigoProducto, ref SDK.tProduto astProducto);

        /// <summary>
        /// aEsAlta is a plain int that the library receives alongside the record.
        /// </summary>
        [DllImport("MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLlenaRegistroProducto(ref SDK.tProduto astProducto, int aEsAlta);

        /// <summary>
        /// Positioning calls with no argument; they move a product cursor held inside the library,
        /// and field reads and writes then act on the record it points to.
        /// </summary>
        [DllImport(@"MGWServicios.dll")]
        public static extern int fPosPrimerProducto();

        [DllImport(@"MGWServicios.dll")]
        public static extern int fPosUltimoProducto();

        [DllImport(@"MGWServicios.dll")]
        public static extern int fPosSiguienteProducto();

        [DllImport(@"MGWServicios.dll")]
        public static extern int fPosAnteriorProducto();

        [DllImport(@"MGWServicios.dll")]
        public static extern int fPosBOFProducto();

        [DllImport(@"MGWServicios.dll")]
        public static extern int fPosEOFProducto();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fInsertarDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fDesbloqueaDocumento();

        /// <summary>
        /// The library writes its answer into aBloqueado through the reference; the return value is
        /// a separate status.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fDocumentoBloqueado(ref int aBloqueado);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEditarDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fGuardaDocumento();

        /// <summary>
        /// Takes the folio as a string, while fAfectaDocto_Param, fDocumentoUUID and
        /// fEmitirDocumento take it as a double, so callers convert between the two forms.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscarDocumento(string aCodConcepto, string aSerie, string aFolio);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fCancelaDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBorraDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBorraDocumento_CW();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fCancelaDocumento_CW();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fCancelarModificacionDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fSetDatoDocumento(string aCampo, string aValor);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoDocumento(string aCampo, StringBuilder aValor, int aLen);

        /// <summary>
        /// aIdDocumento is passed by reference so the library can write the new document's id;
        /// fAltaMovimiento later takes a document id by value.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaDocumento(ref int aIdDocumento, ref SDK.tDocumento atDocumento);

        /// <summary>
        /// Dates and codes all go as ANSI strings. fCancelaFiltroDocumento takes no argument and
        /// works on the same library-side filter.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fSetFiltroDocumento(string aFechaInicio, string aFechaFin, string aCodigoConcepto, string aCodigoCteProv);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fCancelaFiltroDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscaDocumento(ref SDK.tLlaveDoc astDoct);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscarIdDocumento(int aIdDocumento);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaDocumentoCargoAbono(ref SDK.tDocumento atDocumento);

        /// <summary>
        /// Takes two concept, series and folio triples, an amount, a currency id and a date string.
        /// All are positional, so swapping the two triples changes which document is which.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fSaldarDocumento_Param(string aCodConcepto_Pagar, string aSerie_Pagar, double aFolio_Pagar,
                                        string aCodConcepto_Pago, string aSerie_Pago, double aFolio_Pago,
                                        double aImporte, int aIdMoneda, string aFecha);

        /// <summary>
        /// A C# bool is marshaled by default as a 4-byte Win32 BOOL, so true arrives as 1 and false
        /// as 0.
        /// </summary>
        [DllImport(@"MGWServicios.dll")]
        public static extern int fAfectaDocto(ref SDK.tDocumento atDocumento, bool aAfectarDocumento);

        /// <summary>
        /// Strings are marked LPStr explicitly; with no CharSet they would go as ANSI anyway.
        /// </summary>
        [DllImport(@"MGWServicios.dll")]
        public static extern int fAfectaDocto_Param([MarshalAs(UnmanagedType.LPStr)] string aCodConcepto, [MarshalAs(UnmanagedType.LPStr)] string aSerie, double aFolio, bool aAfecta);
    
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fSaldarDocumento(ref SDK.tLlaveDoc aDoctoaPagar, ref SDK.tLlaveDoc aDoctoPago, double aImporte, int aIdMoneda, string aFecha);

        /// <summary>
        /// Takes an int, while fDocumentoImpreso takes a bool; under default marshaling both arrive
        /// as 4-byte values.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fDocumentoDevuelto(int aDevuelto);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fDocumentoImpreso(bool aImpreso);

        /// <summary>
        /// The UUID is written into the buffer with no length argument, so its capacity must cover
        /// the longest value the library can write.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fDocumentoUUID(string aCodigoConcepto, string aSerie, double aFolio, System.Text.StringBuilder atPtrCFDIUUID);

        /// <summary>
        /// The buffer comes first and an int selector second, the reverse of the other fLeeDato
        /// calls, which take a field name first.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoCFDI(StringBuilder aValor, int aDato);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fObtieneDatosCFDI(StringBuilder atPtrPassword);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosUltimoDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosSiguienteDocumento();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosAnteriorDocumento();

        /// <summary>
        /// fPosBOF and fPosEOF carry no record name, unlike fPosBOFProducto and fPosEOFProducto, so
        /// they are separate exports.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosBOF();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosEOF();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fTransformarDocumento(int aIdDocumento, string aCodConcepto_Transformar);

        [DllImport("MGWServicios.dll")]
        public static extern int fProyectoEmpresaDoctos(string aCodigoProyecto);

        [DllImport("MGWServicios.dll")]
        public static extern int fCancelaDoctoInfo(string pass);

        /// <summary>
        /// The document id goes by value and the new movement id comes back through aIdMovimiento;
        /// the movement record goes by reference.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaMovimiento(int aIdDocumento, ref int aIdMovimiento, ref SDK.tMovimiento astMovimiento);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaMovimientoSeriesCapas(int aIdMovimiento, ref SDK.tSeriesCapas lSeries);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaMovimientoIdSeriesCapas(int aIdSeriesCapas, int aIdMovimiento, ref SDK.tSeriesCapas lSeries);

        /// <summary>
        /// Takes a movement id and writes another id through aIdMovtoCaracteristicas, following the
        /// same pattern as fAltaMovimiento.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaMovimientoCaracteristicas(int aIdMovimiento, ref int aIdMovtoCaracteristicas, ref SDK.tCaracteristicas aCaracteristicas);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fCalculaMovtoSerieCapa(int lIdMovimiento);
        

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fBuscarIdMovimiento(int aIdMovimiento);

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fSetDatoMovimiento(string aCampo, string aValor);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fSetFiltroMovimiento(int aIdDocumento);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEditarMovimiento();

        /// <summary>
        /// Unlike the other fGuarda calls, this one takes an int argument.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fGuardaMovimiento(int num);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerMovimiento();

        /// <summary>
        /// Reads a named field of the current movement into the buffer; aLen should not exceed its
        /// capacity.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fLeeDatoMovimiento(string aCampo ,System.Text.StringBuilder aValor, int aLen);

        /// <summary>
        /// Same shape as fAltaMovimiento: a document id by value, the new movement id back through
        /// the reference, and the record by reference.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fAltaMovimientoCDesct(int aIdDocumento, ref int aIdMovimiento, ref  SDK.tRegMovimientoCDesctos astRegMovimientoCDesctos);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fInsertarMovimiento();

        /// <summary>
        /// The ids are 32-bit, as in the other calls that take a document or movement id.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fBorraMovimiento(int aIdDocumento, int aIdMovimiento);

        /// <summary>
        /// The new id is written through aIdCteProv; fBuscaIdCteProv and fBuscaCteProv then locate
        /// a record by id or by code.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaCteProv(ref int aIdCteProv, ref SDK.tCteProv astCteProv);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaIdCteProv(int aIdCteProv);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fInsertaCteProv();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaCteProv(string aCodCteProv);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fEditaCteProv();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fSetDatoCteProv(string aCampo, string aValor);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoCteProv(string aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fGuardaCteProv();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerCteProv();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fPosSiguienteCteProv();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fPosAnteriorCteProv();

        /// <summary>
        /// Named by code like fActualizaProducto, with the record passed by reference.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fActualizaCteProv(string aCodigoCteProv, ref SDK.tCteProv astCteProv);
       
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fBuscaConceptoDocto(string aCodConcepto);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscaIdConceptoDocto(int aIdConcepto);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerConceptoDocto();

        /// <summary>
        /// The export name is spelled fPosUltimaConceptoDocto, unlike fPosUltimoProducto, and must
        /// match the library exactly.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosUltimaConceptoDocto();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosSiguienteConceptoDocto();
    
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoConceptoDocto(string aCampo, StringBuilder aValor, int aLen);

        /// <summary>
        /// A byte parameter goes as one unsigned 8-bit value, so an int argument needs an explicit
        /// cast.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fInicializaLicenseInfo(byte aSistema);

        /// <summary>
        /// Four output buffers with no length arguments; each StringBuilder's capacity must cover
        /// what the library writes into it.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fObtieneLicencia(StringBuilder aCodActiva, StringBuilder aCodSitio, StringBuilder aSerie, StringBuilder aTagVersion);

        /// <summary>
        /// Takes the folio as a double, together with a password string and an extra file argument,
        /// all as ANSI strings.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEmitirDocumento(string aCodConcepto, string aSerie, double aFolio, string aPassword, string aArchivoAdicional);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEntregEnDiscoXML(string aCodConcepto, string aSerie, double aFolio, int aFormato, string aFormatoAmigable);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscaIdClasificacion(int aIdClasificacion);

        /// <summary>
        /// Finds a classification by two ints, not by a code string.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscaClasificacion(int aClasificacionDe, int aNumClasificacion);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEditaClasificacion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fGuardaClasificacion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fCancelarModificacionClasificacion();

        /// <summary>
        /// Unlike the other fLeeDato calls, the field name is also a StringBuilder, so callers must
        /// put the name into it before the call.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoClasificacion(StringBuilder aCampo, StringBuilder aValor, int aLen);

        /// <summary>
        /// Both the field name and the value are passed as StringBuilders whose contents the caller
        /// sets.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fSetDatoClasificacion(StringBuilder aCampo, StringBuilder aValor);

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fActualizaClasificacion(int aClasificacionDe, int aNumClasificacion, StringBuilder aNombreClasificacion);
  
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerClasificacion();
    
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosUltimoClasificacion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosSiguienteClasificacion();

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fPosAnteriorClasificacion();

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fPosBOFClasificacion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosEOFClasificacion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscaIdValorClasif(int aIdValorClasif);

        /// <summary>
        /// The value code is passed as a StringBuilder, together with the two ints that
        /// fBuscaClasificacion also takes.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBuscaValorClasif(int aClasificacionDe, int aNumClasificacion, StringBuilder aCodValorClasif);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fInsertaValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEditaValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fGuardaValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fBorraValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fCancelarModificacionValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoValorClasif(StringBuilder aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fSetDatoValorClasif(StringBuilder aCampo, StringBuilder aValor);

        /// <summary>
        /// The id and the record are passed by ref, as in the other Alta calls; the first receives
        /// the id of the new value.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaValorClasif(ref int aIdValorClasif, ref SDK.tValorClasificacion astValorClasif);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fActualizaValorClasif(StringBuilder aCodigoValorClasif, ref SDK.tValorClasificacion astValorClasif);

        /// <summary>
        /// Takes the same two ints and code buffer as fBuscaValorClasif.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEliminarValorClasif(int aClasificacionDe, int aNumClasificacion, StringBuilder aCodigoValorClasif);

        /// <summary>
        /// The record goes by reference and no flag is passed, unlike fLlenaRegistroProducto and
        /// fLlenaRegistroDireccion, which take aEsAlta.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLlenaRegistroValorClasif(ref SDK.tValorClasificacion astValorClasif);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosUltimoValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosSiguienteValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosAnteriorValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosBOFValorClasif();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosEOFValorClasif();

        /// <summary>
        /// aValor receives the value; its capacity must be at least aLen characters.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fLeeDatoParametros(string aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fEditaParametros();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fGuardaParametros();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fSetDatoParametros(string aCampo, string aValor);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaDireccionEmpresa();

        /// <summary>
        /// The address kind goes as a single byte, so an int argument needs a cast.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaDireccionCteProv(string lCodCteProv, byte lTipoDireccion);

        /// <summary>
        /// idDocumento is 32-bit, as in fBorraMovimiento.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaDireccionDocumento(int idDocumento, byte lTipoDireccion);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoDireccion(string aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fSetDatoDireccion(string aCampo, string aValor);

        /// <summary>
        /// The new address id is written through lIdDireccion, and the record goes by reference.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fAltaDireccion(ref int lIdDireccion, ref SDK.tDireccion ltDireccion);

        /// <summary>
        /// Takes only the record, with no code or id argument, unlike fActualizaProducto and
        /// fActualizaCteProv.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fActualizaDireccion(ref SDK.tDireccion ltDireccion);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fLlenaRegistroDireccion(ref SDK.tDireccion ltdDireccion, int aEsAlta);

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fInsertaDireccion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fEditaDireccion();

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fCancelarModificacionDireccion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fGuardaDireccion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerDireccion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosUltimaDireccion();

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fPosSiguienteDireccion();

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fPosAnteriorDireccion();

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fPosBOFDireccion();

        [DllImport(@"MGWServicios.dll", CharSet = CharSet.Ansi)]
        public static extern int fPosEOFDireccion();

        /// <summary>
        /// Returns nothing, so success or failure of the login can't be read from this call's
        /// result.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern void fInicioSesionSDK(string aUsuario, string aContrasenia);

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fCancelaUUID(string aUUID, string aIdDConcepto, string aPass);

        /// <summary>
        /// Returns a status and also writes aEstatusCancelacion through the reference, so callers
        /// may need to check both.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fCancelaUUID40(string aUUID, string aMotivo, string aUUIDSustituye, string aSerie, double aTotal, string aConcepto, string aPass, ref int aEstatusCancelacion);

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fCancelaNominaUUID(string aUUID, string aIdDConcepto, string aPass);

        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fCancelaComplementoPagoUUID(string aUUID, string aIdDConcepto, string aPass);

        /// <summary>
        /// The date goes as three separate strings and the result comes back as text in the buffer,
        /// not as a number, so callers must parse it.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fRegresaCostoPromedio(string aCodigoProducto, string aCodigoAlmacen, string aAnio, string aMes, string aDia, StringBuilder aCostoPromedio);

        /// <summary>
        /// Same parameters as fRegresaCostoPromedio, with the result written as text into the
        /// buffer.
        /// </summary>
        [DllImport(@"MGWServicios.dll", CharSet=CharSet.Ansi)]
        public static extern int fRegresaUltimoCosto(string aCodigoProducto, string aCodigoAlmacen, string aAnio, string aMes, string aDia, StringBuilder aUltimoCosto);

        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fBuscaIdAgente(int aIdCteProv);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaAgente(string aCodCteProv);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoAgente(string aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerAgente();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fPosSiguienteAgente();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fBuscaAlmacen(string aCodigoAlmacen);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoAlmacen(string aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fPosPrimerAlmacen();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fPosSiguienteAlmacen();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fAltaUnidad(ref int aIdUnidad, ref SDK.tUnidad astUnidad);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fEditaUnidad();

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fSetDatoUnidad(string aCampo, string aValor);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fLeeDatoUnidad(string aCampo, StringBuilder aValor, int aLen);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fGuardaUnidad();

        /// <summary>
        /// The result is written as text into aUnidades with no length argument.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fObtieneUnidadesPendientes(string aConceptoDocto, string aCodigoProducto, string aCodigoAlmacen, StringBuilder aUnidades);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fEliminarRelacionesCFDIs(string aConcepto, string aSerie, string aFolio);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fAgregarRelacionCFDI(string aConcepto, string aSerie, string aFolio, string aTipoRelacion, string aConceptoRelacionar, string aSerieRelacionar, string aFolioRelacionar);

        [DllImport(@"MGWServicios.DLL", CharSet = CharSet.Ansi)]
        public static extern int fAgregarRelacionCFDI2(string aConcepto, string aSerie, string aFolio, string aTipoRelacion, string aUUID);

        /// <summary>
        /// The UUIDs are written into aUUIDs with no length argument; the last string is a path
        /// that the library receives.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fRecuperarRelacionesCFDIs(string aConcepto, string aSerie, string aFolio, string aTipoRelacion, StringBuilder aUUIDs, string aRutaNombreArchivoInfo);

        /// <summary>
        /// The existence amount is written as a double through the reference; the return value is
        /// the status.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fRegresaExistenciaLotePedimento(string aCodigoProducto, string aCodigoAlmacen, string aPedimento, string aLote, ref double aExistencia);

        /// <summary>
        /// Writes the new account id through aIdCtaBancaria. aCLABE comes before aRFCBanco here.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fAltaCuentaBancariaEmpresa(ref int aIdCtaBancaria, string aCuentaBancaria, string aNombreCuenta, string aNombreMoneda,
                                       string aClaveBanco, string aCLABE, string aRFCBanco, string aNombreBancoExtranjero);

        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fAltaCuentaBancariaCliente(ref int aIdCtaBancaria, string aCuentaBancaria, string aNombreCuenta, string aNombreMoneda,
                                         string aClaveBanco, string aCLABE, string aRFCBanco, string aNombreBancoExtranjero, string aCodigoCliente);

        /// <summary>
        /// aRFCBanco comes before aCLABE here, the reverse of fAltaCuentaBancariaEmpresa, so
        /// arguments must follow each declaration's own order.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fModificaCuentaBancariaEmpresa(string aCuentaBancaria, string aNombreCuenta, string aNombreMoneda, string aClaveBanco, string aRFCBanco, string aCLABE, string aNombreBancoExtranjero);
 
        /// <summary>
        /// Same order as fModificaCuentaBancariaEmpresa, with the client code added at the end.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fModificaCuentaBancariaCliente(string aCuentaBancaria, string aNombreCuenta, string aNombreMoneda, string aClaveBanco, string aRFCBanco, string aCLABE, string aNombreBancoExtranjero, string aCodigoCliente);

        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fBorraCuentaBancariaEmpresa(string aCuentaBancaria);

        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fBorraCuentaBancariaCliente(string aCuentaBancaria, string aCodigoCliente);

        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fInsertaDatoCompEducativo(int aIdServicio, int aNumCampo, string aDato);

        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fInsertaDatoAddendaDocto(int aIdAddenda, int aIdCatalogo, int aNumCampo, string aDato);

        /// <summary>
        /// Each of these three calls takes numeric ids and a field number, and passes the value as
        /// an ANSI string.
        /// </summary>
        [DllImport(@"MGWServicios.DLL", CharSet=CharSet.Ansi)]
        public static extern int fInsertaDatoAddendaMovto(int aIdAddenda, int aIdCatalogo, int aNumCampo, string aDato); 
        /// <summary>
        /// Shared by every caller in the process. In this file only lista_empresas writes it,
        /// leaving the status of the last company read, so its value after that method ends is
        /// nonzero.
        /// </summary>
        public static int lError;

        /// <summary>
        /// Returns the message text instead of the code. For 0 it skips fError and the dialog and
        /// returns the empty text of the fresh buffer.
        /// </summary>
        public static string rError(int iError)//Funcion para validar y regresar errores del SDK
        {
            // Capacity 512 matches the length passed to fError, so the library can't be told to
            // write past the buffer.
            System.Text.StringBuilder sMensaje = new System.Text.StringBuilder(512);

            if (iError != 0)
            {
                fError(iError, sMensaje, 512);
                // MessageBox.Show is modal, so the caller waits until the user closes the dialog
                // before the text is returned.
                MessageBox.Show("Error: " + sMensaje);
            }
            return sMensaje.ToString();
        }

        /// <summary>
        /// Like rError, with the name of the failing function in the message; returns the code
        /// itself, so callers compare it with 0.
        /// </summary>
        public static int rError(string funcion, int iError)
        {
            // Same 512-character buffer and length as the other overload.
            System.Text.StringBuilder sMensaje = new System.Text.StringBuilder(512);

            if (iError != 0)
            {
                fError(iError, sMensaje, 512);
                // Example: funcion "fAbreEmpresa" and a nonzero code show "Error en fAbreEmpresa:
                // " followed by the text from fError. The dialog blocks until it is closed.
                MessageBox.Show("Error en " + funcion + ": " + sMensaje);
            }
            // Returns the same code it received, so a caller can write if (rError("x", f()) != 0)
            // and get the dialog and the test in one step.
            return iError;
        }

        /// <summary>
        /// Returns the value stored under the key, or an empty string when the key is absent.
        /// </summary>
        public static string selecListaValor(string llave, Dictionary<string, string> diccionario)
        {
            // Stays empty when no key matches, including when the dictionary is empty.
            string valor = string.Empty;
            // Scans entries one by one, so lookup time grows with the dictionary's size. A null
            // dictionary throws when foreach starts.
            foreach (var opcion in diccionario)
            {
                // String == compares ordinally and is case-sensitive. Example: with the entry
                // "A"→"1", llave "A" returns "1" but "a" returns empty; a null llave never
                // matches, because dictionary keys can't be null.
                if (opcion.Key == llave)
                {
                    valor = opcion.Value;
                    // Keys in a Dictionary are unique, so at most one entry can match and the loop
                    // can stop at the first.
                    break;
                }
            }
            return valor;
        }

        // Records that the SDK fills by reference; no call of this program passes one.
        public struct tProduto { }
        public struct tDocumento { }
        public struct tLlaveDoc { }
        public struct tMovimiento { }
        public struct tSeriesCapas { }
        public struct tCaracteristicas { }
        public struct tRegMovimientoCDesctos { }
        public struct tCteProv { }
        public struct tValorClasificacion { }
        public struct tDireccion { }
        public struct tUnidad { }
        

       

        /// <summary>
        /// Returns the directory of each company, not its name. A directory is added only after a
        /// read that returns 0, so no directory that the SDK did not read makes it into the list.
        /// </summary>
        public static List<string> lista_empresas()
        {
            // Starts empty; the list stays empty when no read succeeds.
            List<string> lista = new List<string>();
            // Both buffers are reused for every company read; only dir ends up in the list.
            System.Text.StringBuilder emp = new System.Text.StringBuilder(255);
            System.Text.StringBuilder dir = new System.Text.StringBuilder(255);
            // Passed by reference to each call so the library can write the current company's id;
            // the value isn't used to build the result.
            int empresa_id = 0;
            lError = fPosPrimerEmpresa(ref empresa_id, emp, dir);
            if (lError == 0)
                lista.Add(dir.ToString());

            // The loop adds a directory only after a successful fPosSiguienteEmpresa; any nonzero
            // result leaves at once.
            do
            {
                // Example with two companies whose directories are D1 and D2: the first read added
                // D1, this call adds D2, and the next call returns nonzero and leaves the loop,
                // giving [D1, D2].
                lError = fPosSiguienteEmpresa(ref empresa_id, emp, dir);
                // Result 2 is the end of the walk; any other nonzero result leaves dir as it was.
                if (lError != 0)
                    break;
                lista.Add(dir.ToString());

            } while (lError == 0);

            return lista;
        }

        
        /// <summary>
        /// Walks the company list with a while loop, adding each directory while the status is 0.
        /// The loop stops at the first nonzero result, even from fPosPrimerEmpresa, which then
        /// gives an empty list; unlike lista_empresas, it doesn't write lError.
        /// </summary>
        public static List<string> GetEmpresasAdminPaq()
        {
            var empresaNombre = new System.Text.StringBuilder(255);
            var empresaRuta = new System.Text.StringBuilder(255);
            int empresaId = 0;

            var empresas = new List<string>();

            int resultado = fPosPrimerEmpresa(ref empresaId, empresaNombre, empresaRuta);
            while (resultado == 0)
            {
                // The snapshot from ToString is taken before the next call overwrites the buffer.
                empresas.Add(empresaRuta.ToString());
                resultado = fPosSiguienteEmpresa(ref empresaId, empresaNombre, empresaRuta);
            }
            return empresas;
        }
        

         /// <summary>
         /// Appends one entry per call to SDK_log.txt in the executable's folder, creating the file
         /// with a separator line first if it is absent, and then writes the whole file to the
         /// console.
         /// </summary>
         public static void generarLog(string dato)
        {
            // StartupPath is the folder of the running executable, so the log follows the program
            // and not the current directory that SetCurrentDirectory may have changed.
            string path = Application.StartupPath + @"\SDK_log.txt";
            if (!System.IO.File.Exists(path))
            {
                // The using block closes the new file before AppendText opens it again.
                using (StreamWriter lg = File.CreateText(path))
                {
                    lg.WriteLine("--------------------------");
                }
            }

            // Disposing the writer at the end of the block flushes the entry, so the read that
            // follows sees it.
            using (StreamWriter lg_datos = File.AppendText(path))
            {
                // DateTime.Now.ToString() uses the current culture's format, so the timestamp
                // layout differs between machines.
                lg_datos.WriteLine(DateTime.Now.ToString() + ": ");
                // A null dato writes just a line break.
                lg_datos.WriteLine(dato);
                lg_datos.WriteLine("--------------------------");
            }

            // Reads the whole log on every call, so each call's cost grows with the file's size.
            using (StreamReader log_p = File.OpenText(path))
            {
                string linea = "";
                while ((linea = log_p.ReadLine()) != null)
                {
                    // Echoes every line, old entries included, not only the entry just added.
                    Console.WriteLine(linea);
                }
            }
        }
       }

    
}
