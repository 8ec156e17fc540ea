/*
 * Supplies XPath expressions for reading HL7 CDA prescription and dispensing documents. Absolute
 * paths that start with //hl7:ClinicalDocument find document-level nodes, while relative paths
 * resolve against a context node the caller has already selected, such as an entry, an author, an
 * ingredient or its quantity. Many identifiers are matched on an @root attribute built from
 * General_eReceptPrefix plus a numeric suffix, so that prefix feeds a large share of the paths.
 * The getters only return strings and share no mutable state. The hl7, pharm and xsi prefixes must
 * be bound in the namespace manager used for evaluation.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    class DocumentLookupSincp : IDocumentLookupSincp
    {
        private int version;
        public DocumentLookupSincp(int version)
        {
            this.version = version;
        }

        #region General paths

        public string General_eReceptPrefix { get { return "1.3.6.1.4.1.19376.1.5.3.4.705.0001."; } }
        /// <summary>
        /// The leading // searches the whole tree for ClinicalDocument. DispensedDocumentPackageId
        /// returns the same path, so both read the same id element.
        /// </summary>
        public string DocumentPackageId { get { return @"//hl7:ClinicalDocument/hl7:id"; } }
        public string DispensedDocumentPackageId { get { return @"//hl7:ClinicalDocument/hl7:id"; } }
        public string DocumentDate { get { return @"//hl7:ClinicalDocument/hl7:effectiveTime/@value"; } }
        /// <summary>
        /// The positional [1] steps pin this path to the first entry of the first section. The
        /// xsi:type test compares the attribute text literally and matches only the exact text
        /// IVL_TS.
        /// </summary>
        public string DocumentDateSubstanceAdministration { get { return @"//hl7:ClinicalDocument/hl7:component[1]/hl7:structuredBody[1]/hl7:component[1]/hl7:section[1]/hl7:entry[1]/hl7:substanceAdministration[1]/hl7:effectiveTime[@xsi:type='IVL_TS']/hl7:low[1]/@value"; } }
        public string DocumentDateAuthor { get { return @"//hl7:ClinicalDocument/hl7:author/hl7:time/@value"; } }
        /// <summary>
        /// Ends at the languageCode element rather than at one of its attributes.
        /// </summary>
        public string DocumentLanguageCode { get { return @"//hl7:ClinicalDocument/hl7:languageCode"; } }

        #endregion

        #region Patient

        /// <summary>
        /// Every patient path below is this root plus a suffix, so moving the root moves them all.
        /// </summary>
        public string PatientRoleRoot { get { return @"//hl7:ClinicalDocument/hl7:recordTarget/hl7:patientRole"; } }
        public string PatientId { get { return PatientRoleRoot + @"/hl7:id"; } }
        public string PatientName { get { return PatientRoleRoot + @"/hl7:patient/hl7:name/hl7:given"; } }
        public string PatientLastname { get { return PatientRoleRoot + @"/hl7:patient/hl7:name/hl7:family"; } }
        public string PatientBirthTime { get { return PatientRoleRoot + @"/hl7:patient/hl7:birthTime"; } }
        public string PatientTelecom { get { return PatientRoleRoot + @"/hl7:telecom"; } }
        /// <summary>
        /// Address1 reads the free-form streetAddressLine, and Address2 reads the separate
        /// streetName element.
        /// </summary>
        public string PatientAddress1 { get { return PatientRoleRoot + @"/hl7:addr/hl7:streetAddressLine"; } }
        public string PatientAddress2 { get { return PatientRoleRoot + @"/hl7:addr/hl7:streetName"; } }
        public string PatientHouseNumber { get { return PatientRoleRoot + @"/hl7:addr/hl7:houseNumber"; } }
        public string PatientPostCode { get { return PatientRoleRoot + @"/hl7:addr/hl7:postalCode"; } }
        public string PatientPostName { get { return PatientRoleRoot + @"/hl7:addr/hl7:city"; } }
        public string PatientCountry { get { return PatientRoleRoot + @"/hl7:addr/hl7:country"; } }
        public string PatientGender { get { return PatientRoleRoot + @"/hl7:patient/hl7:administrativeGenderCode"; } }

        #endregion

        #region Doctor

        public string DoctorRoot { get { return @"//hl7:ClinicalDocument/hl7:author"; } }
        /// <summary>
        /// The Doctor paths are relative and start below hl7:author, which matches the nodes
        /// selected by both DoctorRoot and DispensedMedicineDoctorRoot. The doubled quotes in the
        /// verbatim string become one double-quote character, so the predicate keeps only the
        /// functionCode with that code system.
        /// </summary>
        public string DoctorType { get { return @"hl7:functionCode[@codeSystem=""2.16.840.1.113883.2.9.6.2.7""]"; } }
        /// <summary>
        /// Has no predicate, so it matches every id of the assigned author.
        /// </summary>
        public string DoctorId { get { return @"hl7:assignedAuthor/hl7:id"; } }
        public string DoctorName { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:given"; } }
        public string DoctorLastname { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:family"; } }
        public string DoctorPrefix { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:prefix"; } }
        public string DoctorSuffix { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:suffix"; } }
        public string DoctorTelecom { get { return @"hl7:assignedAuthor/hl7:telecom"; } }

        #endregion

        #region Institution

        /// <summary>
        /// Reaches the organization of the document author. InstitutionPrescriptionRoot reaches the
        /// organization of the author on a supply entry instead, and the Institution paths below do
        /// not build on it.
        /// </summary>
        public string InstitutionRoot { get { return @"//hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:representedOrganization"; } }
        public string InstitutionPrescriptionRoot { get { return @"//hl7:ClinicalDocument/hl7:component/hl7:structuredBody/hl7:component/hl7:section/hl7:entry/hl7:supply/hl7:author/hl7:assignedAuthor/hl7:representedOrganization"; } }
        public string InstitutionId { get { return InstitutionRoot + @"/hl7:id"; } }
        public string InstitutionName { get { return InstitutionRoot + @"/hl7:name"; } }
        /// <summary>
        /// InstitutionId matches any id of the organization, while this path keeps only the id
        /// whose root is the prefix plus "4".
        /// </summary>
        public string InstitutionLocationCode { get { return InstitutionRoot + @"/hl7:id[@root = """ + General_eReceptPrefix + @"4""]"; } }
        public string InstitutionTelecom { get { return InstitutionRoot + @"/hl7:telecom"; } }
        public string InstitutionAddress1 { get { return InstitutionRoot + @"/hl7:addr/hl7:streetAddressLine"; } }
        public string InstitutionAddress2 { get { return InstitutionRoot + @"/hl7:addr/hl7:streetName"; } }
        public string InstitutionHouseNumber { get { return InstitutionRoot + @"/hl7:addr/hl7:houseNumber"; } }
        public string InstitutionPostCode { get { return InstitutionRoot + @"/hl7:addr/hl7:postalCode"; } }
        public string InstitutionPostName { get { return InstitutionRoot + @"/hl7:addr/hl7:city"; } }
        public string InstitutionCountry { get { return InstitutionRoot + @"/hl7:addr/hl7:country"; } }        

        #endregion

        #region Prescription package (ClinicalDocument)        

        /// <summary>
        /// Absolute path to the body sections. PrescribedMedicine appends /hl7:entry, which gives
        /// one node per entry to use as context for the relative paths below.
        /// </summary>
        public string PrescribedPackage { get { return @"//hl7:ClinicalDocument/hl7:component/hl7:structuredBody/hl7:component/hl7:section"; } }
        public string PrescribedMedicine { get { return PrescribedPackage + @"/hl7:entry"; } }

        #endregion

        #region Prescribed medicine (SubstanceAdministration)

        /// <summary>
        /// The insurance paths start at hl7:act, so they resolve against an entry that holds an act
        /// rather than a substanceAdministration. The predicate [hl7:act/hl7:templateId] keeps only
        /// relationships whose nested act has a templateId; PrescribedMedicineForeignCountryCode
        /// uses not() of the same test to pick the others.
        /// </summary>
        public string PrescribedMedicineInsuranceBase { get { return @"hl7:act/hl7:entryRelationship[hl7:act/hl7:templateId]/hl7:act/hl7:id[@root = """ + General_eReceptPrefix + @"29""]"; } }
        /// <summary>
        /// The policy number and the company register number read ids on the outer act directly,
        /// with suffixes 34 and 30, and do not go through any entryRelationship.
        /// </summary>
        public string PrescribedMedicineInsurancePolicyNumber { get { return @"hl7:act/hl7:id[@root = """ + General_eReceptPrefix + @"34""]"; } }
        public string PrescribedMedicineInsuranceCompanyNumber { get { return @"hl7:act/hl7:entryRelationship[hl7:act/hl7:templateId]/hl7:act/hl7:performer/hl7:assignedEntity/hl7:id[@root = """ + General_eReceptPrefix + @"36""]"; } }
        public string PrescribedMedicineInsuranceNumber { get { return @"hl7:act/hl7:entryRelationship[hl7:act/hl7:templateId]/hl7:act/hl7:performer/hl7:assignedEntity/hl7:id[@root = """ + General_eReceptPrefix + @"35""]"; } }
        public string PrescribedMedicineInsuranceCompanyRegisterNumber { get { return @"hl7:act/hl7:id[@root = """ + General_eReceptPrefix + @"30""]"; } }
        public string PrescribedMedicineForeignCountryCode { get { return @"hl7:act/hl7:entryRelationship[not(hl7:act/hl7:templateId)]/hl7:act/hl7:performer/hl7:assignedEntity/hl7:id[@root = """ + General_eReceptPrefix + @"33""]"; } }
        public string PrescribedMedicineItemId { get { return @"hl7:substanceAdministration/hl7:id"; } }
        /// <summary>
        /// Although it sits among the relative paths, this one concatenates the absolute
        /// PrescribedPackage. It therefore returns the section id whatever the context node is.
        /// </summary>
        public string PrescribedMedicinePackageId { get { return PrescribedPackage + @"/hl7:id"; } }
        /// <summary>
        /// Per-entry counterpart of DocumentDateSubstanceAdministration, with the same IVL_TS test
        /// and the first low element.
        /// </summary>
        public string PrescribedMedicineDate { get { return @"hl7:substanceAdministration/hl7:effectiveTime[@xsi:type='IVL_TS']/hl7:low[1]/@value"; } }
        /// <summary>
        /// The templateId paths select the templateId element whose root equals the prefix plus the
        /// given number, "44" here. When the entry has no such template, the result is empty.
        /// </summary>
        public string PrescribedMedicineDocumentType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"44""]"; } }
        public string PrescribedMedicinePrescriptionType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"1""]"; } }
        public string PrescribedMedicinePrescriptionRenewability { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"2""]"; } }
        public string PrescribedMedicinePrescriptionUnitType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"10""]"; } }
        public string PrescribedMedicineIsMaxDoseExceeded { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"26""]"; } }
        public string PrescribedMedicineIsToDoctor { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"11""]"; } }
        public string PrescribedMedicineIsUrgent { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"12""]"; } }
        public string PrescribedMedicineIsUrgentTherapy { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"51""]"; } }
        public string PrescribedMedicineIsNotInterchangeable { get { return @"hl7:substanceAdministration/hl7:entryRelationship/hl7:observation[hl7:code[@code = ""SUBST""]]/hl7:value"; } }
        public string PrescribedMedicineApplicationType { get { return @"hl7:substanceAdministration/hl7:routeCode"; } }
        /// <summary>
        /// The RSON typeCode picks the reason relationship, and the result is that act's id
        /// element.
        /// </summary>
        public string PrescribedMedicineTreatmentReason { get { return @"hl7:substanceAdministration/hl7:entryRelationship[@typeCode = ""RSON""]/hl7:act/hl7:id"; } }
        /// <summary>
        /// Keeps any relationship that contains a supply with a quantity, whatever its typeCode.
        /// DispensedMedicineBaseUnitAmount, by contrast, requires COMP.
        /// </summary>
        public string PrescribedMedicineBaseUnitAmount { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:supply/hl7:quantity]/hl7:supply/hl7:quantity"; } }
        /// <summary>
        /// Requires both typeCode COMP on the relationship and classCode SPLY on the supply, so a
        /// supply missing either attribute is skipped.
        /// </summary>
        public string PrescribedMedicineRepeatNumber { get { return @"hl7:substanceAdministration/hl7:entryRelationship[@typeCode = ""COMP""]/hl7:supply[@classCode = ""SPLY""]/hl7:repeatNumber"; } }
        public string PrescribedMedicinePatientInstructions { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:act/hl7:code/@code = ""PINSTRUCT""]/hl7:act/hl7:text"; } }
        public string PrescribedMedicinePatientInstructionsReference { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:act/hl7:code/@code = ""PINSTRUCT""]/hl7:act/hl7:text/hl7:reference/@value"; } }
        public string PrescribedMedicinePharmacistInstructions { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:act/hl7:code/@code = ""FINSTRUCT""]/hl7:act/hl7:text"; } }
        public string PrescribedMedicinePharmacistInstructionsReference { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:act/hl7:code/@code = ""FINSTRUCT""]/hl7:act/hl7:text/hl7:reference/@value"; } }
        public string PrescribedMedicineTherapyType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"14""]"; } }
        public string PrescribedMedicineDose { get { return @"hl7:substanceAdministration/hl7:doseQuantity"; } }
        public string PrescribedMedicinePaymentMethod { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"28""]"; } }
        public string PrescribedMedicinePayer { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"46""]"; } }
        public string PrescribedMedicineRate { get { return @"hl7:substanceAdministration/hl7:rateQuantity"; } }
        public string PrescribedFoodLimitation { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"47""]"; } }
        public string PrescribedMedicineSelectedPharmacy { get { return @"hl7:substanceAdministration/hl7:performer/hl7:assignedEntity/hl7:representedOrganization/hl7:id[@root = """ + General_eReceptPrefix + @"3""]"; } }
        public string PrescribedMedicineCode { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:code"; } }
        public string PrescribedMedicineName { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:name"; } }
        /// <summary>
        /// Switches from the hl7 prefix to pharm at the final step, so the desc element must be in
        /// the namespace bound to pharm.
        /// </summary>
        public string PrescribedMedicineDesc { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/pharm:desc"; } }
        public string PrescribedMedicineShape { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/pharm:formCode"; } }
        /// <summary>
        /// Reaches the ATC code through asSpecializedKind/generalizedMaterialKind, not from the
        /// material's own code.
        /// </summary>
        public string PrescribedMedicineAtc { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/pharm:asSpecializedKind/pharm:generalizedMaterialKind/pharm:code"; } }
        public string PrescribedMedicineApplicationQuantityUnit { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/pharm:asContent/pharm:quantity"; } }
        public string PrescribedMedicineApplicationShape { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/pharm:asContent/pharm:containerPackagedProduct/pharm:formCode"; } }
        public string PrescribedMedicineApplicationShapeName { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/pharm:asContent/pharm:containerPackagedProduct/pharm:name"; } }
        /// <summary>
        /// Returns ingredient nodes. The PrescribedGenericMedicine paths further down are relative
        /// to one of these, and the intensity numerator and denominator paths are relative to the
        /// quantity node selected by PrescribedGenericMedicineIntensity.
        /// </summary>
        public string PrescribedGenericMedicine { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/pharm:ingredient"; } }

        #endregion

        #region Dispensed medicine (Supply)

        /// <summary>
        /// The dispensed paths start at hl7:supply, so they resolve against an entry that holds a
        /// supply, such as those selected by DispensedMedicine. The ids differ only by root suffix:
        /// 21 for the item, 42 online, 25 local, and 52 for the paper id under externalDocument.
        /// </summary>
        public string DispensedMedicineItemId { get { return @"hl7:supply/hl7:id[@root = """ + General_eReceptPrefix + @"21""]"; } }
        public string DispensedMedicineIsInPreparation { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"38""]"; } }
        public string DispensedMedicineOnlineId { get { return @"hl7:supply/hl7:id[@root = """ + General_eReceptPrefix + @"42""]"; } }
        public string DispensedMedicinePaperId { get { return @"hl7:supply/hl7:reference/hl7:externalDocument/hl7:id[@root = """ + General_eReceptPrefix + @"52""]"; } }
        public string DispensedMedicineLocalId { get { return @"hl7:supply/hl7:id[@root = """ + General_eReceptPrefix + @"25""]"; } }
        /// <summary>
        /// Both paths read ids of the referenced substanceAdministration under a REFR relationship
        /// and are distinguished by suffix 20 or 18.
        /// </summary>
        public string DispensedMedicinePrescribePackageId { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""REFR""]/hl7:substanceAdministration/hl7:id[@root = """ + General_eReceptPrefix + @"20""]"; } }
        public string DispensedMedicinePrescriptionId { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""REFR""]/hl7:substanceAdministration/hl7:id[@root = """ + General_eReceptPrefix + @"18""]"; } }
        public string DispensedMedicineDocumentType { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"45""]"; } }
        /// <summary>
        /// Uses suffix 10 like PrescribedMedicinePrescriptionUnitType, but under hl7:supply instead
        /// of substanceAdministration.
        /// </summary>
        public string DispensedMedicinePrescriptionUnitType { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"10""]"; } }
        public string DispensedMedicineDispenseType { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"23""]"; } }
        public string DispensedMedicineIsReplaced { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"24""]"; } }
        public string DispensedMedicineIsWithoutPrescription { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"37""]"; } }
        public string DispensedMedicineUnusedAmount { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"39""]"; } }
        public string DispensedMedicineCombinedDispensesAmount { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"53""]"; } }
        public string DispensedFoodLimitation { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"48""]"; } }
        /// <summary>
        /// Ends at the supply's author, so the relative Doctor paths can be evaluated against it
        /// just as they are against DoctorRoot.
        /// </summary>
        public string DispensedMedicineDoctorRoot { get { return @"hl7:supply/hl7:author"; } }
        /// <summary>
        /// Same path as PrescribedMedicineCode, and the name path matches PrescribedMedicineName.
        /// The magistral case differs only through the formulation text read below.
        /// </summary>
        public string PrescribedMagistralMedicineCode { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:code"; } }
        public string PrescribedMagistralMedicineName { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:name"; } }
        public string PrescribedMagistralMedicineFormulation { get { return @"hl7:substanceAdministration/hl7:text"; } }
        /// <summary>
        /// Relative to one ingredient node from PrescribedGenericMedicine.
        /// </summary>
        public string PrescribedGenericMedicineCode { get { return @"pharm:ingredientSubstance/pharm:code"; } }
        public string PrescribedGenericMedicineName { get { return @"pharm:ingredientSubstance/pharm:name"; } }
        public string PrescribedGenericMedicineIntensity { get { return @"pharm:quantity"; } }
        public string PrescribedGenericMedicineIntensityNumerator { get { return @"hl7:numerator"; } }
        public string PrescribedGenericMedicineIntensityNumeratorUnit { get { return @"hl7:numerator/@unit"; } }
        public string PrescribedGenericMedicineIntensityDenominator { get { return @"hl7:denominator"; } }
        public string PrescribedGenericMedicineIntensityDenominatorUnit { get { return @"hl7:denominator/@unit"; } }

        #endregion

        #region Dispensed medicine (ClinicalDocument)

        /// <summary>
        /// Written out in full, but equal to what PrescribedMedicine expands to, so prescribed and
        /// dispensed documents are walked through the same entry nodes.
        /// </summary>
        public string DispensedMedicine { get { return @"//hl7:ClinicalDocument/hl7:component/hl7:structuredBody/hl7:component/hl7:section/hl7:entry"; } }
        /// <summary>
        /// Uses hl7:ingredient under manufacturedMaterial, whereas the prescribed side uses
        /// pharm:ingredient.
        /// </summary>
        public string DispensedGenericMedicine { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:ingredient"; } }
        /// <summary>
        /// Regular dispensed products are read from manufacturedLabeledDrug, and magistral ones
        /// from manufacturedMaterial. The name here ends at hl7:given.
        /// </summary>
        public string DispensedMedicineCode { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedLabeledDrug/hl7:code"; } }
        public string DispensedMedicineName { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedLabeledDrug/hl7:name/hl7:given"; } }
        public string DispensedMedicineShape { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:formCode"; } }
        /// <summary>
        /// The space before the slash is whitespace between XPath tokens and does not change the
        /// match. The dose comes from a COMP substanceAdministration nested in the supply.
        /// </summary>
        public string DispensedMedicineDose { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""] /hl7:substanceAdministration/hl7:doseQuantity"; } }
        public string DispensedMedicineDate { get { return @"hl7:supply/hl7:effectiveTime"; } }
        public string DispensedMedicineApplicationType { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""]/hl7:substanceAdministration/hl7:routeCode"; } }
        public string DispensedMedicineBaseUnitAmount { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""]/hl7:supply/hl7:quantity"; } }
        public string DispensedMedicinePatientInstructions { get { return @"hl7:supply/hl7:entryRelationship[hl7:act/hl7:code/@code = ""PINSTRUCT""]/hl7:act/hl7:text"; } }
        /// <summary>
        /// Reads the quantity directly on the supply, unlike DispensedMedicineBaseUnitAmount, which
        /// reads a nested COMP supply.
        /// </summary>
        public string DispensedMedicineAmount { get { return @"hl7:supply/hl7:quantity"; } }
        /// <summary>
        /// Has no predicate on the relationship or the observation, so it matches the text of every
        /// observation under the supply.
        /// </summary>
        public string DispensedMedicineDoctorInstructions { get { return @"hl7:supply/hl7:entryRelationship/hl7:observation/hl7:text"; } }
        /// <summary>
        /// The SUBJ typeCode selects the act whose text is read.
        /// </summary>
        public string DispensedMedicineOverDoseReason { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""SUBJ""]/hl7:act/hl7:text"; } }
        public string DispensedMagistralMedicineCode { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:code"; } }
        public string DispensedMagistralMedicineName { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:name"; } }
        public string DispensedMagistralMedicineFormulation { get { return @"hl7:supply/hl7:text"; } }
        public string DispensedMedicineRate { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""] /hl7:substanceAdministration/hl7:rateQuantity"; } }
        /// <summary>
        /// Reads only the high bound of expectedUseTime.
        /// </summary>
        public string DispensedMedicineExpectedUseTime { get { return @"hl7:supply/hl7:expectedUseTime/hl7:high"; } }

        #endregion
    }
}
