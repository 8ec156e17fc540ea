/*
 * Declares string-based calls for an echo, approved medication lookup, and listing, adding,
 * updating or deleting patient contacts, each keyed by patientZzzsId. Unlike the sibling services,
 * its header uses SecurityTokenJwt.
 */
namespace TALRITIX.eHealth.IK {
    
    
    public interface IZVemConnectService : TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityTokenJwt>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        string Echo(string ping);
        
        string GetMedicationOkzApproved(string patientZzzsId);
        
        /// <summary>
        /// Unlike GetActivePatientContacts, this also takes a contact point status filter.
        /// </summary>
        string GetAllPatientContacts(string patientZzzsId, string contantPointType, string contactPointStatus);
        
        string GetActivePatientContacts(string patientZzzsId, string contactPointType);
        
        string AddPatientContact(string patientZzzsId, string addPatientContactRequest);
        
        string UpdatePatientContact(string patientZzzsId, string updatePatientContactRequest);
        
        string DeletePatientContact(string patientZzzsId, string deletePatientContactRequest);
    }
}
