namespace TALRITIX.eHealth.IK.Documents.eNarocanje
{

    /// <summary>
    /// Vsebuje definicijo poti do posameznih značilnih mest v XML dokumentu za XSLT transformacije.
    /// Vsak dokument ima en način zapisa XML. Definiran je v sheme dokumenta. 
    /// Obstaja tudi vrsta XML dokumenta. Npr. eNaročilo, Delovni nalog, itd. 
    /// XML path, ki so navedeni v tej kodi se delijo na vrsto dokumenta in verzijo seme po kateri je XML napisan.
    /// </summary>
    internal interface IDocumentLookupDelovniNalog
    {

        //root of the xml document
        string DocumentId { get; }
        /// <summary>
        /// This interface does not extend IDocumentLookup. If one class implements both, a single
        /// implicit property serves both DocumentId members, and likewise Urgency and
        /// InternalIdentifier. Use explicit implementation if the two paths must differ.
        /// </summary>
        string DocumentDate { get; }
        string CreationDate { get; }
        string InternalIdentifier { get; }
        string PaperIdentifier { get; }

        string PrevRequestUniqueIdentifier { get; }
        string PrevRequestDocIdentifier { get; }
        string Urgency { get; }
        string ReferralReason { get; }
        string ReferralMediaType { get; }
        string ReferralStatus { get; }
        string ReasonForCancellationCode { get; }
        string ReasonForCancellationDescription { get; }
        string ValidityType { get; }
        string ValidityDuration { get; }
        string MedicalProcedureSide { get; }
        string ServiceNameType { get; }
        string MedicalProcedureCode { get; }
        string MedicalProcedureDescription { get; }
        string ProposedStrategy { get; }
        string ReasonForServiceRequest { get; }
        string ReferralDiagnoses { get; }
        string OrderedProcedures { get; }
       
        //**PATIENT**
        string PatientRoot { get; }
        string PatientZzzsId { get; }
        string PatientEmso { get; }
        string PatientInsuranceType { get; }
        string PatientNewborn { get; }
        string PatientComment { get; }
        
        //**PATIENTcontact
        string PatientContactRoot { get; }
        /// <summary>
        /// Unlike IDocumentLookup, the work-order contact section has only identifiers and a role,
        /// with no name, telecom or address members.
        /// </summary>
        string PatientContactZzzsId { get; }
        string PatientContactEmso { get; }
        string PatientContactRole { get; }
       
        //**PrescribingDoctor**/
        string RequestorDoctorIdBpi { get; }
        string RequestorDoctorType { get; }
        string RequestorInstitutionIdBpi { get; }
        string RequestorInstitutionPracticeSettingLevel1 { get; }
        string RequestorInstitutionPracticeSettingLevel2 { get; }
        
        //**PaperRequestor**/
        string PaperRequestorRoot { get; }
        /// <summary>
        /// These five members mirror the five Requestor members one for one, so a change to one set
        /// usually applies to the other.
        /// </summary>
        string PaperRequestorDoctorIdBpi { get; }
        string PaperRequestorDoctorType { get; }
        string PaperRequestorInstitutionIdBpi { get; }
        string PaperRequestorInstitutionPracticeSettingLevel1 { get; }
        string PaperRequestorInstitutionPracticeSettingLevel2 { get; }

    }

}
