/*
 * Declares a public contract of get-only string properties, most named with a Node suffix,
 * covering the document, patient, doctor, organization, insurance, prescription and dispense
 * parts. It carries no state and sets no call order; each member yields the text an implementer
 * chooses. Identifier and flag members come first, then structural members such as
 * PrescriptionRoot, DispenseRoot and the entry members. Its names use Organization where the
 * lookup interfaces use Institution, so pairing members across these contracts needs an explicit
 * mapping rather than matching names.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    /// <summary>
    /// This interface extends nothing and shares no member name with IDocumentLookup, so a class
    /// implementing both needs a distinct property for every member.
    /// </summary>
    public interface IDocumentTemplates
    {
        /// <summary>
        /// Prescription and dispense each get their own package id member.
        /// </summary>
        string DocumentPackageIdNode { get; }
        string DocumentPackageIdNodeForDispense { get; }
        string DocumentIsInteractionsCheckedNode { get; }

        string PatientZzzsIdNode { get; }
        string PatientEmsoNode { get; }
        string PatientOtherIdNode { get; }
        string PatientIsNewbornNode { get; }
        string PatientRiskGroupsNode { get; }

        string DoctorTypeNode { get; }
        string DoctorZzzsIdNode { get; }

        string OrganizationZzzsIdNode { get; }
        string OrganizationIdNode { get; }
        string OrganizationLocationCodeNode { get; }

        string ForeignCountryNode { get; }

        string InsuranceBaseNode { get; }
        string InsurancePolicyNumberNode { get; }
        string InsuranceCompanyRegisterNumberNode { get; }

        string PrescribedMedicineItemIdNode { get; }
        string PrescribedMedicineLocalIdNode { get; }
        string PrescribedMedicinePackageIdNode { get; }
        /// <summary>
        /// The members from here to DocumentTypeNode carry no Prescribed or Dispensed prefix. Their
        /// dispensed counterparts, where they exist, are separate members such as
        /// DispensedDocumentTypeNode and DispensedFoodInstructionNode.
        /// </summary>
        string PrescriptionTypeNode { get; }
        string PrescriptionRenewabilityNode { get; }
        string UnitTypeNode { get; }
        string IsMaxDoseExceededNode { get; }
        string IsToDoctorNode { get; }
        string IsUrgentNode { get; }
        string IsUrgentTherapyNode { get; }
        string IsNotInterchangeableNode { get; }
        string TherapyTypeNode { get; }
        string PaymentMethodNode { get; }
        string PayerNode { get; }
        string DocumentTypeNode { get; }

        string FoodInstructionNode { get; }
        /// <summary>
        /// The numerator and denominator code members come as a pair.
        /// </summary>
        string NumeratorEMCodeNode { get; }
        string DenominatorEMCodeNode { get; }

        string SelectedPharmacyNode { get; }
        string TreatmentReasonNode { get; }

        /// <summary>
        /// Dispensed identifiers are kept as separate members for item, online, local, paper,
        /// dispense package, prescribe package and prescription item.
        /// </summary>
        string DispensedMedicineItemIdNode { get; }
        string DispensedMedicineOnlineIdNode { get; }
        string DispensedMedicineLocalIdNode { get; }
        string DispensedMedicinePaperIdNode { get; }
        string DispensedMedicineDispensePackageIdNode { get; }
        string DispensedMedicinePrescribePackageIdNode { get; }
        string DispensedMedicinePrescriptionItemIdNode { get; }
        string DispensedMedicineDispenseTypeNode { get; }
        string DispensedMedicineIsReplacedNode { get; }
        string DispensedPreparationNode { get; }
        string DispensedMedicineIsWithoutPrescriptionNode { get; }
        string DispensedMedicineUnusedAmountNode { get; }
        string DispensedDocumentTypeNode { get; }

        string DispensedFoodInstructionNode { get; }

        string DispensedMedicineCombinedDispensesAmountNode { get; }

        /// <summary>
        /// These two root members lack the Node suffix and give one member for each document kind.
        /// </summary>
        string PrescriptionRoot { get; }
        string DispenseRoot { get; }
        string DocumentDateNode { get; }

        /// <summary>
        /// The patient address is a container member plus street, house number, postal code, city
        /// and country members; the organization block below repeats the same shape.
        /// </summary>
        string PatientAddressNode { get; }
        string PatientStreetNameNode { get; }
        string PatientHouseNumberNode { get; }
        string PatientPostalCodeNode { get; }
        string PatientCityNode { get; }
        string PatientCountryNode { get; }
        string PatientTelephoneNode { get; }
        string PatientEmailNode { get; }
        string PatientBirthTimeNode { get; }
        string PatientGenderNode { get; }
        string PatientNameNode { get; }

        /// <summary>
        /// The doctor name has a container member plus prefix, given, family and suffix parts,
        /// while the patient block above has only PatientNameNode.
        /// </summary>
        string DoctorTelephoneNode { get; }
        string DoctorEmailNode { get; }
        string DoctorNameNode { get; }
        string DoctorPrefixNode { get; }
        string DoctorGivenNode { get; }
        string DoctorFamilyNode { get; }
        string DoctorSuffixNode { get; }

        string OrganizationNameNode { get; }
        string OrganizationTelephoneNode { get; }
        string OrganizationUrlNode { get; }
        string OrganizationAddressNode { get; }
        string OrganizationStreetNameNode { get; }
        string OrganizationHouseNumberNode { get; }
        string OrganizationPostalCodeNode { get; }
        string OrganizationCityNode { get; }
        string OrganizationCountryNode { get; }

        /// <summary>
        /// Prescribed and dispensed entries are reached through separate members,
        /// PrescribedMedicineEntryNode here and DispensedMedicineEntryNode further down.
        /// </summary>
        string SubstanceAdministrationNode { get; }
        string PrescribedMedicineEntryNode { get; }
        string ReferencedEntryNode { get; }
        string SubstanceStrengthNode { get; }
        string ManufacturedLabeledDrugNode { get; }
        string InsuranceNode { get; }
        string EffectiveTimeNode { get; }
        string DoseQuantityNode { get; }
        string MedicineCodeNode { get; }
        string MedicineGivenNode { get; }
        string RepeatNumberNode { get; }
        string ApplicationTypeNode { get; }
        string BaseUnitAmountNode { get; }
        string PrescribedMedicinePatientInstructionsNode { get; }
        string PharmacistInstructionsNode { get; }
        string RateQuantityNode { get; }
        string ManufacturedMaterialNode { get; }
        /// <summary>
        /// Manufactured material has separate prescribed and dispensed members, so an implementer
        /// can return different values for each.
        /// </summary>
        string DispensedManufacturedMaterialNode { get; }
        string IngredientNode { get; }
        string MagistralCodeNode { get; }
        string MagistralFormulationNode { get; }
        string ShapeNode { get; }

        string DispensedMedicineEntryNode { get; }
        string DispensedMedicineAmountNode { get; }
        string DispensedMedicineApplicationTypeNode { get; }
        string DispensedMedicineDoctorInstructionsNode { get; }
        string DispensedMedicineOverDoseReasonNode { get; }
        string DispensedMedicineDosingInformationNode { get; }
        string DispensedMedicineDoctorNode { get; }
        string DispensedMedicinePrescribedNode { get; }
        string DispensedMedicineExpectedUseTimeNode { get; }
    }
}
