/*
 * Summarises one SiNCP prescription document. It refers to that document by a SiNCPDocumentHandle
 * and to related documents through the AssociatedDocuments array.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP
{
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
    
    
    public interface ISiNCPPrescriptionSummary
    {
        SiNCPDocumentHandle DocumentHandle { get; set; }

        NullableDateTime Date { get; set; }

        string Title { get; set; }

        string Description { get; set; }

        S93SiNCPEPrescriptionDocumentType DocumentType { get; set; }

        string ContentType { get; set; }

        /// <summary>
        /// Uses the NullableBoolean and NullableDateTime wrappers from EHealthBase rather than
        /// plain bool and DateTime.
        /// </summary>
        NullableBoolean IsDispensable { get; set; }

        string AtcCode { get; set; }

        string AtcDescription { get; set; }

        string DoseFormCode { get; set; }

        string DoseFormText { get; set; }

        NullableBoolean NoSusbtitution { get; set; }

        string Strength { get; set; }

        /// <summary>
        /// The contract allows this array to be null or empty.
        /// </summary>
        SiNCPDocumentHandle[] AssociatedDocuments { get; set; }
    }
}
