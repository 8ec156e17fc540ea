/*
 * Builds the XML text of an electronic prescription package or of a medicine dispense by filling
 * string templates. Each root template from DocumentTemplates holds @-placeholders, and each one
 * is replaced with a smaller node string built the same way from the model objects. Almost every
 * leaf helper goes through GetNodeAsString, which escapes the value, fills the node template and
 * returns null when there is no value; String.Replace with a null replacement removes the
 * placeholder, so missing data drops the element. For dispenses, each item also fetches its
 * original prescription package through a caller-supplied delegate and renders it as a referenced
 * entry. The finished string is parsed with XmlDocument, which rejects malformed output and strips
 * the whitespace-only line breaks added between nodes.
 */
using System;
using System.Linq;
using log4net;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using System.Security;
using System.Xml;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Documents.eRecepti;

namespace TALRITIX.eHealth.IK.Documents.Creators.eRecepti
{
    /// <summary>
    /// Abstract base for the creators. It holds the template source and every node-building step,
    /// so a derived class only supplies the lookup and template objects through the constructor.
    /// Its instance state is limited to the two injected fields. All helper methods read
    /// DocumentTemplates and otherwise work only on their arguments.
    /// </summary>
    internal abstract class XmlCreatorBase
    {
        /// <summary>
        /// Lookup service passed in at construction. It is protected so derived creators can reach
        /// it.
        /// </summary>
        protected IDocumentLookup Lookup;
        /// <summary>
        /// Source of every template string used here, from the root documents down to single-value
        /// nodes. The placeholder names the helpers replace must match the text in these templates
        /// exactly; otherwise Replace finds nothing and the placeholder stays in the output.
        /// </summary>
        protected IDocumentTemplates DocumentTemplates;

        /// <summary>
        /// Both dependencies are stored as given, with no null check. A null DocumentTemplates
        /// would only fail later, when GetXml first reads a template from it.
        /// </summary>
        protected XmlCreatorBase(IDocumentLookup lookup, IDocumentTemplates documentTemplates)
        {
            Lookup = lookup;
            DocumentTemplates = documentTemplates;
        }

        /// <summary>
        /// Funkcija ustvari izhodni dokument iz prejetih vrednosti v paketu receptov.
        /// </summary>
        /// <param name="paketReceptov">Objekt, ki vsebuje vse potrebne vrednosti za izdelavo izhodnega dokumenta.</param>
        /// <param name="stornacija">Parameter, ki določi ali gre za storniran dokument ali ne.</param>
        /// <param name="razlogStornacije">Razlog storniranja dokumenta.</param>
        /// <returns>Vrne izhodni dokument v obliki nabora znakov</returns>
        public string GetXml(PaketReceptov paketReceptov, bool stornacija = false, string razlogStornacije = null)
        {
            #region braca mala za parametre metode

            // Pulls the package fields into locals so the long replace chain below stays readable.
            // Pacient, Zdravnik and Institucija may be null, and every use below reaches them
            // through null-conditional access.
            var documentPackageId = paketReceptov.Id;
            var documentDate = paketReceptov.DatumDokumenta;
            var pacient = paketReceptov.Pacient;
            var zdravnik = paketReceptov.Zdravnik;
            var institucija = paketReceptov.Institucija;
            var predpisanaZdravila = paketReceptov.PredpisanaZdravila;

            #endregion

            // One Replace per placeholder on the prescription root, then a single parse in
            // CheckAndFormatXml. The document date is formatted as 14 digits (year, month, day,
            // hour, minute, second). The interactions flag comes only from the first prescribed
            // medicine; a null or empty list gives false, written as "N". The patient name joins
            // the given names and the surnames with a space, for example Ime "Ana" and Ime2
            // "Marija" give "Ana Marija". With no patient, null plus "" yields "", so the name
            // node is dropped. A cancelled document gets a text element holding the escaped
            // reason, and a null reason gives an empty text element. The medicine list is replaced
            // last.
            return CheckAndFormatXml(DocumentTemplates.PrescriptionRoot
                                                      .Replace(@"@documentPackageIdNode", GetDocumentPackageIdNode(documentPackageId))
                                                      .Replace(@"@documentDateNode", GetDocumentDateNode(documentDate.ToString("yyyyMMddHHmmss")))
                                                      .Replace(@"@documentIsInteractionsCheckedNode", GetDocumentIsInteractionsCheckedNode(predpisanaZdravila != null && predpisanaZdravila.Length != 0 && predpisanaZdravila[0].InterakcijePreverjene))
                                                      .Replace(@"@patientAddressNode", GetPatientAddressNode(pacient))
                                                      .Replace(@"@patientTelephoneNode", GetPatientTelephoneNode(pacient?.Telefon))
                                                      .Replace(@"@patientEmailNode", GetPatientEmailNode(pacient?.Email))
                                                      .Replace(@"@patientZzzsIdNode", GetPatientZzzsIdNode(pacient?.ZZZSId))
                                                      .Replace(@"@patientBirthTimeNode", GetPatientBirthTimeNode(pacient?.DatumRojstva.ToString("yyyyMMdd")))
                                                      .Replace(@"@patientGenderNode", pacient == null ? null : GetPatientGenderNode(pacient.Spol.GetValue()))
                                                      .Replace(@"@patientNameNode", GetPatientNameNode(pacient?.Ime + (!string.IsNullOrEmpty(pacient?.Ime2) ? " " + pacient.Ime2 : ""),
                                                                                                                               pacient?.Priimek + (!string.IsNullOrEmpty(pacient?.Priimek2) ? " " + pacient.Priimek2 : "")))
                                                      .Replace(@"@patientEmsoNode", GetPatientEmsoNode(pacient?.EMSO))
                                                      .Replace(@"@patientOtherIdNode", GetPatientOtherIdNode(pacient?.DrugiId))
                                                      .Replace(@"@patientIsNewbornNode", GetPatientIsNewbornNode(pacient != null && pacient.Novorojencek))
                                                      .Replace(@"@patienRiskGroupsNode", GetPatientRiskGroupsNode(pacient?.RizicneSkupine))
                                                      .Replace(@"@doctorTypeNode", GetDoctorTypeNode(zdravnik?.VrstaZdravnika.ToString()))
                                                      .Replace(@"@doctorZzzsIdNode", GetDoctorZzzsIdNode(zdravnik?.IdBPI))
                                                      .Replace(@"@doctorTelephoneNode", GetDoctorTelephoneNode(zdravnik?.Telefon))
                                                      .Replace(@"@doctorEmailNode", GetDoctorEmailNode(zdravnik?.Email))
                                                      .Replace(@"@doctorNameNode", GetDoctorNameNode(zdravnik?.Predpona, zdravnik?.Ime, zdravnik?.Priimek, zdravnik?.Pripona))
                                                      .Replace(@"@organizationZzzsIdNode", GetOrganizationZzzsIdNode(institucija?.IdBPI))
                                                      .Replace(@"@organizationLocationCodeNode", GetOrganizationLocationCodeNode(institucija?.KodaLokacije))
                                                      .Replace(@"@organizationNameNode", GetOrganizationNameNode(institucija?.Naziv))
                                                      .Replace(@"@organizationTelephoneNode", GetOrganizationTelephoneNode(institucija?.Telefon))
                                                      .Replace(@"@organizationUrlNode", GetOrganizationUrlNode(institucija?.SpletnaStranURL))
                                                      .Replace(@"@organizationAddressNode", GetOrganizationAddressNode(institucija))
                                                      .Replace(@"@CancellationNode", stornacija ? @"<text>" + SecurityElement.Escape(razlogStornacije) + "</text>" : string.Empty)
                                                      .Replace(@"@medicineNodeList", GetPrescribedMedicineNodeList(predpisanaZdravila, documentDate, pacient)));
        }

