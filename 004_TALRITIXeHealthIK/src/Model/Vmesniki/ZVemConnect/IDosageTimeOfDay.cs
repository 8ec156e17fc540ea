/*
 * A dose with its unit, extra text and TimingTimeOfDay timing; IUseMorningNoonEvening holds one of
 * these for each of its three slots.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface IDosageTimeOfDay
    {
        DosageAmount Amount { get; set; }

        IdentifierCodeLabel DoseUnit { get; set; }

        string AdditionalDescription { get; set; }

        TimingTimeOfDay Timing { get; set; }
    }
}
