/*
 * Serializable dosage entry that combines an amount, a Code/Label unit, free-text notes and a
 * TimingDaily. UseFrequencyOrInterval.Dosage holds it, and its Timing nests FrequencyDaily and
 * IntervalData.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("54E59AD8-53C4-49B0-A2A6-B61684F4FC5F")]
    public class DosageFrequencyOrInterval : IDosageFrequencyOrInterval
    {
        public DosageAmount Amount { get; set; }

        public IdentifierCodeLabel DoseUnit { get; set; }

        public string AdditionalDescription { get; set; }

        public TimingDaily Timing { get; set; }
    }
}
