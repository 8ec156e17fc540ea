/*
 * Declares a read-only contract of string properties, one for each notable place in a referral XML
 * document. The properties are grouped into document, patient, contact, telecom, address, doctor,
 * institution, referral, health record, identifier and cancellation sections. Implementers supply
 * every value. The interface holds no state and needs no order of calls. Most groups begin with a
 * Root member, declared next to the members of that group.
 */
namespace TALRITIX.eHealth.IK.Documents.eNarocanje
{
    /// <summary>
    /// Vsebuje definicijo poti do posameznih značilnih mest v XML dokumentu za XSLT transformacije.
    /// Vsak dokument ima en način zapisa XML. Definiran je v sheme dokumenta. 
    /// Obstaja tudi vrsta XML dokumenta. Npr. eNaročilo, Delovni nalog, itd. 
    /// XML path, ki so navedeni v tej kodi se delijo na vrsto dokumenta in verzijo seme po kateri je XML napisan.
    /// </summary>
	public interface IDocumentLookup
	{
        //root of the xml document
        string DocumentId { get; }
        string DocumentDate { get; }
        string ReferralStatusCode { get; }
        string ReferralMediaType { get; }
        string AdmittanceDate { get; }
        string CreationDate { get; }

        // Patient section
        string PatientRoot { get; }
        /// <summary>
        /// The patient has several identifier members (PatientId, PatientInternalId, PatientZZZSId,
        /// PatientPZZInsuranceNumber), so a caller must pick the one it needs rather than rely on a
        /// single key.
        /// </summary>
        string PatientId { get; }
        string PatientInternalId { get; }
        string PatientName { get; }
        string PatientLastname { get; }
        string PatientBirthTime { get; }
        string PatientGender { get; }
        string PatientInsuranceType { get; }
        string PatientZZZSId { get; }
        string PatientPZZInsuranceNumber { get; }
        string PatientNewborn { get; }

        // Contact section
        string PatientContactRoot { get; }
        string PatientContactName { get; }
        string PatientContactLastname { get; }
        string PatientContactRole { get; }

        //telecoms
        string PatientContactTelecoms { get; }
        /// <summary>
        /// PatientContactTelecomsIndex is a plain string next to PatientContactTelecoms; the
        /// interface leaves any combining of the two to the caller.
        /// </summary>
        string PatientContactTelecomsIndex { get; }
        string PatientContactPhoneType { get; }
        string PatientContactPhoneCountryCode { get; }
        string PatientContactPhone { get; }
        string PatientContactEMail { get; }

        //address
        string PatientContactAddressRoot { get; }
        string PatientContactAddressHouseNumber { get; }
        string PatientContactAddressStreet { get; }
        string PatientContactAddressType { get; }
        string PatientContactAddressDistrictName { get; }
        string PatientContactAddressDistrictCode { get; }
        /// <summary>
        /// Post and country each have their own Root member inside the address group, next to their
        /// name and code members.
        /// </summary>
        string PatientContactAddressPostRoot { get; }
        string PatientContactAddressPostName { get; }
        string PatientContactAddressPostCode { get; }
        string PatientContactAddressCountryRoot { get; }
        string PatientContactAddressCountryName { get; }
        string PatientContactAddressCountryCode { get; }
        string PatientContactAddressRegion { get; }

        // Doctor section
        string DoctorRoot { get; }
        /// <summary>
        /// There are two roots, requestor-side and Realizator, but only one set of Id, name and
        /// email members; the interface does not say which root those belong to.
        /// </summary>
        string RealizatorDoctorRoot { get; }
        string DoctorId { get; }
        string DoctorName { get; }
        string DoctorLastname { get; }
        string RequestorRole { get; }
        string DoctorEmail { get; }

        // Institution section
        string InstitutionRoot { get; }
        /// <summary>
        /// The institution group also pairs a requestor root with a Realizator root over a shared
        /// set of members.
        /// </summary>
        string RealizatorInstitutionRoot { get; }
        string InstitutionId { get; }
        string InstitutionName { get; }
        string InstitutionPublicHealthcare { get; }
        /// <summary>
        /// The two department identifiers are separate numbered members, not a collection, so a
        /// third would need a new member.
        /// </summary>
        string InstitutionDepartmentId1 { get; }
        string InstitutionDepartmentId2 { get; }
        string InstitutionRegion { get; }

        // Podatki o napotnici
        string RequestorReferralType { get; }
        /// <summary>
        /// The referral type is split into requestor and realizator members, in line with the
        /// paired roots above.
        /// </summary>
        string RealizatorReferralType { get; }
        string InjuryDate { get; }
        string InjuryEmployer { get; }
        string DocumentPreviousId { get; }
        string Urgency { get; }

        string ReasonOfTreatment { get; }
        string MedicalProcedureCode { get; }
        string MedicalProcedureSide { get; }
        string ValidityType { get; }
        string ValidityDate { get; }
        string AppointmentRequestedDate { get; }
        string AppointmentDate { get; }

        /// <summary>
        /// Scope and precedence flags are each a string member, with no boolean typing at this
        /// level.
        /// </summary>
        string ScopeTreatment { get; }
        string ScopeExamination { get; }
        string ScopeSpecialist { get; }
        string PrecedenceNursing { get; }
        string PrecedenceInability { get; }
        string PrecedencePrevention { get; }
        string PrecedencePregnancy { get; }

        //health record data
        string HealthRecordRoot { get; }
        /// <summary>
        /// The reason is exposed both as text and as a code, the same split used for cancellation
        /// below.
        /// </summary>
        string ReferralReason { get; }
        string ReferralReasonCode { get; }

        string Allergies { get; }
        string Immunizations { get; }
        string FamilyHistory { get; }
        string RelevantStudies { get; }
        string Surgeries { get; }
        string SocialHistory { get; }
        string PhysicalExam { get; }
        string ActiveProblems { get; }

        string VitalSigns { get; }
        string PastIllnessHistory { get; }
        string IllnessHistory { get; }
        string MedicationList { get; }
        string PlanOfCare { get; }
        string AdvanceDirectives { get; }
        string PertinentReviewOfSystems { get; }

        // Section Id
        string InternalIdentifier { get; }

        // Section Cancellation
        string ReasonForCancellationCode { get; }
        string ReasonForCancellation{ get; }
	}
}
