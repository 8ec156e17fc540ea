/*
 * Serializable interval given as an exact value, a minimum and a maximum, all NullableDecimal,
 * plus a free-text unit. Both TimingDaily.DailyInterval and TimingNonDaily.Interval use it, and
 * its layout matches FrequencyDaily.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2AC849A4-F6CC-464F-942D-2E259403A085")]
    public class IntervalData : IIntervalData
    {
        public NullableDecimal Interval { get; set; }

        public NullableDecimal MinInterval { get; set; }

        public NullableDecimal MaxInterval { get; set; }

        public string IntervalUnit { get; set; }
    }
}
