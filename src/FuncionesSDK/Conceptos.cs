/*
 * Plain holder for one concept's id, code and name, all kept as text.
 */
namespace FuncionesSDK
{
    public class Conceptos
    {
        public string vIdConcepto { get; set; }
        public string vCodigoConcepto { get; set; }
        public string vNombreConcepto { get; set; }

        public Conceptos() { }
    }
}
