/*
 * Supplies XPath 1.0 expressions, all using the hl7 prefix, for reading fields from a CDA
 * ClinicalDocument that carries a prescription or a dispense. Expressions starting with
 * //hl7:ClinicalDocument select document-level nodes: package ids, date, patient, author,
 * institution, and the list of body entries. The rest start at hl7:act,
 * hl7:substanceAdministration, hl7:supply, hl7:ingredient, hl7:templateId or a quantity child, so
 * they only match when evaluated against a node that an absolute expression has already selected.
 * Most identifiers are chosen by comparing an id or templateId root with General_eReceptPrefix
 * plus a numeric suffix. The caller's XPath context must bind the hl7 prefix, or none of these
 * expressions will evaluate.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    public class DocumentLookup : IDocumentLookup
    {
        private int version = 0;

        public DocumentLookup(int version)
        {
            this.version = version;
        }

        public string General_eReceptPrefix { get { return "1.3.6.1.4.1.19376.1.5.3.4.705.0001."; } }

        public string DocumentPackageId { get { return @"//hl7:ClinicalDocument/hl7:id[@root = """ + General_eReceptPrefix + @"19""]"; } }

        /// <summary>
        /// This is the same path as DocumentPackageId; only the root suffix (22 instead of 19)
        /// decides which hl7:id element matches.
        /// </summary>
        public string DispensedDocumentPackageId { get { return @"//hl7:ClinicalDocument/hl7:id[@root = """ + General_eReceptPrefix + @"22""]"; } }

        public string DocumentDate { get { return @"//hl7:ClinicalDocument/hl7:effectiveTime"; } }

        /// <summary>
        /// This selects a templateId element, not a value. When the document has no templateId with
        /// this root, the result is empty, so whether it matches is what a caller can test.
        /// </summary>
        public string DocumentIsInteractionsChecked { get { return @"//hl7:ClinicalDocument/hl7:templateId[@root = """ + General_eReceptPrefix + @"16""]"; } }

        /// <summary>
        /// Every Patient* expression below is built by appending to this one, so changing it moves
        /// all of them together.
        /// </summary>
        public string PatientRoleRoot { get { return @"//hl7:ClinicalDocument/hl7:recordTarget/hl7:patientRole"; } }
        /// <summary>
        /// PatientId, PatientEmso, PatientOtherId and PatientIsNewborn all select hl7:id children
        /// of patientRole. They differ only by root suffix: 6, 7, 8 and 9.
        /// </summary>
        public string PatientId { get { return PatientRoleRoot + @"/hl7:id[@root = """ + General_eReceptPrefix + @"6""]"; } }
        public string PatientName { get { return PatientRoleRoot + @"/hl7:patient/hl7:name/hl7:given"; } }
        public string PatientLastname { get { return PatientRoleRoot + @"/hl7:patient/hl7:name/hl7:family"; } }
        public string PatientBirthTime { get { return PatientRoleRoot + @"/hl7:patient/hl7:birthTime"; } }
        public string PatientEmso { get { return PatientRoleRoot + @"/hl7:id[@root = """ + General_eReceptPrefix + @"7""]"; } }
        public string PatientOtherId { get { return PatientRoleRoot + @"/hl7:id[@root = """ + General_eReceptPrefix + @"8""]"; } }
        public string PatientTelecom { get { return PatientRoleRoot + @"/hl7:telecom"; } }
        public string PatientIsNewborn { get { return PatientRoleRoot + @"/hl7:id[@root = """ + General_eReceptPrefix + @"9""]"; } }

        /// <summary>
        /// Each address part is a separate child of hl7:addr. If patientRole holds several addr
        /// elements, each expression matches one node per addr.
        /// </summary>
        public string PatientAddress { get { return PatientRoleRoot + @"/hl7:addr/hl7:streetName"; } }
        public string PatientHouseNumber { get { return PatientRoleRoot + @"/hl7:addr/hl7:houseNumber"; } }
        public string PatientPostCode { get { return PatientRoleRoot + @"/hl7:addr/hl7:postalCode"; } }
        public string PatientPostName { get { return PatientRoleRoot + @"/hl7:addr/hl7:city"; } }
        public string PatientCountryName { get { return PatientRoleRoot + @"/hl7:addr/hl7:country"; } }

        public string PatientGender { get { return PatientRoleRoot + @"/hl7:patient/hl7:administrativeGenderCode"; } }

        /// <summary>
        /// This is a templateId directly under patientRole, not under the document or an entry.
        /// </summary>
        public string PatientRiskGroups { get { return PatientRoleRoot + @"/hl7:templateId[@root = """ + General_eReceptPrefix + @"15""]"; } }

        /// <summary>
        /// Only DoctorRoot is absolute. DoctorType through DoctorTelecom are relative to an
        /// hl7:author node, so they match nothing when evaluated from the document root. They also
        /// work against nodes from DispensedMedicineDoctorRoot, which likewise selects author
        /// elements.
        /// </summary>
        public string DoctorRoot { get { return @"//hl7:ClinicalDocument/hl7:author"; } }
        public string DoctorType { get { return @"hl7:functionCode[@codeSystem = """ + General_eReceptPrefix + @"32""]"; } }
        public string DoctorId { get { return @"hl7:assignedAuthor/hl7:id[@root = """ + General_eReceptPrefix + @"5""]"; } }
        public string DoctorName { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:given"; } }
        public string DoctorLastname { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:family"; } }
        public string DoctorPrefix { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:prefix"; } }
        public string DoctorSuffix { get { return @"hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:suffix"; } }
        public string DoctorTelecom { get { return @"hl7:assignedAuthor/hl7:telecom"; } }

        /// <summary>
        /// This is the organization of the document-level author. Every Institution* property below
        /// builds on this root, not on InstitutionPrescriptionRoot.
        /// </summary>
        public string InstitutionRoot { get { return @"//hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:representedOrganization"; } }
        /// <summary>
        /// This reaches the organization through entry/supply/author, so it is still absolute but
        /// can match one organization per supply entry instead of the single document author's.
        /// </summary>
        public string InstitutionPrescriptionRoot {
            get {
                return @"//hl7:ClinicalDocument/hl7:component/hl7:structuredBody/hl7:component/hl7:section/" +
                    @"hl7:entry/hl7:supply/hl7:author/hl7:assignedAuthor/hl7:representedOrganization"; }
        }

        /// <summary>
        /// InstitutionId (suffix 3) and InstitutionLocationCode (suffix 4) are both hl7:id children
        /// of the same organization. Suffix 3 is also the root matched by
        /// PrescribedMedicineSelectedPharmacy.
        /// </summary>
        public string InstitutionId { get { return InstitutionRoot + @"/hl7:id[@root = """ + General_eReceptPrefix + @"3""]"; } }
        public string InstitutionName { get { return InstitutionRoot + @"/hl7:name"; } }
        public string InstitutionLocationCode { get { return InstitutionRoot + @"/hl7:id[@root = """ + General_eReceptPrefix + @"4""]"; } }
        public string InstitutionTelecom { get { return InstitutionRoot + @"/hl7:telecom"; } }
        public string InstitutionAddress { get { return InstitutionRoot + @"/hl7:addr/hl7:streetName"; } }
        public string InstitutionHouseNumber { get { return InstitutionRoot + @"/hl7:addr/hl7:houseNumber"; } }
        public string InstitutionPostCode { get { return InstitutionRoot + @"/hl7:addr/hl7:postalCode"; } }
        public string InstitutionPostName { get { return InstitutionRoot + @"/hl7:addr/hl7:city"; } }
        public string InstitutionCountryName { get { return InstitutionRoot + @"/hl7:addr/hl7:country"; } }

        /// <summary>
        /// This returns every body entry and is the same string as DispensedMedicine. The
        /// PrescribedMedicine* paths that start with hl7:act or hl7:substanceAdministration are
        /// meant to be evaluated once per node from this set.
        /// </summary>
        public string PrescribedMedicine { get { return @"//hl7:ClinicalDocument/hl7:component/hl7:structuredBody/hl7:component/hl7:section/hl7:entry"; } }

        /// <summary>
        /// The [hl7:act/hl7:templateId] predicate keeps only entryRelationships whose act carries a
        /// templateId. PrescribedMedicineForeignCountryCode uses not(...) of the same test, so the
        /// two groups never overlap.
        /// </summary>
        public string PrescribedMedicineInsuranceBase { get { return @"hl7:act/hl7:entryRelationship[hl7:act/hl7:templateId]/hl7:act/hl7:id[@root = """ + General_eReceptPrefix + @"29""]"; } }
        /// <summary>
        /// The policy number (suffix 34) and the company register number (suffix 30) are read from
        /// ids on the entry's own act, not from inside an entryRelationship.
        /// </summary>
        public string PrescribedMedicineInsurancePolicyNumber { get { return @"hl7:act/hl7:id[@root = """ + General_eReceptPrefix + @"34""]"; } }
        /// <summary>
        /// This path is the same as PrescribedMedicineInsuranceNumber except for the id root
        /// suffix: 36 here, 35 there.
        /// </summary>
        public string PrescribedMedicineInsuranceCompanyNumber { get { return @"hl7:act/hl7:entryRelationship[hl7:act/hl7:templateId]/hl7:act/hl7:performer/hl7:assignedEntity/hl7:id[@root = """ + General_eReceptPrefix + @"36""]"; } }
        public string PrescribedMedicineInsuranceNumber
        {
            get
            {
                return @"hl7:act/hl7:entryRelationship[hl7:act/hl7:templateId]/hl7:act/hl7:performer/hl7:assignedEntity/hl7:id[@root = """ + General_eReceptPrefix + @"35""]";
            }
        }
        public string PrescribedMedicineInsuranceCompanyRegisterNumber { get { return @"hl7:act/hl7:id[@root = """ + General_eReceptPrefix + @"30""]"; } }
        /// <summary>
        /// This takes the performer id (suffix 33) only from entryRelationships whose act has no
        /// templateId, the complement of the insurance paths above.
        /// </summary>
        public string PrescribedMedicineForeignCountryCode { get { return @"hl7:act/hl7:entryRelationship[not(hl7:act/hl7:templateId)]/hl7:act/hl7:performer/hl7:assignedEntity/hl7:id[@root = """ + General_eReceptPrefix + @"33""]"; } }

        /// <summary>
        /// ItemId (18), LocalId (25) and PackageId (20) are ids on substanceAdministration. The
        /// dispensed side reuses 18 and 20 under a REFR relationship to point back at the
        /// prescription.
        /// </summary>
        public string PrescribedMedicineItemId { get { return @"hl7:substanceAdministration/hl7:id[@root = """ + General_eReceptPrefix + @"18""]"; } }
        public string PrescribedMedicineLocalId { get { return @"hl7:substanceAdministration/hl7:id[@root = """ + General_eReceptPrefix + @"25""]"; } }
        public string PrescribedMedicinePackageId { get { return @"hl7:substanceAdministration/hl7:id[@root = """ + General_eReceptPrefix + @"20""]"; } }
        public string PrescribedMedicineDate { get { return @"hl7:substanceAdministration/hl7:effectiveTime"; } }
        /// <summary>
        /// This and the other templateId lookups stop at the element and pick no attribute, so the
        /// caller reads the needed attribute from the returned node. Each one differs only by its
        /// suffix.
        /// </summary>
        public string PrescribedMedicineDocumentType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"44""]"; } }
        public string PrescribedMedicinePrescriptionType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"1""]"; } }
        public string PrescribedMedicinePrescriptionRenewability { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"2""]"; } }
        public string PrescribedMedicinePrescriptionUnitType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"10""]"; } }
        public string PrescribedMedicineIsMaxDoseExceeded { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"26""]"; } }
        public string PrescribedMedicineIsToDoctor { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"11""]"; } }
        public string PrescribedMedicineIsUrgent { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"12""]"; } }
        public string PrescribedMedicineIsUrgentTherapy { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"51""]"; } }
        public string PrescribedMedicineIsNotInterchangeable { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"13""]"; } }
        public string PrescribedMedicineApplicationType { get { return @"hl7:substanceAdministration/hl7:routeCode"; } }
        /// <summary>
        /// Only entryRelationships with typeCode "RSON" count here. The id is taken from the act
        /// inside them.
        /// </summary>
        public string PrescribedMedicineTreatmentReason { get { return @"hl7:substanceAdministration/hl7:entryRelationship[@typeCode = ""RSON""]/hl7:act/hl7:id"; } }
        /// <summary>
        /// The predicate filters on having a supply/quantity, not on typeCode.
        /// DispensedMedicineBaseUnitAmount filters on typeCode "COMP" instead.
        /// </summary>
        public string PrescribedMedicineBaseUnitAmount { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:supply/hl7:quantity]/hl7:supply/hl7:quantity"; } }
        /// <summary>
        /// This needs both conditions: the relationship's typeCode must be "COMP", and its supply
        /// must have classCode "SPLY".
        /// </summary>
        public string PrescribedMedicineRepeatNumber { get { return @"hl7:substanceAdministration/hl7:entryRelationship[@typeCode = ""COMP""]/hl7:supply[@classCode = ""SPLY""]/hl7:repeatNumber"; } }
        /// <summary>
        /// Patient and pharmacist instructions share the same shape and are told apart only by the
        /// act code, "PINSTRUCT" versus "FINSTRUCT".
        /// </summary>
        public string PrescribedMedicinePatientInstructions { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:act/hl7:code/@code = ""PINSTRUCT""]/hl7:act/hl7:text"; } }
        public string PrescribedMedicinePharmacistInstructions { get { return @"hl7:substanceAdministration/hl7:entryRelationship[hl7:act/hl7:code/@code = ""FINSTRUCT""]/hl7:act/hl7:text"; } }
        public string PrescribedMedicineTherapyType { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"14""]"; } }

        /// <summary>
        /// The dose, rate and route are direct children of substanceAdministration here. The
        /// dispensed equivalents read them from a substanceAdministration nested under a COMP
        /// relationship.
        /// </summary>
        public string PrescribedMedicineDose { get { return @"hl7:substanceAdministration/hl7:doseQuantity"; } }
        public string PrescribedMedicinePaymentMethod { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"28""]"; } }
        public string PrescribedMedicinePayer { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"46""]"; } }
        public string PrescribedMedicineRate { get { return @"hl7:substanceAdministration/hl7:rateQuantity"; } }
        /// <summary>
        /// The prescribed food limitation uses suffix 47; the dispensed one uses 48 on hl7:supply.
        /// </summary>
        public string PrescribedFoodLimitation { get { return @"hl7:substanceAdministration/hl7:templateId[@root = """ + General_eReceptPrefix + @"47""]"; } }
        public string PrescribedMedicineSelectedPharmacy { get { return @"hl7:substanceAdministration/hl7:performer/hl7:assignedEntity/hl7:representedOrganization/hl7:id[@root = """ + General_eReceptPrefix + @"3""]"; } }

        /// <summary>
        /// The code and name come from manufacturedLabeledDrug, while the shape comes from
        /// manufacturedMaterial. The magistral variants take code and name from
        /// manufacturedMaterial instead.
        /// </summary>
        public string PrescribedMedicineCode { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedLabeledDrug/hl7:code"; } }
        public string PrescribedMedicineName { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedLabeledDrug/hl7:name/hl7:given"; } }
        public string PrescribedMedicineShape { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:formCode"; } }

        /// <summary>
        /// This selects the ingredient nodes. The IntensityNumeratorUnitCode and
        /// IntensityDenominatorUnitCode templateIds (suffixes 50 and 49) and the
        /// PrescribedGenericMedicine* code, name and intensity paths are relative to one of these
        /// nodes.
        /// </summary>
        public string PrescribedGenericMedicine { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:ingredient"; } }
        public string PrescribedGenericMedicineIntensityNumeratorUnitCode { get { return @"hl7:templateId[@root = """ + General_eReceptPrefix + @"50""]"; } }
        public string PrescribedGenericMedicineIntensityDenominatorUnitCode { get { return @"hl7:templateId[@root = """ + General_eReceptPrefix + @"49""]"; } }

        /// <summary>
        /// The Dispensed* paths start at hl7:supply and are evaluated per entry. Suffix 25 is the
        /// same root as PrescribedMedicineLocalId, but it is looked up on supply rather than on
        /// substanceAdministration.
        /// </summary>
        public string DispensedMedicineItemId { get { return @"hl7:supply/hl7:id[@root = """ + General_eReceptPrefix + @"21""]"; } }
        public string DispensedMedicineIsInPreparation { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"38""]"; } }
        public string DispensedMedicineOnlineId { get { return @"hl7:supply/hl7:id[@root = """ + General_eReceptPrefix + @"42""]"; } }
        /// <summary>
        /// The paper id is not a direct supply id. It is read from an externalDocument under
        /// supply/reference, with suffix 52.
        /// </summary>
        public string DispensedMedicinePaperId { get { return @"hl7:supply/hl7:reference/hl7:externalDocument/hl7:id[@root = """ + General_eReceptPrefix + @"52""]"; } }
        public string DispensedMedicineLocalId { get { return @"hl7:supply/hl7:id[@root = """ + General_eReceptPrefix + @"25""]"; } }
        /// <summary>
        /// The prescription package id (20) and prescription id (18) are taken from the
        /// substanceAdministration referenced through typeCode "REFR". These are the same roots the
        /// prescribed-side ids use.
        /// </summary>
        public string DispensedMedicinePrescribePackageId { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""REFR""]/hl7:substanceAdministration/hl7:id[@root = """ + General_eReceptPrefix + @"20""]"; } }
        public string DispensedMedicinePrescriptionId { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""REFR""]/hl7:substanceAdministration/hl7:id[@root = """ + General_eReceptPrefix + @"18""]"; } }
        public string DispensedMedicineDocumentType { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"45""]"; } }
        /// <summary>
        /// This reuses suffix 10 from PrescribedMedicinePrescriptionUnitType; only the parent
        /// element differs.
        /// </summary>
        public string DispensedMedicinePrescriptionUnitType { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"10""]"; } }

        public string DispensedMedicineDispenseType { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"23""]"; } }
        public string DispensedMedicineIsReplaced { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"24""]"; } }
        public string DispensedMedicineIsWithoutPrescription { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"37""]"; } }
        public string DispensedMedicineUnusedAmount { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"39""]"; } }
        public string DispensedMedicineCombinedDispensesAmount { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"53""]"; } }
        public string DispensedFoodLimitation { get { return @"hl7:supply/hl7:templateId[@root = """ + General_eReceptPrefix + @"48""]"; } }
        /// <summary>
        /// This is relative, unlike DoctorRoot. It selects the author of one supply, and the
        /// Doctor* relative paths can be evaluated from it.
        /// </summary>
        public string DispensedMedicineDoctorRoot { get { return @"hl7:supply/hl7:author"; } }

        public string PrescribedMagistralMedicineCode { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:code"; } }
        public string PrescribedMagistralMedicineName { get { return @"hl7:substanceAdministration/hl7:consumable/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:name"; } }
        public string PrescribedMagistralMedicineFormulation { get { return @"hl7:substanceAdministration/hl7:text"; } }

        /// <summary>
        /// These paths are relative to a node from PrescribedGenericMedicine, so
        /// hl7:ingredient/hl7:code reaches an ingredient element nested inside that node.
        /// </summary>
        public string PrescribedGenericMedicineCode { get { return @"hl7:ingredient/hl7:code"; } }
        public string PrescribedGenericMedicineName { get { return @"hl7:ingredient/hl7:name"; } }
        public string PrescribedGenericMedicineIntensity { get { return @"hl7:quantity"; } }
        /// <summary>
        /// These numerator and denominator paths have no hl7:quantity step. They only match when
        /// evaluated against a node that has those children, such as the one
        /// PrescribedGenericMedicineIntensity selects.
        /// </summary>
        public string PrescribedGenericMedicineIntensityNumerator { get { return @"hl7:numerator"; } }
        public string PrescribedGenericMedicineIntensityNumeratorUnit { get { return @"hl7:numerator/hl7:unit"; } }
        public string PrescribedGenericMedicineIntensityDenominator { get { return @"hl7:denominator"; } }
        public string PrescribedGenericMedicineIntensityDenominatorUnit { get { return @"hl7:denominator/hl7:unit"; } }

        /// <summary>
        /// This is identical to PrescribedMedicine. Which Dispensed* or PrescribedMedicine* paths
        /// match depends on whether the entry holds a supply or a substanceAdministration.
        /// </summary>
        public string DispensedMedicine { get { return @"//hl7:ClinicalDocument/hl7:component/hl7:structuredBody/hl7:component/hl7:section/hl7:entry"; } }
        public string DispensedGenericMedicine { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:ingredient"; } }
        public string DispensedMedicineCode { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedLabeledDrug/hl7:code"; } }
        public string DispensedMedicineName { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedLabeledDrug/hl7:name/hl7:given"; } }
        public string DispensedMedicineShape { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:formCode"; } }
        /// <summary>
        /// The space before /hl7:substanceAdministration is whitespace between XPath tokens and
        /// does not change what is selected.
        /// </summary>
        public string DispensedMedicineDose { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""] /hl7:substanceAdministration/hl7:doseQuantity"; } }
        public string DispensedMedicineDate { get { return @"hl7:supply/hl7:effectiveTime"; } }
        public string DispensedMedicineApplicationType { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""]/hl7:substanceAdministration/hl7:routeCode"; } }
        /// <summary>
        /// This is the quantity of a supply nested under a COMP relationship, while
        /// DispensedMedicineAmount reads the outer supply's own quantity.
        /// </summary>
        public string DispensedMedicineBaseUnitAmount { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""]/hl7:supply/hl7:quantity"; } }
        public string DispensedMedicinePatientInstructions { get { return @"hl7:supply/hl7:entryRelationship[hl7:act/hl7:code/@code = ""PINSTRUCT""]/hl7:act/hl7:text"; } }
        public string DispensedMedicineAmount { get { return @"hl7:supply/hl7:quantity"; } }
        /// <summary>
        /// There is no predicate on entryRelationship, so an observation/text under any
        /// relationship type matches.
        /// </summary>
        public string DispensedMedicineDoctorInstructions { get { return @"hl7:supply/hl7:entryRelationship/hl7:observation/hl7:text"; } }
        /// <summary>
        /// Only relationships with typeCode "SUBJ" are read here.
        /// </summary>
        public string DispensedMedicineOverDoseReason { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""SUBJ""]/hl7:act/hl7:text"; } }

        public string DispensedMagistralMedicineCode { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:code"; } }
        public string DispensedMagistralMedicineName { get { return @"hl7:supply/hl7:product/hl7:manufacturedProduct/hl7:manufacturedMaterial/hl7:name"; } }
        public string DispensedMagistralMedicineFormulation { get { return @"hl7:supply/hl7:text"; } }

        public string DispensedMedicineRate { get { return @"hl7:supply/hl7:entryRelationship[@typeCode = ""COMP""] /hl7:substanceAdministration/hl7:rateQuantity"; } }
        /// <summary>
        /// This takes only the high bound of the expectedUseTime interval.
        /// </summary>
        public string DispensedMedicineExpectedUseTime { get { return @"hl7:supply/hl7:expectedUseTime/hl7:high"; } }
    }
}
