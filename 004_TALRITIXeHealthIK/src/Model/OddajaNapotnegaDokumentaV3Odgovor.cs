/*
 * Odgovor subclass adding IdNapotnice, a nullable DatumKreiranjaNapotnice and an IHIdentifikacija;
 * the fixed Guid gives it a stable COM identity, and IOddajaNapotnegaDokumentaV3Odgovor is its
 * only COM view.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("09C04C14-A36E-4028-929A-5B08EA7683D9")]
    public class OddajaNapotnegaDokumentaV3Odgovor : Odgovor, IOddajaNapotnegaDokumentaV3Odgovor
    {
        public string IdNapotnice { get; set; }
        public EHealthBase.NullableDateTime DatumKreiranjaNapotnice { get; set; }
        public IHIdentifikacija IhIdentifikacija { get; set; }
    }
}
