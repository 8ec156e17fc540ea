/*
 * Summarises one prescription without its full content: a handle to the document, its title and
 * description, ATC and dose form codes and texts, strength, flags for dispensing and substitution,
 * and the handles of associated documents.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3ff7401d-2582-4a7d-a8ff-eeb03fafb909")]
    public class SiNCPPrescriptionSummary : ISiNCPPrescriptionSummary
    {
        public SiNCPDocumentHandle DocumentHandle { get; set; }
        public NullableDateTime Date { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public S93SiNCPEPrescriptionDocumentType DocumentType { get; set; }
        public string ContentType { get; set; }
        public NullableBoolean IsDispensable { get; set; }
        public string AtcCode { get; set; }
        public string AtcDescription { get; set; }
        public string DoseFormCode { get; set; }
        public string DoseFormText { get; set; }
        public NullableBoolean NoSusbtitution { get; set; }
        public string Strength { get; set; }
        /// <summary>
        /// These use the same handle type as DocumentHandle, so associated documents are addressed
        /// by the same three identifiers.
        /// </summary>
        public SiNCPDocumentHandle[] AssociatedDocuments { get; set; }
    }
}
