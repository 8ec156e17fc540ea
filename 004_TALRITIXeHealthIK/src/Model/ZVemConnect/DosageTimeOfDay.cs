/*
 * Same shape as DosageFrequencyOrInterval, except that Timing is a TimingTimeOfDay.
 * UseMorningNoonEvening holds one instance each for morning, noon and evening.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("02352FF4-CF83-42FD-BD0E-00F72BC20B8F")]
    public class DosageTimeOfDay : IDosageTimeOfDay
    {
        public DosageAmount Amount { get; set; }

        public IdentifierCodeLabel DoseUnit { get; set; }

        public string AdditionalDescription { get; set; }

        public TimingTimeOfDay Timing { get; set; }
    }
}
