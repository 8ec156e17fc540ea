/*
 * Odgovor subclass carrying a PovzetekPriloge array, which stays null until set because, unlike
 * SeznamSporocil, nothing initializes it; COM uses IVrniVsePrilogeOdgovor.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("C4AC9EF0-0955-485F-B375-D0C58526A84F")]
    public class VrniVsePrilogeOdgovor : Odgovor, IVrniVsePrilogeOdgovor
    {
        public PovzetekPriloge[] Priloge { get; set; }
    }
}