        /// <summary>
        /// Funkcija ustvari izhodni dokument iz prejetih vrednosti v izdaji zdravil.
        /// </summary>
        /// <param name="izdajaZdravila">Objekt, ki vsebuje vse potrebne vrednosti za izdelavo izhodnega dokumenta.</param>
        /// <param name="GetPaketReceptov">Metoda, ki pridobi paket receptov glede na prejet pararameter.</param>
        /// <param name="stornacija">Parameter, ki določi ali gre za storniran dokument ali ne.</param>
        /// <param name="razlogStornacije">Razlog storniranja dokumenta.</param>
        /// <returns>Vrne izhodni dokument v obliki nabora znakov</returns>
        public string GetXml(IzdajaZdravila izdajaZdravila, Func<string, PaketReceptov> GetPaketReceptov, bool stornacija = false, string razlogStornacije = null)
        {
            #region braca mala za parametre metode

            // Same extraction as for the prescription package. Here the person acting is the
            // pharmacist, and the doctor placeholders are filled from that person's data.
            var documentPackageId = izdajaZdravila.Id;
            var documentDate = izdajaZdravila.DatumDokumenta;
            var pacient = izdajaZdravila.Pacient;
            var farmacevt = izdajaZdravila.Farmacevt;
            var institucija = izdajaZdravila.Institucija;
            // The dispensed list is kept only when the array is non-empty and its first element is
            // non-null. Otherwise it stays null, so the interactions flag becomes "N" and no
            // medicine nodes are emitted at all, even if later elements are set.
            IzdanoZdravilo[] izdanaZdravila = null;
            if (izdajaZdravila.IzdanaZdravila != null && izdajaZdravila.IzdanaZdravila.Length != 0 && izdajaZdravila.IzdanaZdravila[0] != null)
            {
                izdanaZdravila = izdajaZdravila.IzdanaZdravila;
            }

            #endregion

            // Mirrors the prescription chain on the dispense root. It uses a dispense-specific
            // package id node and has no doctor-type replacement at this level. The medicine list
            // carries the dispense id, the patient, the package lookup delegate and the
            // cancellation arguments. The list is inserted last, after all header placeholders are
            // filled, so placeholders inside the inserted medicine nodes are not touched by the
            // header replacements.
            return CheckAndFormatXml(DocumentTemplates.DispenseRoot
                                                      .Replace(@"@documentPackageIdNode", GetDocumentPackageIdNodeForDispense(documentPackageId))
                                                      .Replace(@"@documentDateNode", GetDocumentDateNode(documentDate.ToString("yyyyMMddHHmmss")))
                                                      .Replace(@"@documentIsInteractionsCheckedNode", GetDocumentIsInteractionsCheckedNode(izdanaZdravila != null && izdanaZdravila.Length != 0 && izdanaZdravila[0].InterakcijePreverjene))
                                                      .Replace(@"@patientAddressNode", GetPatientAddressNode(pacient))
                                                      .Replace(@"@patientTelephoneNode", GetPatientTelephoneNode(pacient?.Telefon))
                                                      .Replace(@"@patientEmailNode", GetPatientEmailNode(pacient?.Email))
                                                      .Replace(@"@patientZzzsIdNode", GetPatientZzzsIdNode(pacient?.ZZZSId))
                                                      .Replace(@"@patientBirthTimeNode", GetPatientBirthTimeNode(pacient?.DatumRojstva.ToString("yyyyMMdd")))
                                                      .Replace(@"@patientGenderNode", pacient == null ? null : GetPatientGenderNode(pacient.Spol.GetValue()))
                                                      .Replace(@"@patientNameNode", GetPatientNameNode(pacient?.Ime + (!string.IsNullOrEmpty(pacient?.Ime2) ? " " + pacient.Ime2 : ""),
                                                                                                                               pacient?.Priimek + (!string.IsNullOrEmpty(pacient?.Priimek2) ? " " + pacient.Priimek2 : "")))
                                                      .Replace(@"@patientEmsoNode", GetPatientEmsoNode(pacient?.EMSO))
                                                      .Replace(@"@patientOtherIdNode", GetPatientOtherIdNode(pacient?.DrugiId))
                                                      .Replace(@"@patientIsNewbornNode", GetPatientIsNewbornNode(pacient != null && pacient.Novorojencek))
                                                      .Replace(@"@patienRiskGroupsNode", GetPatientRiskGroupsNode(pacient?.RizicneSkupine))
                                                      .Replace(@"@doctorZzzsIdNode", GetDoctorZzzsIdNode(farmacevt?.IdBPI))
                                                      .Replace(@"@doctorTelephoneNode", GetDoctorTelephoneNode(farmacevt?.Telefon))
                                                      .Replace(@"@doctorEmailNode", GetDoctorEmailNode(farmacevt?.Email))
                                                      .Replace(@"@doctorNameNode", GetDoctorNameNode(farmacevt?.Predpona, farmacevt?.Ime, farmacevt?.Priimek, farmacevt?.Pripona))
                                                      .Replace(@"@organizationZzzsIdNode", GetOrganizationZzzsIdNode(institucija?.IdBPI))
                                                      .Replace(@"@organizationLocationCodeNode", GetOrganizationLocationCodeNode(institucija?.KodaLokacije))
                                                      .Replace(@"@organizationNameNode", GetOrganizationNameNode(institucija?.Naziv))
                                                      .Replace(@"@organizationTelephoneNode", GetOrganizationTelephoneNode(institucija?.Telefon))
                                                      .Replace(@"@organizationUrlNode", GetOrganizationUrlNode(institucija?.SpletnaStranURL))
                                                      .Replace(@"@organizationAddressNode", GetOrganizationAddressNode(institucija))
                                                      .Replace(@"@CancellationNode", stornacija ? @"<text>" + SecurityElement.Escape(razlogStornacije) + "</text>" : string.Empty)
                                                      .Replace(@"@medicineNodeList", GetDispensedMedicineNodeList(izdanaZdravila, documentDate, documentPackageId, pacient, GetPaketReceptov, stornacija, razlogStornacije)));
        }

