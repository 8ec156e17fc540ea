/*
 * Serves as the shared base of SiNCPPrescripton, SiNCPDispensation and SiNCPDispensationDiscard,
 * giving each of them the type, date, handle, patient and institution fields.
 */
using System;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("38e0109f-9fd1-4dc1-baba-0c8b90cec89a")]
    public class SiNCPDocument : ISiNCPDocument
    {
        public S92SiNCPDocumentType DocumentType { get; set; }
        /// <summary>
        /// DocumentDate is a non-nullable DateTime, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DocumentDate { get; set; }
        public SiNCPDocumentHandle DocumentHandle { get; set; }
        public SiNCPPatient Patient { get; set; }
        public SiNCPInstitution Institution { get; set; }
    }
}
