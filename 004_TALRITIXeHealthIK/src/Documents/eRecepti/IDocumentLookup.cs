/*
 * Declares a read-only contract of string properties, grouped into document header, patient,
 * doctor, institution, prescribed medicine and dispensed medicine members. It holds no state and
 * needs no call order. Every member is a get-only string, so an implementer fixes each value and
 * callers can only read it. Flag-like and count-like members such as PrescribedMedicineIsUrgent or
 * DispensedMedicineAmount are strings too, so any parsing or comparison is left to the caller. The
 * interface is public and extends nothing, so it stays separate from the internal
 * IDocumentLookupSincp even where member names match.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    /// <summary>
    /// A class implementing both this interface and IDocumentLookupSincp can satisfy same-named
    /// members such as PatientId with a single public property, because C# binds implicit
    /// implementations by exact name and type.
    /// </summary>
    public interface IDocumentLookup
    {
        /// <summary>
        /// The underscore is part of the declared name, and interface members are matched by exact
        /// name, so renaming it breaks every implementer and caller together.
        /// </summary>
        string General_eReceptPrefix { get; }
        /// <summary>
        /// The prescription and dispense package ids are separate members, so an implementer can
        /// return a different value for each and callers must pick the one matching the document
        /// kind.
        /// </summary>
        string DocumentPackageId { get; }
        string DispensedDocumentPackageId { get; }
        string DocumentDate { get; }
        /// <summary>
        /// Like every member, this flag is typed as string, so a caller testing it interprets the
        /// text itself; the interface sets no format.
        /// </summary>
        string DocumentIsInteractionsChecked { get; }

        /// <summary>
        /// PatientEmso, PatientOtherId, PatientIsNewborn and PatientRiskGroups have no counterpart
        /// in IDocumentLookupSincp. PatientAddress and PatientCountryName appear there as
        /// PatientAddress1/PatientAddress2 and PatientCountry, so those members need separate
        /// implementations.
        /// </summary>
        string PatientRoleRoot { get; }
        string PatientId { get; }
        string PatientName { get; }
        string PatientLastname { get; }
        string PatientBirthTime { get; }
        string PatientEmso { get; }
        string PatientOtherId { get; }
        string PatientTelecom { get; }
        string PatientIsNewborn { get; }
        string PatientAddress { get; }
        string PatientHouseNumber { get; }
        string PatientPostCode { get; }
        string PatientPostName { get; }
        string PatientCountryName { get; }
        string PatientGender { get; }
        string PatientRiskGroups { get; }

        /// <summary>
        /// The doctor members match IDocumentLookupSincp name for name, so in a class implementing
        /// both contracts one property can serve each of them.
        /// </summary>
        string DoctorRoot { get; }
        string DoctorType { get; }
        string DoctorId { get; }
        string DoctorName { get; }
        string DoctorLastname { get; }
        string DoctorPrefix { get; }
        string DoctorSuffix { get; }
        string DoctorTelecom { get; }

        /// <summary>
        /// InstitutionAddress and InstitutionCountryName differ from the IDocumentLookupSincp names
        /// (InstitutionAddress1/InstitutionAddress2 and InstitutionCountry), so they cannot share a
        /// property with that contract.
        /// </summary>
        string InstitutionRoot { get; }
        string InstitutionPrescriptionRoot { get; }
        string InstitutionId { get; }
        string InstitutionName { get; }
        string InstitutionLocationCode { get; }
        string InstitutionTelecom { get; }
        string InstitutionAddress { get; }
        string InstitutionHouseNumber { get; }
        string InstitutionPostCode { get; }
        string InstitutionPostName { get; }
        string InstitutionCountryName { get; }

        string PrescribedMedicine { get; }
        string PrescribedMedicineInsuranceBase { get; }
        string PrescribedMedicineInsurancePolicyNumber { get; }
        string PrescribedMedicineInsuranceCompanyNumber { get; }
        string PrescribedMedicineInsuranceNumber { get; }
        string PrescribedMedicineInsuranceCompanyRegisterNumber { get; }
        string PrescribedMedicineForeignCountryCode { get; }
        string PrescribedMedicineItemId { get; }
        /// <summary>
        /// PrescribedMedicineLocalId exists only in this contract, not in IDocumentLookupSincp.
        /// </summary>
        string PrescribedMedicineLocalId { get; }
        string PrescribedMedicinePackageId { get; }
        string PrescribedMedicineDate { get; }
        string PrescribedMedicineDocumentType { get; }
        string PrescribedMedicinePrescriptionType { get; }
        string PrescribedMedicinePrescriptionRenewability { get; }
        string PrescribedMedicinePrescriptionUnitType { get; }
        string PrescribedMedicineIsMaxDoseExceeded { get; }
        string PrescribedMedicineIsToDoctor { get; }
        string PrescribedMedicineIsUrgent { get; }
        string PrescribedMedicineIsUrgentTherapy { get; }
        string PrescribedMedicineIsNotInterchangeable { get; }
        string PrescribedMedicineApplicationType { get; }
        string PrescribedMedicineTreatmentReason { get; }
        string PrescribedMedicineBaseUnitAmount { get; }
        string PrescribedMedicineRepeatNumber { get; }
        string PrescribedMedicinePatientInstructions { get; }
        string PrescribedMedicinePharmacistInstructions { get; }

        string PrescribedMedicineTherapyType { get; }
        string PrescribedMedicineDose { get; }
        string PrescribedMedicinePaymentMethod { get; }
        string PrescribedMedicinePayer { get; }
        string PrescribedMedicineRate { get; }

        string PrescribedMedicineSelectedPharmacy { get; }

        string PrescribedMedicineCode { get; }
        string PrescribedMedicineName { get; }
        string PrescribedMedicineShape { get; }

        string PrescribedFoodLimitation { get; }

        string PrescribedMagistralMedicineCode { get; }
        string PrescribedMagistralMedicineName { get; }
        string PrescribedMagistralMedicineFormulation { get; }

        string PrescribedGenericMedicine { get; }
        /// <summary>
        /// These two unit-code members are absent from IDocumentLookupSincp, which keeps only the
        /// plain numerator and denominator unit members below.
        /// </summary>
        string PrescribedGenericMedicineIntensityNumeratorUnitCode { get; }
        string PrescribedGenericMedicineIntensityDenominatorUnitCode { get; }

        string PrescribedGenericMedicineCode { get; }
        string PrescribedGenericMedicineName { get; }
        string PrescribedGenericMedicineIntensity { get; }
        string PrescribedGenericMedicineIntensityNumerator { get; }
        string PrescribedGenericMedicineIntensityNumeratorUnit { get; }
        string PrescribedGenericMedicineIntensityDenominator { get; }
        string PrescribedGenericMedicineIntensityDenominatorUnit { get; }

        /// <summary>
        /// From here to DispensedMedicineExpectedUseTime, every dispensed member appears with the
        /// identical name in IDocumentLookupSincp.
        /// </summary>
        string DispensedMedicine { get; }
        string DispensedMedicineItemId { get; }
        string DispensedMedicineIsInPreparation { get; }
        string DispensedMedicineOnlineId { get; }
        string DispensedMedicinePaperId { get; }
        string DispensedMedicineLocalId { get; }
        string DispensedMedicinePrescribePackageId { get; }
        string DispensedMedicinePrescriptionId { get; }
        string DispensedMedicineDocumentType { get; }
        string DispensedMedicinePrescriptionUnitType { get; }
        string DispensedMedicineDispenseType { get; }
        string DispensedMedicineIsReplaced { get; }
        string DispensedMedicineIsWithoutPrescription { get; }
        string DispensedMedicineUnusedAmount { get; }
        string DispensedMedicineDoctorRoot { get; }
        string DispensedMedicineRate { get; }

        string DispensedMedicineCode { get; }
        string DispensedMedicineName { get; }
        string DispensedMedicineShape { get; }
        string DispensedMedicineDose { get; }
        string DispensedMedicineDate { get; }
        string DispensedMedicineApplicationType { get; }
        string DispensedMedicineBaseUnitAmount { get; }

        string DispensedMedicinePatientInstructions { get; }
        string DispensedMedicineAmount { get; }
        string DispensedMedicineDoctorInstructions { get; }
        string DispensedMedicineOverDoseReason { get; }
        string DispensedMedicineCombinedDispensesAmount { get; }

        string DispensedGenericMedicine { get; }

        string DispensedFoodLimitation { get; }

        string DispensedMagistralMedicineCode { get; }
        string DispensedMagistralMedicineName { get; }
        string DispensedMagistralMedicineFormulation { get; }

        string DispensedMedicineExpectedUseTime { get; }
    }
}
