/*
 * Pairs a dosage that has its own daily timing with a separate TimingNonDaily schedule.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface IUseFrequencyOrInterval
    {
        DosageFrequencyOrInterval Dosage { get; set; }

        TimingNonDaily NonDailyTiming { get; set; }
    }
}
