/*
 * Extends ISiNCPDocument with the header of one SiNCP prescription document (type, date, handle,
 * patient, institution and doctor), its string payloads and one prescribed medicine.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP
{
    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
    
    
    public interface ISiNCPPrescripton : ISiNCPDocument
    {
        S92SiNCPDocumentType DocumentType { get; set; }

        System.DateTime DocumentDate { get; set; }

        SiNCPDocumentHandle DocumentHandle { get; set; }

        SiNCPPatient Patient { get; set; }

        SiNCPInstitution Institution { get; set; }

        SiNCPDoctor Doctor { get; set; }

        S93SiNCPEPrescriptionDocumentType PrescriptionDocumentType { get; set; }

        /// <summary>
        /// SincpCdaDocumentData and DocumentData are separate strings, and the contract does not
        /// tie one to the other.
        /// </summary>
        string SincpCdaDocumentData { get; set; }

        string DocumentData { get; set; }

        /// <summary>
        /// Holds a single SiNCPPrescribedMedicine, not a collection.
        /// </summary>
        SiNCPPrescribedMedicine PrescribedMedicine { get; set; }
    }
}
