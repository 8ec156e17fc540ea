/*
 * A code and label string pair, used as the dose unit by both dosage interfaces.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface IIdentifierCodeLabel
    {
        string Code { get; set; }

        string Label { get; set; }
    }
}
