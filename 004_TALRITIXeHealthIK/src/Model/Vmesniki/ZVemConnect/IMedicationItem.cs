/*
 * Describes one medication entry: update time, identifiers, the Medication and usage text. It
 * offers two structured dosing forms, UseMorningNoonEvening with three time-of-day doses and
 * UseFrequencyOrInterval with daily and non-daily timing.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;
    using TALRITIX.eHealth.IK.Model.EHealthBase;

    public interface IMedicationItem
    {
        NullableDateTime UpdatedAt { get; set; }

        string ItemId { get; set; }

        IdentifierNameSystemValue Identifier { get; set; }

        Medication Medication { get; set; }

        string MethodOfUse { get; set; }

        string UseAccordingToSchemeOrOther { get; set; }

        /// <summary>
        /// The two dosing members are independent properties, and the contract does not limit an
        /// item to one of them.
        /// </summary>
        UseMorningNoonEvening UseMorningNoonEvening { get; set; }

        UseFrequencyOrInterval UseFrequencyOrInterval { get; set; }

        string AdditionalWarnings { get; set; }

        string PurposeOfUse { get; set; }

        string TypeOfChange { get; set; }

        string CommentOfChange { get; set; }

        DateStartEnd OrderDetails { get; set; }

        string PharmacistNote { get; set; }
    }
}
