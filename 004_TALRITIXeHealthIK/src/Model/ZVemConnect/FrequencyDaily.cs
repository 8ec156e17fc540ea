/*
 * Serializable frequency given as an exact value with a minimum and a maximum, all
 * NullableDecimal, plus a free-text unit. It is held by TimingDaily.DailyFrequency and has the
 * same layout as IntervalData.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E81741B4-0122-4E3D-B19D-84E3F2664F5F")]
    public class FrequencyDaily : IFrequencyDaily
    {
        public NullableDecimal Frequency { get; set; }

        public NullableDecimal MinFrequency { get; set; }

        public NullableDecimal MaxFrequency { get; set; }

        public string FrequencyUnit { get; set; }
    }
}
