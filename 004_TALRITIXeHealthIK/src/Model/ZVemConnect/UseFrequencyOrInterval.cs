/*
 * Serializable pairing of a DosageFrequencyOrInterval with a TimingNonDaily, held by
 * MedicationItem next to UseMorningNoonEvening; neither part is initialised.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C43EB47A-44F0-4F12-A751-A36C650FA426")]
    public class UseFrequencyOrInterval : IUseFrequencyOrInterval
    {
        public DosageFrequencyOrInterval Dosage { get; set; }

        public TimingNonDaily NonDailyTiming { get; set; }
    }
}
