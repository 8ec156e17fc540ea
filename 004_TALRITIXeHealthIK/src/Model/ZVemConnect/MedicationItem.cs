/*
 * Serializable element of PodatkiOkz.Medications that links an identifier, a Medication, free-text
 * fields and a DateStartEnd with two dosage shapes. UseMorningNoonEvening nests three
 * DosageTimeOfDay values, while UseFrequencyOrInterval nests a DosageFrequencyOrInterval with
 * TimingDaily and a TimingNonDaily. Nothing here requires only one of the shapes to be set.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0818B96C-1F5C-40C7-B72A-72B4E57B4118")]
    public class MedicationItem : IMedicationItem
    {
        public NullableDateTime UpdatedAt { get; set; }

        public string ItemId { get; set; }

        public IdentifierNameSystemValue Identifier { get; set; }

        public Medication Medication { get; set; }

        public string MethodOfUse { get; set; }

        public string UseAccordingToSchemeOrOther { get; set; }

        public UseMorningNoonEvening UseMorningNoonEvening { get; set; }

        public UseFrequencyOrInterval UseFrequencyOrInterval { get; set; }

        public string AdditionalWarnings { get; set; }

        public string PurposeOfUse { get; set; }

        public string TypeOfChange { get; set; }

        public string CommentOfChange { get; set; }

        public DateStartEnd OrderDetails { get; set; }

        public string PharmacistNote { get; set; }
    }
}
