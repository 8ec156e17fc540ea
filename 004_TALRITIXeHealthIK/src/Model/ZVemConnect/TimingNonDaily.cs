/*
 * Serializable pair of an IntervalData and an ActivitiesPerTimePeriodData, held by
 * UseFrequencyOrInterval.NonDailyTiming. Like TimingDaily it reuses IntervalData and sets no
 * defaults.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D6A707B3-F41D-40C4-982F-88095FB8CACA")]
    public class TimingNonDaily : ITimingNonDaily
    {
        public IntervalData Interval { get; set; }

        public ActivitiesPerTimePeriodData ActivitiesPerTimePeriod { get; set; }
    }
}
