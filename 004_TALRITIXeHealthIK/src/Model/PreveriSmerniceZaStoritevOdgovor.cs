/*
 * Odgovor subclass adding the strings SmernicaId and Opis, reached from COM only through
 * IPreveriSmerniceZaStoritevOdgovor since no class interface is generated.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("6700D9BF-A689-4EDF-B692-545A528A0E46")]
    public class PreveriSmerniceZaStoritevOdgovor : Odgovor, IPreveriSmerniceZaStoritevOdgovor
    {
        public string SmernicaId { get; set; }
        public string Opis { get; set; }
    }
}
