/*
 * Extends Odgovor, so it carries Status and messages, with Dokument, Podpis, DocumentId, a
 * nullable creation date and an IHIdentifikacija; COM clients reach it only through
 * IOddajaDokumentaOdgovor because no class interface is generated.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("B31389A4-B9AF-4DBB-B928-D5E3A564D6B7")]
    public class OddajaDokumentaOdgovor : Odgovor, IOddajaDokumentaOdgovor
    {
        public string Dokument { get; set; }
        public string Podpis { get; set; }
        public string DocumentId { get; set; }
        public EHealthBase.NullableDateTime DatumKreiranjaDokumenta { get; set; }
        public IHIdentifikacija IhIdentifikacija { get; set; }        
    }
}
