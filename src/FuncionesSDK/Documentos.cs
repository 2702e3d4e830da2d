namespace FuncionesSDK
{
    /// <summary>
    /// One invoice row; every field is kept as text exactly as read from the SDK or the CFDI XML.
    /// </summary>
    public class Documentos
    {
        public string vIdDocto { get; set; }
        public string vUUID { get; set; }
        public string vSerie { get; set; }
        public string vFolio { get; set; }
        public string vTotal { get; set; }
        public string vRFCReceptor { get; set; }
        public string vConcepto { get; set; }
        public string vFechaEmision { get; set; }
        public string vHoraEmision { get; set; }
        public string vTipoDocto { get; set; }
        public string vRazonRec { get; set; }
        public string vCertificado { get; set; }

        public Documentos() { }
    }
}
