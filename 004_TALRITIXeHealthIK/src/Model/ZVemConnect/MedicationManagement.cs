/*
 * Serializable group of four free-text strings, held once per PodatkiOkz as MedicationManagement
 * and separate from the per-item strings in each MedicationItem. Nothing here validates or trims
 * them.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B54C12E3-8377-422B-8B0C-34DA60FDEA7C")]
    public class MedicationManagement : IMedicationManagement
    {
        public string AdditionalInstructions { get; set; }

        public string OtherProducts { get; set; }

        public string PharmacistComment { get; set; }

        public string Allergies { get; set; }
    }
}
