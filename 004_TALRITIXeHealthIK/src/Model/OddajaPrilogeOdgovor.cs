/*
 * Odgovor subclass whose only addition is an IHIdentifikacija, visible to COM through
 * IOddajaPrilogeOdgovor rather than a generated class interface.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("018DEAE8-E162-4ED9-A830-8F57F7AA25F7")]
    public class OddajaPrilogeOdgovor : Odgovor, IOddajaPrilogeOdgovor
    {
        public IHIdentifikacija IhIdentifikacija { get; set; }
    }
}
