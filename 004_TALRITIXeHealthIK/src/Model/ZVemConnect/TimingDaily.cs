/*
 * Serializable pair of a FrequencyDaily and an IntervalData, held by
 * DosageFrequencyOrInterval.Timing; nothing requires either one to be set.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8C49D619-65DD-4F0E-AE62-AB90B73871DE")]
    public class TimingDaily : ITimingDaily
    {
        public FrequencyDaily DailyFrequency { get; set; }

        public IntervalData DailyInterval { get; set; }
    }
}