        /// <summary>
        /// Package id node for a prescription root. An empty id gives null, which removes the
        /// placeholder.
        /// </summary>
        private string GetDocumentPackageIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DocumentPackageIdNode, @"@documentPackageId", value);
        }

        private string GetDocumentPackageIdNodeForDispense(string value)
        {
            return GetNodeAsString(DocumentTemplates.DocumentPackageIdNodeForDispense, @"@documentPackageId", value);
        }

        /// <summary>
        /// Receives an already formatted 14-digit timestamp string. An empty string would drop the
        /// node, but a DateTime always formats to digits, so this node is always present.
        /// </summary>
        private string GetDocumentDateNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DocumentDateNode, @"@documentDate", value);
        }

        /// <summary>
        /// Booleans are written as "D" or "N" through BoolToString. Neither is empty, so this node
        /// is always emitted.
        /// </summary>
        private string GetDocumentIsInteractionsCheckedNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.DocumentIsInteractionsCheckedNode, @"@isInteractionsChecked", BoolToString(value));
        }

        /// <summary>
        /// Returns null when there is no patient or no address, and the caller's Replace then
        /// removes the whole address placeholder. When an address exists, the wrapper template is
        /// always returned, even if every part is missing; in that case all inner placeholders are
        /// removed and an empty address element remains. Postal code, city and country tolerate a
        /// missing Posta or Drzava through null-conditional access.
        /// </summary>
        private string GetPatientAddressNode(Pacient pacient)
        {
            if (pacient == null || pacient.Naslov == null)
                return null;

            return AddNewLine(DocumentTemplates.PatientAddressNode
                                               .Replace(@"@patientStreetNameNode", GetPatientStreetNameNode(pacient.Naslov.Ulica))
                                               .Replace(@"@patientHouseNumberNode", GetPatientHouseNumberNode(pacient.Naslov.HisnaStevilka))
                                               .Replace(@"@patientPostalCodeNode", GetPatientPostalCodeNode(pacient.Naslov.Posta?.Sifra))
                                               .Replace(@"@patientCityNode", GetPatientCityNode(pacient.Naslov.Posta?.Naziv))
                                               .Replace(@"@patientCountryNode", GetPatientCountryNode(pacient.Naslov.Drzava?.Naziv)));
        }

        /// <summary>
        /// Street name. Trailing spaces are trimmed and the value is escaped; empty or null drops
        /// the node.
        /// </summary>
        private string GetPatientStreetNameNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientStreetNameNode, @"@patientStreetName", value);
        }

        /// <summary>
        /// House number is kept as text, so values such as a number with a letter pass through
        /// unchanged apart from escaping.
        /// </summary>
        private string GetPatientHouseNumberNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientHouseNumberNode, @"@patientHouseNumber", value);
        }

        /// <summary>
        /// Postal code from the post office object. A missing Posta gives null and drops the node.
        /// </summary>
        private string GetPatientPostalCodeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientPostalCodeNode, @"@patientPostalCode", value);
        }

        private string GetPatientCityNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientCityNode, @"@patientCity", value);
        }

        /// <summary>
        /// Country name, taken from the address's Drzava; a missing country drops the node.
        /// </summary>
        private string GetPatientCountryNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientCountryNode, @"@patientCountry", value);
        }

        private string GetPatientTelephoneNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientTelephoneNode, @"@patientTelephone", value);
        }

        private string GetPatientEmailNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientEmailNode, @"@patientEmail", value);
        }

        private string GetPatientZzzsIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientZzzsIdNode, @"@patientZzzsId", value);
        }

        /// <summary>
        /// Receives the birth date already formatted as eight digits (year, month, day), or null
        /// when there is no patient.
        /// </summary>
        private string GetPatientBirthTimeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientBirthTimeNode, @"@patientBirthTime", value);
        }

        /// <summary>
        /// Receives the gender value produced by GetValue on the patient's Spol. GetXml bypasses
        /// this helper entirely when there is no patient.
        /// </summary>
        private string GetPatientGenderNode(string valueString)
        {
            return GetNodeAsString(DocumentTemplates.PatientGenderNode, @"@patientGender", valueString);
        }

        /// <summary>
        /// Two-value node: given name and family name. It returns null only when both are empty. If
        /// just one is present, the other placeholder is removed, because
        /// SecurityElement.Escape(null) returns null and Replace treats a null replacement as
        /// removal. Values are escaped but not trimmed here.
        /// </summary>
        private string GetPatientNameNode(string value1, string value2)
        {
            return GetNodeAsString(DocumentTemplates.PatientNameNode,
                                   @"@patientGiven", value1, @"@patientFamily", value2);
        }

        private string GetPatientEmsoNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientEmsoNode, @"@patientEmso", value);
        }

        private string GetPatientOtherIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PatientOtherIdNode, @"@patientOtherId", value);
        }

        /// <summary>
        /// The newborn flag is always emitted as "D" or "N". For a missing patient, GetXml passes
        /// false.
        /// </summary>
        private string GetPatientIsNewbornNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.PatientIsNewbornNode, @"@patientIsNewborn", BoolToString(value));
        }

        /// <summary>
        /// Joins the risk groups' text forms with commas. For example, two groups whose ToString
        /// gives A and B become "A,B": the loop builds "A,B," and TrimEnd removes the trailing
        /// comma. A null or empty array returns null, so no risk-group node is written.
        /// </summary>
        private string GetPatientRiskGroupsNode(S10RizicnaSkupina[] values)
        {
            if (values == null || values.Length == 0)
                return null;
            var valueAsString = string.Empty;
            foreach (var rizicnaSkupina in values)
            {
                valueAsString += (rizicnaSkupina) + ",";
            }
            if (valueAsString.Length > 0)
                valueAsString = valueAsString.TrimEnd(',');
            return GetNodeAsString(DocumentTemplates.PatientRiskGroupsNode, @"@patientRiskGroups", valueAsString);
        }

        /// <summary>
        /// Receives the ToString text of the doctor's VrstaZdravnika. It is null only when there is
        /// no doctor object.
        /// </summary>
        private string GetDoctorTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorTypeNode, @"@doctorType", value);
        }

        /// <summary>
        /// The ZZZS id node is filled from IdBPI of the doctor or pharmacist, or of the prescribing
        /// doctor in a dispense.
        /// </summary>
        private string GetDoctorZzzsIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorZzzsIdNode, @"@doctorZzzsId", value);
        }

        private string GetDoctorTelephoneNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorTelephoneNode, @"@doctorTelephone", value);
        }

        private string GetDoctorEmailNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorEmailNode, @"@doctorEmail", value);
        }

        /// <summary>
        /// Builds the four name parts as complete child nodes and inserts them into the name
        /// wrapper with escaping turned off, because the parts are already XML. Escaping them again
        /// would turn their tags into entities. The wrapper is dropped only when prefix, given
        /// name, family name and suffix are all absent.
        /// </summary>
        private string GetDoctorNameNode(string value1, string value2, string value3, string value4)
        {
            return GetNodeAsString(DocumentTemplates.DoctorNameNode, @"@doctorPrefixNode", GetDoctorPrefixNode(value1),
                                                                     @"@doctorGivenNode", GetDoctorGivenNode(value2),
                                                                     @"@doctorFamilyNode", GetDoctorFamilyNode(value3),
                                                                     @"@doctorSuffixNode", GetDoctorSuffixNode(value4), false);
        }

        /// <summary>
        /// Title before the name. When it is empty, its child node is null and the wrapper simply
        /// loses that placeholder.
        /// </summary>
        private string GetDoctorPrefixNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorPrefixNode, @"@doctorPrefix", value);
        }

        private string GetDoctorGivenNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorGivenNode, @"@doctorGiven", value);
        }

        private string GetDoctorFamilyNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorFamilyNode, @"@doctorFamily", value);
        }

        private string GetDoctorSuffixNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DoctorSuffixNode, @"@doctorSuffix", value);
        }

        /// <summary>
        /// Organisation id node; the same helper also fills the institution slot in the dispensed
        /// doctor block.
        /// </summary>
        private string GetOrganizationZzzsIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationZzzsIdNode, @"@organizationZzzsId", value);
        }

        /// <summary>
        /// Location code of the institution, as text; empty drops the node.
        /// </summary>
        private string GetOrganizationLocationCodeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationLocationCodeNode, @"@organizationLocationCode", value);
        }

        private string GetOrganizationNameNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationNameNode, @"@organizationName", value);
        }

        private string GetOrganizationTelephoneNode(string value)
        {
            // Telephone and URL use normal string literals for the placeholder; the text is the
            // same as the verbatim form used elsewhere.
            return GetNodeAsString(DocumentTemplates.OrganizationTelephoneNode, "@organizationTelephone", value);
        }

        private string GetOrganizationUrlNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationUrlNode, "@organizationUrl", value);
        }

        /// <summary>
        /// Same pattern as the patient address: null without an institution or address. Otherwise
        /// the wrapper is always returned, with missing parts removed.
        /// </summary>
        private string GetOrganizationAddressNode(Institucija institucija)
        {
            if (institucija == null || institucija.Naslov == null)
                return null;

            return AddNewLine(DocumentTemplates.OrganizationAddressNode
                                     .Replace(@"@organizationStreetNameNode", GetOrganizationStreetNameNode(institucija.Naslov.Ulica))
                                     .Replace(@"@organizationHouseNumberNode", GetOrganizationHouseNumberNode(institucija.Naslov.HisnaStevilka))
                                     .Replace(@"@organizationPostalCodeNode", GetOrganizationPostalCodeNode(institucija.Naslov.Posta?.Sifra))
                                     .Replace(@"@organizationCityNode", GetOrganizationCityNode(institucija.Naslov.Posta?.Naziv))
                                     .Replace(@"@organizationCountryNode", GetOrganizationCountryNode(institucija.Naslov.Drzava?.Naziv)));
        }

        private string GetOrganizationStreetNameNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationStreetNameNode, @"@organizationStreetName", value);
        }

        private string GetOrganizationHouseNumberNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationHouseNumberNode, @"@organizationHouseNumber", value);
        }

        private string GetOrganizationPostalCodeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationPostalCodeNode, @"@organizationPostalCode", value);
        }

        private string GetOrganizationCityNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationCityNode, @"@organizationCity", value);
        }

        private string GetOrganizationCountryNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.OrganizationCountryNode, @"@organizationCountry", value);
        }

        /// <summary>
        /// Material block for INN and magistral prescriptions. The four children are inserted with
        /// escaping off because three of them are already XML nodes. For that reason the magistral
        /// name, which is plain text, is escaped here by hand. The shape node always has text (see
        /// GetShapeNode), so for a non-null medicine this never returns null.
        /// </summary>
        private string GetManufacturedMaterialNode(Zdravilo zdravilo)
        {
            if (zdravilo == null)
                return null;

            return GetNodeAsString(DocumentTemplates.ManufacturedMaterialNode,
                                   @"@ingredientNodeList", GetIngredientNodeList(zdravilo),
                                   @"@magistralCodeNode", GetMagistralCodeNode(zdravilo.MagistralniPripravek?.Sifra),
                                   @"@magistralName", SecurityElement.Escape(zdravilo.MagistralniPripravek?.Naziv),
                                   @"@shapeNode", GetShapeNode(zdravilo.FarmacevtskaOblikaNaziv, zdravilo.FarmacevtskaOblikaKoda), false);
        }

        /// <summary>
        /// Code of the magistral preparation; a missing MagistralniPripravek gives null and drops
        /// the node.
        /// </summary>
        private string GetMagistralCodeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.MagistralCodeNode, @"@magistralCode", value);
        }

        /// <summary>
        /// Formulation text of a magistral preparation. It is used directly by the medicine
        /// entries, not inside the material block.
        /// </summary>
        private string GetMagistralFormulationNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.MagistralFormulationNode, @"@magistralFormulation", value);
        }

        /// <summary>
        /// The numeric code always turns into a non-empty string such as "0", and the two-value
        /// helper returns null only when both values are empty. So this node is always produced,
        /// and a missing shape name just loses its placeholder.
        /// </summary>
        private string GetShapeNode(string value, int code)
        {
            return GetNodeAsString(DocumentTemplates.ShapeNode, @"@shape", value, @"@code", code.ToString());
        }

        /// <summary>
        /// Concatenates one node per active ingredient. Null entries add nothing, because appending
        /// null to a string adds no text. A missing or empty ingredient array returns null.
        /// </summary>
        private string GetIngredientNodeList(Zdravilo zdravilo)
        {
            if (zdravilo == null || zdravilo.Ucinkovine == null || zdravilo.Ucinkovine.Length == 0) return null;
            var value = string.Empty;

            foreach (var ingredient in zdravilo.Ucinkovine)
            {
                value += GetIngredientNode(ingredient);
            }

            return value;
        }


        /// <summary>
        /// The code and name are escaped inline, and the strength is inserted as a finished
        /// fragment. Because this does not go through GetNodeAsString, the ingredient node is
        /// emitted even when the code and name are both empty.
        /// </summary>
        private string GetIngredientNode(Ucinkovina ucinkovina)
        {
            if (ucinkovina == null)
                return null;

            return AddNewLine(DocumentTemplates.IngredientNode.Replace(@"@ingredientCode", SecurityElement.Escape(ucinkovina.Sifra))
                                                              .Replace(@"@ingredientName", SecurityElement.Escape(ucinkovina.Naziv))
                                                              .Replace(@"@intensity", GetSubstanceStrengthNode(ucinkovina.Jakost)));
        }

        /// <summary>
        /// Builds one entry per prescribed medicine using the prescription entry template and mood
        /// code "RQO". A null or empty array gives null, and the caller's Replace then removes the
        /// list placeholder.
        /// </summary>
        private string GetPrescribedMedicineNodeList(PredpisanoZdravilo[] predpisanaZdravila, DateTime datumDokumenta, Pacient pacient)
        {
            string result = string.Empty;
            if (predpisanaZdravila == null || predpisanaZdravila.Length == 0)
                return null;

            foreach (var o in predpisanaZdravila)
            {
                result += GetMedicineNode(DocumentTemplates.PrescribedMedicineEntryNode, o, datumDokumenta, pacient, "RQO");
            }

            return result;
        }

        /// <summary>
        /// Fills one medicine entry for both new prescriptions and referenced entries; the node
        /// template and mood code come from the caller. The date is written as eight digits.
        /// Labeled-drug data is emitted for LastniskoIme and both CBZ types, and material data for
        /// INN, MagistralniPripravek and both CBZ types. So the CBZ types carry both blocks and
        /// other types carry neither. A null medicine returns null, which removes the placeholder
        /// in the parent.
        /// </summary>
        private string GetMedicineNode(string node, PredpisanoZdravilo predpisanoZdravilo, DateTime datumDokumenta, Pacient pacient, string moodCode)
        {
            if (predpisanoZdravilo == null)
                return null;

            // Rate quantity is built from the ToString texts of Frekvenca and TipFrekvence, which
            // are never empty, so it is always present. Food instruction uses ToString here, while
            // the dispensed entry uses GetValue.
            return AddNewLine(node.Replace(@"@prescribedMedicineItemIdNode", GetPrescribedMedicineItemIdNode(predpisanoZdravilo.Id))
                                          .Replace(@"@prescribedMedicineLocalIdNode", GetPrescribedMedicineLocalIdNode(predpisanoZdravilo.LokalniId))
                                          .Replace(@"@prescribedMedicinePackageIdNode", GetPrescribedMedicinePackageIdNode(predpisanoZdravilo.IdPaketaReceptov))
                                          .Replace(@"@effectiveTimeNode", GetEffectiveTimeNode(datumDokumenta.ToString("yyyyMMdd")))
                                          .Replace(@"@moodCode", moodCode)
                           .Replace(@"@prescriptionTypeNode", GetPrescribedPrescriptionTypeNode(predpisanoZdravilo.VrstaListine.GetValue()))
                                          .Replace(@"@prescriptionRenewabilityNode", GetPrescribedPrescriptionRenewabilityNode(predpisanoZdravilo.TipRecepta.GetValue()))
                                          .Replace(@"@unitTypeNode", GetPrescribedUnitTypeNode(predpisanoZdravilo.TipKolicineZdravila.GetValue()))
                                          .Replace(@"@isMaxDoseExceededNode", GetPrescribedIsMaxDoseExceededNode(predpisanoZdravilo.PrekoracitevOdmerka))
                                          .Replace(@"@isToDoctorNode", GetPrescribedIsToDoctorNode(predpisanoZdravilo.VRokeZdravniku))
                                          .Replace(@"@isUrgentNode", GetPrescribedIsUrgentNode(predpisanoZdravilo.Nujno))
                                          .Replace(@"@isUrgentTherapyNode", GetPrescribedIsUrgentTherapyNode(predpisanoZdravilo.NujnoZdravljenje))
                                          .Replace(@"@isNotInterchangeableNode", GetPrescribedIsNotInterchangeableNode(predpisanoZdravilo.NeZamenjuj))
                                          .Replace(@"@therapyTypeNode", GetPrescribedTherapyTypeNode(predpisanoZdravilo.TipTerapije.GetValue()))
                                          .Replace(@"@doseQuantityNode", GetDoseQuantityNode(predpisanoZdravilo.PredpisanaEnotaMere, predpisanoZdravilo.PredpisanaKolicinaZdravila.ToHL7String()))
                                          .Replace(@"@manufacturedLabeledDrugNode",
                                                   predpisanoZdravilo.TipPredpisa == S15TipPredpisa.LastniskoIme ||
                                                   predpisanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZ ||
                                                   predpisanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZBrezRecepture
                                                       ? GetManufacturedLabeledDrugNode(predpisanoZdravilo.Zdravilo?.NacionalnaSifra,
                                                                                        predpisanoZdravilo.Zdravilo?.GetPoimenovanje())
                                                       : null)
                                          .Replace(@"@repeatNumberNode", GetRepeatNumberNode(predpisanoZdravilo.SteviloPredpisanihPonovitev.ToString()))
                                          .Replace(@"@selectedPharmacyNode", GetSelectedPharmacyNode(predpisanoZdravilo.IzbranaLekarnaZaDvig?.IdBPI))
                                          .Replace(@"@applicationTypeNode", GetApplicationTypeNode(predpisanoZdravilo.NazivPotiUporabe))
                                          .Replace(@"@treatmentReasonNode", GetTreatmentReasonNode(predpisanoZdravilo.RazlogObravnave.GetValue()))
                                          .Replace(@"@baseUnitAmmountNode", GetBaseUnitAmmountNode(predpisanoZdravilo.SteviloOsnovnihEnot))
                                          .Replace(@"@patientInstructionsNode", GetPatientInstructionsNode(predpisanoZdravilo.NavodiloPacientu))
                                          .Replace(@"@pharmacistInstructionsNode", GetPharmacistInstructionsNode(predpisanoZdravilo.NavodiloFarmacevtu))
                                          .Replace(@"@paymentMethodNode", GetPaymentMethodNode(predpisanoZdravilo.NacinDoplacila.GetValue()))
                                          .Replace(@"@documentTypeNode", GetPrescribedDocumentTypeNode(predpisanoZdravilo.TipPredpisa.GetValue()))
                                          .Replace(@"@payerNode", GetPrescribedPayerNode(predpisanoZdravilo.Placnik.GetValue()))
                                          .Replace(@"@rateQuantityNode", GetRateQuantityNode(predpisanoZdravilo.Frekvenca.ToString(), predpisanoZdravilo.TipFrekvence.ToString()))
                                          .Replace(@"@magistralFormulationNode", GetMagistralFormulationNode(predpisanoZdravilo.Zdravilo?.MagistralniPripravek?.Receptura))
                                          .Replace(@"@manufacturedMaterialNode", predpisanoZdravilo.TipPredpisa == S15TipPredpisa.INN ||
                                                                                 predpisanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravek ||
                                                                                 predpisanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZ ||
                                                                                 predpisanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZBrezRecepture
                                                                                     ? GetManufacturedMaterialNode(predpisanoZdravilo.Zdravilo)
                                                                                     : null)
                                          .Replace(@"@insuranceNode", GetInsuranceDataNode(pacient))
                                          .Replace(@"@foodInstructionNode", GetFoodInstructionNode(predpisanoZdravilo.JemanjeGledeNaHrano.ToString())));
        }

        private string GetSubstanceStrengthNode(Jakost jakost)
        {
            if (jakost == null)
                return string.Empty;

            return DocumentTemplates.SubstanceStrengthNode.Replace("@numeratorValue", SecurityElement.Escape(jakost.Stevec.ToHL7String()))
                                                             .Replace("@numeratorUnitCode", DocumentTemplates.NumeratorEMCodeNode.Replace("@code", SecurityElement.Escape(jakost.KodaEMStevca)))
                                                             .Replace("@numeratorUnitValue", SecurityElement.Escape(jakost.EMStevca))
                                                             .Replace("@denominatorValue", SecurityElement.Escape(jakost.Imenovalec.ToHL7String()))
                                                             .Replace("@denominatorUnitCode", DocumentTemplates.DenominatorEMCodeNode.Replace("@code", SecurityElement.Escape(jakost.KodaEMImenovalca)))
                                                             .Replace("@denominatorUnitValue", SecurityElement.Escape(jakost.EMImenovalca));
        }

        /// <summary>
        /// Always returns the labeled-drug wrapper, even if the code and name are both missing. In
        /// that case both inner placeholders are removed and an empty block remains.
        /// </summary>
        private string GetManufacturedLabeledDrugNode(string medicineCode, string medicineGivenName)
        {
            return DocumentTemplates.ManufacturedLabeledDrugNode
                                    .Replace(@"@medicineCodeNode", GetMedicineCodeNode(medicineCode))
                                    .Replace(@"@medicineGivenNode", GetMedicineGivenNode(medicineGivenName));
        }


        /// <summary>
        /// Id of the prescribed item. In a referenced entry, this is the Id that GetRecept matched.
        /// </summary>
        private string GetPrescribedMedicineItemIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PrescribedMedicineItemIdNode, @"@prescribedMedicineItemId", value);
        }

        private string GetPrescribedMedicineLocalIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PrescribedMedicineLocalIdNode, @"@prescribedMedicineLocalId", value);
        }

        /// <summary>
        /// Package id recorded on the prescribed item itself, separate from the root package id
        /// node.
        /// </summary>
        private string GetPrescribedMedicinePackageIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PrescribedMedicinePackageIdNode, @"@prescribedMedicinePackageId", value);
        }

        /// <summary>
        /// Shared by prescribed and dispensed entries. Both pass the document date as eight digits,
        /// so this node is always present.
        /// </summary>
        private string GetEffectiveTimeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.EffectiveTimeNode, @"@effectiveTime", value);
        }

        private string GetPrescribedPrescriptionTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PrescriptionTypeNode, @"@prescriptionType", value);
        }

        private string GetPrescribedPrescriptionRenewabilityNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PrescriptionRenewabilityNode, @"@prescriptionRenewability", value);
        }

        private string GetPrescribedUnitTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.UnitTypeNode, @"@unitType", value);
        }

        /// <summary>
        /// This flag and the four that follow are written as "D" or "N" and are therefore always
        /// present in an entry.
        /// </summary>
        private string GetPrescribedIsMaxDoseExceededNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.IsMaxDoseExceededNode, @"@isMaxDoseExceeded", BoolToString(value));
        }

        private string GetPrescribedIsToDoctorNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.IsToDoctorNode, @"@isToDoctor", BoolToString(value));
        }

        private string GetPrescribedIsUrgentNode(bool value)
        {
            // The placeholder inside the template is named @isUrgentNode, the same text as the
            // entry-level placeholder. Each helper's Replace runs only on its own template, so the
            // two do not collide.
            return GetNodeAsString(DocumentTemplates.IsUrgentNode, @"@isUrgentNode", BoolToString(value));
        }

        private string GetPrescribedIsUrgentTherapyNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.IsUrgentTherapyNode, @"@isUrgentTherapyNode", BoolToString(value));
        }

        private string GetPrescribedIsNotInterchangeableNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.IsNotInterchangeableNode, @"@isNotInterchangeable", BoolToString(value));
        }

        private string GetPrescribedTherapyTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.TherapyTypeNode, @"@therapyType", value);
        }

        /// <summary>
        /// Fills the unit attribute and the dose value. When the unit is empty, removing its
        /// placeholder leaves unit="", so the final Replace deletes that empty attribute. For
        /// example, unit null and value "2" give a dose element with value 2 and no unit attribute.
        /// The node is dropped only when both are empty.
        /// </summary>
        private string GetDoseQuantityNode(string value1, string value2)
        {
            return GetNodeAsString(DocumentTemplates.DoseQuantityNode, @"@medicineUnit", value1, @"@medicineValue", value2).Replace(@"unit=""""", string.Empty);
        }

        /// <summary>
        /// Frequency value and unit. Callers pass ToString results, so the node appears even for a
        /// frequency of 0.
        /// </summary>
        private string GetRateQuantityNode(string value1, string value2)
        {
            return GetNodeAsString(DocumentTemplates.RateQuantityNode, @"@rateQuantity", value1, @"@rateUnit", value2);
        }

        /// <summary>
        /// National medicine code inside the labeled-drug block; empty drops the node.
        /// </summary>
        private string GetMedicineCodeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.MedicineCodeNode, @"@medicineCode", value);
        }

        /// <summary>
        /// Display name of the medicine, supplied by GetPoimenovanje on the Zdravilo.
        /// </summary>
        private string GetMedicineGivenNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.MedicineGivenNode, @"@medicineGiven", value);
        }

        /// <summary>
        /// Number of prescribed repeats, received as text.
        /// </summary>
        private string GetRepeatNumberNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.RepeatNumberNode, @"@repeatNumber", value);
        }

        /// <summary>
        /// Id of the pharmacy chosen for pickup. It is null when no pharmacy is set, which drops
        /// the node.
        /// </summary>
        private string GetSelectedPharmacyNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.SelectedPharmacyNode, @"@selectedPharmacy", value);
        }

        private string GetApplicationTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.ApplicationTypeNode, @"@applicationType", value);
        }

        private string GetTreatmentReasonNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.TreatmentReasonNode, @"@treatmentReason", value);
        }

        private string GetBaseUnitAmmountNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.BaseUnitAmountNode, @"@baseUnitAmount", value);
        }

        /// <summary>
        /// Patient instructions node, shared by prescribed and dispensed entries; empty text drops
        /// it.
        /// </summary>
        private string GetPatientInstructionsNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PrescribedMedicinePatientInstructionsNode, @"@patientInstructions", value);
        }

        private string GetPharmacistInstructionsNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PharmacistInstructionsNode, @"@pharmacistInstructions", value);
        }

        private string GetPaymentMethodNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PaymentMethodNode, @"@paymentMethod", value);
        }

        /// <summary>
        /// Four-value insurance base node. When a value that fills an extension attribute is
        /// missing, removing its placeholder leaves extension="", which the Replace below deletes.
        /// The only caller passes null as the fourth value, so that placeholder is always removed.
        /// The null check matters because the helper returns null when all four values are empty.
        /// </summary>
        private string GetInsuranceBaseNode(string value1, string value2, string value3, string value4)
        {
            var result = GetNodeAsString(DocumentTemplates.InsuranceBaseNode, @"@insuranceBase", value1, @"@insuranceCompanyNumber", value2, @"@insuranceNumber", value3, @"@insuranceCompanyName", value4);
            if (result != null)
                result = result.Replace(@"extension=""""", string.Empty);
            return result;
        }

        /// <summary>
        /// Policy number of the supplementary insurance.
        /// </summary>
        private string GetInsurancePolicyNumberNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.InsurancePolicyNumberNode, @"@insurancePolicyNumber", value);
        }

        private string GetInsuranceCompanyRegisterNumberNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.InsuranceCompanyRegisterNumberNode, @"@insuranceCompanyRegisterNumber", value);
        }

        /// <summary>
        /// Country code and name. The only caller passes a null name, so just the code is filled
        /// and the name placeholder is removed.
        /// </summary>
        private string GetForeignCountryNode(string value1, string value2)
        {
            return GetNodeAsString(DocumentTemplates.ForeignCountryNode, @"@foreignCountryCode", value1, @"@foreignCountryName", value2);
        }

        /// <summary>
        /// Document type from the prescription type (TipPredpisa); also used for prescription data
        /// inside a dispense.
        /// </summary>
        private string GetPrescribedDocumentTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DocumentTypeNode, @"@documentType", value);
        }

        private string GetFoodInstructionNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.FoodInstructionNode, @"@foodInstruction", value);
        }

        private string GetPrescribedPayerNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.PayerNode, @"@payer", value);
        }

        /// <summary>
        /// Dispense-side material block. It uses the same children as GetManufacturedMaterialNode
        /// in a different order and template, and also escapes the magistral name by hand because
        /// escaping is off for the XML children.
        /// </summary>
        private string GetDispensedManufacturedMaterialNode(Zdravilo zdravilo)
        {
            if (zdravilo == null)
                return null;

            return GetNodeAsString(DocumentTemplates.DispensedManufacturedMaterialNode,
                                   @"@magistralCodeNode", GetMagistralCodeNode(zdravilo.MagistralniPripravek?.Sifra),
                                   @"@magistralName", SecurityElement.Escape(zdravilo.MagistralniPripravek?.Naziv),
                                   @"@shapeNode", GetShapeNode(zdravilo.FarmacevtskaOblikaNaziv, zdravilo.FarmacevtskaOblikaKoda),
                                   @"@ingredientNodeList", GetIngredientNodeList(zdravilo), false);
        }

        /// <summary>
        /// Builds one entry per dispensed medicine and concatenates them; a null or empty array
        /// gives null. Each entry also carries the dispense document id, the patient's insurance
        /// block, and a referenced copy of the original prescription fetched through the delegate.
        /// The stornacija and razlogStornacije parameters are accepted, but the loop body does not
        /// read them. Labeled-drug and material data follow the same TipPredpisa rules as
        /// prescribed entries.
        /// </summary>
        private string GetDispensedMedicineNodeList(IzdanoZdravilo[] izdanaZdravila, DateTime datumDokumenta, string documentId, Pacient pacient, Func<string, PaketReceptov> GetPaketReceptov, bool stornacija = false, string razlogStornacije = null)
        {
            string result = string.Empty;
            if (izdanaZdravila == null || izdanaZdravila.Length == 0)
                return null;

            foreach (var izdanoZdravilo in izdanaZdravila)
            {
                // The referenced prescription entry is inserted last in the chain. Its text is
                // already complete, so no later Replace can touch placeholders inside it. An
                // exception from the package lookup stops the whole document.
                result += AddNewLine(DocumentTemplates.DispensedMedicineEntryNode
                                                     .Replace(@"@dispensedMedicineItemIdNode", GetDispensedMedicineItemIdNode(izdanoZdravilo.Id))
                                                     .Replace(@"@dispensedMedicineOnlineIdNode", GetDispensedMedicineOnlineIdNode(izdanoZdravilo.OnlineId))
                                                     .Replace(@"@dispensedMedicineLocalIdNode", GetDispensedMedicineLocalIdNode(izdanoZdravilo.LokalniId))
                                                     .Replace(@"@dispensedMedicinePaperIdNode", GetDispensedMedicinePaperIdNode(izdanoZdravilo.IdPapirnategaRecepta))
                                                     .Replace(@"@dispensedMedicineDispensePackageIdNode", GetDispensedMedicineDispensePackageIdNode(documentId))
                                                     .Replace(@"@dispensedMedicinePrescriptionItemIdNode", GetDispensedMedicinePrescriptionItemNode(izdanoZdravilo.IdPredpisaZdravila))
                                                     .Replace(@"@dispensedPreparationNode", GetDispensedPreparationNode(izdanoZdravilo.GetPripravaZdravila()))
                                                     .Replace(@"@dispensedMedicinePrescriptionPackageIdNode", GetDispensedMedicinePrescribePackageIdNode(izdanoZdravilo.IdPaketaReceptov))
                                                     .Replace(@"@dispensedEffectiveTimeNode", GetEffectiveTimeNode(datumDokumenta.ToString("yyyyMMdd")))
                                                     .Replace(@"@dispensedBaseUnitAmmountNode", GetBaseUnitAmmountNode(izdanoZdravilo.SteviloOsnovnihEnot))
                                                     .Replace(@"@manufacturedLabeledDrugNode",
                                                              izdanoZdravilo.TipPredpisa == S15TipPredpisa.LastniskoIme ||
                                                              izdanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZ ||
                                                              izdanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZBrezRecepture
                                                                  ? GetManufacturedLabeledDrugNode(izdanoZdravilo.Zdravilo?.NacionalnaSifra, izdanoZdravilo.Zdravilo?.GetPoimenovanje())
                                                                  : null)
                                                     .Replace(@"@dispensedMedicineAmountNode", GetDispensedMedicineAmountNode(izdanoZdravilo.IzdanaKolicinaZdravila.ToHL7String()))
                                                     .Replace(@"@dispensedMedicineDispenseTypeNode",GetDispensedMedicineDispenseTypeNode(izdanoZdravilo.NacinIzdajeZdravila.GetValue()))
                                                     .Replace(@"@dispensedMedicineIsReplacedNode", GetDispensedMedicineIsReplacedNode(izdanoZdravilo.ZamenjavaPredpisanegaZdravila))
                                                     .Replace(@"@dispensedMedicineDoctorInstructionsNode",GetDispensedMedicineDoctorInstructionsNode(izdanoZdravilo.ObvestiloZdravniku))
                                                     .Replace(@"@dispensedMedicineOverDoseReasonNode",GetDispensedMedicineOverDoseReasonNode(izdanoZdravilo.RazlogPresegaNPV))
                                                     .Replace(@"@dispensedMedicineDosingInformationNode",GetDispensedMedicineDosingInformationNode(izdanoZdravilo))
                                                     .Replace(@"@dispensedMedicineIsWithoutPrescriptionNode",GetDispensedMedicineIsWithoutPrescriptionNode(izdanoZdravilo.IzdajaBrezElektronskegaPredpisa))
                                                     .Replace(@"@dispensedMedicineUnusedAmountNode",GetDispensedMedicineUnusedAmountNode(izdanoZdravilo.SteviloNeuporabljenihPonovitev.ToString()))
                                                     .Replace(@"@dispensedMedicineCombinedDispensesAmountNode",GetDispensedMedicineCombinedDispensesAmountNode(izdanoZdravilo.SteviloZdruzenihIzdaj.ToString()))
                                                     .Replace(@"@dispensedMedicineDoctorNode",GetDispensedMedicineDoctorNode(izdanoZdravilo.OstaliPodatkiPredpisa?.Zdravnik, izdanoZdravilo.OstaliPodatkiPredpisa?.Institucija))
                                                     .Replace(@"@dispensedMedicinePrescribedMedicineNode",GetDispensedMedicinePrescribedMedicineNode(izdanoZdravilo))
                                                     .Replace(@"@dispensedMedicinePatientInstructionsNode", GetPatientInstructionsNode(izdanoZdravilo.NavodiloPacientu))
                                                     .Replace(@"@dispensedMedicineExpectedUseTimeNode", GetDispensedMedicineExpectedUseTimeNode(izdanoZdravilo.PredvidenDatumNaslednjeIzdaje))
                                                     .Replace(@"@unitTypeNode", GetPrescribedUnitTypeNode(izdanoZdravilo.TipKolicineZdravila.GetValue()))
                                                     .Replace(@"@dispensedDocumentTypeNode", GetDispensedDocumentTypeNode(izdanoZdravilo.TipPredpisa.GetValue()))
                                                     .Replace(@"@dispensedFoodInstructionNode",GetDispensedFoodInstructionNode(izdanoZdravilo.JemanjeGledeNaHrano.GetValue()))
                                                     .Replace(@"@magistralFormulationNode", GetMagistralFormulationNode(izdanoZdravilo.Zdravilo?.MagistralniPripravek?.Receptura))
                                                     .Replace(@"@dispensedManufacturedMaterialNode",
                                                              izdanoZdravilo.TipPredpisa == S15TipPredpisa.INN ||
                                                              izdanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravek ||
                                                              izdanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZ ||
                                                              izdanoZdravilo.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZBrezRecepture
                                                                  ? GetDispensedManufacturedMaterialNode(izdanoZdravilo.Zdravilo)
                                                                  : null)
                                                     .Replace(@"@insuranceNode", GetInsuranceDataNode(pacient))
                                                     .Replace(@"@referencedEntryNode", GetReferencedMedicineNode(izdanoZdravilo.IdPaketaReceptov, izdanoZdravilo.IdPredpisaZdravila, datumDokumenta, pacient, GetPaketReceptov)));
            }

            return result;
        }

        /// <summary>
        /// Id of the dispensed item. The next helpers cover the online, local and paper ids, each
        /// dropped when empty.
        /// </summary>
        private string GetDispensedMedicineItemIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineItemIdNode, @"@dispensedMedicineItemId", value);
        }

        private string GetDispensedMedicineOnlineIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineOnlineIdNode, @"@dispensedMedicineOnlineId", value);
        }

        private string GetDispensedMedicineLocalIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineLocalIdNode, @"@dispensedMedicineLocalId", value);
        }

        private string GetDispensedMedicinePaperIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicinePaperIdNode, @"@dispensedMedicinePaperId", value);
        }

        /// <summary>
        /// Receives the dispense document's own id, passed from GetXml, so every entry repeats it.
        /// </summary>
        private string GetDispensedMedicineDispensePackageIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineDispensePackageIdNode, @"@dispensedMedicineDispensePackageId", value);
        }

        /// <summary>
        /// Preparation flag from GetPripravaZdravila, always written as "D" or "N".
        /// </summary>
        private string GetDispensedPreparationNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedPreparationNode, "@preparation", BoolToString(value));
        }

        private string GetDispensedMedicinePrescriptionItemNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicinePrescriptionItemIdNode, @"@dispensedMedicinePrescriptionItemId", value);
        }

        /// <summary>
        /// Package id of the prescription this dispense is based on. The same id drives the
        /// referenced entry lookup.
        /// </summary>
        private string GetDispensedMedicinePrescribePackageIdNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicinePrescribePackageIdNode, @"@dispensedMedicinePrescribePackageId", value);
        }

        private string GetDispensedMedicineAmountNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineAmountNode, @"@amount", value);
        }

        /// <summary>
        /// Expected date of the next dispense. A null wrapper drops the node; otherwise its
        /// Vrednost is written as eight digits.
        /// </summary>
        private string GetDispensedMedicineExpectedUseTimeNode(NullableDateTime value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineExpectedUseTimeNode, @"@expectedUseTime", value != null ? value.Vrednost.ToString("yyyyMMdd") : null);
        }

        /// <summary>
        /// Dispense type from the GetValue result of NacinIzdajeZdravila.
        /// </summary>
        private string GetDispensedMedicineDispenseTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineDispenseTypeNode, @"@dispenseType", value);
        }

        /// <summary>
        /// Whether the prescribed medicine was replaced, as "D" or "N"; always present.
        /// </summary>
        private string GetDispensedMedicineIsReplacedNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineIsReplacedNode, @"@isReplaced", BoolToString(value));
        }

        /// <summary>
        /// Marks a dispense made without an electronic prescription. The same flag decides whether
        /// GetDispensedMedicinePrescribedNode emits anything.
        /// </summary>
        private string GetDispensedMedicineIsWithoutPrescriptionNode(bool value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineIsWithoutPrescriptionNode, @"@isWithoutPrescription", BoolToString(value));
        }

        private string GetDispensedMedicineDoctorInstructionsNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineDoctorInstructionsNode, @"@doctorInstructions", value);
        }

        /// <summary>
        /// Reason text for exceeding the dose (RazlogPresegaNPV); empty drops it.
        /// </summary>
        private string GetDispensedMedicineOverDoseReasonNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineOverDoseReasonNode, @"@overDoseReason", value);
        }

        /// <summary>
        /// Dosing block for a dispensed item. It is skipped only when there is no usable frequency
        /// (zero or TipFrekvence.Ostalo) and no route name. For example, frequency 0 with route
        /// "oral" still emits the block, and its rate node then carries "0". The wrapper itself is
        /// not passed through AddNewLine and is returned even when all three children are empty.
        /// </summary>
        private string GetDispensedMedicineDosingInformationNode(IzdanoZdravilo izdanoZdravilo)
        {
            if (izdanoZdravilo.Frekvenca == 0 || izdanoZdravilo.TipFrekvence == TipFrekvence.Ostalo)
            {
                if (string.IsNullOrEmpty(izdanoZdravilo.NazivPotiUporabe))
                    return null;
            }

            return DocumentTemplates.DispensedMedicineDosingInformationNode
                                             .Replace(@"@dispensedDoseQuantityNode", GetDoseQuantityNode(izdanoZdravilo.PredpisanaEnotaMere, izdanoZdravilo.PredpisanaKolicinaZdravila.ToHL7String()))
                                             .Replace(@"@dispensedRateQuantityNode", GetRateQuantityNode(izdanoZdravilo.Frekvenca.ToString(), izdanoZdravilo.TipFrekvence.ToString()))
                                             .Replace(@"@dispensedMedicineApplicationTypeNode", GetDispensedMedicineApplicationTypeNode(izdanoZdravilo.NazivPotiUporabe));
        }

        /// <summary>
        /// Route of administration inside the dosing block; its template is separate from the
        /// prescribed entry's.
        /// </summary>
        private string GetDispensedMedicineApplicationTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineApplicationTypeNode, "@applicationType", value);
        }

        /// <summary>
        /// Number of unused repeats, received as text.
        /// </summary>
        private string GetDispensedMedicineUnusedAmountNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedMedicineUnusedAmountNode, "@unusedAmount", value);
        }

        /// <summary>
        /// The combined-dispenses count is written only for values above one. Empty, "0" and "1"
        /// give null, while for example "3" produces the node.
        /// </summary>
        private string GetDispensedMedicineCombinedDispensesAmountNode(string value)
        {
            if (string.IsNullOrEmpty(value) || value == "0" || value == "1")
                return null;

            return GetNodeAsString(DocumentTemplates.DispensedMedicineCombinedDispensesAmountNode, "@combinedDispensesAmount", value);
        }

        private string GetDispensedMedicineDoctorNode(Zdravnik zdravnik, Institucija institucija)
        {
            return DocumentTemplates.DispensedMedicineDoctorNode
                                             .Replace(@"@InstitutionID", GetOrganizationZzzsIdNode(institucija?.IdBPI))
                                             .Replace(@"@doctorTypeNode", GetDoctorTypeNode(zdravnik?.VrstaZdravnika.ToString()))
                                             .Replace(@"@doctorZzzsIdNode", GetDoctorZzzsIdNode(zdravnik?.IdBPI))
                                             .Replace(@"@doctorTelephoneNode", GetDoctorTelephoneNode(zdravnik?.Telefon))
                                             .Replace(@"@doctorEmailNode", GetDoctorEmailNode(zdravnik?.Email))
                                             .Replace(@"@doctorNameNode", GetDoctorNameNode(zdravnik?.Predpona, zdravnik?.Ime, zdravnik?.Priimek, zdravnik?.Pripona));
        }

        /// <summary>
        /// Wraps the prescription data of a dispense made without an electronic prescription, using
        /// mood code "INT".
        /// </summary>
        private string GetDispensedMedicinePrescribedMedicineNode(IzdanoZdravilo izdanoZdravilo)
        {
            return GetDispensedMedicinePrescribedNode(DocumentTemplates.DispensedMedicinePrescribedNode, izdanoZdravilo, "INT");
        }

        /// <summary>
        /// Returns null unless the item exists and IzdajaBrezElektronskegaPredpisa is set, so
        /// normal dispenses omit this block. The labeled-drug condition is inverted from the other
        /// entries. It is skipped only when OstaliPodatkiPredpisa exists and its type is not
        /// LastniskoIme or a CBZ type. With no OstaliPodatkiPredpisa it is still emitted, as an
        /// empty labeled-drug block. The material block requires OstaliPodatkiPredpisa and one of
        /// the four material types.
        /// </summary>
        private string GetDispensedMedicinePrescribedNode(string node, IzdanoZdravilo izdanoZdravilo, string moodCode)
        {
            if (izdanoZdravilo == null || !izdanoZdravilo.IzdajaBrezElektronskegaPredpisa)
            {
                return null;
            }
            return AddNewLine(node.Replace(@"@moodCode", moodCode)
                                  .Replace(@"@treatmentReasonNode", GetTreatmentReasonNode(izdanoZdravilo.RazlogObravnave.GetValue()))
                                  .Replace(@"@repeatNumberNode", GetRepeatNumberNode(izdanoZdravilo.SteviloPredpisanihPonovitev.ToString()))
                                  .Replace(@"@unitTypeNode", GetPrescribedUnitTypeNode(izdanoZdravilo.TipKolicineZdravila.GetValue()))
                                  .Replace(@"@isUrgentNode", GetPrescribedIsUrgentNode(izdanoZdravilo.Nujno))
                                  .Replace(@"@isUrgentTherapyNode", GetPrescribedIsUrgentTherapyNode(izdanoZdravilo.NujnoZdravljenje))
                                  .Replace(@"@isNotInterchangeableNode", GetPrescribedIsNotInterchangeableNode(izdanoZdravilo.NeZamenjuj))
                                  .Replace(@"@paymentMethodNode", GetPaymentMethodNode(izdanoZdravilo.NacinDoplacila.GetValue()))
                                  .Replace(@"@prescriptionTypeNode", GetPrescribedPrescriptionTypeNode(izdanoZdravilo.VrstaListine.GetValue()))
                                  .Replace(@"@prescriptionRenewabilityNode", GetPrescribedPrescriptionRenewabilityNode(izdanoZdravilo.TipRecepta.GetValue()))
                                  .Replace(@"@documentTypeNode", GetPrescribedDocumentTypeNode(izdanoZdravilo.OstaliPodatkiPredpisa?.TipPredpisa.GetValue()))
                                  .Replace(@"@foodInstructionNode", GetFoodInstructionNode(izdanoZdravilo.OstaliPodatkiPredpisa?.JemanjeGledeNaHrano.ToString()))
                                  .Replace(@"@manufacturedLabeledDrugNode",
                                          izdanoZdravilo.OstaliPodatkiPredpisa != null && (izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa != S15TipPredpisa.LastniskoIme &&
                                                                                           izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa != S15TipPredpisa.MagistralniPripravekCBZ &&
                                                                                           izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa != S15TipPredpisa.MagistralniPripravekCBZBrezRecepture)
                                              ? null
                                              : GetManufacturedLabeledDrugNode(izdanoZdravilo.OstaliPodatkiPredpisa?.Zdravilo?.NacionalnaSifra,
                                                                               izdanoZdravilo.OstaliPodatkiPredpisa?.Zdravilo?.GetPoimenovanje()))
                                  .Replace(@"@magistralFormulationNode", GetMagistralFormulationNode(izdanoZdravilo.OstaliPodatkiPredpisa?.Zdravilo?.MagistralniPripravek?.Receptura))
                                  .Replace(@"@manufacturedMaterialNode", izdanoZdravilo.OstaliPodatkiPredpisa != null && (
                                                                                                                                                      izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa == S15TipPredpisa.INN ||
                                                                                                                                                      izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa == S15TipPredpisa.MagistralniPripravek ||
                                                                                                                                                      izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZ ||
                                                                                                                                                      izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa == S15TipPredpisa.MagistralniPripravekCBZBrezRecepture)
                                          ? GetManufacturedMaterialNode(izdanoZdravilo.OstaliPodatkiPredpisa?.Zdravilo)
                                          : null));
        }

        /// <summary>
        /// Dispense-side document type, with its own template and placeholder name.
        /// </summary>
        private string GetDispensedDocumentTypeNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedDocumentTypeNode, @"@dispensedDocumentType", value);
        }

        /// <summary>
        /// Receives the GetValue result of JemanjeGledeNaHrano for the dispensed item.
        /// </summary>
        private string GetDispensedFoodInstructionNode(string value)
        {
            return GetNodeAsString(DocumentTemplates.DispensedFoodInstructionNode, @"@dispensedFoodInstruction", value);
        }

        /// <summary>
        /// Produces the original prescription entry for a dispensed item. Without both ids it
        /// returns an empty string, which removes the placeholder. A package the delegate cannot
        /// find throws, with the id in the message. A package that lacks the item makes GetRecept
        /// return null, GetMedicineNode then returns null, and the entry is quietly omitted.
        /// </summary>
        private string GetReferencedMedicineNode(string idPaketaReceptov, string idRecepta, DateTime datumDokumenta, Pacient pacient, Func<string, PaketReceptov> GetPaketReceptov)
        {
            if (string.IsNullOrEmpty(idPaketaReceptov) || string.IsNullOrEmpty(idRecepta))
                return string.Empty;

            var paketReceptov = GetPaketReceptov.Invoke(idPaketaReceptov);
            if (paketReceptov == null)
                throw new Exception("Paketa receptov z ID = " + idPaketaReceptov + " ni bilo možno najti.");

            var predpisanoZdravilo = GetRecept(paketReceptov.PredpisanaZdravila, idRecepta);

            // Uses the referenced-entry template and mood code "INT", as opposed to "RQO" for
            // newly prescribed items.
            return GetMedicineNode(DocumentTemplates.ReferencedEntryNode, predpisanoZdravilo, datumDokumenta, pacient, "INT"); //moodCode
        }

        /// <summary>
        /// Linear search for the first item whose Id equals the given id, using ordinal string
        /// equality. With duplicate ids, the earliest item wins; a null array gives null.
        /// </summary>
        private static PredpisanoZdravilo GetRecept(PredpisanoZdravilo[] predpisanaZdravila, string idRecepta)
        {
            return predpisanaZdravila?.FirstOrDefault(predpisanoZdravilo => predpisanoZdravilo.Id == idRecepta);
        }

        /// <summary>
        /// The insurance block is omitted when there is no patient or when all six insurance fields
        /// are null. The check is for null only: an empty string counts as present here, while the
        /// child helpers drop it, which can leave a wrapper with no filled children. The base node
        /// combines the insurance basis, the insurer code and the insurance code.
        /// </summary>
        private string GetInsuranceDataNode(Pacient pacient)
        {
            if (pacient == null || (pacient.PodlagaZavarovanja == null && pacient.PZZSifraZavarovalnice == null &&
                                    pacient.PZZSifraZavarovanja == null && pacient.PZZSifraPolice == null &&
                                    pacient.RegistrskaStevilkaNosilcaZavarovanja == null && pacient.SifraDrzave == null))
                return null;

            return AddNewLine(DocumentTemplates.InsuranceNode.Replace(@"@insuranceBaseNode", GetInsuranceBaseNode(pacient.PodlagaZavarovanja, pacient.PZZSifraZavarovalnice, pacient.PZZSifraZavarovanja, null))
                                                             .Replace(@"@insurancePolicyNumberNode", GetInsurancePolicyNumberNode(pacient.PZZSifraPolice))
                                                             .Replace(@"@insuranceCompanyRegisterNumberNode", GetInsuranceCompanyRegisterNumberNode(pacient.RegistrskaStevilkaNosilcaZavarovanja))
                                                             .Replace(@"@foreignCountryNode", GetForeignCountryNode(pacient.SifraDrzave, null)));
        }

        /// <summary>
        /// Default single-value form, with escaping on.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder, string value)
        {
            return GetNodeAsString(nodeAsString, placeholder, value, true);
        }
        /// <summary>
        /// Core single-value filler. Null or empty gives null, so the caller's Replace removes the
        /// placeholder. Otherwise trailing spaces are trimmed, the value is optionally escaped, and
        /// a newline is appended. A value of only spaces passes the empty check and becomes an
        /// element with empty content.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder, string value, bool escape)
        {
            return string.IsNullOrEmpty(value) ? null : AddNewLine(nodeAsString.Replace(placeholder, escape ? SecurityElement.Escape(value.TrimEnd(' ')) : value.TrimEnd(' ')));
        }

        /// <summary>
        /// Two-value form with escaping on.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder1, string value1, string placeholder2, string value2)
        {
            return GetNodeAsString(nodeAsString, placeholder1, value1, placeholder2, value2, true);
        }
        /// <summary>
        /// Two-value filler. It returns null only when both values are empty. A single missing
        /// value becomes null after Escape, and Replace with null deletes its placeholder. Unlike
        /// the single-value form, values are not trimmed.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder1, string value1, string placeholder2, string value2, bool escape)
        {
            if (string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2))
                return null;

            return AddNewLine(nodeAsString.Replace(placeholder1, escape ? SecurityElement.Escape(value1) : value1)
                                          .Replace(placeholder2, escape ? SecurityElement.Escape(value2) : value2));
        }

        /// <summary>
        /// Three-value form with escaping on.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder1, string value1, string placeholder2, string value2, string placeholder3, string value3)
        {
            return GetNodeAsString(nodeAsString, placeholder1, value1, placeholder2, value2, placeholder3, value3, true);
        }
        /// <summary>
        /// Same rule as the two-value filler, extended to three placeholders.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder1, string value1, string placeholder2, string value2, string placeholder3, string value3, bool escape)
        {
            if (string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2) && string.IsNullOrEmpty(value3))
                return null;

            return AddNewLine(nodeAsString.Replace(placeholder1, escape ? SecurityElement.Escape(value1) : value1)
                                          .Replace(placeholder2, escape ? SecurityElement.Escape(value2) : value2)
                                          .Replace(placeholder3, escape ? SecurityElement.Escape(value3) : value3));
        }

        /// <summary>
        /// Four-value form with escaping on, used for the insurance base node.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder1, string value1, string placeholder2, string value2, string placeholder3, string value3, string placeholder4, string value4)
        {
            return GetNodeAsString(nodeAsString, placeholder1, value1, placeholder2, value2, placeholder3, value3, placeholder4, value4, true);
        }

        /// <summary>
        /// Four-value filler. It is called with escaping off when the values are prebuilt child
        /// nodes, as for doctor names and material blocks. The node is dropped only when all four
        /// values are empty.
        /// </summary>
        private static string GetNodeAsString(string nodeAsString, string placeholder1, string value1, string placeholder2, string value2, string placeholder3, string value3, string placeholder4, string value4, bool escape)
        {
            if (string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2) && string.IsNullOrEmpty(value3) && string.IsNullOrEmpty(value4))
                return null;

            return AddNewLine(nodeAsString.Replace(placeholder1, escape ? SecurityElement.Escape(value1) : value1)
                                          .Replace(placeholder2, escape ? SecurityElement.Escape(value2) : value2)
                                          .Replace(placeholder3, escape ? SecurityElement.Escape(value3) : value3)
                                          .Replace(placeholder4, escape ? SecurityElement.Escape(value4) : value4));
        }

        /// <summary>
        /// Passes null through unchanged so callers can return its result directly and keep the
        /// drop-when-empty behaviour. The newline only lays out the intermediate text;
        /// CheckAndFormatXml discards it.
        /// </summary>
        private static string AddNewLine(string node)
        {
            return node == null ? null : node + Environment.NewLine;
        }

        /// <summary>
        /// Final check on the assembled string. Loading it into an XmlDocument with
        /// PreserveWhitespace off rejects malformed markup and drops whitespace-only nodes, so
        /// OuterXml returns a compact form. On failure, the parser message is logged and a new
        /// exception is thrown carrying the message and the full XML text.
        /// </summary>
        private static string CheckAndFormatXml(string xmlString)
        {
            try
            {
                var doc = new XmlDocument { PreserveWhitespace = false };
                doc.LoadXml(xmlString);
                xmlString = doc.OuterXml;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Exception("Neveljaven XML: " + ex.Message + Environment.NewLine + xmlString + Environment.NewLine);
            }
            return xmlString;
        }

        /// <summary>
        /// Flags are encoded as "D" for true and "N" for false in every boolean node.
        /// </summary>
        private static string BoolToString(bool value)
        {
            return value ? "D" : "N";
        }

        /// <summary>
        /// Static logger obtained for the class that declares this field, via reflection on the
        /// running initializer; CheckAndFormatXml uses it for parse errors.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
