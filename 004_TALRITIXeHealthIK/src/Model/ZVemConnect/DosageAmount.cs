/*
 * Serializable amount given as an exact NullableDecimal value plus a minimum and a maximum. It
 * serves as the Amount of both DosageTimeOfDay and DosageFrequencyOrInterval.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9F5BB02E-EBF2-4AC5-9003-A287543CABC4")]
    public class DosageAmount : IDosageAmount
    {
        public NullableDecimal Value { get; set; }

        public NullableDecimal MinValue { get; set; }

        public NullableDecimal MaxValue { get; set; }
    }
}
