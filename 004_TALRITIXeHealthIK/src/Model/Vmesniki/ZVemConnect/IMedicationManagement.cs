/*
 * Four free-text notes that IPodatkiOkz holds once, beside its whole Medications array rather than
 * per item.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface IMedicationManagement
    {
        string AdditionalInstructions { get; set; }

        string OtherProducts { get; set; }

        string PharmacistComment { get; set; }

        string Allergies { get; set; }
    }
}
