/*
 * Declares string-in, string-out calls for a patient search mask, patient search, e-prescription
 * search and retrieval, and submitting a dispensation or its discard. Implementers also provide a
 * SecurityToken header and connection setup through the two inherited interfaces.
 */
namespace TALRITIX.eHealth.IK {
    public interface ISincpService : TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        string Echo(string ping);
        
        string Hello(string name);
        
        string SincpGetSearchMaskPatient(string countryCode);
        
        string SincpPatientSearch(string countryCode, string patientIdentification);
        
        string SincpEPrescriptionsSearch(string countryCode, string patientIdentification, string prescriptionId, string dispensationPinCode);
        
        string SincpGetEPrescriptionDocument(string countryCode, string patientIdentificationHeader, string prescriptionId, string dispensationPinCode, string documentHcId, string documentRepId, string documentId);
        
        /// <summary>
        /// Names two documents, each by an HcId, RepId and Id triple: the dispensation being
        /// submitted and the prescription document.
        /// </summary>
        string SincpSubmitEDispensation(string countryCode, string patientData, string prescriptionId, string dispensationPinCode, string dispensationDocument, string dispensationDocumentHcId, string dispensationDocumentRepId, string dispensationDocumentId, string prescriptionDocumentHcId, string prescriptionDocumentRepId, string prescriptionDocumentId);
        
        /// <summary>
        /// This has the same shape as SincpSubmitEDispensation, but its triples name the discard
        /// document and the dispensation document.
        /// </summary>
        string SincpSubmitEDispensationDiscard(string countryCode, string patientData, string prescriptionId, string dispensationPinCode, string dispensationDiscardDocument, string dispensationDiscardDocumentHcId, string dispensationDiscardDocumentRepId, string dispensationDiscardDocumentId, string dispensationDocumentHcId, string dispensationDocumentRepId, string dispensationDocumentId);
    }
}
