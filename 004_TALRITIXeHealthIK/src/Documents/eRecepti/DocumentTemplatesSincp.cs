/*
 * Holds XML fragment templates whose #TOKEN# placeholders a caller replaces to build patient,
 * doctor, organization and dispense nodes. The name and address templates contain only
 * placeholders, named like the tokens of their part templates, and no tags between them, so the
 * order of parts in the output follows the placeholder order in the composite. The telecom
 * templates leave #USE# where an attribute belongs, and the matching *UseAttribute template
 * supplies use="..." to put there. The constructor stores the lookup and version, but none of the
 * templates below read them.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    internal class DocumentTemplatesSincp : IDocumentTemplatesSincp
    {
        private readonly IDocumentLookupSincp lookup;
        private int version = 0;

        public DocumentTemplatesSincp(IDocumentLookupSincp lookup, int version)
        {
            this.lookup = lookup;
            this.version = version;
        }

        /// <summary>
        /// #NAME# is the element name itself, so this one template can produce an empty nullFlavor
        /// element for any tag.
        /// </summary>
        public string GeneralNullFlavorNode { get { return @"<#NAME# nullFlavor=""#NULL#"" />"; } }
        public string PatientIdNode { get { return @"<id extension=""#EXTENSION#"" root=""#ROOT#"" />"; } }
        public string PatientNameNode { get { return @"<name>#FAMILY##GIVEN##PREFIX#</name>"; } }
        public string PatientNameFamilyNode { get { return @"<family>#FAMILY#</family>"; } }
        public string PatientNameGivenNode { get { return @"<given>#GIVEN#</given>"; } }
        public string PatientNamePrefixNode { get { return @"<prefix>#PREFIX#</prefix>"; } }
        public string PatientBirthTimeNode { get { return @"<birthTime value=""#VALUE#"" />"; } }
        /// <summary>
        /// The gender code system and its version are fixed; only #CODE# and #DISPLAYNAME# are
        /// filled.
        /// </summary>
        public string PatientGenderNode { get { return @"<administrativeGenderCode code=""#CODE#"" codeSystem=""2.16.840.1.113883.5.1"" codeSystemName=""AdministrativeGender"" codeSystemVersion=""913-20091020"" displayName=""#DISPLAYNAME#"" />"; } }
        public string PatientLanguageCommunicationNode
        {
            get { return @"<languageCommunication><languageCode code=""#LANGUAGECODE#"" /></languageCommunication>"; }
        }

        public string PatientAddrNode { get { return @"<addr>#STREETADDRESSLINE##CITY##POSTALCODE##STATE##COUNTRY#</addr>"; } }
        public string PatientAddrCityNode { get { return @"<city>#CITY#</city>"; } }
        public string PatientAddrCountryNode { get { return @"<country>#COUNTRY#</country>"; } }
        public string PatientAddrPostalCodeNode { get { return @"<postalCode>#POSTALCODE#</postalCode>"; } }
        public string PatientAddrStateNode { get { return @"<state>#STATE#</state>"; } }
        public string PatientAddrStreetAddressLineNode { get { return @"<streetAddressLine>#STREETADDRESSLINE#</streetAddressLine>"; } }
        /// <summary>
        /// Replacing #USE# with PatientTelecomUseAttribute output gives &lt;telecom use="..."
        /// value="..."/&gt;. Replacing it with an empty string leaves only the value attribute.
        /// </summary>
        public string PatientTelecomNode { get { return @"<telecom #USE# value=""#VALUE#"" />"; } }
        public string PatientTelecomUseAttribute { get { return @"use=""#USE#"""; } }
        /// <summary>
        /// These are two forms of the same quantity. This one puts the unit label and amount into
        /// attributes, while DispenseAsContentQuantityTranslation fixes unit and value at "1" and
        /// carries the label in translation/originalText.
        /// </summary>
        public string DispenseAsContentQuantity
        {
            get
            { return @"<pharm:quantity unit=""#CBZ_MEDICINE_OEZ_ZA_APLIKACIJO_OZNAKA_OEZ#"" value=""#CBZ_MEDICINE_KOLICINA_OEZ_ZA_APLIKACIJO#"" />"; }
        }

        public string DispenseAsContentQuantityTranslation
        {
            get
            { return @"<pharm:quantity unit=""1"" value=""1""><translation><originalText>#CBZ_MEDICINE_OEZ_ZA_APLIKACIJO_OZNAKA_OEZ#</originalText></translation></pharm:quantity>"; }
        }

        /// <summary>
        /// The pharm: and xsi: prefixes are not declared in this fragment, so it is only
        /// well-formed when inserted into a document that binds both.
        /// </summary>
        public string DispenseIngredient
        {
            get
            {
                return @"<pharm:ingredient classCode=""ACTI""><pharm:quantity><numerator unit=""#CBZ_MEDICINE_INN_MERSKA_ENOTA_STEVEC_JAKOSTI#"" value=""#CBZ_MEDICINE_INN_STEVEC_JAKOSTI#"" xsi:type=""PQ"" /><denominator unit=""#CBZ_MEDICINE_INN_MERSKA_ENOTA_IMENOVALEC_JAKOSTI#"" value=""#CBZ_MEDICINE_INN_IMENOVALEC_JAKOSTI#"" xsi:type=""PQ"" /></pharm:quantity><pharm:ingredientSubstance classCode=""MMAT"" " +
                        @"determinerCode=""KIND""><pharm:code code=""#CBZ_MEDICINE_SIFRA_INN#"" codeSystem=""f5494652-8fa6-4106-b3f4-eef910771276"" codeSystemName=""Centralna baza zdravil - zdravilne učinkovine"" displayName=""#CBZ_MEDICINE_SLO_NAZIV_INN#"" /><pharm:name>#CBZ_MEDICINE_NAZIV_INN#</pharm:name></pharm:ingredientSubstance></pharm:ingredient>";
            }
        }
        public string DispenseManufacturedOrganization { get { return @"<manufacturerOrganization classCode=""ORG"" determinerCode=""INSTANCE""><name>#CBZ_MEDICINE_DOVOLJENJE_ZA_PROMET_IMETNIK_DOVOLJENJA_NAZIV_SUBJEKTA#</name></manufacturerOrganization>"; } }

        /// <summary>
        /// This is the same text as PatientTelecomNode and OrganizationTelecomNode; each has its
        /// own property so callers refer to the section they are building.
        /// </summary>
        public string DoctorTelecomNode { get { return @"<telecom #USE# value=""#VALUE#"" />"; } }
        public string DoctorTelecomUseAttribute { get { return @"use=""#USE#"""; } }

        public string OrganizationTelecomNode { get { return @"<telecom #USE# value=""#VALUE#"" />"; } }
        public string OrganizationTelecomUseAttribute { get { return @"use=""#USE#"""; } }

        /// <summary>
        /// This differs from PatientNameNode only by the added #SUFFIX# placeholder after #PREFIX#.
        /// </summary>
        public string DoctorNameNode { get { return @"<name>#FAMILY##GIVEN##PREFIX##SUFFIX#</name>"; } }
        public string DoctorNameFamilyNode { get { return @"<family>#FAMILY#</family>"; } }
        public string DoctorNameGivenNode { get { return @"<given>#GIVEN#</given>"; } }
        public string DoctorNamePrefixNode { get { return @"<prefix>#PREFIX#</prefix>"; } }
        public string DoctorNameSuffixNode { get { return @"<suffix>#SUFFIX#</suffix>"; } }

        public string OrganizationAddrNode { get { return @"<addr>#STREETADDRESSLINE##CITY##POSTALCODE##STATE##COUNTRY#</addr>"; } }
        public string OrganizationAddrCityNode { get { return @"<city>#CITY#</city>"; } }
        public string OrganizationAddrCountryNode { get { return @"<country>#COUNTRY#</country>"; } }
        public string OrganizationAddrPostalCodeNode { get { return @"<postalCode>#POSTALCODE#</postalCode>"; } }
        public string OrganizationAddrStateNode { get { return @"<state>#STATE#</state>"; } }
        public string OrganizationAddrStreetAddressLineNode { get { return @"<streetAddressLine>#STREETADDRESSLINE#</streetAddressLine>"; } }

        public string SubstitutionNode
        {
            get
            {
                // This has no placeholders and is inserted as it is. The two string parts join
                // with a space after codeSystem, so the attributes stay separated.
                return @"<entryRelationship typeCode=""COMP""><act classCode=""ACT"" moodCode=""EVN""><code code=""SUBST"" codeSystem=""2.16.840.1.113883.5.6"" " +
                    @"codeSystemName=""ActClass"" displayName=""Substitution""/></act></entryRelationship>";
            }
        }
    }
}
