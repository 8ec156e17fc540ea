/*
 * Supplies the XPath expression for each field that readers pull out of a referral document.
 * Absolute paths begin with //en:Referral_document, and the en and oe prefixes only resolve if the
 * evaluating code binds them to namespaces. Many paths are built by appending to a root property
 * such as PatientRoot, PatientContactRoot, DoctorRoot or HealthRecordRoot, so editing a root moves
 * every field built from it. Doctor and institution field paths have no leading slash and are
 * evaluated relative to a node found through one of the root paths. The telecom paths carry a {0}
 * placeholder that must be filled before evaluation.
 */
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Documents.eNarocanje
{

    /// <summary>
    /// Registers the class for COM under this ProgID, so COM clients create it by that name;
    /// changing the string changes what they must ask for.
    /// </summary>
    [ProgId("eNarocanje.DocumentLookup")]
    public class DocumentLookup : IDocumentLookup
    {

        private int version;

        /// <summary>
        /// None of the path getters below read version, so each returns the same string for any
        /// value passed here.
        /// </summary>
        public DocumentLookup(int version)
        {
            this.version = version;
        }

        public string DocumentId
        {
            get
            {
                // The leading // lets Referral_document match at any depth. The identifier text is
                // taken from the oe:value leaf under context/Specific_details.
                return "//en:Referral_document/en:context/en:Specific_details/en:referral_unique_identifier/en:value/oe:value";
            }
        }

        public string DocumentPreviousId
        {
            get
            {
                // Same shape as DocumentId but reads prev_referral_unique_identifier, the element
                // next to the current identifier.
                return "//en:Referral_document/en:context/en:Specific_details/en:prev_referral_unique_identifier/en:value/oe:value";
            }
        }

        public string DocumentDate
        {
            get
            {
                // start_time sits directly under context, not under Specific_details like the
                // other context fields.
                return "//en:Referral_document/en:context/en:start_time/oe:value";
            }
        }

        public string ReferralStatusCode
        {
            get
            {
                // Coded fields end in en:defining_code/en:code_string, which selects the code
                // string itself rather than any display text beside it.
                return "//en:Referral_document/en:context/en:Specific_details/en:referral_status_id/en:value/en:defining_code/en:code_string";
            }
        }

        public string ReferralMediaType
        {
            get
            {
                return "//en:Referral_document/en:context/en:Specific_details/en:referral_media_type_id/en:value/en:defining_code/en:code_string";
            }
        }

        public string AdmittanceDate
        {
            get
            {
                // AdmittanceDate and CreationDate share the Specific_details/value/oe:value shape;
                // XmlReaderV2 returns null for the admittance date instead of evaluating this
                // path.
                return "//en:Referral_document/en:context/en:Specific_details/en:referral_admission_datetime/en:value/oe:value";
            }
        }

        public string CreationDate
        {
            get
            {
                return "//en:Referral_document/en:context/en:Specific_details/en:referral_creation_datetime/en:value/oe:value";
            }
        }

        public string Urgency
        {
            get
            {
                // From here on, request fields are located under
                // Referral_request_Slovenia/referral_request rather than under context.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:referral_urgency_type_id/en:value/en:defining_code/en:code_string";
            }
        }

        public string ReasonOfTreatment
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:referral_reason_id/en:value/en:defining_code/en:code_string";
            }
        }

        public string MedicalProcedureCode
        {
            get
            {
                // Unlike most coded fields, the defining_code and code_string steps here use the
                // oe prefix, so an element in the en namespace at that spot would not match.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:medical_procedure_id/en:value/oe:defining_code/oe:code_string";
            }
        }

        public string MedicalProcedureSide
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:medical_procedure_side/en:value/en:defining_code/en:code_string";
            }
        }

        public string ValidityType
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:referral_validity/en:referral_validity_id/en:value/en:defining_code/en:code_string";
            }
        }

        public string ValidityDate
        {
            get
            {
                // Ends in en:value/en:value, not oe:value, so the duration is read from a nested
                // element in the en namespace.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:referral_validity/en:referral_validity_duration/en:value/en:value";
            }
        }

        public string AppointmentRequestedDate
        {
            get
            {
                // Both appointment paths sit under the appointment group; XmlReaderV2 returns null
                // for both without evaluating them.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:appointment/en:appointment_requested_datetime/en:value/oe:value";
            }
        }

        public string AppointmentDate
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:appointment/en:appointment_datetime/en:value/oe:value";
            }
        }

        public string ScopeTreatment
        {
            get
            {
                // The three scope paths differ only in the child of scope they end at:
                // scope_treatment, scope_examination or scope_specialist.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:scope/en:scope_treatment/en:value/oe:value";
            }
        }

        public string ScopeExamination
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:scope/en:scope_examination/en:value/oe:value";
            }
        }

        public string ScopeSpecialist
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:scope/en:scope_specialist/en:value/oe:value";
            }
        }

        public string PrecedenceNursing
        {
            get
            {
                // The four precedence paths share the precedence group; XmlReaderV3 answers all
                // four with Opcija.Nedoloceno without evaluating them.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:precedence/en:precedence_nursing/en:value/oe:value";
            }
        }

        public string PrecedenceInability
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:precedence/en:precedence_inability/en:value/oe:value";
            }
        }

        public string PrecedencePrevention
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:precedence/en:precedence_prevention/en:value/oe:value";
            }
        }

        public string PrecedencePregnancy
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:precedence/en:precedence_pregnancy/en:value/oe:value";
            }
        }

        public string PatientRoot
        {
            get
            {
                // Base for the patient demographic paths below; it has no value leaf itself and
                // selects the Personal_demographics element.
                return "//en:Referral_document/en:context/en:Personal_demographics";
            }
        }

        public string PatientId
        {
            get
            {
                // Expands to the PatientRoot path followed by
                // /en:UNIQUE_IDENTIFIER/en:value/oe:value.
                return PatientRoot + "/en:UNIQUE_IDENTIFIER/en:value/oe:value";
            }
        }

        public string PatientInternalId
        {
            get
            {
                return PatientRoot + "/en:INTERNAL_IDENTIFIER/en:value/oe:value";
            }
        }

        public string PatientName
        {
            get
            {
                return PatientRoot + "/en:Personal_name_for_Slovenia/en:Personal_name/en:Structured_name/en:GIVEN_NAME/en:value/oe:value";
            }
        }

        public string PatientLastname
        {
            get
            {
                return PatientRoot + "/en:Personal_name_for_Slovenia/en:Personal_name/en:Structured_name/en:FAMILY_NAME/en:value/oe:value";
            }
        }

        public string PatientBirthTime
        {
            get
            {
                return PatientRoot + "/en:BIRTH_DATE/en:value/oe:value";
            }
        }

        public string PatientGender
        {
            get
            {
                return PatientRoot + "/en:SEX/en:value/en:defining_code/en:code_string";
            }
        }

        public string PatientInsuranceType
        {
            get
            {
                // Personal_insurance is a sibling of Personal_demographics under context, so this
                // path and the insurance number path are written out in full instead of being
                // built from PatientRoot.
                return "//en:Referral_document/en:context/en:Personal_insurance/en:PATIENT_INSURANCE_TYPE_ID/en:value/en:defining_code/en:code_string";
            }
        }

        public string PatientZZZSId
        {
            get
            {
                // Produces exactly the same path as PatientId, so both properties read the same
                // node.
                return PatientRoot + "/en:UNIQUE_IDENTIFIER/en:value/oe:value";
            }
        }

        public string PatientPZZInsuranceNumber
        {
            get
            {
                return "//en:Referral_document/en:context/en:Personal_insurance/en:PATIENT_INSURANCE_IDENTIFIER/en:value/oe:value";
            }
        }

        public string PatientNewborn
        {
            get
            {
                // XmlReaderV3 reads this node and converts its text to a bool.
                return PatientRoot + "/en:NEWBORN/en:value/oe:value";
            }
        }

        public string PatientContactRoot
        {
            get
            {
                // Root for the patient contact, kept under the referral request; the given-name
                // and family-name tails match the ones used under PatientRoot.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:patient_contact";
            }
        }

        public string PatientContactName
        {
            get
            {
                return PatientContactRoot + "/en:Personal_name_for_Slovenia/en:Personal_name/en:Structured_name/en:GIVEN_NAME/en:value/oe:value";
            }
        }

        public string PatientContactLastname
        {
            get
            {
                return PatientContactRoot + "/en:Personal_name_for_Slovenia/en:Personal_name/en:Structured_name/en:FAMILY_NAME/en:value/oe:value";
            }
        }

        public string PatientContactRole
        {
            get
            {
                return PatientContactRoot + "/en:patient_contact_role/en:value/en:defining_code/en:code_string";
            }
        }

        public string PatientContactTelecoms
        {
            get
            {
                // Has no predicate, so it matches every Telecoms element under Telecom_details.
                return PatientContactRoot + "/en:Telecom_details/en:Telecoms";
            }
        }

        public string PatientContactTelecomsIndex
        {
            get
            {
                // XPath positions start at 1, so filling {0} with 1 (for example through
                // string.Format) gives .../en:Telecoms[1], the first entry; left unfilled, the
                // braces are not valid XPath.
                return PatientContactRoot + "/en:Telecom_details/en:Telecoms[{0}]";
            }
        }

        public string PatientContactPhoneType
        {
            get
            {
                // Built on the indexed path, so this and the two phone paths below also carry {0}
                // and need the same index filled before use.
                return PatientContactTelecomsIndex + "/en:Telecoms_type/en:value/en:defining_code/en:code_string";
            }
        }

        public string PatientContactPhoneCountryCode
        {
            get
            {
                return PatientContactTelecomsIndex + "/en:Structured_telecoms/en:Country_code/en:value/oe:value";
            }
        }

        public string PatientContactPhone
        {
            get
            {
                return PatientContactTelecomsIndex + "/en:Structured_telecoms/en:Number/en:value/oe:value";
            }
        }

        public string PatientContactEMail
        {
            get
            {
                // The e-mail element sits beside the Telecoms entries under Telecom_details and is
                // not indexed, so only one path serves it.
                return PatientContactRoot + "/en:Telecom_details/en:Email_address/en:value/oe:value";
            }
        }

        public string PatientContactAddressRoot
        {
            get
            {
                // Base for all address paths; the district, city and country groups below are all
                // nested under it.
                return PatientContactRoot + "/en:Address_Slovenia/en:Address";
            }
        }

        public string PatientContactAddressHouseNumber
        {
            get
            {
                return PatientContactAddressRoot + "/en:Structured_address/en:Property_number/en:value/oe:value";
            }
        }

        public string PatientContactAddressStreet
        {
            get
            {
                return PatientContactAddressRoot + "/en:Structured_address/en:Address_line/en:value/oe:value";
            }
        }

        public string PatientContactAddressType
        {
            get
            {
                return PatientContactAddressRoot + "/en:Address_Type/en:value/en:defining_code/en:code_string";
            }
        }

        public string PatientContactAddressDistrictName
        {
            get
            {
                return PatientContactAddressRoot + "/en:District/en:District_Name/en:value/oe:value";
            }
        }

        public string PatientContactAddressDistrictCode
        {
            get
            {
                return PatientContactAddressRoot + "/en:District/en:District_code/en:value/oe:value";
            }
        }

        public string PatientContactAddressPostRoot
        {
            get
            {
                // City groups the city name and post code, which are reached through this
                // intermediate root.
                return PatientContactAddressRoot + "/en:City";
            }
        }

        public string PatientContactAddressPostName
        {
            get
            {
                return PatientContactAddressPostRoot + "/en:City_name/en:value/oe:value";
            }
        }

        public string PatientContactAddressPostCode
        {
            get
            {
                return PatientContactAddressPostRoot + "/en:Post_code/en:value/oe:value";
            }
        }

        public string PatientContactAddressCountryRoot
        {
            get
            {
                return PatientContactAddressRoot + "/en:Country";
            }
        }

        public string PatientContactAddressCountryName
        {
            get
            {
                return PatientContactAddressCountryRoot + "/en:Country_name/en:value/oe:value";
            }
        }

        public string PatientContactAddressCountryCode
        {
            get
            {
                // As with MedicalProcedureCode, the code steps use the oe prefix.
                return PatientContactAddressCountryRoot + "/en:Country_code/en:value/oe:defining_code/oe:code_string";
            }
        }

        public string PatientContactAddressRegion
        {
            get
            {
                return PatientContactAddressRoot + "/en:STATICAL_REGION/en:value/oe:value";
            }
        }

        public string DoctorRoot
        {
            get
            {
                // The requestor's doctor element; the relative doctor paths below are evaluated
                // under a node selected with this path.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:protocol/en:Professional_Individual_demographics_for_Slovenia";
            }
        }

        public string RealizatorDoctorRoot
        {
            get
            {
                // The realizator's doctor element, nested inside protocol/Organisation, which is
                // the RealizatorInstitutionRoot element.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:protocol/en:Organisation/en:Professional_Individual_demographics";
            }
        }

        public string DoctorId
        {
            get
            {
                // Relative path with no leading slash; the same tail serves both doctor roots,
                // depending on which node it is evaluated from.
                return "en:DOC_IDENTIFIER/en:value/oe:value";
            }
        }

        public string DoctorName
        {
            get
            {
                return "en:Personal_name_for_Slovenia/en:Personal_name/en:Structured_name/en:GIVEN_NAME/en:value/oe:value";
            }
        }

        public string DoctorLastname
        {
            get
            {
                return "en:Personal_name_for_Slovenia/en:Personal_name/en:Structured_name/en:FAMILY_NAME/en:value/oe:value";
            }
        }

        public string RequestorRole
        {
            get
            {
                // Unlike the other doctor fields this one is absolute, built from DoctorRoot, so
                // it always refers to the requestor's doctor.
                return DoctorRoot + "/en:Professional_role/en:Unstructured_role/en:value/en:defining_code/en:code_string";
            }
        }

        public string DoctorEmail
        {
            get
            {
                // Relative; XmlReaderV3 evaluates it from a doctor node it is given.
                return "en:Email/en:value/oe:value";
            }
        }

        public string InstitutionRoot
        {
            get
            {
                // The requestor's institution is nested inside the requestor doctor's element,
                // whereas the realizator's is directly under protocol.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:protocol/en:Professional_Individual_demographics_for_Slovenia/en:Organisation";
            }
        }

        public string RealizatorInstitutionRoot
        {
            get
            {
                // Also the parent of RealizatorDoctorRoot, so a node selected here contains the
                // realizator doctor.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:protocol/en:Organisation";
            }
        }

        public string InstitutionId
        {
            get
            {
                // Relative to either institution root; the code string is taken with the oe
                // prefix.
                return "en:ORG_IDENTIFIER/en:value/oe:defining_code/oe:code_string";
            }
        }

        public string InstitutionName
        {
            get
            {
                return "en:ORG_NAME/en:value/oe:value";
            }
        }

        public string InstitutionPublicHealthcare
        {
            get
            {
                return "en:IN_PUBLIC_HEALTHCARE/en:value/oe:value";
            }
        }

        public string InstitutionDepartmentId1
        {
            get
            {
                // The two department identifiers are siblings under ORG_DEPARTMENT_IDENTIFIER and
                // differ only in the suffix _1 or _2.
                return "en:ORG_DEPARTMENT_IDENTIFIER/en:ORG_DEPARTMENT_IDENTIFIER_1/en:value/oe:defining_code/oe:code_string";
            }
        }

        public string InstitutionDepartmentId2
        {
            get
            {
                return "en:ORG_DEPARTMENT_IDENTIFIER/en:ORG_DEPARTMENT_IDENTIFIER_2/en:value/oe:defining_code/oe:code_string";
            }
        }

        public string InstitutionRegion
        {
            get
            {
                return "en:ORG_STAT_REGION/en:value/oe:value";
            }
        }

        public string RequestorReferralType
        {
            get
            {
                // Requestor and realizator referral types are both under administrative_data; the
                // realizator one reads admission_referral_type_id. XmlReaderV2 returns NiDoloceno
                // for both without reading them.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:administrative_data/en:requestor_referral_type_id/en:value/en:defining_code/en:code_string";
            }
        }

        public string RealizatorReferralType
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:administrative_data/en:admission_referral_type_id/en:value/en:defining_code/en:code_string";
            }
        }

        public string InjuryDate
        {
            get
            {
                // The injury date and employer identifier share the administrative_data/injury
                // group.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:administrative_data/en:injury/en:injury_datetime/en:value/oe:value";
            }
        }

        public string InjuryEmployer
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:administrative_data/en:injury/en:injury_employer_identifier/en:value/oe:value";
            }
        }

        public string HealthRecordRoot
        {
            get
            {
                // Base for the narrative sections of the referral summary; each field below
                // appends one section element to it.
                return "//en:Referral_document/en:Referral_summery_specification/en:IHE_narratives/en:data";
            }
        }

        public string ReferralReason
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_REASON_FOR_REFERRAL_NARRATIVE/en:value/oe:value";
            }
        }

        public string ReferralReasonCode
        {
            get
            {
                // The only summary field read as a code; it takes oe:defining_code/oe:code_string,
                // while the narratives take oe:value text.
                return HealthRecordRoot + "/en:IHE_REASON_FOR_REFERRAL_CODED/en:value/oe:defining_code/oe:code_string";
            }
        }

        public string Allergies
        {
            get
            {
                // This and the following narrative paths share the shape section/en:value/oe:value
                // and differ only in the section element name.
                return HealthRecordRoot + "/en:IHE_ALLERGIES/en:value/oe:value";
            }
        }

        public string Immunizations
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_IMMUNIZATIONS/en:value/oe:value";
            }
        }

        public string FamilyHistory
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_FAMILY_HISTORY/en:value/oe:value";
            }
        }

        public string RelevantStudies
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_PATIENTS_RELEVANT_STUDIES/en:value/oe:value";
            }
        }

        public string Surgeries
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_LIST_OF_SURGERIES/en:value/oe:value";
            }
        }

        public string SocialHistory
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_SOCIAL_HISTORY/en:value/oe:value";
            }
        }

        public string PhysicalExam
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_PHYSICAL_EXAM/en:value/oe:value";
            }
        }

        public string ActiveProblems
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_ACTIVE_PROBLEMS/en:value/oe:value";
            }
        }

        public string VitalSigns
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_VITAL_SIGNS/en:value/oe:value";
            }
        }

        public string PastIllnessHistory
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_HISTORY_OF_PAST_ILLNESS/en:value/oe:value";
            }
        }

        public string IllnessHistory
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_HISTORY_PRESENT_ILLNESS/en:value/oe:value";
            }
        }

        public string MedicationList
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_CURRENT_MEDS/en:value/oe:value";
            }
        }

        public string PlanOfCare
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_PLAN_OF_CARE/en:value/oe:value";
            }
        }

        public string AdvanceDirectives
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_ADVANCED_DIRECTIVES/en:value/oe:value";
            }
        }

        public string PertinentReviewOfSystems
        {
            get
            {
                return HealthRecordRoot + "/en:IHE_PERTINENT_REVIEW_OF_SYSTEMS/en:value/oe:value";
            }
        }

        public string InternalIdentifier
        {
            get
            {
                // Sits in Specific_details next to the unique identifiers, but reads
                // referral_internal_identifier.
                return "//en:Referral_document/en:context/en:Specific_details/en:referral_internal_identifier/en:value/oe:value";
            }
        }

        public string ReasonForCancellationCode
        {
            get
            {
                // Read by XmlReaderV2 and converted to an enum there; the description sits in a
                // separate element read by ReasonForCancellation.
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:reason_for_cancellation_code/en:value/en:defining_code/en:code_string";
            }
        }

        public string ReasonForCancellation
        {
            get
            {
                return "//en:Referral_document/en:Referral_request_Slovenia/en:referral_request/en:reason_for_cancellation_description/en:value/oe:value";
            }
        }

    }

}
