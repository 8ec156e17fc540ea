/*
 * Declares the internal read-only counterpart of IDocumentLookup: get-only string properties for
 * document, patient, doctor, institution, prescribed and dispensed medicine. Being internal, it is
 * visible only inside its own assembly. It does not extend IDocumentLookup, so an object typed as
 * one cannot be used as the other unless its class implements both. Compared with IDocumentLookup
 * it adds date, language, package, instruction-reference and medicine description members, and it
 * drops some patient and generic-medicine members. No state or call order is defined; every value
 * is whatever text the implementer returns.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    /// <summary>
    /// A public class may still implement this internal interface, but implicit implementations
    /// must then be public members, and code outside the assembly cannot refer to the interface
    /// itself.
    /// </summary>
    internal interface IDocumentLookupSincp
    {
        string General_eReceptPrefix { get; }
        string DocumentPackageId { get; }
        string DispensedDocumentPackageId { get; }
        string DocumentDate { get; }
        /// <summary>
        /// DocumentDate sits beside two more specific date members, so an implementer can report
        /// separate timestamps for each; the contract itself does not relate the three.
        /// </summary>
        string DocumentDateSubstanceAdministration { get; }
        string DocumentDateAuthor { get; }
        /// <summary>
        /// IDocumentLookup has no language member, so code built only on that contract cannot
        /// supply this value.
        /// </summary>
        string DocumentLanguageCode { get; }

        string PatientRoleRoot { get; }
        string PatientId { get; }
        string PatientName { get; }
        string PatientLastname { get; }
        string PatientBirthTime { get; }
        string PatientTelecom { get; }
        /// <summary>
        /// The address is split into two members here, against a single PatientAddress in
        /// IDocumentLookup, so code moving values between the two contracts must decide how to
        /// split or join the text.
        /// </summary>
        string PatientAddress1 { get; }
        string PatientAddress2 { get; }
        string PatientHouseNumber { get; }
        string PatientPostCode { get; }
        string PatientPostName { get; }
        /// <summary>
        /// This is named PatientCountry, not PatientCountryName as in IDocumentLookup, so the two
        /// contracts cannot share one property for it.
        /// </summary>
        string PatientCountry { get; }
        string PatientGender { get; }

        string DoctorRoot { get; }
        string DoctorType { get; }
        string DoctorId { get; }
        string DoctorName { get; }
        string DoctorLastname { get; }
        string DoctorPrefix { get; }
        string DoctorSuffix { get; }
        string DoctorTelecom { get; }

        string InstitutionRoot { get; }
        string InstitutionPrescriptionRoot { get; }
        string InstitutionId { get; }
        string InstitutionName { get; }
        string InstitutionLocationCode { get; }
        string InstitutionTelecom { get; }
        /// <summary>
        /// The institution address follows the same two-line split and PatientCountry-style naming
        /// as the patient block above.
        /// </summary>
        string InstitutionAddress1 { get; }
        string InstitutionAddress2 { get; }
        string InstitutionHouseNumber { get; }
        string InstitutionPostCode { get; }
        string InstitutionPostName { get; }
        string InstitutionCountry { get; }

        /// <summary>
        /// PrescribedPackage has no counterpart in IDocumentLookup and is a separate member from
        /// PrescribedMedicinePackageId below, so an implementer supplies both.
        /// </summary>
        string PrescribedPackage { get; }
        string PrescribedMedicine { get; }
        string PrescribedMedicineInsuranceBase { get; }
        string PrescribedMedicineInsurancePolicyNumber { get; }
        string PrescribedMedicineInsuranceCompanyNumber { get; }
        string PrescribedMedicineInsuranceNumber { get; }
        string PrescribedMedicineInsuranceCompanyRegisterNumber { get; }
        string PrescribedMedicineForeignCountryCode { get; }
        string PrescribedMedicineItemId { get; }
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
        /// <summary>
        /// Each instructions member is paired with a Reference member that IDocumentLookup lacks,
        /// so an implementer of this contract must provide both values.
        /// </summary>
        string PrescribedMedicinePatientInstructionsReference { get; }
        string PrescribedMedicinePharmacistInstructions { get; }
        string PrescribedMedicinePharmacistInstructionsReference { get; }
        string PrescribedMedicineTherapyType { get; }
        string PrescribedMedicineDose { get; }
        string PrescribedMedicinePaymentMethod { get; }
        string PrescribedMedicinePayer { get; }
        string PrescribedMedicineRate { get; }
        string PrescribedMedicineSelectedPharmacy { get; }

        string PrescribedMedicineCode { get; }
        string PrescribedMedicineName { get; }
        /// <summary>
        /// PrescribedMedicineDesc appears only in this contract, between the code/name and shape
        /// members that both lookup interfaces share.
        /// </summary>
        string PrescribedMedicineDesc { get; }
        string PrescribedMedicineShape { get; }

        string PrescribedFoodLimitation { get; }

        string PrescribedMagistralMedicineCode { get; }
        string PrescribedMagistralMedicineName { get; }
        string PrescribedMagistralMedicineFormulation { get; }

        /// <summary>
        /// The ATC and application quantity and shape members below have no counterpart in
        /// IDocumentLookup.
        /// </summary>
        string PrescribedMedicineAtc { get; }
        string PrescribedMedicineApplicationQuantityUnit { get; }
        string PrescribedMedicineApplicationShape { get; }
        string PrescribedMedicineApplicationShapeName { get; }

        /// <summary>
        /// Unlike IDocumentLookup, no separate unit-code members accompany the generic intensity
        /// unit members.
        /// </summary>
        string PrescribedGenericMedicine { get; }
        string PrescribedGenericMedicineCode { get; }
        string PrescribedGenericMedicineName { get; }
        string PrescribedGenericMedicineIntensity { get; }
        string PrescribedGenericMedicineIntensityNumerator { get; }
        string PrescribedGenericMedicineIntensityNumeratorUnit { get; }
        string PrescribedGenericMedicineIntensityDenominator { get; }
        string PrescribedGenericMedicineIntensityDenominatorUnit { get; }

        /// <summary>
        /// The dispensed members match IDocumentLookup name for name, down to
        /// DispensedMedicineExpectedUseTime.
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
