/*
 * Odgovor subclass returning raw bytes in Priloga along with Tip and Naslov strings, reached from
 * COM through IVrniPrilogoOdgovor.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("A6CC9421-B072-43B8-A8C8-F6F3A03C34FB")]
    public class VrniPrilogoOdgovor : Odgovor, IVrniPrilogoOdgovor
    {
        public byte[] Priloga { get; set; }
        public string Tip { get; set; }
        public string Naslov { get; set; }
    }
}
