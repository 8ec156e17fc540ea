/*
 * Odgovor subclass holding an IzdajaZdravila together with Podpis and Dokument strings; COM access
 * goes through IVrniIzdajoZdravilaOdgovor because no class interface is generated.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("DA5BA804-0C76-40D8-AF7A-14C322A1CB16")]
    public class VrniIzdajoZdravilaOdgovor : Odgovor, IVrniIzdajoZdravilaOdgovor
    {
        public IzdajaZdravila IzdajaZdravila { get; set; }
        public string Podpis { get; set; }
        public string Dokument { get; set; }
    }
}
