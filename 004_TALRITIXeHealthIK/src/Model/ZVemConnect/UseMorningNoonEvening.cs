/*
 * Serializable group of three DosageTimeOfDay slots, one per property, held by MedicationItem.
 * Each slot carries its own amount, unit, notes and TimingTimeOfDay, and stays null until
 * assigned.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("785099F3-6CC8-4FDC-B4DC-2F0E754FFB36")]
    public class UseMorningNoonEvening : IUseMorningNoonEvening
    {
        public DosageTimeOfDay DosageMorning { get; set; }

        public DosageTimeOfDay DosageNoon { get; set; }

        public DosageTimeOfDay DosageEvening { get; set; }
    }
}
