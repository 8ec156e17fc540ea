/*
 * Builds HL7 CDA dispensation documents as XML strings. It fills a dispensation template from a
 * prescription CDA, a medicine XML document and the request data, or it rewrites the header of an
 * already issued dispensation to make a discard document. The state lives in protected fields that
 * Init sets, so one Init overload must run before the matching GetXml. The two-argument Init
 * serves the full dispensation; the one-argument Init serves validation, id extraction and the
 * discard. Most values go in by string replacement of #PLACEHOLDER# tokens in the document's
 * InnerXml, and some blocks are copied as DOM nodes from the prescription. ResolveReferences then
 * fills reference elements, and CheckAndFormatXml parses the result once more before it is
 * returned.
 */
using TALRITIX.eHealth.IK.Documents.eRecepti;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace TALRITIX.eHealth.IK.Documents.Creators.eRecepti
{
    /// <summary>
    /// Abstract base whose subclasses pass in the template set. Every GetXml changes
    /// dispensationCdaDoc in place, so each new document needs a fresh Init call first.
    /// </summary>
    internal abstract class XmlCreatorSincpBase
    {
        /// <summary>
        /// Used only by CheckAndFormatXml, to log the message of a failed parse before it throws
        /// again.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Supplies the XML fragment strings with their own #TOKEN# slots, for example
        /// PatientIdNode with #EXTENSION# and #ROOT#. GetXml fills these slots and then puts the
        /// fragments into the dispensation document.
        /// </summary>
        protected IDocumentTemplatesSincp templates;

        /// <summary>
        /// The parsed prescription CDA, the source for patient data, ids, dates and the copied
        /// supply blocks. The two-argument Init sets it, and the one-argument Init sets it back to
        /// null.
        /// </summary>
        protected XmlDocument prescriptionCdaDoc = null;
        /// <summary>
        /// Maps the "hl7", "pharm" and "xsi" prefixes used by every XPath run against the
        /// prescription.
        /// </summary>
        protected XmlNamespaceManager prescriptionCdaDocNsMgr = null;

        /// <summary>
        /// Raw text of the dispensation template resource. It is kept only for the full
        /// dispensation path and cleared by the one-argument Init.
        /// </summary>
        protected string dispensationCdaXmlTemplate = null;
        /// <summary>
        /// Holds either the template being filled, after the two-argument Init, or an existing
        /// dispensation to check or rewrite, after the one-argument Init.
        /// </summary>
        protected XmlDocument dispensationCdaDoc = null;
        protected XmlNamespaceManager dispensationCdaDocNsMgr = null;

        /// <summary>
        /// Medicine description XML that supplies names, codes, units, ingredients and marketing
        /// authorisations for the full dispensation.
        /// </summary>
        protected XmlDocument cbzMedicineDoc = null;
        /// <summary>
        /// No prefixes are added here, so the unprefixed XPath names used against the medicine
        /// document match only elements in no namespace.
        /// </summary>
        protected XmlNamespaceManager cbzMedicineDocNsMgr = null;

        /// <summary>
        /// Rows of the unit code table, each a string[] split on ';'. TranslateSifraOez reads
        /// columns 0 to 4 of each row. The field is typed as Array, so the foreach there casts each
        /// element to string[].
        /// </summary>
        protected Array cbzSifreOez = null;

        protected XmlCreatorSincpBase(IDocumentTemplatesSincp templates)
        {
            // The templates are stored as given. Every fragment lookup in GetXml goes through this
            // reference.
            this.templates = templates;
        }

        /// <summary>
        /// Prepares for the full dispensation GetXml. A null or whitespace prescription or medicine
        /// string leaves that document null, so GetXml later throws InvalidOperationException.
        /// Malformed XML makes LoadXml throw here instead.
        /// </summary>
        public void Init(string prescriptionCdaXml, string cbzMedicineXml)
        {
            prescriptionCdaDoc = null;
            if (!string.IsNullOrWhiteSpace(prescriptionCdaXml))
            {
                prescriptionCdaDoc = new XmlDocument();
                prescriptionCdaDoc.LoadXml(prescriptionCdaXml);
            }

            prescriptionCdaDocNsMgr = null;
            if (prescriptionCdaDoc != null)
            {
                prescriptionCdaDocNsMgr = new XmlNamespaceManager(prescriptionCdaDoc.NameTable);
                // .NET XPath never applies a default namespace to unprefixed names, so the ""
                // mapping does not change lookups. The queries reach CDA elements through the
                // explicit "hl7" prefix.
                prescriptionCdaDocNsMgr.AddNamespace("", "urn:hl7-org:v3");
                prescriptionCdaDocNsMgr.AddNamespace("hl7", "urn:hl7-org:v3");
                prescriptionCdaDocNsMgr.AddNamespace("pharm", "urn:hl7-org:pharm");
                prescriptionCdaDocNsMgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            }

            // The template is read again from resources on every Init. GetXml overwrites
            // placeholders in place, so without this reload a second document would start from one
            // that is already filled.
            dispensationCdaXmlTemplate = Properties.Resources.SiNCP_dispensation_template;
            dispensationCdaDoc = null;
            if (!string.IsNullOrWhiteSpace(dispensationCdaXmlTemplate))
            {
                dispensationCdaDoc = new XmlDocument();
                dispensationCdaDoc.LoadXml(dispensationCdaXmlTemplate);
            }

            dispensationCdaDocNsMgr = null;
            if (dispensationCdaDoc != null)
            {
                dispensationCdaDocNsMgr = new XmlNamespaceManager(dispensationCdaDoc.NameTable);
                dispensationCdaDocNsMgr.AddNamespace("", "urn:hl7-org:v3");
                dispensationCdaDocNsMgr.AddNamespace("hl7", "urn:hl7-org:v3");
                dispensationCdaDocNsMgr.AddNamespace("pharm", "urn:hl7-org:pharm");
                dispensationCdaDocNsMgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            }

            cbzMedicineDoc = null;
            if (!string.IsNullOrWhiteSpace(cbzMedicineXml))
            {
                cbzMedicineDoc = new XmlDocument();
                cbzMedicineDoc.LoadXml(cbzMedicineXml);
            }

            cbzMedicineDocNsMgr = null;
            if (cbzMedicineDoc != null)
            {
                cbzMedicineDocNsMgr = new XmlNamespaceManager(cbzMedicineDoc.NameTable);
            }

            // Lines are split on Environment.NewLine and empty lines are dropped. Each remaining
            // line is cut on ';', so a line "a;b;c;d;e" becomes a five-field row.
            var cbzSifreOezLines = Properties.Resources.SiNCP_sifre_oez.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
            cbzSifreOez = cbzSifreOezLines.Select(x => x.Split(';')).ToArray();
        }

        /// <summary>
        /// Prepares for ValidateDispensationCdaDocument, ExtractDispensationCdaDocumentId and the
        /// discard GetXml. It loads an existing dispensation and clears the prescription, the
        /// template, the medicine document and the unit table. A later call to the full
        /// dispensation GetXml then fails its null check.
        /// </summary>
        public void Init(string dispensationCdaXml)
        {
            dispensationCdaDoc = null;
            if (!string.IsNullOrWhiteSpace(dispensationCdaXml))
            {
                dispensationCdaDoc = new XmlDocument();
                dispensationCdaDoc.LoadXml(dispensationCdaXml);
            }

            // When the input is blank, the namespace manager keeps its earlier value while the
            // document stays null. The callers test both fields, so they still throw.
            if (dispensationCdaDoc != null)
            {
                dispensationCdaDocNsMgr = new XmlNamespaceManager(dispensationCdaDoc.NameTable);
                dispensationCdaDocNsMgr.AddNamespace("", "urn:hl7-org:v3");
                dispensationCdaDocNsMgr.AddNamespace("hl7", "urn:hl7-org:v3");
                dispensationCdaDocNsMgr.AddNamespace("pharm", "urn:hl7-org:pharm");
                dispensationCdaDocNsMgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            }

            prescriptionCdaDoc = null;
            prescriptionCdaDocNsMgr = null;

            dispensationCdaXmlTemplate = null;

            cbzMedicineDoc = null;
            cbzMedicineDocNsMgr = null;

            cbzSifreOez = null;
        }

        public void ValidateDispensationCdaDocument(SiNCPDispensationDiscard razveljavitevIzdajeZdravila)
        {
            if (dispensationCdaDoc == null || dispensationCdaDocNsMgr == null)
            {
                throw new InvalidOperationException("CDA dokument izdaje ni na voljo.");
            }

            var docIdNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:id", dispensationCdaDocNsMgr);
            string docIdRoot = docIdNode?.Attributes?["root"]?.Value;
            string docIdExt = docIdNode?.Attributes?["extension"]?.Value;
            if (string.IsNullOrWhiteSpace(docIdRoot) || string.IsNullOrWhiteSpace(docIdExt))
            {
                throw new SplosnaIzjema("Napačno podan originalen CDA dokument izdaje (manjkajo identifikacijski podatki dokumenta).");
            }

            // Example: root "1.2.3" and extension "abc" give "1.2.3^abc". Because the comparison
            // ignores case, a request id "1.2.3^ABC" also matches.
            string docId = docIdRoot + "^" + docIdExt;
            if (!string.Equals(docId, razveljavitevIzdajeZdravila.DispensationDocumentHandle.Id, StringComparison.OrdinalIgnoreCase))
            {
                throw new SplosnaIzjema("Identifikacija originalnega CDA dokumenta izdaje (" + docId + ") se ne ujema z identifikacijo v zahtevku (" + razveljavitevIzdajeZdravila.DispensationDocumentHandle.Id + ").");
            }

            var templateIdNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:templateId", dispensationCdaDocNsMgr);
            if (string.IsNullOrWhiteSpace(templateIdNode?.Attributes?["root"]?.Value))
            {
                throw new SplosnaIzjema("Napačno podan originalen CDA dokument izdaje (manjka podatek templateId/root).");
            }

            var codeNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:code", dispensationCdaDocNsMgr);
            string codeCode = codeNode?.Attributes?["code"]?.Value;
            string codeDisplayName = codeNode?.Attributes?["displayName"]?.Value;
            if (string.IsNullOrWhiteSpace(codeCode) || string.IsNullOrWhiteSpace(codeDisplayName))
            {
                throw new SplosnaIzjema("Napačno podan originalen CDA dokument izdaje (manjkajo podatki code/code in code/displayName).");
            }

            var effectiveTimeNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:effectiveTime", dispensationCdaDocNsMgr);
            string effectiveTime = effectiveTimeNode?.Attributes?["value"]?.Value;
            if (string.IsNullOrWhiteSpace(effectiveTime))
            {
                throw new SplosnaIzjema("Napačno podan originalen CDA dokument izdaje (manjka podatek effectiveTime/value).");
            }
        }

        /// <summary>
        /// Builds the same root^extension id as the validation. It returns null, rather than
        /// throwing, when the id element, its attributes or either part is missing or blank.
        /// </summary>
        public string ExtractDispensationCdaDocumentId()
        {
            if (dispensationCdaDoc == null || dispensationCdaDocNsMgr == null)
            {
                throw new InvalidOperationException("CDA dokument izdaje ni na voljo.");
            }

            var docIdNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:id", dispensationCdaDocNsMgr);
            if (docIdNode == null) return null;
            if (docIdNode.Attributes == null) return null;

            string docIdRoot = docIdNode.Attributes["root"]?.Value;
            string docIdExt = docIdNode.Attributes["extension"]?.Value;

            if (string.IsNullOrWhiteSpace(docIdRoot) || string.IsNullOrWhiteSpace(docIdExt)) return null;
            return docIdRoot + "^" + docIdExt;
        }

        /// <summary>
        /// Turns the loaded dispensation into a discard document by overwriting header values in
        /// place. It sets the id from the request, the discard templateId root, code and display
        /// name, the current effectiveTime and the title. An attribute is overwritten only if it
        /// already exists; missing ones are not created, and a missing element is skipped without
        /// error.
        /// </summary>
        public string GetXml(SiNCPDispensationDiscard razveljavitevIzdajeZdravila)
        {
            if (dispensationCdaDoc == null || dispensationCdaDocNsMgr == null)
            {
                throw new InvalidOperationException("XmlCreatorSincpBase.Init() ni bil izveden!");
            }

            // This is the id of the new discard document, not the DispensationDocumentHandle
            // checked in the validation. "x^y" splits into two parts; "x" or "x^y^z" throws.
            var docIdParts = razveljavitevIzdajeZdravila.DocumentHandle.Id.Split('^');
            if (docIdParts.Length != 2)
            {
                throw new Exception("Neveljaven format identifikacije dokumenta razveljavitve izdaje: " + razveljavitevIzdajeZdravila.DocumentHandle.Id);
            }

            var oid1 = docIdParts[0];
            var guid1 = docIdParts[1];

            var idNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:id", dispensationCdaDocNsMgr);
            // Both attributes must be present before either is written, so the root and the
            // extension never come from different documents.
            if (idNode?.Attributes?["root"] != null && idNode?.Attributes?["extension"] != null)
            {
                idNode.Attributes["root"].Value = oid1;
                idNode.Attributes["extension"].Value = guid1;
            }

            var templateIdNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:templateId", dispensationCdaDocNsMgr);
            if (templateIdNode?.Attributes?["root"] != null)
            {
                templateIdNode.Attributes["root"].Value = SincpHelper.DispensationDiscardDocumentTemplateIdRoot;
            }

            var codeNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:code", dispensationCdaDocNsMgr);
            if (codeNode?.Attributes?["code"] != null && codeNode?.Attributes?["displayName"] != null)
            {
                codeNode.Attributes["code"].Value = SincpHelper.DispensationDiscardDocumentCodeCodeLoinc;
                codeNode.Attributes["displayName"].Value = SincpHelper.DispensationDiscardDocumentCodeDisplayName;
            }

            DateTime current = DateTime.Now;
            DateTimeOffset offsetDate = new DateTimeOffset(current);
            // The "zzz" offset renders as "+01:00" and the colon is then removed. The value
            // becomes yyyyMMddHHmmss followed by an offset such as "+0100".
            var currentDateTime = offsetDate.ToString("yyyyMMddHHmmsszzz").Replace(":", "");

            var effectiveTimeNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:effectiveTime", dispensationCdaDocNsMgr);
            if (effectiveTimeNode?.Attributes?["value"] != null)
            {
                effectiveTimeNode.Attributes["value"].Value = currentDateTime;
            }

            var titleNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:title", dispensationCdaDocNsMgr);
            if (titleNode != null)
            {
                // Setting InnerText replaces every child of the title element with a single text
                // node.
                titleNode.InnerText = SincpHelper.eDispensation_Discard;
            }

            // XElement.ToString serialises just the root element. CheckAndFormatXml then reloads
            // it without preserving whitespace, so indentation added by that serialisation does
            // not reach the returned string.
            return CheckAndFormatXml(XElement.Parse(dispensationCdaDoc.OuterXml).ToString());
        }

        /// <summary>
        /// Fills the dispensation template from the prescription, the medicine document and the
        /// request, in a fixed order. Each InnerXml assignment serialises and reparses the whole
        /// document, so every replacement text must be well-formed XML; that is why values go
        /// through SecurityElement.Escape, which escapes &amp;, &lt;, &gt;, quotes and apostrophes.
        /// A placeholder whose source value is absent, such as a missing medicine element, is left
        /// in the output as it stands.
        /// </summary>
        public string GetXml(SiNCPDispensation izdajaZdravila)
        {
            if (prescriptionCdaDoc == null || prescriptionCdaDocNsMgr == null
                || dispensationCdaDoc == null || dispensationCdaDocNsMgr == null
                || cbzMedicineDoc == null || cbzMedicineDocNsMgr == null)
            {
                // All six fields are needed here, so only the two-argument Init prepares this
                // overload.
                throw new InvalidOperationException("XmlCreatorSincpBase.Init() ni bil izveden!");
            }

            DateTime current = DateTime.Now;
            DateTimeOffset offsetDate = new DateTimeOffset(current);
            var currentDateTime = offsetDate.ToString("yyyyMMddHHmmsszzz").Replace(":", "");
            // The timestamp goes in before the id format check below. A bad id therefore throws
            // after the document has already changed, and Init must run again before a retry.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_DATETIME_XML_TEXT#", currentDateTime);

            // The document id must be exactly two '^'-separated parts. The first fills #OID1# and
            // the second fills #GUID1#.
            var docIdParts = izdajaZdravila.DocumentHandle.Id.Split('^');
            if (docIdParts.Length != 2)
            {
                throw new Exception("Neveljaven format identifikacije dokumenta izdaje: " + izdajaZdravila.DocumentHandle.Id);
            }

            var oid1 = docIdParts[0];
            var guid1 = docIdParts[1];

            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#OID1#", oid1);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#GUID1#", guid1);

            // #GUID2# and #GUID3# get fresh random values on each call, so no two generated
            // documents share them.
            var guid2 = Guid.NewGuid().ToString();
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#GUID2#", guid2);

            var guid3 = Guid.NewGuid().ToString();
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#GUID3#", guid3);

            // The prescription id comes from the first section of the first body component. A
            // missing element or attribute gives empty strings, which still replace the
            // placeholders.
            var prescriptionIdNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:component[1]/hl7:structuredBody[1]/hl7:component[1]/hl7:section[1]/hl7:id[1]", prescriptionCdaDocNsMgr);
            var prescriptionIdRoot = prescriptionIdNode != null && prescriptionIdNode.Attributes != null && prescriptionIdNode.Attributes["root"] != null ? prescriptionIdNode.Attributes["root"].Value : "";
            var prescriptionIdExtension = prescriptionIdNode != null && prescriptionIdNode.Attributes != null && prescriptionIdNode.Attributes["extension"] != null ? prescriptionIdNode.Attributes["extension"].Value : "";
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PRESCRIPTION_ID_ROOT#", SecurityElement.Escape(prescriptionIdRoot))
                                                                     .Replace("#PRESCRIPTION_ID_EXTENSION#", SecurityElement.Escape(prescriptionIdExtension));

            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#QUANTITYVALUE#", SecurityElement.Escape(izdajaZdravila.DispensedMedicine.SteviloOsnovnihEnot));

            // pridobivanje podatkov o pacientu
            var patient_ids = "";
            // Every id under the first patientRole becomes one PatientIdNode fragment, and the
            // fragments are concatenated in document order. If there are none, the placeholder is
            // removed. Each id is expected to carry both extension and root attributes.
            var prescriptionPatientIdNodes = prescriptionCdaDoc.SelectNodes("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:id", prescriptionCdaDocNsMgr);
            if (prescriptionPatientIdNodes != null)
            {
                foreach (XmlNode prescriptionPatientIdNode in prescriptionPatientIdNodes)
                {
                    if (prescriptionPatientIdNode.Attributes != null)
                    {
                        String s = templates.PatientIdNode.Replace("#EXTENSION#", SecurityElement.Escape(prescriptionPatientIdNode.Attributes["extension"].Value))
                                                                .Replace("#ROOT#", SecurityElement.Escape(prescriptionPatientIdNode.Attributes["root"].Value));
                        patient_ids += s;
                    }
                }
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PATIENT_IDS#", patient_ids);

            // pridobivanje podatkov za naslov pacienta
            var patient_addr = templates.GeneralNullFlavorNode.Replace("#NAME#", "addr").Replace("#NULL#", "NI");
            var patientAddrStreetAddressLineNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:addr[1]/hl7:streetAddressLine[1]", prescriptionCdaDocNsMgr);
            var patient_addr_streetaddressline = "";
            // Each address part uses its text when non-blank. Otherwise it repeats the source's
            // nullFlavor; otherwise it is omitted. Example: a city element with empty text and
            // nullFlavor="UNK" becomes GeneralNullFlavorNode with #NAME# "city" and #NULL# "UNK".
            if (patientAddrStreetAddressLineNode != null && !string.IsNullOrWhiteSpace(patientAddrStreetAddressLineNode.InnerText))
            {
                patient_addr_streetaddressline = templates.PatientAddrStreetAddressLineNode.Replace("#STREETADDRESSLINE#", SecurityElement.Escape(patientAddrStreetAddressLineNode.InnerText));
            }
            else if (patientAddrStreetAddressLineNode != null && patientAddrStreetAddressLineNode.Attributes != null && patientAddrStreetAddressLineNode.Attributes["nullFlavor"] != null && !string.IsNullOrWhiteSpace(patientAddrStreetAddressLineNode.Attributes["nullFlavor"].Value))
            {
                patient_addr_streetaddressline = templates.GeneralNullFlavorNode.Replace("#NAME#", "streetAddressLine").Replace("#NULL#", SecurityElement.Escape(patientAddrStreetAddressLineNode.Attributes["nullFlavor"].Value));
            }
            var patientAddrCityNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:addr[1]/hl7:city[1]", prescriptionCdaDocNsMgr);
            var patient_addr_city = "";
            if (patientAddrCityNode != null && !string.IsNullOrWhiteSpace(patientAddrCityNode.InnerText))
            {
                patient_addr_city = templates.PatientAddrCityNode.Replace("#CITY#", SecurityElement.Escape(patientAddrCityNode.InnerText));
            }
            else if (patientAddrCityNode != null && patientAddrCityNode.Attributes != null && patientAddrCityNode.Attributes["nullFlavor"] != null && !string.IsNullOrWhiteSpace(patientAddrCityNode.Attributes["nullFlavor"].Value))
            {
                patient_addr_city = templates.GeneralNullFlavorNode.Replace("#NAME#", "city").Replace("#NULL#", SecurityElement.Escape(patientAddrCityNode.Attributes["nullFlavor"].Value));
            }
            var patientAddrPostalCodeNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:addr[1]/hl7:postalCode[1]", prescriptionCdaDocNsMgr);
            var patient_addr_postalcode = "";
            if (patientAddrPostalCodeNode != null && !string.IsNullOrWhiteSpace(patientAddrPostalCodeNode.InnerText))
            {
                patient_addr_postalcode = templates.PatientAddrPostalCodeNode.Replace("#POSTALCODE#", SecurityElement.Escape(patientAddrPostalCodeNode.InnerText));
            }
            else if (patientAddrPostalCodeNode != null && patientAddrPostalCodeNode.Attributes != null && patientAddrPostalCodeNode.Attributes["nullFlavor"] != null && !string.IsNullOrWhiteSpace(patientAddrPostalCodeNode.Attributes["nullFlavor"].Value))
            {
                patient_addr_postalcode = templates.GeneralNullFlavorNode.Replace("#NAME#", "postalCode").Replace("#NULL#", SecurityElement.Escape(patientAddrPostalCodeNode.Attributes["nullFlavor"].Value));
            }
            var patientAddrStateNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:addr[1]/hl7:state[1]", prescriptionCdaDocNsMgr);
            var patient_addr_state = "";
            if (patientAddrStateNode != null && !string.IsNullOrWhiteSpace(patientAddrStateNode.InnerText))
            {
                patient_addr_state = templates.PatientAddrStateNode.Replace("#STATE#", SecurityElement.Escape(patientAddrStateNode.InnerText));
            }
            else if (patientAddrStateNode != null && patientAddrStateNode.Attributes != null && patientAddrStateNode.Attributes["nullFlavor"] != null && !string.IsNullOrWhiteSpace(patientAddrStateNode.Attributes["nullFlavor"].Value))
            {
                patient_addr_state = templates.GeneralNullFlavorNode.Replace("#NAME#", "state").Replace("#NULL#", SecurityElement.Escape(patientAddrStateNode.Attributes["nullFlavor"].Value));
            }
            var patientAddrCountryNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:addr[1]/hl7:country[1]", prescriptionCdaDocNsMgr);
            var patient_addr_country = "";
            if (patientAddrCountryNode != null && !string.IsNullOrWhiteSpace(patientAddrCountryNode.InnerText))
            {
                patient_addr_country = templates.PatientAddrCountryNode.Replace("#COUNTRY#", SecurityElement.Escape(patientAddrCountryNode.InnerText));
            }
            else if (patientAddrCountryNode != null && patientAddrCountryNode.Attributes != null && patientAddrCountryNode.Attributes["nullFlavor"] != null && !string.IsNullOrWhiteSpace(patientAddrCountryNode.Attributes["nullFlavor"].Value))
            {
                patient_addr_country = templates.GeneralNullFlavorNode.Replace("#NAME#", "country").Replace("#NULL#", SecurityElement.Escape(patientAddrCountryNode.Attributes["nullFlavor"].Value));
            }
            // Empty parts still replace their slots in PatientAddrNode, so absent parts drop out
            // of the address fragment.
            if (!string.IsNullOrWhiteSpace(patient_addr_streetaddressline) || !string.IsNullOrWhiteSpace(patient_addr_city) || !string.IsNullOrWhiteSpace(patient_addr_postalcode) || !string.IsNullOrWhiteSpace(patient_addr_state) || !string.IsNullOrWhiteSpace(patient_addr_country))
            {
                patient_addr = templates.PatientAddrNode.Replace("#STREETADDRESSLINE#", patient_addr_streetaddressline).Replace("#CITY#", patient_addr_city).Replace("#POSTALCODE#", patient_addr_postalcode).Replace("#STATE#", patient_addr_state).Replace("#COUNTRY#", patient_addr_country);
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PATIENT_ADDR#", patient_addr);

            // pridobivanje podatkov o telekomunikacijskih podatkov pacienta
            var patient_telecoms = templates.GeneralNullFlavorNode.Replace("#NAME#", "telecom").Replace("#NULL#", "NI");
            bool first_patient_telecom = true;
            var prescriptionPatientTelecomNodes = prescriptionCdaDoc.SelectNodes("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:telecom", prescriptionCdaDocNsMgr);
            if (prescriptionPatientTelecomNodes != null)
            {
                foreach (XmlNode prescriptionPatientTelecomNode in prescriptionPatientTelecomNodes)
                {
                    if (prescriptionPatientTelecomNode.Attributes != null)
                    {
                        // A telecom is skipped if its nullFlavor is exactly "NI" or its value
                        // attribute is missing or blank. Any other nullFlavor does not exclude it
                        // when a value is present.
                        if (prescriptionPatientTelecomNode.Attributes["nullFlavor"] == null || !"NI".Equals(prescriptionPatientTelecomNode.Attributes["nullFlavor"].Value))
                        {
                            if (prescriptionPatientTelecomNode.Attributes["value"] != null && !string.IsNullOrWhiteSpace(prescriptionPatientTelecomNode.Attributes["value"].Value))
                            {
                                var patientTelecomUseAttr = string.Empty;
                                // The use attribute is optional. When it is absent, the #USE# slot
                                // of PatientTelecomNode is filled with an empty string.
                                if (!string.IsNullOrWhiteSpace(prescriptionPatientTelecomNode.Attributes["use"]?.Value))
                                {
                                    patientTelecomUseAttr = templates.PatientTelecomUseAttribute.Replace("#USE#", SecurityElement.Escape(prescriptionPatientTelecomNode.Attributes["use"].Value));
                                }

                                var patientTelecomNode = templates.PatientTelecomNode.Replace("#USE#", patientTelecomUseAttr).Replace("#VALUE#", SecurityElement.Escape(prescriptionPatientTelecomNode.Attributes["value"].Value));
                                if (first_patient_telecom)
                                {
                                    patient_telecoms = "";
                                    first_patient_telecom = false;
                                }
                                patient_telecoms += patientTelecomNode;
                            }
                        }
                    }
                }
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PATIENT_TELECOMS#", patient_telecoms);

            // pridobivanje podatkov o pacientu - priimek&ime
            var patientNameFamilyNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]/hl7:name[1]/hl7:family[1]", prescriptionCdaDocNsMgr);
            // Family and given names are always emitted, with empty text if the source lacks them,
            // while the prefix below appears only when non-blank.
            var patientNameFamily = patientNameFamilyNode != null ? patientNameFamilyNode.InnerText : "";
            patientNameFamily = templates.PatientNameFamilyNode.Replace("#FAMILY#", SecurityElement.Escape(patientNameFamily));

            var patientNameGivenNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]/hl7:name[1]/hl7:given[1]", prescriptionCdaDocNsMgr);
            var patientNameGiven = patientNameGivenNode != null ? patientNameGivenNode.InnerText : "";
            patientNameGiven = templates.PatientNameGivenNode.Replace("#GIVEN#", SecurityElement.Escape(patientNameGiven));

            // pridobivanje podatkov o pacientu - predpona
            var patientNamePrefixNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]/hl7:name[1]/hl7:prefix[1]", prescriptionCdaDocNsMgr);
            var prefix = "";
            if (patientNamePrefixNode != null && !string.IsNullOrWhiteSpace(patientNamePrefixNode.InnerText))
            {
                prefix = templates.PatientNamePrefixNode.Replace("#PREFIX#", SecurityElement.Escape(patientNamePrefixNode.InnerText));
            }
            var patient_patient_name = templates.PatientNameNode.Replace("#FAMILY#", patientNameFamily).Replace("#GIVEN#", patientNameGiven).Replace("#PREFIX#", prefix);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PATIENT_PATIENT_NAME#", patient_patient_name);

            // pridobivanje podatkov o pacientu - spol
            var patientAdministrativeGenderCodeNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]/hl7:administrativeGenderCode[1]", prescriptionCdaDocNsMgr);
            // If the gender element is absent, the placeholder is removed entirely. If it is
            // present without code or displayName, those attributes are written as empty strings.
            var gender = "";
            if (patientAdministrativeGenderCodeNode != null && patientAdministrativeGenderCodeNode.Attributes != null)
            {
                var code = patientAdministrativeGenderCodeNode.Attributes["code"] != null ? patientAdministrativeGenderCodeNode.Attributes["code"].Value : "";
                var displayName = patientAdministrativeGenderCodeNode.Attributes["displayName"] != null ? patientAdministrativeGenderCodeNode.Attributes["displayName"].Value : "";

                gender = templates.PatientGenderNode.Replace("#CODE#", SecurityElement.Escape(code)).Replace("#DISPLAYNAME#", SecurityElement.Escape(displayName));
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PATIENT_PATIENT_ADMINISTRATIVEGENDERCODE#", gender);

            // pridobivanje podatkov o pacientu - dan rojstva
            var birthTimeNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]/hl7:birthTime[1]/@value", prescriptionCdaDocNsMgr);
            var birthTime = birthTimeNode != null ? birthTimeNode.InnerText : "";
            var patientBirthTime = "";
            patientBirthTime = templates.PatientBirthTimeNode.Replace("#VALUE#", SecurityElement.Escape(birthTime));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PATIENT_PATIENT_BIRTHTIME#", patientBirthTime);

            // pridobivanje podatkov o pacientu - jezik
            var patientLanguageCommunicationNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]/hl7:languageCommunication[1]", prescriptionCdaDocNsMgr);
            // The placeholder is cleared first. The prescription's languageCommunication element
            // is then copied as a DOM node instead of being rebuilt from a template.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PATIENT_PATIENT_LANGUAGECOMMUNICATION#", string.Empty);
            if (patientLanguageCommunicationNode != null)
            {
                var patientDocument = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]", prescriptionCdaDocNsMgr);
                if (patientDocument != null)
                {
                    // A node from prescriptionCdaDoc cannot be appended to another document
                    // directly, so ImportNode makes a deep copy owned by dispensationCdaDoc. It is
                    // then added as the last child of patient.
                    patientLanguageCommunicationNode = dispensationCdaDoc.ImportNode(patientLanguageCommunicationNode, true);
                    patientDocument.AppendChild(patientLanguageCommunicationNode);
                }
            }

            // pridobivanje podatkov o organizaciji (ki jo vodi pacient)
            var patientProviderOrganizationNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:providerOrganization[1]", prescriptionCdaDocNsMgr);
            // The providerOrganization copy is appended after the languageCommunication copy, so
            // both become trailing children of the patient element in that order.
            if (patientProviderOrganizationNode != null)
            {
                var patientDocument = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:recordTarget[1]/hl7:patientRole[1]/hl7:patient[1]", prescriptionCdaDocNsMgr);
                if (patientDocument != null)
                {
                    patientProviderOrganizationNode = dispensationCdaDoc.ImportNode(patientProviderOrganizationNode, true);
                    patientDocument.AppendChild(patientProviderOrganizationNode);
                }
            }

            // A null Pharmacist or IdBPI gives an empty extension rather than throwing.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#AUTHOR_ASSIGNEDAUTHOR_ID_EXTENSION#", SecurityElement.Escape(izdajaZdravila.Pharmacist?.IdBPI ?? ""));

            // Author telecoms start as an NI element. The phone, then the email, replace that
            // default and are appended in that order, each with use "WP".
            var assignedAuthorTelecoms = templates.GeneralNullFlavorNode.Replace("#NAME#", "telecom").Replace("#NULL#", "NI");
            bool first_assignedAuthor_telecom = true;

            if (!string.IsNullOrEmpty(izdajaZdravila.Pharmacist?.Telefon))
            {
                var assignedAuthorTelecomUse = templates.DoctorTelecomUseAttribute.Replace("#USE#", "WP");
                // Example: Telefon "01 234 5678" is cleaned to "012345678" and written as
                // "tel:012345678".
                var assignedAuthorTelecom = templates.DoctorTelecomNode.Replace("#USE#", assignedAuthorTelecomUse)
                                                            .Replace("#VALUE#", "tel:" + SecurityElement.Escape(CleanPhoneNumber(izdajaZdravila.Pharmacist.Telefon)));

                if (first_assignedAuthor_telecom)
                {
                    assignedAuthorTelecoms = "";
                    first_assignedAuthor_telecom = false;
                }
                assignedAuthorTelecoms += assignedAuthorTelecom;
            }

            if (!string.IsNullOrEmpty(izdajaZdravila.Pharmacist?.Email))
            {
                var assignedAuthorTelecomUse = templates.DoctorTelecomUseAttribute.Replace("#USE#", "WP");
                // The email is not cleaned, only escaped, and is prefixed with "mailto:".
                var assignedAuthorTelecom = templates.DoctorTelecomNode.Replace("#USE#", assignedAuthorTelecomUse)
                                                            .Replace("#VALUE#", "mailto:" + SecurityElement.Escape(izdajaZdravila.Pharmacist.Email));

                if (first_assignedAuthor_telecom)
                {
                    assignedAuthorTelecoms = "";
                    first_assignedAuthor_telecom = false;
                }
                assignedAuthorTelecoms += assignedAuthorTelecom;
            }

            // The same telecoms string is reused for the legal authenticator and the performer, so
            // all three parties show identical contact data.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#AUTHOR_ASSIGNEDAUTHOR_TELECOMS#", assignedAuthorTelecoms);

            var assignedAuthorNameFamily = izdajaZdravila.Pharmacist?.Priimek ?? "";
            // Priimek fills #FAMILY# and Ime fills #GIVEN#; both are always emitted, empty if
            // absent. Predpona and Pripona are added only when non-blank.
            assignedAuthorNameFamily = templates.DoctorNameFamilyNode.Replace("#FAMILY#", SecurityElement.Escape(assignedAuthorNameFamily));

            var assignedAuthorNameGiven = izdajaZdravila.Pharmacist?.Ime ?? "";
            assignedAuthorNameGiven = templates.DoctorNameGivenNode.Replace("#GIVEN#", SecurityElement.Escape(assignedAuthorNameGiven));

            var assignedAuthorNamePrefix = "";
            if (!string.IsNullOrWhiteSpace(izdajaZdravila.Pharmacist?.Predpona))
            {
                assignedAuthorNamePrefix = izdajaZdravila.Pharmacist.Predpona;
                assignedAuthorNamePrefix = templates.DoctorNamePrefixNode.Replace("#PREFIX#", SecurityElement.Escape(assignedAuthorNamePrefix));
            }

            var assignedAuthorNameSuffix = "";
            if (!string.IsNullOrWhiteSpace(izdajaZdravila.Pharmacist?.Pripona))
            {
                assignedAuthorNameSuffix = izdajaZdravila.Pharmacist.Pripona;
                assignedAuthorNameSuffix = templates.DoctorNameSuffixNode.Replace("#SUFFIX#", SecurityElement.Escape(assignedAuthorNameSuffix));
            }

            // The name fragment is built once and reused for the author, the legal authenticator
            // and the performer.
            var assignedAuthorName = templates.DoctorNameNode.Replace("#FAMILY#", assignedAuthorNameFamily)
                                                              .Replace("#GIVEN#", assignedAuthorNameGiven)
                                                              .Replace("#PREFIX#", assignedAuthorNamePrefix)
                                                              .Replace("#SUFFIX#", assignedAuthorNameSuffix);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#AUTHOR_ASSIGNEDAUTHOR_ASSIGNEDPERSON_NAME#", assignedAuthorName);

            // A null Institution gives empty id and name values in place of an exception.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#AUTHOR_ASSIGNEDAUTHOR_REPRESENTEDORGANIZATION_ID_EXTENSION#", SecurityElement.Escape(izdajaZdravila.Institution?.IdBPI ?? ""));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#AUTHOR_ASSIGNEDAUTHOR_REPRESENTEDORGANIZATION_NAME#", SecurityElement.Escape(izdajaZdravila.Institution?.Naziv ?? ""));

            // The organization gets at most one telecom, the phone. Without one it keeps the NI
            // element.
            var organizationTelecoms = templates.GeneralNullFlavorNode.Replace("#NAME#", "telecom").Replace("#NULL#", "NI");
            if (!string.IsNullOrEmpty(izdajaZdravila.Institution?.Telefon))
            {
                var organizationTelecomUse = templates.OrganizationTelecomUseAttribute.Replace("#USE#", "WP");
                organizationTelecoms = templates.OrganizationTelecomNode.Replace("#USE#", organizationTelecomUse)
                                                             .Replace("#VALUE#", "tel:" + SecurityElement.Escape(CleanPhoneNumber(izdajaZdravila.Institution.Telefon)));
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#AUTHOR_ASSIGNEDAUTHOR_REPRESENTEDORGANIZATION_TELECOMS#", organizationTelecoms);

            var organizationAddr = templates.GeneralNullFlavorNode.Replace("#NAME#", "addr").Replace("#NULL#", "NI");
            var organizationAddrStreetAddressLine = "";
            if (!string.IsNullOrWhiteSpace(izdajaZdravila.Institution?.Naslov?.Ulica))
            {
                // The street line is Ulica plus a space and HisnaStevilka when that is non-blank.
                // For example, "Main" and "5" give "Main 5".
                organizationAddrStreetAddressLine = templates.OrganizationAddrStreetAddressLineNode.Replace("#STREETADDRESSLINE#", SecurityElement.Escape(izdajaZdravila.Institution.Naslov.Ulica
                                                                                                            + (!string.IsNullOrWhiteSpace(izdajaZdravila.Institution.Naslov.HisnaStevilka) ? " " + izdajaZdravila.Institution.Naslov.HisnaStevilka : "")));
            }

            var organizationAddrCity = "";
            if (!string.IsNullOrWhiteSpace(izdajaZdravila.Institution?.Naslov?.Posta?.Naziv))
            {
                organizationAddrCity = templates.OrganizationAddrCityNode.Replace("#CITY#", SecurityElement.Escape(izdajaZdravila.Institution.Naslov.Posta.Naziv));
            }

            var organizationAddrPostalCode = "";
            if (!string.IsNullOrWhiteSpace(izdajaZdravila.Institution?.Naslov?.Posta?.Sifra))
            {
                organizationAddrPostalCode = templates.OrganizationAddrPostalCodeNode.Replace("#POSTALCODE#", SecurityElement.Escape(izdajaZdravila.Institution.Naslov.Posta.Sifra));
            }

            var organizationAddrState = "";
            // The region is skipped when the address has none or the enum value is S34Regija.Null;
            // otherwise its description text is written.
            if (izdajaZdravila.Institution?.Naslov?.Regija != null && izdajaZdravila.Institution?.Naslov?.Regija != S34Regija.Null)
            {
                organizationAddrState = templates.OrganizationAddrStateNode.Replace("#STATE#", SecurityElement.Escape(izdajaZdravila.Institution.Naslov.Regija.GetDescription()));
            }

            var organizationAddrCountry = "";
            // The country is chosen in order: Drzava.Sifra matched against the enum's XmlValue
            // attributes, then Drzava.Naziv matched against its descriptions, then
            // S91SiNCPCountry.SI as the fallback. Every branch fills the country fragment, so the
            // check below passes whenever that fragment is not blank.
            if (!string.IsNullOrWhiteSpace(izdajaZdravila.Institution?.Naslov?.Drzava?.Sifra) && ExtensionMethods.TryGetGenericEnumAttrFromStringValue<S91SiNCPCountry, XmlValue>(izdajaZdravila.Institution.Naslov.Drzava.Sifra, out S91SiNCPCountry tmp1))
            {
                organizationAddrCountry = templates.OrganizationAddrCountryNode.Replace("#COUNTRY#", SecurityElement.Escape(tmp1.GetXmlValue()));
            }
            else if (!string.IsNullOrWhiteSpace(izdajaZdravila.Institution?.Naslov?.Drzava?.Naziv) && ExtensionMethods.TryGetEnumFromDescription(izdajaZdravila.Institution.Naslov.Drzava.Naziv, out S91SiNCPCountry tmp2, true))
            {
                organizationAddrCountry = templates.OrganizationAddrCountryNode.Replace("#COUNTRY#", SecurityElement.Escape(tmp2.GetXmlValue()));
            }
            else
            {
                organizationAddrCountry = templates.OrganizationAddrCountryNode.Replace("#COUNTRY#", SecurityElement.Escape(S91SiNCPCountry.SI.GetXmlValue()));
            }

            if (!string.IsNullOrWhiteSpace(organizationAddrStreetAddressLine) || !string.IsNullOrWhiteSpace(organizationAddrCity) || !string.IsNullOrWhiteSpace(organizationAddrPostalCode) || !string.IsNullOrWhiteSpace(organizationAddrState) || !string.IsNullOrWhiteSpace(organizationAddrCountry))
            {
                organizationAddr = templates.OrganizationAddrNode.Replace("#STREETADDRESSLINE#", organizationAddrStreetAddressLine).Replace("#CITY#", organizationAddrCity).Replace("#POSTALCODE#", organizationAddrPostalCode).Replace("#STATE#", organizationAddrState).Replace("#COUNTRY#", organizationAddrCountry);
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#AUTHOR_ASSIGNEDAUTHOR_REPRESENTEDORGANIZATION_ADDR#", organizationAddr);

            // The legal authenticator repeats the author's pharmacist and institution values
            // exactly, including the already built telecom, name and address fragments.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#LEGALAUTHENTICATOR_ASSIGNEDENTITY_ID_EXTENSION#", SecurityElement.Escape(izdajaZdravila.Pharmacist?.IdBPI ?? ""));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#LEGALAUTHENTICATOR_ASSIGNEDENTITY_TELECOMS#", assignedAuthorTelecoms);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#LEGALAUTHENTICATOR_ASSIGNEDENTITY_ASSIGNEDPERSON_NAME#", assignedAuthorName);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#LEGALAUTHENTICATOR_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_ID_EXTENSION#", SecurityElement.Escape(izdajaZdravila.Institution?.IdBPI ?? ""));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#LEGALAUTHENTICATOR_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_NAME#", SecurityElement.Escape(izdajaZdravila.Institution?.Naziv ?? ""));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#LEGALAUTHENTICATOR_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_TELECOMS#", organizationTelecoms);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#LEGALAUTHENTICATOR_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_ADDR#", organizationAddr);

            // This XPath takes the first id of a substanceAdministration in any entry of the first
            // section. The node is used here for its attributes and later copied as a whole into
            // the supply block.
            var prescriptionItemIdNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:component[1]/hl7:structuredBody[1]/hl7:component[1]/hl7:section[1]/hl7:entry/hl7:substanceAdministration/hl7:id[1]", prescriptionCdaDocNsMgr);
            var prescriptionItemIdRoot = prescriptionItemIdNode != null && prescriptionItemIdNode.Attributes != null && prescriptionItemIdNode.Attributes["root"] != null ? prescriptionItemIdNode.Attributes["root"].Value : "";
            var prescriptionItemIdExtension = prescriptionItemIdNode != null && prescriptionItemIdNode.Attributes != null && prescriptionItemIdNode.Attributes["extension"] != null ? prescriptionItemIdNode.Attributes["extension"].Value : "";
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PRESCRIPTION_ITEM_ID_ROOT#", SecurityElement.Escape(prescriptionItemIdRoot)).Replace("#PRESCRIPTION_ITEM_ID_EXTENSION#", SecurityElement.Escape(prescriptionItemIdExtension));

            var prescriptionDateTime = "";
            // The prescription date is the low bound of the first entry's IVL_TS effectiveTime. If
            // that is missing, the document's own effectiveTime is used.
            var effectiveTimeLowNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:component[1]/hl7:structuredBody[1]/hl7:component[1]/hl7:section[1]/hl7:entry[1]/hl7:substanceAdministration[1]/hl7:effectiveTime[@xsi:type='IVL_TS']/hl7:low[1]/@value", prescriptionCdaDocNsMgr);
            if (effectiveTimeLowNode == null)
            {
                effectiveTimeLowNode = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:effectiveTime[1]/@value", prescriptionCdaDocNsMgr);
            }
            
            // The regex adds a colon to a trailing four-digit offset so the "zzz" format can parse
            // it; "+0100" becomes "+01:00". Only full second-precision timestamps with an offset,
            // or bare 8-digit dates, parse. Any other shape leaves the text empty.
            if (effectiveTimeLowNode != null && DateTimeOffset.TryParseExact(Regex.Replace(effectiveTimeLowNode.InnerText, "(?<s>[+\\-])(?<h>[0-9]{2})(?<t>[0-9]{2})$", "$1$2:$3"), new[] { "yyyyMMddHHmmsszzz", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTimeOffset pret))
            {
                var pretDate = pret.LocalDateTime;
                // The value is converted to the machine's local time. A result at exactly midnight
                // is shown as dd.MM.yyyy only, and any other time adds HH:mm; a bare 8-digit date
                // parses as local midnight and so shows the date alone.
                prescriptionDateTime = pretDate.ToString(pretDate == pretDate.Date ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm");
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#PRESCRIPTION_DATETIME_TEXT#", prescriptionDateTime);

            // The readable dispensation time uses the same "current" instant as the machine
            // timestamp above, so the two agree.
            var dispensationDateTime = current.ToString("dd.MM.yyyy HH:mm");
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_DATETIME_TEXT#", dispensationDateTime);

            // "//" returns the first element with that name anywhere in the medicine document.
            // When it is absent, the placeholder stays unreplaced.
            var medicineKratkoPoimenovanjeZdravilaNode = cbzMedicineDoc.SelectSingleNode("//KratkoPoimenovanjeZdravila", cbzMedicineDocNsMgr);
            if (medicineKratkoPoimenovanjeZdravilaNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_KRATKO_POIMENOVANJE_ZDRAVILA#", SecurityElement.Escape(medicineKratkoPoimenovanjeZdravilaNode.InnerText));
            }

            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PHARMACY_TEXT#", SecurityElement.Escape(izdajaZdravila.Institution?.Naziv ?? ""));
            // GetNaziv is called only when a Pharmacist exists; otherwise the text is empty.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PHARMACIST_TEXT#", SecurityElement.Escape(izdajaZdravila.Pharmacist?.GetNaziv() ?? ""));

            var medicineEANOznakaNode = cbzMedicineDoc.SelectSingleNode("//EANOznaka", cbzMedicineDocNsMgr);
            if (medicineEANOznakaNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_EAN#", SecurityElement.Escape(medicineEANOznakaNode.InnerText));
            }
            var medicineNacionalnaSifraZdravilaNode = cbzMedicineDoc.SelectSingleNode("//NacionalnaSifraZdravila", cbzMedicineDocNsMgr);
            if (medicineNacionalnaSifraZdravilaNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_NACIONALNA_SIFRA_ZDRAVILA#", SecurityElement.Escape(medicineNacionalnaSifraZdravilaNode.InnerText));
            }
            var medicineKratkoPoimenovanjeZdravilaNode2 = cbzMedicineDoc.SelectSingleNode("//KratkoPoimenovanjeZdravila", cbzMedicineDocNsMgr);
            if (medicineKratkoPoimenovanjeZdravilaNode2 != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_KRATKO_POIMENOVANJE_ZDRAVILA#", SecurityElement.Escape(medicineKratkoPoimenovanjeZdravilaNode2.InnerText));
            }
            var medicineImeZdravilaNode = cbzMedicineDoc.SelectSingleNode("//ImeZdravila", cbzMedicineDocNsMgr);
            if (medicineImeZdravilaNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_IME_ZDRAVILA#", SecurityElement.Escape(medicineImeZdravilaNode.InnerText));
            }
            var medicinePoimenovanjeZdravilaNode = cbzMedicineDoc.SelectSingleNode("//PoimenovanjeZdravila", cbzMedicineDocNsMgr);
            if (medicinePoimenovanjeZdravilaNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_POIMENOVANJE_ZDRAVILA#", SecurityElement.Escape(medicinePoimenovanjeZdravilaNode.InnerText));
            }
            var medicineSifraFONode = cbzMedicineDoc.SelectSingleNode("//FarmacevtskaOblika/SifraFO", cbzMedicineDocNsMgr);
            if (medicineSifraFONode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_FARMACEVTSKA_OBLIKA_SIFRA#", SecurityElement.Escape(medicineSifraFONode.InnerText));
            }
            var medicineSloNazivFONode = cbzMedicineDoc.SelectSingleNode("//FarmacevtskaOblika/SloNazivFO", cbzMedicineDocNsMgr);
            if (medicineSloNazivFONode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_FARMACEVTSKA_OBLIKA_NAZIV#", SecurityElement.Escape(medicineSloNazivFONode.InnerText));
            }
            
            // Both the code and the label go to TranslateSifraOez, which never returns blank, so
            // this placeholder is always replaced. A result with the "EHDSI{" prefix becomes "{x}"
            // in DispenseAsContentQuantity, "SI{"/"UNK{" results use the translation template, and
            // a plain code from the table goes in as it stands.
            var medicineSifraOEZzaAplikacijoNode = cbzMedicineDoc.SelectSingleNode("//OEZzaAplikacijo/SifraOEZ", cbzMedicineDocNsMgr);
            var medicineOznakaOEZzaAplikacijoNode = cbzMedicineDoc.SelectSingleNode("//OEZzaAplikacijo/OznakaOEZ", cbzMedicineDocNsMgr);
            var oezASC = TranslateSifraOez(medicineSifraOEZzaAplikacijoNode?.InnerText, medicineOznakaOEZzaAplikacijoNode?.InnerText);
            if (!string.IsNullOrWhiteSpace(oezASC))
            {
                string dispenseAsContentQuantity;
                if (oezASC.StartsWith("EHDSI{"))
                {
                    dispenseAsContentQuantity = templates.DispenseAsContentQuantity.Replace("#CBZ_MEDICINE_OEZ_ZA_APLIKACIJO_OZNAKA_OEZ#", SecurityElement.Escape(oezASC.Replace("EHDSI{", "{")));
                }
                else if (oezASC.StartsWith("SI{") || oezASC.StartsWith("UNK{"))
                {
                    dispenseAsContentQuantity = templates.DispenseAsContentQuantityTranslation.Replace("#CBZ_MEDICINE_OEZ_ZA_APLIKACIJO_OZNAKA_OEZ#", SecurityElement.Escape(oezASC.Replace("SI{", "{"))).Replace("#CBZ_MEDICINE_OEZ_ZA_APLIKACIJO_OZNAKA_OEZ#", SecurityElement.Escape(oezASC.Replace("UNK{", "{"))).TrimEnd('}');
                }
                else
                {
                    dispenseAsContentQuantity = templates.DispenseAsContentQuantity.Replace("#CBZ_MEDICINE_OEZ_ZA_APLIKACIJO_OZNAKA_OEZ#", SecurityElement.Escape(oezASC));
                }
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_ASCONTENT_QUANTITY#", dispenseAsContentQuantity);
            }

            var medicineKolicinaOEZzaAplikacijoNode = cbzMedicineDoc.SelectSingleNode("//KolicinaOEZzaAplikacijo", cbzMedicineDocNsMgr);
            if (medicineKolicinaOEZzaAplikacijoNode != null)
            {
                var kolicinaOEZzaAplikacijo = medicineKolicinaOEZzaAplikacijoNode.InnerText;
                // Invariant parsing with NumberStyles.Number accepts a dot decimal and comma group
                // separators. "10.50" becomes "10.5", "2,000" becomes "2000", and non-numeric text
                // is written unchanged.
                if (!string.IsNullOrWhiteSpace(kolicinaOEZzaAplikacijo) && float.TryParse(kolicinaOEZzaAplikacijo, NumberStyles.Number, CultureInfo.InvariantCulture, out var _tmpKolicinaOEZzaAplikacijo))
                {
                    // The "0.####" pattern keeps at most four decimals and drops trailing zeros.
                    // The explicit "." separator keeps the output independent of the current
                    // culture.
                    var nfi = new NumberFormatInfo { NumberDecimalSeparator = "." };
                    kolicinaOEZzaAplikacijo = _tmpKolicinaOEZzaAplikacijo.ToString("0.####", nfi);
                }
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_KOLICINA_OEZ_ZA_APLIKACIJO#", SecurityElement.Escape(kolicinaOEZzaAplikacijo));
            }

            var medicinePakiranjeNode = cbzMedicineDoc.SelectSingleNode("//Pakiranje", cbzMedicineDocNsMgr);
            if (medicinePakiranjeNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_PAKIRANJE#", SecurityElement.Escape(medicinePakiranjeNode.InnerText));
            }
            var medicineAtzAtcOznakaNode = cbzMedicineDoc.SelectSingleNode("//ATC/AtcOznaka", cbzMedicineDocNsMgr);
            if (medicineAtzAtcOznakaNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_ATZ_ATC_OZNAKA#", SecurityElement.Escape(medicineAtzAtcOznakaNode.InnerText));
            }
            var medicineAtzSloNazivATCNode = cbzMedicineDoc.SelectSingleNode("//ATC/SloNazivAtc", cbzMedicineDocNsMgr);
            if (medicineAtzSloNazivATCNode != null)
            {
                dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#CBZ_MEDICINE_ATZ_SLO_NAZIV_ATC#", SecurityElement.Escape(medicineAtzSloNazivATCNode.InnerText));
            }

            // Each FarmacevtskiProdukt j, counted from 1 as XPath positions are, adds one
            // DispenseIngredient fragment for every ZdravilnaUcinkovina k inside it. All fragments
            // are concatenated into a single placeholder value.
            var dispensationIngredients = "";
            var cbzMedicineFarmacevtskiProdukts = cbzMedicineDoc.SelectNodes("//FarmacevtskiProdukt", cbzMedicineDocNsMgr);
            if (cbzMedicineFarmacevtskiProdukts != null)
            {
                int j = 1;
                foreach (XmlNode cbzMedicineFarmacevtskiProdukt in cbzMedicineFarmacevtskiProdukts)
                {
                    var cbzMedicineFarmacevtskiProduktZUCollc = cbzMedicineDoc.SelectNodes($"//FarmacevtskiProdukt[{j}]/ZdravilnaUcinkovina", cbzMedicineDocNsMgr);

                    var farmacevtskiProduktMerskaEnotaIME = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/MerskaEnotaStJak/UCUMOznakaME", cbzMedicineDocNsMgr);

                    var farmacevtskiProduktOEZImenovalecJakostiSifraOEZ = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/OEZImenovalecJakosti/SifraOEZ", cbzMedicineDocNsMgr);
                    var farmacevtskiProduktOEZImenovalecJakostiOznakaOEZ = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/OEZImenovalecJakosti/OznakaOEZ", cbzMedicineDocNsMgr);
                    // The strength denominator unit uses the same translation. An "EHDSI{x}"
                    // result becomes "{x}", and an "SI{...}" or "UNK{...}" result becomes "1", as
                    // the existing note says.
                    var farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME = TranslateSifraOez(farmacevtskiProduktOEZImenovalecJakostiSifraOEZ?.InnerText, farmacevtskiProduktOEZImenovalecJakostiOznakaOEZ?.InnerText);
                    // pri sintetičnem zdravilu se ne sme vpisati neznana vrednost OEZ, temveč število 1, ki predstavlja enoto zdravila
                    if (farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME.StartsWith("EHDSI{"))
                    {
                        farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME = farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME.Replace("EHDSI{", "{");
                    }
                    else if (farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME.StartsWith("SI{") || farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME.StartsWith("UNK{"))
                    {
                        farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME = "1";
                    }

                    var farmacevtskiProduktImenovalecJakostiZU = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/ImenovalecJakostiZU", cbzMedicineDocNsMgr);

                    // A product adds ingredients only if it has a UCUM unit, a translated
                    // denominator unit and a denominator value, all non-blank. Otherwise it
                    // contributes nothing, but j still advances.
                    if (cbzMedicineFarmacevtskiProduktZUCollc != null && farmacevtskiProduktMerskaEnotaIME != null && !string.IsNullOrWhiteSpace(farmacevtskiProduktMerskaEnotaIME.InnerText) && !string.IsNullOrWhiteSpace(farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME) && farmacevtskiProduktImenovalecJakostiZU != null && !string.IsNullOrWhiteSpace(farmacevtskiProduktImenovalecJakostiZU.InnerText))
                    {
                        var farmacevtskiProduktMerskaEnota = farmacevtskiProduktMerskaEnotaIME.InnerText;
                        var farmacevtskiProduktImenovalecJakosti = farmacevtskiProduktImenovalecJakostiZU.InnerText;
                        // Same number normalisation as the quantity above, so "5.000" is written
                        // as "5".
                        if (!string.IsNullOrWhiteSpace(farmacevtskiProduktImenovalecJakosti) && float.TryParse(farmacevtskiProduktImenovalecJakosti, NumberStyles.Number, CultureInfo.InvariantCulture, out var _tmp2))
                        {
                            var nfi = new NumberFormatInfo { NumberDecimalSeparator = "." };
                            farmacevtskiProduktImenovalecJakosti = _tmp2.ToString("0.####", nfi);
                        }

                        var k = 1;
                        foreach (XmlNode cbzMedicineFarmacevtskiProduktZUUcinkovina in cbzMedicineFarmacevtskiProduktZUCollc)
                        {
                            var farmacevtskiProduktZUUcinkovinaStevecJakostiZUNode = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/ZdravilnaUcinkovina[{k}]/StevecJakostiZdrUci", cbzMedicineDocNsMgr);
                            var farmacevtskiProduktZUUcinkovinaSifraINN = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/ZdravilnaUcinkovina[{k}]/SifraINN", cbzMedicineDocNsMgr);
                            var farmacevtskiProduktZUUcinkovinaNazivINN = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/ZdravilnaUcinkovina[{k}]/NazivINN", cbzMedicineDocNsMgr);
                            var farmacevtskiProduktZUUcinkovinaAngNazivUcinkovine = cbzMedicineDoc.SelectSingleNode($"//FarmacevtskiProdukt[{j}]/ZdravilnaUcinkovina[{k}]/AngNazivUcinkovine", cbzMedicineDocNsMgr);

                            var farmacevtskiProduktZUUcinkovinaStevecJakostiZU = farmacevtskiProduktZUUcinkovinaStevecJakostiZUNode != null ? farmacevtskiProduktZUUcinkovinaStevecJakostiZUNode.InnerText : "";
                            if (!string.IsNullOrWhiteSpace(farmacevtskiProduktZUUcinkovinaStevecJakostiZU) && float.TryParse(farmacevtskiProduktZUUcinkovinaStevecJakostiZU, NumberStyles.Number, CultureInfo.InvariantCulture, out var _tmpPFZStevecJakostiZU))
                            {
                                var nfi = new NumberFormatInfo { NumberDecimalSeparator = "." };
                                farmacevtskiProduktZUUcinkovinaStevecJakostiZU = _tmpPFZStevecJakostiZU.ToString("0.####", nfi);
                            }
                            var farmacevtskiProduktZUUcinkovinaSifraINN2 = farmacevtskiProduktZUUcinkovinaSifraINN != null ? farmacevtskiProduktZUUcinkovinaSifraINN.InnerText : "";
                            var farmacevtskiProduktZUUcinkovinaNazivINN2 = farmacevtskiProduktZUUcinkovinaNazivINN != null ? farmacevtskiProduktZUUcinkovinaNazivINN.InnerText : "";
                            var farmacevtskiProduktZUUcinkovinaAngNazivUcinkovine2 = farmacevtskiProduktZUUcinkovinaAngNazivUcinkovine != null ? farmacevtskiProduktZUUcinkovinaAngNazivUcinkovine.InnerText : "";

                            // AngNazivUcinkovine is preferred for the ingredient name, and
                            // NazivINN is the fallback when it is blank. The NazivINN value also
                            // fills its own slot.
                            var farmacevtskiProduktZUUcinkovinaNazivINNRes = !string.IsNullOrWhiteSpace(farmacevtskiProduktZUUcinkovinaAngNazivUcinkovine2) ? farmacevtskiProduktZUUcinkovinaAngNazivUcinkovine2 : farmacevtskiProduktZUUcinkovinaNazivINN2;
                            var dispensationIngredient = templates.DispenseIngredient
                                                                        .Replace("#CBZ_MEDICINE_INN_MERSKA_ENOTA_STEVEC_JAKOSTI#", SecurityElement.Escape(farmacevtskiProduktMerskaEnota))
                                                                        .Replace("#CBZ_MEDICINE_INN_STEVEC_JAKOSTI#", SecurityElement.Escape(farmacevtskiProduktZUUcinkovinaStevecJakostiZU))
                                                                        .Replace("#CBZ_MEDICINE_INN_MERSKA_ENOTA_IMENOVALEC_JAKOSTI#", SecurityElement.Escape(farmacevtskiProduktOEZImenovalecJakostiUCUMOznakaME))
                                                                        .Replace("#CBZ_MEDICINE_INN_IMENOVALEC_JAKOSTI#", SecurityElement.Escape(farmacevtskiProduktImenovalecJakosti))
                                                                        .Replace("#CBZ_MEDICINE_SIFRA_INN#", SecurityElement.Escape(farmacevtskiProduktZUUcinkovinaSifraINN2))
                                                                        .Replace("#CBZ_MEDICINE_SLO_NAZIV_INN#", SecurityElement.Escape(farmacevtskiProduktZUUcinkovinaNazivINN2))
                                                                        .Replace("#CBZ_MEDICINE_NAZIV_INN#", SecurityElement.Escape(farmacevtskiProduktZUUcinkovinaNazivINNRes));
                            dispensationIngredients += dispensationIngredient;
                            k++;
                        }
                    }
                    j++;
                }
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_INGREDIENTS#", dispensationIngredients);

            // The manufacturer is the holder of the first DovoljenjeZaPromet whose start and
            // validity dates, both in yyyy-MM-dd form, enclose the current time and whose holder
            // name is non-blank. If none qualifies, the placeholder is removed.
            var dispensationManufacturedOrganization = "";
            var cbzMedicineDovoljenjeZaPrometNodes = cbzMedicineDoc.SelectNodes("//DovoljenjeZaPromet", cbzMedicineDocNsMgr);
            if (cbzMedicineDovoljenjeZaPrometNodes != null)
            {
                int j = 1;
                foreach (XmlNode cbzMedicineDovoljenjeZaPrometNode in cbzMedicineDovoljenjeZaPrometNodes)
                {
                    var cbzMedicineDatumVeljavnostiDovoljenjaNode = cbzMedicineDoc.SelectSingleNode($"//DovoljenjeZaPromet[{j}]/DatumVeljavnostiDovoljenja", cbzMedicineDocNsMgr);
                    var cbzMedicineDatumDovoljenjaNode = cbzMedicineDoc.SelectSingleNode($"//DovoljenjeZaPromet[{j}]/DatumDovoljenja", cbzMedicineDocNsMgr);
                    string dovoljenjeZaPrometDatumVeljavnostiDovoljenja = cbzMedicineDatumVeljavnostiDovoljenjaNode != null ? cbzMedicineDatumVeljavnostiDovoljenjaNode.InnerText : "";
                    string dovoljenjeZaPrometDatumDovoljenja = cbzMedicineDatumDovoljenjaNode != null ? cbzMedicineDatumDovoljenjaNode.InnerText : "";
                    if (DateTimeOffset.TryParseExact(dovoljenjeZaPrometDatumVeljavnostiDovoljenja, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTimeOffset _dovoljenjeZaPrometDatumVeljavnostiDovoljenja)
                                && DateTimeOffset.TryParseExact(dovoljenjeZaPrometDatumDovoljenja, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTimeOffset _dovoljenjeZaPrometDatumDovoljenja))
                    {
                        // The parsed dates are midnight of their day, compared with the full
                        // current time. A start date of today passes, but a validity date of today
                        // fails once the day has begun.
                        if (_dovoljenjeZaPrometDatumVeljavnostiDovoljenja.DateTime >= current && _dovoljenjeZaPrometDatumDovoljenja.DateTime <= current)
                        {
                            var cbzMedicineImetnikDovoljenjaNazivSubjektaNode = cbzMedicineDoc.SelectSingleNode($"//DovoljenjeZaPromet[{j}]/ImetnikDovoljenja/NazivSubjekta", cbzMedicineDocNsMgr);
                            if (cbzMedicineImetnikDovoljenjaNazivSubjektaNode != null && !string.IsNullOrWhiteSpace(cbzMedicineImetnikDovoljenjaNazivSubjektaNode.InnerText))
                            {
                                dispensationManufacturedOrganization = templates.DispenseManufacturedOrganization.Replace("#CBZ_MEDICINE_DOVOLJENJE_ZA_PROMET_IMETNIK_DOVOLJENJA_NAZIV_SUBJEKTA#", SecurityElement.Escape(cbzMedicineImetnikDovoljenjaNazivSubjektaNode.InnerText));
                                break;
                            }
                        }
                    }
                    j++;
                }
            }
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_MANUFACTURER_ORGANIZATION#", dispensationManufacturedOrganization);

            // The performer reuses the pharmacist and institution fragments built for the author,
            // so the three roles stay consistent.
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PERFORMER_ASSIGNEDENTITY_ID_EXTENSION#", SecurityElement.Escape(izdajaZdravila.Pharmacist?.IdBPI ?? ""));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PERFORMER_ASSIGNEDENTITY_TELECOMS#", assignedAuthorTelecoms);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PERFORMER_ASSIGNEDENTITY_ASSIGNEDPERSON_NAME#", assignedAuthorName);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PERFORMER_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_ID_EXTENSION#", SecurityElement.Escape(izdajaZdravila.Institution?.IdBPI ?? ""));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PERFORMER_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_NAME#", SecurityElement.Escape(izdajaZdravila.Institution?.Naziv ?? ""));
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PERFORMER_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_TELECOMS#", organizationTelecoms);
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#DISPENSATION_PERFORMER_ASSIGNEDENTITY_REPRESENTEDORGANIZATION_ADDR#", organizationAddr);

            // Vstavljanje blokov medicationDispense/(repeatNumber ter substanceAdministration) in medicationPrescription/supply. Bloki se pridobijo iz prescriptionCdaDoc in so nespremenjeni.
            var prescriptionSupplyNode = dispensationCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:component[1]/hl7:structuredBody[1]/hl7:component[1]/hl7:section[1]/hl7:entry[1]/hl7:supply[1]/hl7:entryRelationship[1]/hl7:substanceAdministration[1]", prescriptionCdaDocNsMgr);
            if (prescriptionSupplyNode != null)
            {
                var tmpPrescriptionSupplyNode = dispensationCdaDoc.ImportNode(prescriptionItemIdNode, true);
                prescriptionSupplyNode.AppendChild(tmpPrescriptionSupplyNode);
                var tmpPrescriptionSupplyNode2 = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:component[1]/hl7:structuredBody[1]/hl7:component[1]/hl7:section[1]/hl7:entry[1]/hl7:substanceAdministration[1]/hl7:consumable[1]", prescriptionCdaDocNsMgr);
                tmpPrescriptionSupplyNode2 = dispensationCdaDoc.ImportNode(tmpPrescriptionSupplyNode2, true);
                prescriptionSupplyNode.AppendChild(tmpPrescriptionSupplyNode2);
                var tmpPrescriptionSupplyNode3 = prescriptionCdaDoc.SelectSingleNode("/hl7:ClinicalDocument/hl7:component[1]/hl7:structuredBody[1]/hl7:component[1]/hl7:section[1]/hl7:entry[1]/hl7:substanceAdministration[1]/hl7:entryRelationship[hl7:supply/@moodCode='RQO']", prescriptionCdaDocNsMgr);
                tmpPrescriptionSupplyNode3 = dispensationCdaDoc.ImportNode(tmpPrescriptionSupplyNode3, true);
                prescriptionSupplyNode.AppendChild(tmpPrescriptionSupplyNode3);
            }

            // The substitution fragment is added only when ZamenjavaPredpisanegaZdravila is true;
            // otherwise the placeholder is removed.
            var substitution = izdajaZdravila.DispensedMedicine.ZamenjavaPredpisanegaZdravila ? templates.SubstitutionNode : "";
            dispensationCdaDoc.InnerXml = dispensationCdaDoc.InnerXml.Replace("#SUBSTITUTION#", substitution);

            // Runs after every replacement and copy, so reference elements inside copied
            // prescription blocks are resolved as well.
            ResolveReferences(dispensationCdaDoc, dispensationCdaDocNsMgr);

            return CheckAndFormatXml(XElement.Parse(dispensationCdaDoc.OuterXml).ToString());
        }

        /// <summary>
        /// Replaces each hl7:reference in the dispensation with the content it points to in the
        /// prescription. A value "#X" looks up the element with ID="X". A reference with no match
        /// yields "#REFERENCE_ERROR". A value not starting with "#" resolves to an empty string.
        /// The lookups use the prescriptionCdaDoc field, not a parameter.
        /// </summary>
        private void ResolveReferences(XmlDocument dispensationCdaDoc, XmlNamespaceManager dispensationCdaDocNsMgr)
        {
            var dispensationCdaDocNodeReferences = dispensationCdaDoc.SelectNodes("//hl7:reference", dispensationCdaDocNsMgr);
            if (dispensationCdaDocNodeReferences != null && dispensationCdaDocNodeReferences.Count > 0)
            {
                foreach (XmlNode dispensationCdaDocNodeReference in dispensationCdaDocNodeReferences)
                {
                    var dispensationCdaDocNodeReferenceValue = dispensationCdaDocNodeReference.Attributes?["value"]?.Value ?? string.Empty;
                    var resolvedTextSb = "";
                    var parseAsXml = false;
                    if (dispensationCdaDocNodeReferenceValue.StartsWith("#"))
                    {
                        var prescriptionCdaDocNodeReferenceValue = dispensationCdaDocNodeReferenceValue.Substring(1);
                        var prescriptionCdaDocReferableNode = prescriptionCdaDoc.SelectSingleNode($"//*[@ID='{prescriptionCdaDocNodeReferenceValue}']", prescriptionCdaDocNsMgr);
                        if (prescriptionCdaDocReferableNode == null)
                        {
                            resolvedTextSb = "#REFERENCE_ERROR";
                        }
                        else if (prescriptionCdaDocReferableNode.HasChildNodes)
                        {
                            // A referenced element named "text" has its inner markup copied as
                            // XML, so formatting inside it survives. Other elements with children
                            // give only their text.
                            if (prescriptionCdaDocReferableNode.Name == "text")
                            {
                                resolvedTextSb = prescriptionCdaDocReferableNode.InnerXml;
                                parseAsXml = true;
                            }
                            else
                            {
                                // Child texts are trimmed, and blank children are skipped.
                                // Example: children " x ", "" and "y" give "x y".
                                foreach (XmlNode prescriptionCdaDocReferableChildNode in prescriptionCdaDocReferableNode.ChildNodes)
                                {
                                    if (!string.IsNullOrWhiteSpace(prescriptionCdaDocReferableChildNode.InnerText))
                                    {
                                        if (resolvedTextSb.Length > 0) resolvedTextSb += " ";
                                        resolvedTextSb += prescriptionCdaDocReferableChildNode.InnerText.Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            resolvedTextSb = prescriptionCdaDocReferableNode.InnerText.Trim();
                        }
                    }
                    var dispensationCdaDocNodeReferenceParent = dispensationCdaDocNodeReference.ParentNode;
                    if (dispensationCdaDocNodeReferenceParent != null)
                    {
                        // The reference is removed before the content goes in. With parsed XML the
                        // fragment is appended after the parent's remaining children. In the text
                        // case, setting InnerText replaces all of the parent's children.
                        dispensationCdaDocNodeReferenceParent.RemoveChild(dispensationCdaDocNodeReference);
                        if (parseAsXml && !string.IsNullOrWhiteSpace(resolvedTextSb))
                        {
                            XmlDocumentFragment parsedFragment = dispensationCdaDoc.CreateDocumentFragment();
                            parsedFragment.InnerXml = resolvedTextSb;
                            dispensationCdaDocNodeReferenceParent.AppendChild(parsedFragment);
                        }
                        else
                        {
                            dispensationCdaDocNodeReferenceParent.InnerText = resolvedTextSb;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metoda prevede sifro oez v obliki eEPSOS oz. datoteke ATCSlovenija.xlsx (primarno izvor).
        /// </summary>
        /// <param name="sifraOez">sifra OEZ</param>
        /// <param name="oznakaOez">oznaka OEZ</param>
        private string TranslateSifraOez(string sifraOez, string oznakaOez)
        {
            // Scans the table rows in order, and the first row that both matches and yields a
            // value wins. Column 0 is compared exactly with the code, column 1 with the label
            // ignoring case, and column 2 selects the output form from column 3 or 4. Example: a
            // matching row "X;lbl;SI;;v" gives "SI{v}".
            var oezAsc = string.Empty;
            foreach (string[] cbzSifraOez in cbzSifreOez)
            {
                bool match = false;
                if (!match && !string.IsNullOrWhiteSpace(sifraOez) && string.Equals(cbzSifraOez[0], sifraOez))
                {
                    match = true;
                }
                if (!match && !string.IsNullOrWhiteSpace(oznakaOez) && string.Equals(cbzSifraOez[1], oznakaOez, StringComparison.InvariantCultureIgnoreCase))
                {
                    match = true;
                }
                if (match)
                {
                    // "eHDSIQuantityUnit" with a non-blank column 4 gives "EHDSI{col4}"; a blank
                    // column 4 falls through to the later checks on the same row.
                    if (string.Equals(cbzSifraOez[2], "eHDSIQuantityUnit", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // oblika EHDSI{XX} je ok za uporabo za kolicinaOEZzaAplikacijo element
                        if (!string.IsNullOrWhiteSpace(cbzSifraOez[4]))
                        {
                            oezAsc = "EHDSI{" + cbzSifraOez[4] + "}";
                            break;
                        }
                    }
                    // "eHDSIUnit" returns column 3 unchanged, which is why callers pass results
                    // without a known prefix straight through.
                    if (string.Equals(cbzSifraOez[2], "eHDSIUnit", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // že v pravi obliki za uporabo za oezZaApplikacijo element
                        if (!string.IsNullOrWhiteSpace(cbzSifraOez[3]))
                        {
                            oezAsc = cbzSifraOez[3];
                            break;
                        }
                    }
                    if (string.Equals(cbzSifraOez[2], "SI", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // v obliki SI{XX}, se translatira y UNK
                        if (!string.IsNullOrWhiteSpace(cbzSifraOez[4]))
                        {
                            oezAsc = "SI{" + cbzSifraOez[4] + "}";
                            break;
                        }
                    }
                    // A matched row that yields none of the forms above still ends the scan with
                    // "UNK{label}" when a label was given. Without a label the scan moves on to
                    // the next row.
                    if (!string.IsNullOrWhiteSpace(oznakaOez))
                    {
                        // če ima svojo oznako, se uporabi okrajšava UNK
                        oezAsc = "UNK{" + oznakaOez + "}";
                        break;
                    }
                }
            }
            // Nothing matched, or only rows without a usable value: the label is wrapped as
            // "UNK{label}", and "UNK{Unknown}" is the last resort. The result is therefore never
            // blank.
            if (string.IsNullOrWhiteSpace(oezAsc))
            {
                if (!string.IsNullOrWhiteSpace(oznakaOez))
                {
                    return "UNK{" + oznakaOez + "}";
                }
                return "UNK{Unknown}";
            }
            return oezAsc;
        }

        /// <summary>
        /// Returns null for null or blank input. Otherwise it keeps digits and ( ) . - characters,
        /// drops every '+', and puts one '+' back in front if the raw input began with it. Example:
        /// "+386 (1) 234-567" gives "+386(1)234-567". The check looks at the raw input, so " +386
        /// 1" loses its plus.
        /// </summary>
        public static string CleanPhoneNumber(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return null;
            }

            // Pattern to match all characters except digits, parentheses, dots, dashes and plus
            string pattern = @"[^\d\(\)\.\-\+]";

            // Use regex to extract only digits and the specified characters
            string cleanedNumber = Regex.Replace(input, pattern, string.Empty);

            // Remove all occurrences of the '+' character
            bool startsWithPlus = input.StartsWith("+");
            cleanedNumber = cleanedNumber.Replace("+", string.Empty);

            // Re-add the '+' character at the beginning if it was originally present
            if (startsWithPlus)
            {
                cleanedNumber = "+" + cleanedNumber;
            }

            return cleanedNumber;
        }

        /// <summary>
        /// Parses the string once more to confirm it is well-formed XML and returns the
        /// reserialised document without insignificant whitespace. On failure it logs the message
        /// and throws a plain Exception carrying only the message text, without the original
        /// exception.
        /// </summary>
        private static string CheckAndFormatXml(string xmlString)
        {
            try
            {
                // Parse pravilnosti
                var xmlDoc = new XmlDocument { PreserveWhitespace = false };
                xmlDoc.LoadXml(xmlString);
                return xmlDoc.OuterXml;
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
                throw new Exception("Neveljaven XML: " + e.Message);
            }
        }
    }
}
