/*
 * A dose with its unit, extra text and TimingDaily schedule; it matches IDosageTimeOfDay except
 * for the type of timing.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface IDosageFrequencyOrInterval
    {
        DosageAmount Amount { get; set; }

        IdentifierCodeLabel DoseUnit { get; set; }

        string AdditionalDescription { get; set; }

        TimingDaily Timing { get; set; }
    }
}
