/*
 * A SiNCPDocument for a prescription that adds the prescribing SiNCPDoctor, the prescribed
 * medicine and the document in two string forms, SincpCdaDocumentData and DocumentData.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c5efbde0-327e-4a25-88e1-0e57fe906429")]
    public class SiNCPPrescripton : SiNCPDocument, ISiNCPPrescripton
    {
        public SiNCPDoctor Doctor { get; set; }
        /// <summary>
        /// The base DocumentType and this PrescriptionDocumentType are of two different enum types
        /// and are set independently of each other.
        /// </summary>
        public S93SiNCPEPrescriptionDocumentType PrescriptionDocumentType { get; set; }
        public string SincpCdaDocumentData { get; set; }
        public string DocumentData { get; set; }
        public SiNCPPrescribedMedicine PrescribedMedicine { get; set; }
    }
}
