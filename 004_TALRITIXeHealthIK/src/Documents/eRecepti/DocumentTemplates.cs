/*
 * Builds the text of HL7 CDA ClinicalDocument XML for prescriptions and dispenses out of string
 * templates. Two root templates, PrescriptionRoot and DispenseRoot, hold the fixed document
 * skeleton and carry @-prefixed slot tokens named after the fragment properties here, for example
 * @patientEmsoNode for PatientEmsoNode. The fragments in turn carry value tokens such as
 * @patientEmso. Identifier and flag fragments build their root or codeSystem OID by appending a
 * numeric suffix to lookup.General_eReceptPrefix, read afresh on every property access. The class
 * only returns strings and replaces no tokens itself, so no call order is required.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    /// <summary>
    /// Every member is a read-only string property and none caches, so each access rebuilds the
    /// string and reflects the lookup's current prefix. Tokens stay literal in the returned text,
    /// including those inside attribute values, and nothing here escapes what later takes their
    /// place, so a value holding a quote or &lt; would break the surrounding attribute or element.
    /// </summary>
    public class DocumentTemplates : IDocumentTemplates
    {
        #region Constructors and properties
        /// <summary>
        /// Supplies General_eReceptPrefix, the OID stem used by every identifier fragment. It is
        /// dereferenced on each access of those properties, so a null lookup given to the
        /// constructor surfaces only then, as a NullReferenceException.
        /// </summary>
        private readonly IDocumentLookup lookup;
        int version;
        /// <summary>
        /// Stores the lookup reference itself without validation, so later changes to the lookup's
        /// prefix show through in every property.
        /// </summary>
        public DocumentTemplates(IDocumentLookup lookup, int version) { this.lookup = lookup; this.version = version; }
        #endregion

        #region Document nodes

        #region Root XML
        public string DocumentPackageIdNode => "    <id root=\"" + lookup.General_eReceptPrefix + "19\" extension=\"@documentPackageId\"/>";
        public string DocumentPackageIdNodeForDispense => "    <id root=\"" + lookup.General_eReceptPrefix + "22\" extension=\"@documentPackageId\"/>";
        public string DocumentIsInteractionsCheckedNode => "    <templateId root=\"" + lookup.General_eReceptPrefix + "16\" extension=\"@isInteractionsChecked\"/>";

        /// <summary>
        /// The four patient identifier fragments differ only in suffix (6 to 9) and value token.
        /// Both roots list their slots in the order EMSO, ZZZS, other, newborn inside patientRole.
        /// </summary>
        public string PatientZzzsIdNode { get { return "            <id root=\"" + lookup.General_eReceptPrefix + "6\" extension=\"@patientZzzsId\"/>"; } }
        public string PatientEmsoNode { get { return "            <id root=\"" + lookup.General_eReceptPrefix + "7\" extension=\"@patientEmso\"/>"; } }
        public string PatientOtherIdNode { get { return "            <id root=\"" + lookup.General_eReceptPrefix + "8\" extension=\"@patientOtherId\"/>"; } }
        public string PatientIsNewbornNode { get { return "            <id root=\"" + lookup.General_eReceptPrefix + "9\" extension=\"@patientIsNewborn\"/>"; } }
        public string PatientRiskGroupsNode => "    <templateId root=\"" + lookup.General_eReceptPrefix + "15\" extension=\"@patientRiskGroups\"/>";

        public string DoctorTypeNode { get { return "        <functionCode codeSystem=\"" + lookup.General_eReceptPrefix + "32\" code=\"@doctorType\"/>"; } }
        /// <summary>
        /// The leading space and tabs are whitespace only and do not affect the parsed XML.
        /// </summary>
        public string DoctorZzzsIdNode { get { return " \t\t<id root=\"" + lookup.General_eReceptPrefix + "5\" extension=\"@doctorZzzsId\"/>"; } }
        public string OrganizationZzzsIdNode { get { return "            \t<id root=\"" + lookup.General_eReceptPrefix + "3\" extension=\"@organizationZzzsId\"/>"; } }
        public string OrganizationIdNode { get { return "            \t<id root=\"" + lookup.General_eReceptPrefix + "3\" extension=\"@organizationId\"/>"; } }
        public string OrganizationLocationCodeNode { get { return "            \t<id root=\"" + lookup.General_eReceptPrefix + "4\" extension=\"@organizationLocationCode\"/>"; } }

        public string ForeignCountryNode => "                                <entryRelationship contextConductionInd=\"true\" typeCode=\"COMP\">\r\n" +
            "                                    <act classCode=\"ACT\" moodCode=\"EVN\">\r\n" +
            "                                        <code/>\r\n" +
            "                                        <performer typeCode=\"PRF\">\r\n" +
            "                                            <assignedEntity>\r\n" +
            "                                                <id root=\"" + lookup.General_eReceptPrefix + "33\" extension=\"@foreignCountryCode\"/>\r\n" +
            "                                                <representedOrganization>\r\n" +
            "                                                    <name>@foreignCountryName</name>\r\n" +
            "                                                </representedOrganization>\r\n" +
            "                                            </assignedEntity> \r\n" +
            "                                        </performer>\r\n" +
            "                                    </act>\r\n" +
            "                                </entryRelationship>";


        public string InsuranceBaseNode => "                                <entryRelationship contextConductionInd=\"true\" typeCode=\"COMP\">\r\n" +
            "                                    <act classCode=\"ACT\" moodCode=\"EVN\">\r\n" +
            "                                        <templateId root=\"2.16.840.1.113883.10.20.1.26\"/>\r\n" +
            "                                        <id root=\"" + lookup.General_eReceptPrefix + "29\" extension=\"@insuranceBase\"/>\r\n" +
            "                                        <code/>\r\n" +
            "                                        <performer typeCode=\"PRF\">\r\n" +
            "                                           <assignedEntity>\r\n" +
            "                                             <id root=\"" + lookup.General_eReceptPrefix + "35\" extension=\"@insuranceNumber\"/>\r\n" +
            "                                             <id root=\"" + lookup.General_eReceptPrefix + "36\" extension=\"@insuranceCompanyNumber\"/>\r\n" +
            "                                             <representedOrganization>\r\n" +
            "                                               <name>@insuranceCompanyName</name>\r\n" +
            "                                             </representedOrganization> \r\n" +
            "                                           </assignedEntity> \r\n" +
            "                                        </performer>\r\n" +
            "                                    </act>\r\n" +
            "                                </entryRelationship>";
        /// <summary>
        /// The policy number id (suffix 34) and the register number id (suffix 30) sit directly in
        /// InsuranceNode's act, before its empty code element.
        /// </summary>
        public string InsurancePolicyNumberNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "34\" extension=\"@insurancePolicyNumber\"/>";
        public string InsuranceCompanyRegisterNumberNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "30\" extension=\"@insuranceCompanyRegisterNumber\"/>";
        /// <summary>
        /// Suffix 18 is shared with DispensedMedicinePrescriptionItemIdNode, and suffix 20 of
        /// PrescribedMedicinePackageIdNode with DispensedMedicinePrescribePackageIdNode, so the
        /// prescription and dispense sides produce ids under identical roots.
        /// </summary>
        public string PrescribedMedicineItemIdNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "18\" extension=\"@prescribedMedicineItemId\"/>";
        /// <summary>
        /// Suffix 25 is the same as in DispensedMedicineLocalIdNode; only the value token differs.
        /// </summary>
        public string PrescribedMedicineLocalIdNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "25\" extension=\"@prescribedMedicineLocalId\"/>";
        public string PrescribedMedicinePackageIdNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "20\" extension=\"@prescribedMedicinePackageId\"/>";
        /// <summary>
        /// The flag fragments from here to DenominatorEMCodeNode all use templateId with a numeric
        /// suffix as root and a value token as extension, at substanceAdministration indentation.
        /// </summary>
        public string PrescriptionTypeNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "1\" extension=\"@prescriptionType\"/>"; } }
        public string PrescriptionRenewabilityNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "2\" extension=\"@prescriptionRenewability\"/>"; } }
        public string UnitTypeNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "10\" extension=\"@unitType\"/>"; } }
        public string IsMaxDoseExceededNode => "                            <templateId root=\"" + lookup.General_eReceptPrefix + "26\" extension=\"@isMaxDoseExceeded\"/>";
        public string IsToDoctorNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "11\" extension=\"@isToDoctor\"/>"; } }
        public string IsUrgentNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "12\" extension=\"@isUrgentNode\"/>"; } }
        public string IsUrgentTherapyNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "51\" extension=\"@isUrgentTherapyNode\"/>"; } }
        public string IsNotInterchangeableNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "13\" extension=\"@isNotInterchangeable\"/>"; } }
        public string TherapyTypeNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "14\" extension=\"@therapyType\"/>"; } }
        public string PaymentMethodNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "28\" extension=\"@paymentMethod\"/>"; } }
        public string PayerNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "46\" extension=\"@payer\"/>"; } }
        public string DocumentTypeNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "44\" extension=\"@documentType\"/>"; } }
        public string FoodInstructionNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "47\" extension=\"@foodInstruction\"/>"; } }
        public string NumeratorEMCodeNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "50\" extension=\"@code\"/>"; } }
        public string DenominatorEMCodeNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "49\" extension=\"@code\"/>"; } }
        public string SelectedPharmacyNode => "                                <performer>\r\n                                    <assignedEntity>\r\n                                        <representedOrganization>\r\n                                            <id root=\"" + lookup.General_eReceptPrefix + "3\" extension=\"@selectedPharmacy\"/>\r\n                                        </representedOrganization>\r\n                                    </assignedEntity>\r\n                                </performer>";
        /// <summary>
        /// A reason relationship (typeCode RSON) with a fixed templateId and the treatment reason
        /// id under suffix 41; the inner code element is left empty.
        /// </summary>
        public string TreatmentReasonNode => "                            <entryRelationship typeCode=\"RSON\">\r\n                                <act classCode=\"ACT\" moodCode=\"EVN\">\r\n                                    <templateId root=\"1.3.6.1.4.1.19376.1.5.3.1.4.4.1\"/>\r\n                                    <id root=\"" + lookup.General_eReceptPrefix + "41\" extension=\"@treatmentReason\"/>\r\n                                    <code/>\r\n                                </act>\r\n                            </entryRelationship>";
        #endregion

        #region Dispensed XML
        /// <summary>
        /// Dispense-side ids: item id under suffix 21 and online id under suffix 42. Indentation
        /// varies among these fragments but is whitespace only.
        /// </summary>
        public string DispensedMedicineItemIdNode => "                            <id root=\"" + lookup.General_eReceptPrefix + "21\" extension=\"@dispensedMedicineItemId\"/>";
        public string DispensedMedicineOnlineIdNode => "                            <id root=\"" + lookup.General_eReceptPrefix + "42\" extension=\"@dispensedMedicineOnlineId\"/>";
        public string DispensedMedicineLocalIdNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "25\" extension=\"@dispensedMedicineLocalId\"/>";
        /// <summary>
        /// Unlike the other id fragments, this one nests its id (suffix 52) inside reference and
        /// externalDocument, all on a single line.
        /// </summary>
        public string DispensedMedicinePaperIdNode => "                            <reference><externalDocument><id root=\"" + lookup.General_eReceptPrefix + "52\" extension=\"@dispensedMedicinePaperId\"/></externalDocument></reference>";
        /// <summary>
        /// Suffix 22 matches DocumentPackageIdNodeForDispense. Suffixes 20 and 18 below match the
        /// prescribed package and item ids.
        /// </summary>
        public string DispensedMedicineDispensePackageIdNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "22\" extension=\"@dispensedMedicineDispensePackageId\"/>";
        public string DispensedMedicinePrescribePackageIdNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "20\" extension=\"@dispensedMedicinePrescribePackageId\"/>";
        public string DispensedMedicinePrescriptionItemIdNode => "                                <id root=\"" + lookup.General_eReceptPrefix + "18\" extension=\"@dispensedMedicinePrescriptionItemId\"/>";
        /// <summary>
        /// Dispense flags (type 23, replaced 24, preparation 38, without prescription 37, unused
        /// amount 39, combined dispenses 53) are templateIds indented one level deeper than the
        /// prescription flags.
        /// </summary>
        public string DispensedMedicineDispenseTypeNode => "                                <templateId root=\"" + lookup.General_eReceptPrefix + "23\" extension=\"@dispenseType\"/>";
        public string DispensedMedicineIsReplacedNode => "                                <templateId root=\"" + lookup.General_eReceptPrefix + "24\" extension=\"@isReplaced\"/>";
        public string DispensedPreparationNode { get { return "                                <templateId root=\"" + lookup.General_eReceptPrefix + "38\" extension=\"@preparation\"/>"; }
        }
        public string DispensedMedicineIsWithoutPrescriptionNode => "                                <templateId root=\"" + lookup.General_eReceptPrefix + "37\" extension=\"@isWithoutPrescription\"/>";
        public string DispensedMedicineUnusedAmountNode => "                                <templateId root=\"" + lookup.General_eReceptPrefix + "39\" extension=\"@unusedAmount\"/>";
        public string DispensedMedicineCombinedDispensesAmountNode => "                                <templateId root=\"" + lookup.General_eReceptPrefix + "53\" extension=\"@combinedDispensesAmount\"/>";
        /// <summary>
        /// Document type and food instruction use dispense-specific suffixes 45 and 48, distinct
        /// from 44 and 47 on the prescription side.
        /// </summary>
        public string DispensedDocumentTypeNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "45\" extension=\"@dispensedDocumentType\"/>"; } }
        public string DispensedFoodInstructionNode { get { return "                            <templateId root=\"" + lookup.General_eReceptPrefix + "48\" extension=\"@dispensedFoodInstruction\"/>"; } }

        #endregion

        #region PrescriptionRoot XML

        /// <summary>
        /// Prescription skeleton. Literal parts fix the CDA typeId, the LOINC document code
        /// 57833-6, normal confidentiality and language sl; everything else comes through slot
        /// tokens. Slots are joined without separators, so line breaks between them depend on the
        /// inserted text. A slot that is never replaced stays in the output as literal @ text.
        /// </summary>
        public string PrescriptionRoot => "<ClinicalDocument xmlns=\"urn:hl7-org:v3\">\r\n" +
            "    <typeId root=\"2.16.840.1.113883.1.3\" extension=\"POCD_HD000040\"/>\r\n" +
            "@documentIsInteractionsCheckedNode" +
            "@documentPackageIdNode" +
            "    <code code=\"57833-6\" codeSystem=\"2.16.840.1.113883.6.1\" codeSystemName=\"LOINC\" displayName=\"Prescription for medication\"/>\r\n" +
            "@documentDateNode" +
            "    <confidentialityCode code=\"N\" codeSystem=\"2.16.840.1.113883.5.25\" codeSystemName=\"Confidentiality\" displayName=\"Normal\"/>\r\n" +
            "    <languageCode code=\"sl\"/>\r\n" +
            "    <recordTarget>\r\n" +
            "        <patientRole>\r\n" +
            "@patienRiskGroupsNode" +
            "@patientEmsoNode" +
            "@patientZzzsIdNode" +
            "@patientOtherIdNode" +
            "@patientIsNewbornNode" +
            "@patientAddressNode" +
            "@patientTelephoneNode" +
            "@patientEmailNode" +
            "            <patient>\r\n" +
            "@patientNameNode" +
            "@patientGenderNode" +
            "@patientBirthTimeNode" +
            "            </patient>\r\n" +
            "        </patientRole>\r\n" +
            "    </recordTarget>\r\n" +
            "    <author>\r\n" +
            "@doctorTypeNode" +
            "        <time/>\r\n" +
            "        <assignedAuthor>\r\n" +
            "@doctorZzzsIdNode" +
            "@doctorTelephoneNode" +
            "@doctorEmailNode" +
            "           <assignedPerson>\r\n" +
            "@doctorNameNode" +
            "            </assignedPerson>\r\n" +
            "            <representedOrganization>\r\n" +
            "@organizationZzzsIdNode" +
            "@organizationLocationCodeNode" +
            "@organizationNameNode" +
            "@organizationTelephoneNode" +
            "@organizationUrlNode" +
            "@organizationAddressNode" +
            "            </representedOrganization>\r\n" +
            "        </assignedAuthor>\r\n" +
            "    </author>\r\n" +
            "    <custodian>\r\n" +
            "        <assignedCustodian>\r\n" +
            "            <representedCustodianOrganization>\r\n" +
            "                <id/>\r\n" +
            "            </representedCustodianOrganization>\r\n" +
            "        </assignedCustodian>\r\n" +
            "    </custodian>\r\n" +
            "    <component>\r\n" +
            "        <structuredBody>\r\n" +
            "            <component>\r\n" +
            "                <section>\r\n" +
            "@CancellationNode" +
            "@medicineNodeList" +
            "                </section>\r\n" +
            "            </component>\r\n" +
            "        </structuredBody>\r\n" +
            "    </component>\r\n" +
            "</ClinicalDocument>";

        #endregion

        #region DispenseRoot XML

        public string DispenseRoot => "<ClinicalDocument xmlns=\"urn:hl7-org:v3\">\r\n" +
            "    <typeId extension=\"POCD_HD000040\" root=\"2.16.840.1.113883.1.3\"/>\r\n" +
            "@documentIsInteractionsCheckedNode" +
            "@documentPackageIdNode" +
            "    <code displayName=\"Prescription for medication\" codeSystemName=\"LOINC\" codeSystem=\"2.16.840.1.113883.6.1\" code=\"57833-6\"/>\r\n" +
            "@documentDateNode" +
            "    <confidentialityCode displayName=\"Normal\" codeSystemName=\"Confidentiality\" codeSystem=\"2.16.840.1.113883.5.25\" code=\"N\"/>\r\n" +
            "    <languageCode code=\"sl\"/>\r\n" +
            "    <recordTarget>\r\n" +
            "        <patientRole>\r\n" +
            "@patienRiskGroupsNode" +
            "@patientEmsoNode" +
            "@patientZzzsIdNode" +
            "@patientOtherIdNode" +
            "@patientIsNewbornNode" +
            "@patientAddressNode" +
            "@patientTelephoneNode" +
            "@patientEmailNode" +
            "            <patient>\r\n" +
            "@patientNameNode" +
            "@patientGenderNode" +
            "@patientBirthTimeNode" +
            "            </patient>\r\n" +
            "        </patientRole>\r\n" +
            "    </recordTarget>\r\n" +
            "    <author>\r\n" +
            "        <time/>\r\n" +
            "        <assignedAuthor>\r\n" +
            "@doctorZzzsIdNode" +
            "@doctorTelephoneNode" +
            "@doctorEmailNode" +
            "            <assignedPerson>\r\n" +
            "@doctorNameNode" +
            "            </assignedPerson>\r\n" +
            "            <representedOrganization>\r\n" +
            "@organizationZzzsIdNode" +
            "@organizationLocationCodeNode" +
            "@organizationNameNode" +
            "@organizationTelephoneNode" +
            "@organizationUrlNode" +
            "@organizationAddressNode" +
            "            </representedOrganization>\r\n" +
            "        </assignedAuthor>\r\n" +
            "    </author>\r\n" +
            "    <custodian>\r\n" +
            "        <assignedCustodian>\r\n" +
            "            <representedCustodianOrganization>\r\n" +
            "                <id></id>\r\n" +
            "            </representedCustodianOrganization>\r\n" +
            "        </assignedCustodian>\r\n" +
            "    </custodian>\r\n" +
            "    <component>\r\n" +
            "        <structuredBody>\r\n" +
            "            <component>\r\n" +
            "                <section>\r\n" +
            "@CancellationNode" +
            "@medicineNodeList" +
            "                </section>\r\n" +
            "            </component>\r\n" +
            "        </structuredBody>\r\n" +
            "    </component>\r\n" +
            "</ClinicalDocument>";

        #endregion

        #region General Node

        public string DocumentDateNode => "    <effectiveTime value=\"@documentDate\"/>";

        /// <summary>
        /// Address container with five part slots. Each part is its own slot, so an absent part can
        /// be dropped by emptying its slot without touching the addr wrapper.
        /// </summary>
        public string PatientAddressNode => "            <addr>\r\n" +
            "@patientStreetNameNode" +
            "@patientHouseNumberNode" +
            "@patientPostalCodeNode" +
            "@patientCityNode" +
            "@patientCountryNode" +
            "            </addr>";

        /// <summary>
        /// Each address part wraps one value token as element text, and all five share the same
        /// indentation inside addr.
        /// </summary>
        public string PatientStreetNameNode => "                <streetName>@patientStreetName</streetName>";
        public string PatientHouseNumberNode => "                <houseNumber>@patientHouseNumber</houseNumber>";
        public string PatientPostalCodeNode => "                <postalCode>@patientPostalCode</postalCode>";
        public string PatientCityNode => "                <city>@patientCity</city>";
        public string PatientCountryNode => "                <country>@patientCountry</country>";


        /// <summary>
        /// The telecom value gets a literal "Tel: " or "eMail: " label ahead of the token, so
        /// telephone 123 is emitted as value="Tel: 123".
        /// </summary>
        public string PatientTelephoneNode => "            <telecom value=\"Tel: @patientTelephone\"/>";
        public string PatientEmailNode => "            <telecom value=\"eMail: @patientEmail\"/>";

        /// <summary>
        /// Birth time and gender are attribute-only elements, and no date or code format is
        /// enforced here.
        /// </summary>
        public string PatientBirthTimeNode => "                <birthTime value=\"@patientBirthTime\"/>";
        public string PatientGenderNode => "                <administrativeGenderCode code=\"@patientGender\" />";

        /// <summary>
        /// Patient name has fixed given and family elements, unlike DoctorNameNode, which gives
        /// each part its own slot.
        /// </summary>
        public string PatientNameNode => "                <name>\r\n" +
            "                    <given>@patientGiven</given>\r\n" +
            "                    <family>@patientFamily</family>\r\n" +
            "                </name>";

        /// <summary>
        /// Doctor telecom fragments use the same label scheme as the patient ones, with shallower
        /// indentation.
        /// </summary>
        public string DoctorTelephoneNode => "        <telecom value=\"Tel: @doctorTelephone\"/>";
        public string DoctorEmailNode => "        <telecom value=\"eMail: @doctorEmail\"/>";
        /// <summary>
        /// Four slots in prefix, given, family, suffix order, each of which can be filled or
        /// emptied on its own.
        /// </summary>
        public string DoctorNameNode => "                <name>\r\n" +
            "@doctorPrefixNode" +
            "@doctorGivenNode" +
            "@doctorFamilyNode" +
            "@doctorSuffixNode" +
            "                </name>";
        /// <summary>
        /// Single-element name parts for DoctorNameNode, with the token directly as element text.
        /// </summary>
        public string DoctorPrefixNode => "                    <prefix>@doctorPrefix</prefix>";
        public string DoctorGivenNode => "                    <given>@doctorGiven</given>";
        public string DoctorFamilyNode => "                    <family>@doctorFamily</family>";
        public string DoctorSuffixNode => "                    <suffix>@doctorSuffix</suffix>";

        /// <summary>
        /// Organization name, telephone ("Tel: " label) and URL ("URL: " label) match the slots
        /// that follow the organization ids in both roots.
        /// </summary>
        public string OrganizationNameNode => "                    <name>@organizationName</name>";
        public string OrganizationTelephoneNode => "                <telecom value=\"Tel: @organizationTelephone\"/>";
        public string OrganizationUrlNode => "                <telecom value=\"URL: @organizationUrl\"/>";

        /// <summary>
        /// Same five-part layout as PatientAddressNode, two spaces deeper, with
        /// organization-prefixed slots.
        /// </summary>
        public string OrganizationAddressNode => "                <addr>\r\n" +
            "@organizationStreetNameNode" +
            "@organizationHouseNumberNode" +
            "@organizationPostalCodeNode" +
            "@organizationCityNode" +
            "@organizationCountryNode" +
            "                </addr>";
        /// <summary>
        /// These parts mirror the patient address parts with organization value tokens.
        /// </summary>
        public string OrganizationStreetNameNode => "                    <streetName>@organizationStreetName</streetName>";
        public string OrganizationHouseNumberNode => "                    <houseNumber>@organizationHouseNumber</houseNumber>";
        public string OrganizationPostalCodeNode => "                    <postalCode>@organizationPostalCode</postalCode>";
        public string OrganizationCityNode => "                    <city>@organizationCity</city>";
        public string OrganizationCountryNode => "                    <country>@organizationCountry</country>";

        #endregion

        #region Medicine

        public string SubstanceAdministrationNode => "@insuranceNode" +
            "                            <substanceAdministration classCode=\"SBADM\" moodCode=\"@moodCode\">\r\n" +
            "@prescriptionTypeNode" +
            "@prescriptionRenewabilityNode" +
            "@unitTypeNode" +
            "@isMaxDoseExceededNode" +
            "@isToDoctorNode" +
            "@isUrgentNode" +
            "@isUrgentTherapyNode" +
            "@isNotInterchangeableNode" +
            "@therapyTypeNode" +
            "@paymentMethodNode" +
            "@payerNode" +
            "@documentTypeNode" +
            "@foodInstructionNode" +
            "@selectedPharmacyNode" +
            "@prescribedMedicineItemIdNode" +
            "@prescribedMedicinePackageIdNode" +
            "@prescribedMedicineLocalIdNode" +
            "                                <code code=\"X-PHARM\" codeSystem=\"2.16.840.1.113883.6.1\" codeSystemName=\"LOINC\"/>\r\n" +
            "@magistralFormulationNode" +
            "@effectiveTimeNode" +
            "@applicationTypeNode" +
            "@doseQuantityNode" +
            "@rateQuantityNode\r\n" +
            "                                <consumable>\r\n" +
            "                                    <manufacturedProduct>\r\n" +
            "@manufacturedLabeledDrugNode" +
            "@manufacturedMaterialNode" +
            "                                    </manufacturedProduct>\r\n" +
            "                                </consumable>\r\n" +
            "                                <entryRelationship typeCode=\"COMP\">\r\n" +
            "                                    <supply classCode=\"SPLY\" moodCode=\"RQO\">\r\n" +
            "@repeatNumberNode" +
            "                                    </supply>\r\n" +
            "                                </entryRelationship>\r\n" +
            "@treatmentReasonNode" +
            "@baseUnitAmmountNode" +
            "@patientInstructionsNode" +
            "@pharmacistInstructionsNode" +
            "                            </substanceAdministration>";

        public string PrescribedMedicineEntryNode => "                        <entry>\r\n" +
            SubstanceAdministrationNode + "\r\n" +
            "                        </entry>";

        public string ReferencedEntryNode => "                            <entryRelationship typeCode=\"REFR\">\r\n" +
            SubstanceAdministrationNode + "\r\n" +
            "                            </entryRelationship>";


        /// <summary>
        /// Two unit-code slots sit back to back on one line ahead of the quantity. Numerator and
        /// denominator each take a value and a unit token, so values 500 and 1 with units mg and
        /// tablet express 500 mg per tablet.
        /// </summary>
        public string SubstanceStrengthNode => "                                        @numeratorUnitCode@denominatorUnitCode\r\n" +
            "                                          <quantity>\r\n" +
            "                                              <numerator value=\"@numeratorValue\" unit=\"@numeratorUnitValue\" />\r\n" +
            "                                              <denominator value=\"@denominatorValue\" unit=\"@denominatorUnitValue\" />\r\n" +
            "                                          </quantity>";

        /// <summary>
        /// Labeled drug with a code slot and a name built from a single given slot.
        /// </summary>
        public string ManufacturedLabeledDrugNode => "                                        <manufacturedLabeledDrug>\r\n" +
            "@medicineCodeNode" +
            "                                            <name>\r\n" +
            "@medicineGivenNode" +
            "                                            </name>\r\n" +
            "                                        </manufacturedLabeledDrug>";


        public string InsuranceNode => "                            <act classCode=\"ACT\" moodCode=\"INT\">\r\n" +
            "@insurancePolicyNumberNode" +
            "@insuranceCompanyRegisterNumberNode" +
            "                                <code/>\r\n" +
            "@insuranceBaseNode" +
            "@foreignCountryNode" +
            "                            </act>";

        /// <summary>
        /// Medicine effective time, with the token placed directly in the value attribute.
        /// </summary>
        public string EffectiveTimeNode => "                                <effectiveTime value=\"@effectiveTime\"/>";

        /// <summary>
        /// Dose value and unit are separate tokens in one element, so value 2 and unit tbl give
        /// &lt;doseQuantity value="2" unit="tbl"/&gt;.
        /// </summary>
        public string DoseQuantityNode => "                                <doseQuantity value=\"@medicineValue\" unit=\"@medicineUnit\"/>";

        /// <summary>
        /// The code system OID is fixed here rather than derived from the lookup prefix.
        /// </summary>
        public string MedicineCodeNode => "                                            <code code=\"@medicineCode\" codeSystem=\"1.2.276.0.76.5.248\"/>";

        public string MedicineGivenNode => "                                                <given>@medicineGiven</given>";

        public string RepeatNumberNode => "                                        <repeatNumber value=\"@repeatNumber\"/>";

        /// <summary>
        /// Only displayName varies and no code attribute is emitted, so the route is carried by its
        /// display text alone.
        /// </summary>
        public string ApplicationTypeNode => "                            <routeCode codeSystem=\"2.16.840.1.113883.5.112\" codeSystemName=\"RouteOfAdministration\" displayName=\"@applicationType\"/>";

        /// <summary>
        /// A separate RQO supply with independentInd false that carries the base unit amount as its
        /// quantity.
        /// </summary>
        public string BaseUnitAmountNode => "                            <entryRelationship typeCode=\"COMP\">\r\n" +
            "                                <supply classCode=\"SPLY\" moodCode=\"RQO\">\r\n" +
            "                                    <independentInd value=\"false\"/>\r\n" +
            "                                    <quantity value=\"@baseUnitAmount\"/>\r\n" +
            "                                </supply>\r\n" +
            "                            </entryRelationship>";

        /// <summary>
        /// Patient instructions use two fixed templateIds and the PINSTRUCT code; only the text
        /// token varies.
        /// </summary>
        public string PrescribedMedicinePatientInstructionsNode => "                            <entryRelationship typeCode=\"SUBJ\" inversionInd=\"true\">\r\n" +
            "                                <act classCode=\"ACT\" moodCode=\"INT\">\r\n" +
            "                                    <templateId root=\"2.16.840.1.113883.10.20.1.49\"/>\r\n" +
            "                                    <templateId root=\"1.3.6.1.4.1.19376.1.5.3.1.4.3\"/>\r\n" +
            "                                    <code code=\"PINSTRUCT\" codeSystem=\"1.3.6.1.4.1.19376.1.5.3.2\" codeSystemName=\"IHEActCode\" />\r\n" +
            "                                    <text>@patientInstructions</text>\r\n" +
            "                                </act>\r\n" +
            "                            </entryRelationship>";

        /// <summary>
        /// Pharmacist instructions use the FINSTRUCT code. DispensedMedicineOverDoseReasonNode has
        /// the same templateIds and code and differs only in its text token and indentation.
        /// </summary>
        public string PharmacistInstructionsNode => "                            <entryRelationship typeCode=\"SUBJ\" inversionInd=\"true\">\r\n" +
            "                                <act classCode=\"ACT\" moodCode=\"INT\">\r\n" +
            "                                    <templateId root=\"2.16.840.1.113883.10.20.1.43\"/>\r\n" +
            "                                    <templateId root=\"1.3.6.1.4.1.19376.1.5.3.1.4.3.1\"/>\r\n" +
            "                                    <code code=\"FINSTRUCT\" codeSystem=\"1.3.6.1.4.1.19376.1.5.3.2\" codeSystemName=\"IHEActCode\" />\r\n" +
            "                                    <text>@pharmacistInstructions</text>\r\n" +
            "                                </act>\r\n" +
            "                            </entryRelationship>";

        /// <summary>
        /// Has no leading indentation and no line break; in SubstanceAdministrationNode the slot
        /// itself is followed by a line break instead.
        /// </summary>
        public string RateQuantityNode => "<rateQuantity value=\"@rateQuantity\" unit=\"@rateUnit\" />";

        public string ManufacturedMaterialNode => "                                        <manufacturedMaterial>\r\n" +
            "@magistralCodeNode" +
            "                                            <name>@magistralName</name>\r\n" +
            "@shapeNode" +
            "@ingredientNodeList" +
            "                                        </manufacturedMaterial>";

        public string DispensedManufacturedMaterialNode => "                                        <manufacturedMaterial>\r\n" +
            "@magistralCodeNode" +
            "                                            <name>@magistralName</name>\r\n" +
            "@shapeNode" +
            "@ingredientNodeList" +
            "                                        </manufacturedMaterial>";

        public string IngredientNode => "<ingredient classCode=\"ACTI\">\r\n    @intensity    \r\n" +
            "\t<ingredient classCode=\"MMAT\" determinerCode=\"KIND\">\r\n" +
            "\t\t<code code=\"@ingredientCode\" displayName=\"@ingredientName\" />\r\n" +
            "\t\t<name>@ingredientName</name>\r\n" +
            "\t</ingredient>\r\n" +
            "</ingredient>";

        /// <summary>
        /// The magistral code, formulation and shape fragments are unindented single elements.
        /// </summary>
        public string MagistralCodeNode => "<code code=\"@magistralCode\" />";

        public string MagistralFormulationNode => "<text>@magistralFormulation</text>";

        public string ShapeNode => "<formCode code=\"@code\" displayName=\"@shape\" />";

        public string DispensedMedicineEntryNode => "                    <entry>\r\n" +
            "                       @insuranceNode\r\n" +
            "                        @dispensedMedicinePrescribedMedicineNode\r\n" +
            "                        <supply classCode=\"SPLY\" moodCode=\"EVN\">\r\n" +
            "@dispensedMedicineDispenseTypeNode" +
            "@dispensedMedicineIsReplacedNode" +
            "@dispensedMedicineIsWithoutPrescriptionNode\r\n" +
            "@dispensedMedicineUnusedAmountNode" +
            "@dispensedMedicineCombinedDispensesAmountNode" +
            "@dispensedDocumentTypeNode" +
            "@dispensedPreparationNode" +
            "@dispensedFoodInstructionNode" +
            "@unitTypeNode" +
            "@dispensedMedicineLocalIdNode" +
            "@dispensedMedicineOnlineIdNode" +
            "@dispensedMedicineItemIdNode" +
            "@dispensedMedicinePaperIdNode" +
            "@dispensedEffectiveTimeNode" +
            "@dispensedMedicineAmountNode" +
            "@dispensedMedicineExpectedUseTimeNode" +
            "                            <product>\r\n" +
            "                                    <manufacturedProduct>\r\n" +
            "@manufacturedLabeledDrugNode" +
            "@dispensedManufacturedMaterialNode" +
            "                                    </manufacturedProduct>\r\n" +
            "                            </product>\r\n" +
            "                                 @dispensedMedicineDoctorNode\r\n" +
            "@referencedEntryNode" +
            "@dispensedBaseUnitAmmountNode" +
            "@dispensedMedicineDoctorInstructionsNode" +
            "@dispensedMedicineOverDoseReasonNode" +
            "@dispensedMedicineDosingInformationNode\r\n" +
            "@dispensedMedicinePatientInstructionsNode" +
            "@magistralFormulationNode\r\n\r\n" +
            "                        </supply>\r\n" +
            "                    </entry>";

        /// <summary>
        /// Only the high bound is set; the spaces around = in the attribute are valid XML.
        /// </summary>
        public string DispensedMedicineExpectedUseTimeNode => "                        <expectedUseTime>\r\n" +
            "                            <high value = \"@expectedUseTime\"/>\r\n" +
            "                        </expectedUseTime>";

        /// <summary>
        /// Dispensed amount as a bare quantity value, without a unit attribute.
        /// </summary>
        public string DispensedMedicineAmountNode => "                                <quantity value=\"@amount\" />";

        public string DispensedMedicineApplicationTypeNode => "                                    <routeCode codeSystem=\"2.16.840.1.113883.5.112\" codeSystemName=\"RouteOfAdministration\" displayName=\"@applicationType\"/>";

        /// <summary>
        /// Doctor instructions as a REFR observation with an empty code and free text.
        /// </summary>
        public string DispensedMedicineDoctorInstructionsNode => "                        <entryRelationship typeCode=\"REFR\">\r\n" +
            "                            <observation classCode=\"OBS\" moodCode=\"EVN\">\r\n" +
            "                                <templateId root=\"1.3.6.1.4.1.19376.1.9.1.3.3\"/>\r\n" +
            "                                <code></code>\r\n" +
            "                                <text>@doctorInstructions</text>\r\n" +
            "                            </observation>\r\n" +
            "                        </entryRelationship>";
        public string DispensedMedicineOverDoseReasonNode => "                        <entryRelationship typeCode=\"SUBJ\" inversionInd=\"true\">\r\n" +
            "                            <act classCode=\"ACT\" moodCode=\"INT\">\r\n" +
            "                                <templateId root=\"2.16.840.1.113883.10.20.1.43\"/>\r\n" +
            "                                <templateId root=\"1.3.6.1.4.1.19376.1.5.3.1.4.3.1\"/>\r\n" +
            "                                <code code=\"FINSTRUCT\" codeSystem=\"1.3.6.1.4.1.19376.1.5.3.2\" codeSystemName=\"IHEActCode\" />\r\n" +
            "                                <text>@overDoseReason</text>\r\n" +
            "                            </act>\r\n" +
            "                        </entryRelationship>";

        /// <summary>
        /// Dosing information as an INT substanceAdministration that holds route, dose and rate
        /// slots; its consumable is an empty labeled drug.
        /// </summary>
        public string DispensedMedicineDosingInformationNode => "                        <entryRelationship typeCode=\"COMP\">\r\n" +
            "                            <substanceAdministration classCode=\"SBADM\" moodCode=\"INT\">\r\n" +
            "                                @dispensedMedicineApplicationTypeNode" +
            "@dispensedDoseQuantityNode" +
            "@dispensedRateQuantityNode\r\n" +
            "                                <consumable>\r\n" +
            "                                    <manufacturedProduct>\r\n" +
            "                                        <manufacturedLabeledDrug></manufacturedLabeledDrug>\r\n" +
            "                                    </manufacturedProduct>\r\n" +
            "                                </consumable>                            \r\n" +
            "                            </substanceAdministration>  \r\n" +
            "                        </entryRelationship>";

        public string DispensedMedicineDoctorNode => "    <author>\r\n" +
            "@doctorTypeNode" +
            "        <time/>" +
            "<assignedAuthor>\r\n" +
            "@doctorZzzsIdNode" +
            "@doctorTelephoneNode" +
            "@doctorEmailNode" +
            "            <assignedPerson>\r\n" +
            "@doctorNameNode" +
            "            </assignedPerson>\r\n" +
            "<representedOrganization>@InstitutionID</representedOrganization>\r\n" +
            "        </assignedAuthor>\r\n" +
            "    </author>";


        /// <summary>
        /// Reduced variant of SubstanceAdministrationNode without the insurance, pharmacy, id,
        /// time, route, dose, rate, base amount and instruction slots, and without the max-dose,
        /// to-doctor, therapy-type and payer flags; it ends with the formulation slot.
        /// </summary>
        public string DispensedMedicinePrescribedNode => "                            <substanceAdministration classCode=\"SBADM\" moodCode=\"@moodCode\">\r\n" +
            "@prescriptionTypeNode" +
            "@prescriptionRenewabilityNode" +
            "@unitTypeNode" +
            "@isUrgentNode" +
            "@isUrgentTherapyNode" +
            "@isNotInterchangeableNode" +
            "@paymentMethodNode" +
            "@documentTypeNode" +
            "@foodInstructionNode" +
            "                                <code code=\"X-PHARM\" codeSystem=\"2.16.840.1.113883.6.1\" codeSystemName=\"LOINC\"/>\r\n" +
            "                                <consumable>\r\n" +
            "                                    <manufacturedProduct>\r\n" +
            "@manufacturedLabeledDrugNode" +
            "@manufacturedMaterialNode" +
            "                                    </manufacturedProduct>\r\n" +
            "                                </consumable>\r\n" +
            "                                <entryRelationship typeCode=\"COMP\">\r\n" +
            "                                    <supply classCode=\"SPLY\" moodCode=\"RQO\">\r\n" +
            "@repeatNumberNode" +
            "                                    </supply>\r\n" +
            "                                </entryRelationship>\r\n" +
            "@treatmentReasonNode" +
            "@magistralFormulationNode" +
            "                            </substanceAdministration>";

        #endregion

        #endregion
    }
}
