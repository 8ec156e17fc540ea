/*
 * Supplies XPath expressions that locate fields of a referral request document, one read-only
 * string per field. Every path starts at r:Request_for_service with no leading slash, so it
 * resolves against whatever node the caller evaluates it from. Each getter returns a fixed literal
 * and shares no mutable state, so the calls can happen in any order. The r prefix, and oe where a
 * path uses it, must be bound in the namespace manager used for evaluation, or evaluation throws.
 */
using TALRITIX.eHealth.IK.Documents.eNarocanje;

namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    class DocumentLookupDelovniNalog : IDocumentLookupDelovniNalog
    {
        private int version;
        public DocumentLookupDelovniNalog(int version)
        {
            this.version = version;
        }

        public string DocumentId
        {
            // Identifiers end at oe:id, while free text and dates end at oe:value. The
            // Service_request_details fields below follow the same split, so a new field should
            // use the leaf that matches its element's type.
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:RequestUniqueIdentifier/r:value/oe:id"; }
        }
        public string DocumentDate
        {
            // start_time sits directly under r:context, not under Service_request_details like the
            // creation date below, so the two dates come from different branches.
            get { return @"r:Request_for_service/r:context/r:start_time/oe:value"; }
        }
        public string CreationDate
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:ReferralCreationDateTime/r:value/oe:value"; }
        }
        public string InternalIdentifier
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:RequestInternalIdentifier/r:value/oe:id"; }
        }
        public string PaperIdentifier
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:PaperReferralIdentifier/r:value/oe:id"; }
        }
        public string PrevRequestUniqueIdentifier
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:PrevRequestUniqueIdentifier/r:value/oe:id"; }
        }
        public string PrevRequestDocIdentifier
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:PrevRequestDocIdentifier/r:value/oe:id"; }
        }
        public string Urgency
        {
            // Coded fields end at r:defining_code/r:code_string, which yields the code itself
            // rather than any display text beside it.
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:ReferralUrgencyType/r:value/r:defining_code/r:code_string"; }
        }
        public string ReferralReason
        {
            // ReferralReason has an r:coded_text_value step where the other coded fields have
            // r:value, so a path copied from another coded field would match nothing here.
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:ReferralReason/r:coded_text_value/r:defining_code/r:code_string"; }
        }
        public string ReferralMediaType
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:ReferralMediaTypeId/r:value/r:defining_code/r:code_string"; }
        }
        public string ReferralStatus
        {
            // Status lives under Service_request/r:protocol, the same branch as the requestor
            // doctor, not under the context details.
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:Request_status/r:value/r:defining_code/r:code_string"; }
        }
        public string ReasonForCancellationCode
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:ReasonForCancellationCode/r:value/r:defining_code/r:code_string"; }
        }
        public string ReasonForCancellationDescription
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:ReasonForCancellationDescription/r:value/oe:value"; }
        }
        public string ValidityType
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:ReferralValidity/r:value/r:defining_code/r:code_string"; }
        }
        public string ValidityDuration
        {
            get { return @"r:Request_for_service/r:context/r:Service_request_details/r:ReferralValidityDuration/r:value/oe:value"; }
        }
        public string MedicalProcedureSide
        {
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:DNFT_details/r:MedicalProcedureSide/r:value/r:defining_code/r:code_string"; }
        }
        public string ServiceNameType
        {
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:ServiceName/r:value/r:defining_code/r:code_string"; }
        }
        public string MedicalProcedureCode
        {
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:MedicalProcedure/r:value/r:defining_code/r:code_string"; }
        }
        public string MedicalProcedureDescription
        {
            // Ends at r:value/r:value, the text next to the code that MedicalProcedureCode reads
            // from the same r:value element, instead of the oe:value leaf used by the other text
            // fields.
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:MedicalProcedure/r:value/r:value"; }
        }
        public string ProposedStrategy
        {
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:DNFT_details/r:ProposedStrategy/r:value/oe:value"; }
        }
        public string ReasonForServiceRequest
        {
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:ReasonForServiceRequest/r:value/oe:value"; }
        }
        public string ReferralDiagnoses
        {
            // Stops at the container element rather than at a leaf, so it can match every
            // diagnosis element present instead of a single value.
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:ReferralDiagnosisId"; }
        }
        public string OrderedProcedures
        {
            // Uses the same container form as ReferralDiagnoses, but under DNFT_details.
            get { return @"r:Request_for_service/r:Service_request/r:Current_Activity/r:DNFT_details/r:OrderedProcedures"; }
        }
        public string PatientRoot
        {
            // Selects the person element itself. The patient paths below spell out this prefix in
            // full instead of concatenating it, so a change here does not carry over to them.
            get { return @"r:Request_for_service/r:context/r:Person"; }
        }
        public string PatientZzzsId
        {
            // The predicate keeps only the identifier_value whose oe:type child equals this URN.
            // ZZZS and EMSO ids sit side by side under r:Identifier and are told apart only by
            // that text, so a misspelled URN gives an empty result rather than an error.
            get { return @"r:Request_for_service/r:context/r:Person/r:Identifier/r:identifier_value[oe:type='urn:zzzs:zzzsid']/oe:id"; }
        }
        public string PatientEmso
        {
            get { return @"r:Request_for_service/r:context/r:Person/r:Identifier/r:identifier_value[oe:type='urn:crp:emso']/oe:id"; }
        }
        public string PatientInsuranceType
        {
            get { return @"r:Request_for_service/r:context/r:Person/r:Additional_Patient_Details/r:PatientInsuranceType/r:value/r:defining_code/r:code_string"; }
        }
        public string PatientNewborn
        {
            get { return @"r:Request_for_service/r:context/r:Person/r:Additional_Patient_Details/r:Newborn/r:value/oe:value"; }
        }
        public string PatientComment
        {
            get { return @"r:Request_for_service/r:context/r:Person/r:Comment/r:value/oe:value"; }
        }
        public string PatientContactRoot
        {
            // Contact_Person mirrors Person, with the same identifier predicates plus a role code.
            get { return @"r:Request_for_service/r:context/r:Contact_Person"; }
        }
        public string PatientContactZzzsId
        {
            get { return @"r:Request_for_service/r:context/r:Contact_Person/r:Identifier/r:identifier_value[oe:type='urn:zzzs:zzzsid']/oe:id"; }
        }
        public string PatientContactEmso
        {
            get { return @"r:Request_for_service/r:context/r:Contact_Person/r:Identifier/r:identifier_value[oe:type='urn:crp:emso']/oe:id"; }
        }
        public string PatientContactRole
        {
            get { return @"r:Request_for_service/r:context/r:Contact_Person/r:Role/r:value/r:defining_code/r:code_string"; }
        }
        public string RequestorDoctorIdBpi
        {
            // Has no type predicate, so it matches any identifier_value under the requesting
            // doctor's Identifier.
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc/r:Identifier/r:identifier_value/oe:id"; }
        }
        public string RequestorDoctorType
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc/r:RequestorDocType/r:value/r:defining_code/r:code_string"; }
        }
        public string RequestorInstitutionIdBpi
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc/r:Organisation/r:Identifier/r:identifier_value/oe:id"; }
        }
        public string RequestorInstitutionPracticeSettingLevel1
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc/r:Organisation/r:PracticeSetting/r:Level1/r:value/oe:value"; }
        }
        public string RequestorInstitutionPracticeSettingLevel2
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc/r:Organisation/r:PracticeSetting/r:Level2/r:value/oe:value"; }
        }
        public string PaperRequestorRoot
        {
            // Unlike PatientRoot and PatientContactRoot, this root ends at r:Identifier beneath
            // requestorDoc_paperRequest, not at the requestorDoc_paperRequest element itself.
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc_paperRequest/r:Identifier"; }
        }
        public string PaperRequestorDoctorIdBpi
        {
            // The paper-request paths repeat the requestorDoc paths with requestorDoc_paperRequest
            // in its place. A change to one set has no effect on the other.
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc_paperRequest/r:Identifier/r:identifier_value/oe:id"; }
        }
        public string PaperRequestorDoctorType
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc_paperRequest/r:RequestorDocType/r:value/r:defining_code/r:code_string"; }
        }
        public string PaperRequestorInstitutionIdBpi
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc_paperRequest/r:Organisation/r:Identifier/r:identifier_value/oe:id"; }
        }
        public string PaperRequestorInstitutionPracticeSettingLevel1
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc_paperRequest/r:Organisation/r:PracticeSetting/r:Level1/r:value/oe:value"; }
        }
        public string PaperRequestorInstitutionPracticeSettingLevel2
        {
            get { return @"r:Request_for_service/r:Service_request/r:protocol/r:requestorDoc_paperRequest/r:Organisation/r:PracticeSetting/r:Level2/r:value/oe:value"; }
        }
    }
}
