/*
 * Parses an HL7 CDA prescription or dispense document from an XML string and maps it into the
 * eRecept model objects. The constructor loads the XML once and builds a namespace manager, and
 * every later XPath query reuses both, so all reading methods share one read-only document. Most
 * element locations come from the IDocumentLookupSincp object: it supplies the XPath strings,
 * while this class supplies the extraction rules, fallbacks and defaults. GetSincpPrescription
 * assembles a prescription from the patient, institution, doctor and first prescribed medicine.
 * GetDispensedMedicineList walks every dispensed item, and GetTipDokumenta classifies the document
 * by which package id is present. A missing node or attribute usually yields null, zero, the
 * default DateTime or an enum Null member rather than an exception.
 */
using TALRITIX.eHealth.IK.Documents.eRecepti;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.External.Messages.SiNCP;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

namespace TALRITIX.eHealth.IK.Documents.Readers.eRecepti
{
    /// <summary>
    /// Abstract base that holds the parsed document, its namespace manager and the XPath lookup.
    /// Its constructors are protected, so only a derived reader can create it.
    /// </summary>
    internal abstract class XmlReaderSincpBase
    {
        /// <summary>
        /// One log4net logger shared by every instance and subclass. GetCurrentMethod is evaluated
        /// in the static initializer of this class, so DeclaringType is XmlReaderSincpBase itself
        /// and never a derived reader type.
        /// </summary>
        protected static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Assigned once in the constructor and never replaced. Every GetNode and GetNodes call
        /// without a root node searches this document from its root.
        /// </summary>
        protected readonly XmlDocument xmlDocument;
        /// <summary>
        /// Built on the document's NameTable, and passed to every SelectSingleNode and SelectNodes
        /// call so that the hl7, pharm and xsi prefixes in the lookup XPaths resolve.
        /// </summary>
        protected readonly XmlNamespaceManager xmlNamespaceManager;
        /// <summary>
        /// Holds the repository metadata (ids and raw CDA data) that came with the document. It
        /// stays null when the two-argument constructor is used, and GetSincpPrescription checks
        /// for that before reading it.
        /// </summary>
        protected SincpResponseEPrescriptionDocument PrescriptionDocumentMetadata = null;
        /// <summary>
        /// Source of the XPath strings. Some are absolute and are evaluated against the whole
        /// document; others are relative and are evaluated against a medicine or doctor node. It is
        /// dereferenced without a null check, so it must be supplied.
        /// </summary>
        protected IDocumentLookupSincp Lookup;

        #region Constructors

        protected XmlReaderSincpBase(string xml, SincpResponseEPrescriptionDocument documentMetadata, IDocumentLookupSincp lookup)
        {
            xmlDocument = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the document
            // references.
            xmlDocument.XmlResolver = null;
            // LoadXml throws XmlException on malformed input, so a reader object is never created
            // for XML that cannot be parsed.
            xmlDocument.LoadXml(xml);

            xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
            // In the XPath 1.0 engine behind SelectNodes, an unprefixed element name matches only
            // elements in no namespace; this empty-prefix mapping does not change that. The
            // queries written in this class therefore use the explicit hl7 prefix for CDA
            // elements.
            xmlNamespaceManager.AddNamespace("", "urn:hl7-org:v3");
            xmlNamespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");
            xmlNamespaceManager.AddNamespace("pharm", "urn:hl7-org:pharm");
            xmlNamespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            // Both may be set to whatever the caller passes. Only the metadata is allowed to be
            // null, because later reads check it.
            PrescriptionDocumentMetadata = documentMetadata;
            Lookup = lookup;
        }

        /// <summary>
        /// For documents that arrive without repository metadata; DocumentHandle and
        /// SincpCdaDocumentData then stay null in GetSincpPrescription.
        /// </summary>
        protected XmlReaderSincpBase(string xml, IDocumentLookupSincp lookup) : this(xml, null, lookup) { }

        #endregion Constructors

        /// <summary>
        /// Returns the first telecom "value" attribute under xpath that starts with the given
        /// prefix, ignoring case, with the prefix removed. For example, nodes with value="mailto:x"
        /// and value="tel: 123" and the prefix "tel:" give " 123". The result is null when no node
        /// matches.
        /// </summary>
        protected string GetTelecom(string xpath, string startsWith)
        {
            XmlNodeList telecomNodeList = GetNodes(xpath);
            string telecom = GetNodeValueStartsWith(telecomNodeList, startsWith);
            if (telecom != null)
            {
                // The prefix is used as a regular-expression pattern and matched
                // case-insensitively, so every occurrence in the value is removed, not only the
                // leading one.
                return Regex.Replace(telecom, startsWith, string.Empty, RegexOptions.IgnoreCase);
            }
            return null;
        }

        /// <summary>
        /// Same search and prefix removal as the overload above, but the XPath is evaluated
        /// relative to rootNode. A null rootNode gives a null node list and therefore null.
        /// </summary>
        protected string GetTelecom(XmlNode rootNode, string xpath, string startsWith)
        {
            XmlNodeList telecomNodeList = GetNodes(rootNode, xpath);
            string telecom = GetNodeValueStartsWith(telecomNodeList, startsWith);
            if (telecom != null)
            {
                return Regex.Replace(telecom, startsWith, string.Empty, RegexOptions.IgnoreCase);
            }
            return null;
        }

        /// <summary>
        /// Each step in this chain tolerates null. A missing node or a missing attribute gives null
        /// rather than an exception.
        /// </summary>
        protected string GetNodeAttributeValue(string nodePath, string attributeName)
        {
            XmlNode node = GetNode(nodePath);
            XmlAttribute attribute = GetAttribute(node, attributeName);
            return GetValue(attribute);
        }

        /// <summary>
        /// The null check here is redundant with GetValue's own check, so a missing attribute gives
        /// null on either path.
        /// </summary>
        protected string GetNodeAttributeValue(XmlNode node, string attributeName)
        {
            XmlAttribute attribute = GetAttribute(node, attributeName);
            if (attribute == null)
            {
                return null;
            }
            return GetValue(attribute);
        }

        protected string GetNodeValue(string nodePath)
        {
            XmlNode node = GetNode(nodePath);
            return GetValue(node);
        }

        /// <summary>
        /// Returns the first match in document order, or null when nothing matches. An invalid
        /// XPath, or one that uses an undeclared prefix, throws XPathException.
        /// </summary>
        protected XmlNode GetNode(string xpath)
        {
            if (xmlDocument != null)
            {
                return xmlDocument.SelectSingleNode(xpath, xmlNamespaceManager);
            }
            return null;
        }

        /// <summary>
        /// Relative variant. A path such as "hl7:x" is resolved from the given node, while one
        /// starting with "//" still searches the whole document that owns the node.
        /// </summary>
        protected XmlNode GetNode(XmlNode node, string xpath)
        {
            if (node != null)
            {
                return node.SelectSingleNode(xpath, xmlNamespaceManager);
            }
            return null;
        }

        /// <summary>
        /// Scans the nodes in order and returns the first "value" attribute that starts with
        /// startsWith, ignoring case; later matches are ignored. Nodes without a value attribute
        /// are skipped, and a null or empty list gives null.
        /// </summary>
        protected string GetNodeValueStartsWith(XmlNodeList nodeList, string startsWith)
        {
            if (nodeList == null)
            {
                return null;
            }
            foreach (XmlNode node in nodeList)
            {
                string nodeValue = GetNodeAttributeValue(node, "value");
                if (nodeValue != null && nodeValue.StartsWith(startsWith, StringComparison.InvariantCultureIgnoreCase))
                {
                    return nodeValue;
                }
            }
            return null;
        }

        protected XmlNodeList GetNodes(string xpath)
        {
            if (xmlDocument != null)
            {
                return xmlDocument.SelectNodes(xpath, xmlNamespaceManager);
            }
            return null;
        }

        protected XmlNodeList GetNodes(XmlNode rootNode, string xpath)
        {
            if (rootNode != null)
            {
                return rootNode.SelectNodes(xpath, xmlNamespaceManager);
            }
            return null;
        }

        /// <summary>
        /// Attribute lookup by qualified name is exact and case-sensitive. Attributes is null for
        /// non-element nodes such as text nodes, hence that check.
        /// </summary>
        protected XmlAttribute GetAttribute(XmlNode node, string attributeName)
        {
            if (node == null || node.Attributes == null)
            {
                return null;
            }
            return node.Attributes[attributeName];
        }

        protected string GetValue(XmlAttribute attribute)
        {
            if (attribute != null)
            {
                return attribute.Value;
            }
            return null;
        }

        /// <summary>
        /// InnerText joins the text of every descendant. For an element with child elements, the
        /// result is their text run together, not only the element's own text.
        /// </summary>
        protected string GetValue(XmlNode node)
        {
            if (node != null)
            {
                return node.InnerText;
            }
            return null;
        }

        protected bool NodeExists(string xpath)
        {
            return GetNode(xpath) != null;
        }

        /// <summary>
        /// Convert string to date
        /// </summary>
        /// <param name="dateString">yyyyMMdd or yyyyMMddHHmmss format</param>
        /// <returns></returns>
        protected DateTime StringToDate(string dateString)
        {
            // The default DateTime is DateTime.MinValue. Callers such as
            // GetDispensedMedicineExpectedUseTimeNode treat that value as "no date".
            DateTime result = new DateTime();

            if (!string.IsNullOrWhiteSpace(dateString))
            {
                // Only the length chooses the format: 8 characters are read as yyyyMMdd and 14 as
                // yyyyMMddHHmmss. Any other length, such as a 12-character value or one with a
                // zone suffix, returns MinValue. A value of the right length with non-digit
                // content makes ParseExact throw FormatException.
                if (dateString.Length == 8)
                {
                    result = DateTime.ParseExact(dateString, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                else if (dateString.Length == 14)
                {
                    result = DateTime.ParseExact(dateString, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
            }

            return result;
        }

        /// <summary>
        /// Only the exact, case-sensitive string "D" gives true. Null, empty, "d" and any other
        /// text all give false.
        /// </summary>
        protected bool StringToBool(string boolString)
        {
            if (string.IsNullOrEmpty(boolString))
            {
                return false;
            }

            if (boolString != "D")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Convert string to integer
        /// </summary>
        /// <param name="intString"></param>
        /// <returns></returns>
        protected int StringToInt(string intString)
        {
            int intVal;
            // TryParse fails on non-numeric text and on values outside the Int32 range. Both "abc"
            // and "2147483648" therefore give 0, which is indistinguishable from a real 0.
            if (string.IsNullOrEmpty(intString) || !int.TryParse(intString, out intVal))
            {
                return 0;
            }
            return intVal;
        }

        protected static TEnum ToEnum<TEnum>(string strEnumValue, TEnum defaultValue)
        {
            // Enum.IsDefined with a string matches member names exactly and case-sensitively. A
            // numeric string such as "1", or a differently cased name, returns defaultValue, so
            // Enum.Parse below runs only on an exact name.
            if ((string.IsNullOrEmpty(strEnumValue)) || (!Enum.IsDefined(typeof(TEnum), strEnumValue)))
            {
                return defaultValue;
            }
            return (TEnum)Enum.Parse(typeof(TEnum), strEnumValue);
        }

        /// <summary>
        /// Builds the prescription in a fixed order. The document date is read first; optional
        /// parts such as the patient, institution, doctor and medicine come back null when their
        /// root nodes are missing, and the object is still returned.
        /// </summary>
        public virtual SiNCPPrescripton GetSincpPrescription()
        {
            SiNCPPrescripton prescription = new SiNCPPrescripton
            {
                DocumentType = S92SiNCPDocumentType.Prescription,
                DocumentDate = GetDocumentDate()
            };

            // The handle identifies where the document came from (home community, repository, id).
            // Without metadata it is left null rather than filled with empty ids.
            prescription.DocumentHandle = PrescriptionDocumentMetadata == null ? null : new SiNCPDocumentHandle{
                HomeCommunityId = PrescriptionDocumentMetadata.home_community_id,
                RepositoryId = PrescriptionDocumentMetadata.repository_id,
                Id = PrescriptionDocumentMetadata.id,
            };

            prescription.Patient = GetPatient();
            prescription.Institution = GetInstitution();
            // GetNode returns null when the doctor root is absent, and GetHealthcareProfessional
            // then returns null instead of an empty doctor.
            prescription.Doctor = GetHealthcareProfessional<SiNCPDoctor>(GetNode(Lookup.DoctorRoot));
            prescription.PrescriptionDocumentType = GetPrescriptionDocumentType();
            prescription.DocumentData = GetL1DocumentData();
            // Copies the raw data string that came with the metadata, independent of what was
            // parsed from the XML.
            prescription.SincpCdaDocumentData = PrescriptionDocumentMetadata != null ? PrescriptionDocumentMetadata.data : null;
            // Only the first prescribed-medicine node is mapped; see GetPrescribedMedicine.
            prescription.PrescribedMedicine = GetPrescribedMedicine();

            return prescription;
        }

        /// <summary>
        /// The level is decided only by whether the first component has an unstructured nonXMLBody
        /// text. If present it is L1, otherwise L3; no other content is examined.
        /// </summary>
        public S93SiNCPEPrescriptionDocumentType GetPrescriptionDocumentType()
        {
            XmlNode node = GetNode("//hl7:ClinicalDocument/hl7:component[1]/hl7:nonXMLBody/hl7:text");
            if (node != null)
            {
                return S93SiNCPEPrescriptionDocumentType.L1;
            }
            return S93SiNCPEPrescriptionDocumentType.L3;
        }

        /// <summary>
        /// Returns the InnerText of the same nonXMLBody text node that GetPrescriptionDocumentType
        /// tests, so an L1 result and a non-null value here always go together.
        /// </summary>
        public string GetL1DocumentData()
        {
            XmlNode node = GetNode("//hl7:ClinicalDocument/hl7:component[1]/hl7:nonXMLBody/hl7:text");
            if (node != null)
            {
                return GetValue(node);
            }
            return null;
        }

        public string GetDocumentPackageId()
        {
            // The package id is the "extension" attribute of the lookup node. GetTipDokumenta
            // relies on this returning null or empty when the node or attribute is missing.
            return GetNodeAttributeValue(Lookup.DocumentPackageId, "extension");
        }

        public string GetDispenseDocumentPackageId()
        {
            return GetNodeAttributeValue(Lookup.DispensedDocumentPackageId, "extension");
        }

        /// <summary>
        /// Tries three sources in priority order: the substance-administration date, then the
        /// author date, then the general document date. The first node found is used even if its
        /// text cannot be parsed.
        /// </summary>
        protected DateTime GetDocumentDate()
        {
            DateTime dt = new DateTime();

            XmlNode node = GetNode(Lookup.DocumentDateSubstanceAdministration);
            if (node == null)
            {
                node = GetNode(Lookup.DocumentDateAuthor);
            }

            if (node == null)
            {
                node = GetNode(Lookup.DocumentDate);
            }

            if (node != null)
            {
                // Before parsing, a trailing four-digit offset such as "+0130" is rewritten to
                // "+01:30" so that zzz can read it. Values with an offset go through
                // yyyyMMddHHmmsszzz; date-only values go through yyyyMMdd. Any other shape fails
                // TryParseExact and leaves the default DateTime.
                DateTimeOffset dateTimeOffset;
                // iz HL:7 v SiNCP cda2.xslt transformaciji lahko dobimo datum v obliki:
                // 2015070912369+0700
                // Dodati je potrebno še ":" med "+0700" v obliki "+07:00"
                if (DateTimeOffset.TryParseExact(Regex.Replace(GetValue(node), "(?<s>[+\\-])(?<h>[0-9]{2})(?<t>[0-9]{2})$", "$1$2:$3"),
                    new[] { "yyyyMMddHHmmsszzz", "yyyyMMdd" },
                    CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dateTimeOffset))
                {
                    // Converts to the machine's local time. A date-only value has no offset, and
                    // AssumeLocal gives it the local offset, so its calendar day is kept.
                    dt = dateTimeOffset.LocalDateTime;
                }
            }

            return dt;
        }

        /// <summary>
        /// The patient exists only if PatientRoleRoot is found; each field is then read on its own,
        /// and a missing field stays null or default. Nested address, post and country objects are
        /// always created, even when every value in them is null.
        /// </summary>
        protected SiNCPPatient GetPatient()
        {
            if (NodeExists(Lookup.PatientRoleRoot))
            {
                return new SiNCPPatient
                {
                    DrugiId = GetPatientId(),
                    Ime = GetPatientName(),
                    Priimek = GetPatientLastname(),
                    DatumRojstva = GetPatientBirthTime(),
                    Telefon = GetPatientTelephone(),
                    Email = GetPatientEmail(),
                    Spol = GetPatientGender(),
                    Naslov = new Naslov
                    {
                        Ulica = GetPatientAddress(),
                        HisnaStevilka = GetPatientHouseNumber(),
                        Posta = new Posta
                        {
                            Sifra = GetPatientPostCode(),
                            Naziv = GetPatientPostName()
                        },
                        Drzava = new Drzava
                        {
                            Sifra = GetPatientCountryCode(),
                            Naziv = GetPatientCountryName()
                        }
                    },
                    TipZavarovaneOsebe = GetPatientTypeOfInsurance(),
                    SiNCPPatientIds = GetPatientIds()
                };
            }

            return null;
        }

        /// <summary>
        /// Takes the "extension" of the first id node in document order. GetPatientOtherId reads
        /// the second, so the order of id elements decides which value lands where.
        /// </summary>
        protected string GetPatientId()
        {
            XmlNodeList idNodes = GetNodes(Lookup.PatientId);
            if (idNodes != null && idNodes.Count > 0)
            {
                return GetAttribute(idNodes[0], "extension")?.Value;
            }
            return null;
        }

        protected string GetPatientName()
        {
            return GetNodeValue(Lookup.PatientName);
        }

        protected string GetPatientLastname()
        {
            return GetNodeValue(Lookup.PatientLastname);
        }

        /// <summary>
        /// The birth time "value" attribute must be 8 or 14 characters long; other lengths give
        /// DateTime.MinValue through StringToDate.
        /// </summary>
        protected DateTime GetPatientBirthTime()
        {
            string value = GetNodeAttributeValue(Lookup.PatientBirthTime, "value");
            return StringToDate(value);
        }

        /// <summary>
        /// Reads the second id node's extension; with fewer than two id nodes it returns null.
        /// </summary>
        protected string GetPatientOtherId()
        {
            XmlNodeList idNodes = GetNodes(Lookup.PatientId);
            if (idNodes != null && idNodes.Count > 1)
            {
                return GetAttribute(idNodes[1], "extension")?.Value;
            }
            return null;
        }

        /// <summary>
        /// Searches the patient telecom nodes for a "tel:" value and trims the whitespace left
        /// after the prefix is removed. For example "tel: 123" becomes "123".
        /// </summary>
        protected string GetPatientTelephone()
        {
            return GetTelecom(Lookup.PatientTelecom, "tel:")?.Trim();
        }

        /// <summary>
        /// Accepts both "email:" and "mailto:" prefixes. "email:" wins when both exist, and the
        /// "mailto:" search runs only if the first result is null or blank.
        /// </summary>
        protected string GetPatientEmail()
        {
            string email = GetTelecom(Lookup.PatientTelecom, "email:");
            if (string.IsNullOrWhiteSpace(email))
            {
                email = GetTelecom(Lookup.PatientTelecom, "mailto:");
            }
            return email?.Trim();
        }

        /// <summary>
        /// Prefers the first address path and falls back to the second only when the first node is
        /// missing or has blank text. The fallback may itself return null.
        /// </summary>
        protected string GetPatientAddress()
        {
            XmlNode node = GetNode(Lookup.PatientAddress1);
            if (node != null)
            {
                string address = GetValue(node);
                if (!string.IsNullOrWhiteSpace(address))
                {
                    return address;
                }
            }
            return GetNodeValue(Lookup.PatientAddress2);
        }

        protected string GetPatientHouseNumber()
        {
            return GetNodeValue(Lookup.PatientHouseNumber);
        }

        protected string GetPatientPostCode()
        {
            return GetNodeValue(Lookup.PatientPostCode);
        }

        protected string GetPatientPostName()
        {
            return GetNodeValue(Lookup.PatientPostName);
        }

        /// <summary>
        /// Matches the country text against the XmlValue attributes of S91SiNCPCountry and returns
        /// the enum member's name. Unrecognised or blank text gives null, while
        /// GetPatientCountryName keeps the raw text for the same input.
        /// </summary>
        protected string GetPatientCountryCode()
        {
            string name = GetNodeValue(Lookup.PatientCountry);
            S91SiNCPCountry country;
            if (!string.IsNullOrWhiteSpace(name) && ExtensionMethods.TryGetGenericEnumAttrFromStringValue<S91SiNCPCountry, XmlValue>(name, out country))
            {
                return country.ToString();
            }
            return null;
        }

        /// <summary>
        /// Returns the description of the matched country. When no member matches, the node text
        /// itself is returned, so a name can be present even when the code is null.
        /// </summary>
        protected string GetPatientCountryName()
        {
            string name = GetNodeValue(Lookup.PatientCountry);
            S91SiNCPCountry country;
            if (!string.IsNullOrWhiteSpace(name) && ExtensionMethods.TryGetGenericEnumAttrFromStringValue<S91SiNCPCountry, XmlValue>(name, out country))
            {
                return country.GetDescription();
            }
            return name;
        }

        /// <summary>
        /// The gender "code" attribute is mapped through the SincpCdaValue attributes on S08Spol,
        /// with S08Spol.Null passed alongside it.
        /// </summary>
        protected S08Spol GetPatientGender()
        {
            return ExtensionMethods.GetGenericEnumAttrFromStringValue<S08Spol, SincpCdaValue>(GetNodeAttributeValue(Lookup.PatientGender, "code"), S08Spol.Null);
        }

        /// <summary>
        /// Decided by the document language rather than by patient data: a language code equal to
        /// SincpHelper.slSI gives OsebaBrezZavarovanja. Any other code, including a missing one,
        /// gives Tujec.
        /// </summary>
        protected S29TipZavarovaneOsebe GetPatientTypeOfInsurance()
        {
            if (GetNodeAttributeValue(Lookup.DocumentLanguageCode, "code") == SincpHelper.slSI)
            {
                return S29TipZavarovaneOsebe.OsebaBrezZavarovanja;
            }
            return S29TipZavarovaneOsebe.Tujec;
        }

        protected SiNCPPatientId[] GetPatientIds()
        {
            return null;
        }

        /// <summary>
        /// Fills a new professional of the requested type from nodes relative to the given root. A
        /// null root gives null (the default of a reference type), not an empty object.
        /// </summary>
        protected TZdravstveniDelavec GetHealthcareProfessional<TZdravstveniDelavec>(XmlNode node) where TZdravstveniDelavec : ZdravstveniDelavec
        {
            if (node == null)
            {
                return default(TZdravstveniDelavec);
            }

            // Activator.CreateInstance needs a public parameterless constructor on
            // TZdravstveniDelavec, or it throws.
            TZdravstveniDelavec zdravstveniDelavec = Activator.CreateInstance(typeof(TZdravstveniDelavec)) as TZdravstveniDelavec;
            zdravstveniDelavec.IdBPI = GetDoctorId(node);
            zdravstveniDelavec.Ime = GetDoctorName(node);
            zdravstveniDelavec.Priimek = GetDoctorLastname(node);
            zdravstveniDelavec.Predpona = GetDoctorPrefix(node);
            zdravstveniDelavec.Pripona = GetDoctorSuffix(node);
            zdravstveniDelavec.Email = GetDoctorEmail(node);
            zdravstveniDelavec.Telefon = GetDoctorTelephone(node);
            // The comparison is exact type equality, so VrstaZdravnika is set only when
            // TZdravstveniDelavec is Zdravnik itself and not a type derived from it.
            if (typeof(TZdravstveniDelavec) == typeof(Zdravnik))
            {
                ((object)zdravstveniDelavec as Zdravnik).VrstaZdravnika = GetDoctorType(node);
            }

            return zdravstveniDelavec;
        }

        /// <summary>
        /// Compares the "code" attribute with the enum member names as text. Only "Nadomestni",
        /// "Osebni" or "Pooblasceni", matched exactly, are recognised; anything else, including
        /// null, gives S04VrstaZdravnika.Null.
        /// </summary>
        protected S04VrstaZdravnika GetDoctorType(XmlNode node)
        {
            string strValue = GetNodeAttributeValue(GetNode(node, Lookup.DoctorType), "code");
            if (strValue == S04VrstaZdravnika.Nadomestni.ToString())
            {
                return S04VrstaZdravnika.Nadomestni;
            }

            if (strValue == S04VrstaZdravnika.Osebni.ToString())
            {
                return S04VrstaZdravnika.Osebni;
            }

            if (strValue == S04VrstaZdravnika.Pooblasceni.ToString())
            {
                return S04VrstaZdravnika.Pooblasceni;
            }

            return S04VrstaZdravnika.Null;
        }

        protected string GetDoctorId(XmlNode node)
        {
            return GetNodeAttributeValue(GetNode(node, Lookup.DoctorId), "extension");
        }

        protected string GetDoctorName(XmlNode node)
        {
            return GetValue(GetNode(node, Lookup.DoctorName));
        }

        protected string GetDoctorLastname(XmlNode node)
        {
            return GetValue(GetNode(node, Lookup.DoctorLastname));
        }

        protected string GetDoctorPrefix(XmlNode node)
        {
            return GetValue(GetNode(node, Lookup.DoctorPrefix));
        }

        protected string GetDoctorSuffix(XmlNode node)
        {
            return GetValue(GetNode(node, Lookup.DoctorSuffix));
        }

        /// <summary>
        /// Same "tel:" search and trim as for the patient, but limited to the doctor's subtree
        /// through the relative DoctorTelecom path.
        /// </summary>
        protected string GetDoctorTelephone(XmlNode node)
        {
            return GetTelecom(node, Lookup.DoctorTelecom, "tel:")?.Trim();
        }

        /// <summary>
        /// Same two-prefix rule as GetPatientEmail, searched under the doctor node.
        /// </summary>
        protected string GetDoctorEmail(XmlNode node)
        {
            string email = GetTelecom(node, Lookup.DoctorTelecom, "email:");
            if (string.IsNullOrWhiteSpace(email))
            {
                email = GetTelecom(node, Lookup.DoctorTelecom, "mailto:");
            }
            return email?.Trim();
        }

        /// <summary>
        /// Reads the organisation under supply/author/assignedAuthor of the given node and always
        /// returns an Institucija with an empty Naslov. If any of these paths is missing,
        /// SelectSingleNode returns null and reading InnerText throws, which moves control to the
        /// catch block.
        /// </summary>
        protected Institucija GetInstitution(XmlNode xmlNode)
        {
            Institucija institucija = new Institucija();
            institucija.Naslov = new Naslov();

            // A separate manager with the "su" prefix is used here, mapped to the same HL7
            // namespace as the shared hl7 prefix.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDocument.NameTable);
            nsmgr.AddNamespace("su", "urn:hl7-org:v3");

            // Assignments run in order, so the fields set before the first missing element keep
            // their values when the catch branch starts.
            try
            {
                institucija.IdBPI = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:id/@extension", nsmgr).InnerText;
                institucija.Naziv = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:Naziv", nsmgr).InnerText;
                institucija.SifraDejavnosti1 = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:SifraDejavnosti1", nsmgr).InnerText;
                institucija.SifraDejavnosti2 = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:SifraDejavnosti2", nsmgr).InnerText;
                institucija.SpletnaStranURL = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:SpletnaStranURL", nsmgr).InnerText;
                institucija.Telefon = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:Telefon", nsmgr).InnerText;
                institucija.KodaLokacije = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:KodaLokacije", nsmgr).InnerText;
            }
            catch
            {
                // Fallback walk over child nodes. Container names must equal "supply", "author",
                // "assignedAuthor" and "representedOrganization" exactly, including any prefix,
                // while leaf names are lower-cased so their casing does not matter. Unknown leaves
                // are ignored, and a later matching leaf overwrites an earlier one.
                foreach (XmlNode node in xmlNode)
                {
                    if (node.Name.ToString().Equals("supply"))
                    {
                        foreach (XmlNode node2 in node)
                        {
                            if (node2.Name.ToString().Equals("author"))
                            {
                                foreach (XmlNode node3 in node2)
                                {
                                    if (node3.Name.ToString().Equals("assignedAuthor"))
                                    {
                                        foreach (XmlNode node4 in node3)
                                        {
                                            if (node4.Name.ToString().Equals("representedOrganization"))
                                            {
                                                foreach (XmlNode node5 in node4)
                                                {
                                                    switch (node5.Name.ToLower())
                                                    {
                                                        case "id":
                                                            // Unlike the XPath branch, a missing extension here
                                                            // sets IdBPI to null instead of throwing.
                                                            institucija.IdBPI = GetNodeAttributeValue(node5, "extension");
                                                            break;
                                                        case "naziv":
                                                            institucija.Naziv = GetValue(node5);
                                                            break;
                                                        case "spletnastranurl":
                                                            institucija.SpletnaStranURL = GetValue(node5);
                                                            break;
                                                        case "kodalokacije":
                                                            institucija.KodaLokacije = GetValue(node5);
                                                            break;
                                                        case "telefon":
                                                            institucija.Telefon = GetValue(node5);
                                                            break;
                                                        case "sifradejavnosti1":
                                                            institucija.SifraDejavnosti1 = GetValue(node5);
                                                            break;
                                                        case "sifradejavnosti2":
                                                            institucija.SifraDejavnosti2 = GetValue(node5);
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return institucija;
        }

        /// <summary>
        /// Builds the institution only when InstitutionRoot exists; otherwise it returns null. The
        /// structure matches GetPatient, with absolute lookup paths for each field.
        /// </summary>
        protected SiNCPInstitution GetInstitution()
        {
            if (NodeExists(Lookup.InstitutionRoot))
            {
                return new SiNCPInstitution
                {
                    IdBPI = GetInstitutionId(),
                    Naziv = GetInstitutionName(),
                    KodaLokacije = GetInstitutionLocationCode(),
                    Telefon = GetInstitutionTelephone(),
                    SpletnaStranURL = GetInstitutionUrl(),
                    Naslov = new Naslov
                    {
                        Ulica = GetInstitutionAddress(),
                        HisnaStevilka = GetInstitutionHouseNumber(),
                        Posta = new Posta
                        {
                            Sifra = GetInstitutionPostCode(),
                            Naziv = GetInstitutionPostName()
                        },
                        Drzava = new Drzava
                        {
                            Sifra = GetInstitutionCountryCode(),
                            Naziv = GetInstitutionCountryName()
                        }
                    }
                };
            }
            return null;
        }

        protected string GetInstitutionId()
        {
            return GetNodeAttributeValue(Lookup.InstitutionId, "extension");
        }

        protected string GetInstitutionName()
        {
            return GetNodeValue(Lookup.InstitutionName);
        }

        protected string GetInstitutionLocationCode()
        {
            return GetNodeAttributeValue(Lookup.InstitutionLocationCode, "extension");
        }

        /// <summary>
        /// The prefix includes a trailing space and is matched without regard to case, so "TEL: 01"
        /// becomes "01". The result is not trimmed, unlike the patient and doctor telephones.
        /// </summary>
        protected string GetInstitutionTelephone()
        {
            return GetTelecom(Lookup.InstitutionTelecom, "Tel: ");
        }

        /// <summary>
        /// Reads the institution web address from the same telecom nodes, using the "URL: " prefix.
        /// </summary>
        protected string GetInstitutionUrl()
        {
            return GetTelecom(Lookup.InstitutionTelecom, "URL: ");
        }

        /// <summary>
        /// Same two-path rule as GetPatientAddress: the first path wins unless its text is blank.
        /// </summary>
        protected string GetInstitutionAddress()
        {
            XmlNode node = GetNode(Lookup.InstitutionAddress1);
            if (node != null)
            {
                string address = GetValue(node);
                if (!string.IsNullOrWhiteSpace(address))
                {
                    return address;
                }
            }
            return GetNodeValue(Lookup.InstitutionAddress2);
        }

        protected string GetInstitutionHouseNumber()
        {
            return GetNodeValue(Lookup.InstitutionHouseNumber);
        }

        protected string GetInstitutionPostCode()
        {
            return GetNodeValue(Lookup.InstitutionPostCode);
        }

        protected string GetInstitutionPostName()
        {
            return GetNodeValue(Lookup.InstitutionPostName);
        }

        /// <summary>
        /// Same XmlValue country matching as for the patient: the member name on a match, null
        /// otherwise.
        /// </summary>
        protected string GetInstitutionCountryCode()
        {
            string name = GetNodeValue(Lookup.InstitutionCountry);
            S91SiNCPCountry country;
            if (!string.IsNullOrWhiteSpace(name) && ExtensionMethods.TryGetGenericEnumAttrFromStringValue<S91SiNCPCountry, XmlValue>(name, out country))
            {
                return country.ToString();
            }
            return null;
        }

        /// <summary>
        /// Description on a match; otherwise the raw node text is returned unchanged.
        /// </summary>
        protected string GetInstitutionCountryName()
        {
            string name = GetNodeValue(Lookup.InstitutionCountry);
            S91SiNCPCountry country;
            if (!string.IsNullOrWhiteSpace(name) && ExtensionMethods.TryGetGenericEnumAttrFromStringValue<S91SiNCPCountry, XmlValue>(name, out country))
            {
                return country.GetDescription();
            }
            return name;
        }

        /// <summary>
        /// Only the first prescribed-medicine node is mapped, and further nodes are ignored. With
        /// no node at all the result is null.
        /// </summary>
        protected SiNCPPrescribedMedicine GetPrescribedMedicine()
        {
            XmlNodeList nodes = GetNodes(Lookup.PrescribedMedicine);

            if (nodes == null || nodes.Count < 1)
            {
                return null;
            }

            XmlNode node = nodes[0];
            // Fields read from the node use paths relative to it, except the package id, which is
            // absolute. The classification enums are fixed to Null or to constants here (INN,
            // NeodvisnoOdHrane, Ostalo, one repetition) and do not come from the document.
            return new SiNCPPrescribedMedicine
            {
                Id = GetMedicineId(node, Lookup.PrescribedMedicineItemId),
                IdPaketaReceptov = GetMedicinePackageId(),
                Datum = GetMedicineDate(node, Lookup.PrescribedMedicineDate),
                NazivPotiUporabe = GetMedicineApplicationType(node, Lookup.PrescribedMedicineApplicationType),
                TipPredpisa = S15TipPredpisa.INN,
                VrstaListine = S02VrstaListine.Null,
                TipRecepta = S03TipRecepta.Null,
                TipTerapije = S13TipTerapije.Null,
                TipKolicineZdravila = S05TipKolicineZdravila.Null,
                NacinDoplacila = S00NacinDoplacila.Null,
                Placnik = S16Placnik.Null,
                RazlogObravnave = S14RazlogObravnave.Null,
                JemanjeGledeNaHrano = JemanjeGledeNaHrano.NeodvisnoOdHrane,
                TipFrekvence = TipFrekvence.Ostalo,
                SteviloPredpisanihPonovitev = 1,
                NavodiloPacientu = GetMedicinePatientInstructions(node),
                NavodiloFarmacevtu = GetMedicinePharmacistInstructions(node),
                NeZamenjuj = GetMedicineIsNotInterchangeable(node),
                SteviloOsnovnihEnot = GetMedicineBaseUnitAmount(node, Lookup.PrescribedMedicineBaseUnitAmount),
                Zdravilo = new Zdravilo
                {
                    NacionalnaSifra = GetMedicineNationalCode(node, Lookup.PrescribedMedicineCode),
                    KratkoPoimenovanjeZdravila = GetMedicineName(node, Lookup.PrescribedMedicineName),
                    PoimenovanjeZdravila = GetMedicineNameWithDesc(node),
                    FarmacevtskaOblikaNaziv = GetGenericMedicineShape(node, Lookup.PrescribedMedicineShape),
                    FarmacevtskaOblikaKoda = GetGenericMedicineShapeCode(node, Lookup.PrescribedMedicineShape),
                    AtcNaziv = GetMedicineAtcDesc(node, Lookup.PrescribedMedicineAtc),
                    AtcOznaka = GetMedicineAtcCode(node, Lookup.PrescribedMedicineAtc),
                    OsnovnaEnotaZaAplikacijoEnota = GetMedicineApplicationUnit(node, Lookup.PrescribedMedicineApplicationQuantityUnit),
                    OsnovnaEnotaZaAplikacijoKolicina = GetMedicineApplicationQuantity(node, Lookup.PrescribedMedicineApplicationQuantityUnit),
                    OsnovnaEnotaZaAplikacijoNaziv = GetMedicineApplicationShapeDesc(node, Lookup.PrescribedMedicineApplicationShape),
                    OsnovnaEnotaZaAplikacijoOznaka = GetMedicineApplicationShapeCode(node, Lookup.PrescribedMedicineApplicationShape),
                    OsnovnaEnotaZaAplikacijoKratekNaziv = GetMedicineApplicationShapeName(node, Lookup.PrescribedMedicineApplicationShapeName),
                    MagistralniPripravek = null,
                    Ucinkovine = GetUcinkovine(node, Lookup.PrescribedGenericMedicine)
                }
            };
        }

        /// <summary>
        /// Collects every active-ingredient node under rootNode and keeps those that GetUcinkovina
        /// accepts. When nothing is kept, the result is null rather than an empty array.
        /// </summary>
        private Ucinkovina[] GetUcinkovine(XmlNode rootNode, string rootPath)
        {
            XmlNodeList nodes = GetNodes(rootNode, rootPath);
            if (nodes == null)
            {
                return null;
            }
            List<Ucinkovina> list = new List<Ucinkovina>();
            foreach (XmlNode node in nodes)
            {
                Ucinkovina ucinkovina = GetUcinkovina(node);
                if (ucinkovina != null)
                {
                    list.Add(ucinkovina);
                }
            }
            // An empty list becomes null so that callers see the same value for "no node" and "no
            // usable ingredient".
            if (list.Count > 0)
            {
                return list.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Builds an ingredient from its code, name and strength, and discards it when the code is
        /// blank. A node with a name and strength but no code therefore does not appear in the
        /// result.
        /// </summary>
        private Ucinkovina GetUcinkovina(XmlNode node)
        {
            Ucinkovina ucinkovina = new Ucinkovina
            {
                Sifra = GetGenericMedicineCode(node, Lookup.PrescribedGenericMedicineCode),
                Naziv = GetGenericMedicineName(node),
                Jakost = GetGenericMedicineIntensity(node, Lookup.PrescribedGenericMedicineIntensity)
            };

            if (!string.IsNullOrWhiteSpace(ucinkovina.Sifra))
            {
                return ucinkovina;
            }

            return null;
        }

        private string GetGenericMedicineCode(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "code");
        }

        /// <summary>
        /// Uses the text of the name node and falls back to the displayName attribute of the code
        /// node. The result is null only when both are blank.
        /// </summary>
        private string GetGenericMedicineName(XmlNode node)
        {
            string xpath = Lookup.PrescribedGenericMedicineName;
            string name = GetValue(GetNode(node, xpath));
            if (string.IsNullOrWhiteSpace(name))
            {
                name = null;
                xpath = Lookup.PrescribedGenericMedicineCode;
                string displayName = GetNodeAttributeValue(GetNode(node, xpath), "displayName");
                if (!string.IsNullOrWhiteSpace(displayName))
                {
                    name = displayName;
                }
            }
            return name;
        }

        /// <summary>
        /// Returns null without a strength node. A missing numerator or denominator gives 0 with an
        /// empty unit. The unit-code fields (KodaEMStevca, KodaEMImenovalca) are always empty
        /// strings, because only the "unit" attribute is read.
        /// </summary>
        private Jakost GetGenericMedicineIntensity(XmlNode node, string relativePath)
        {
            XmlNode root = GetNode(node, relativePath);
            if (root == null)
            {
                return null;
            }

            XmlNode numerator = GetNode(root, Lookup.PrescribedGenericMedicineIntensityNumerator);
            XmlNode denominator = GetNode(root, Lookup.PrescribedGenericMedicineIntensityDenominator);

            return new Jakost
            {
                Stevec = numerator != null ? GetNodeAttributeValue(numerator, "value").ToDecimalFromHL7() : 0,
                KodaEMStevca = string.Empty,
                EMStevca = numerator != null ? GetNodeAttributeValue(numerator, "unit") : string.Empty,
                Imenovalec = denominator != null ? GetNodeAttributeValue(denominator, "value").ToDecimalFromHL7() : 0,
                KodaEMImenovalca = string.Empty,
                EMImenovalca = denominator != null ? GetNodeAttributeValue(denominator, "unit") : string.Empty
            };
        }

        private string GetGenericMedicineShape(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "displayName");
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// The "code" attribute must parse as Int32; blank or non-numeric codes such as "10A" give
        /// 0.
        /// </summary>
        private int GetGenericMedicineShapeCode(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "code");
            if (!string.IsNullOrEmpty(value) && int.TryParse(value, out int intValue))
            {
                return intValue;
            }
            return 0;
        }

        private string GetMedicineAtcDesc(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "displayName");
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        private string GetMedicineAtcCode(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "code");
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Prefers the originalText of a translation anywhere under the quantity node, and then the
        /// node's own "unit" attribute. With no quantity node both steps give null, so the result
        /// is null.
        /// </summary>
        private string GetMedicineApplicationUnit(XmlNode node, string relativePath)
        {
            XmlNode root = GetNode(node, relativePath);
            XmlNode child = null;
            if (root != null)
            {
                // The ".//" makes this a descendant search from root, so a translation nested at
                // any depth is found, and the first one in document order wins.
                child = GetNode(root, ".//hl7:translation/hl7:originalText");
            }
            string value = GetValue(child);
            if (string.IsNullOrWhiteSpace(value))
            {
                value = GetNodeAttributeValue(root, "unit");
            }
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Returns the raw "value" string with no numeric conversion; a blank value is normalised
        /// to null.
        /// </summary>
        private string GetMedicineApplicationQuantity(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "value");
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        private string GetMedicineApplicationShapeDesc(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "displayName");
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        private string GetMedicineApplicationShapeCode(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "code");
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Uses the element text of the shape-name node, not an attribute, so the name comes from
        /// the element content.
        /// </summary>
        private string GetMedicineApplicationShapeName(XmlNode node, string relativePath)
        {
            XmlNode shapeNode = GetNode(node, relativePath);
            string value = GetValue(shapeNode);
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// The "value" attribute is parsed with int.TryParse; a missing attribute (null) or
        /// non-numeric text gives 0.
        /// </summary>
        private int GetMedicineRepeatNumber(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "value");
            int result = 0;
            if (int.TryParse(value, out result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Therapy type comes from the "extension" attribute and must match an S13TipTerapije
        /// member name exactly; otherwise it is Null.
        /// </summary>
        private S13TipTerapije GetMedicineTherapyType(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S13TipTerapije.Null);
        }

        /// <summary>
        /// Maps every dispensed-medicine node to an IzdanoZdravilo in document order. The insurance
        /// and country values are reported through out parameters instead of per item, so they
        /// reflect only the last node processed. No matching nodes give an empty array.
        /// </summary>
        public IzdanoZdravilo[] GetDispensedMedicineList(out string podlagaZavarovanja, out string pzzSifraPolice, out string pzzSifraZavarovalnice, out string pzzSifraZavarovanja, out string registrskaStevilkaNosilcaZavarovanja, out string sifraDrzave)
        {
            // Set up front because out parameters must be assigned on every path; they keep null
            // when the list is empty.
            podlagaZavarovanja = null;
            pzzSifraPolice = null;
            pzzSifraZavarovalnice = null;
            pzzSifraZavarovanja = null;
            registrskaStevilkaNosilcaZavarovanja = null;
            sifraDrzave = null;

            XmlNodeList nodes = GetNodes(Lookup.DispensedMedicine);

            if (nodes == null)
            {
                return null;
            }
            List<IzdanoZdravilo> list = new List<IzdanoZdravilo>();
            foreach (XmlNode node in nodes)
            {
                // Id is read here because it is also assigned to the item; OnlineId uses the same
                // reader on a different path.
                string id = GetMedicineId(node, Lookup.DispensedMedicineItemId);

                // The in-preparation flag is passed to the constructor rather than set as a
                // property. Several properties below read Prescribed* paths relative to this
                // dispensed node.
                list.Add(new IzdanoZdravilo(GetMedicineIsInPreparation(node, Lookup.DispensedMedicineIsInPreparation))
                {
                    Id = id,
                    OnlineId = GetMedicineId(node, Lookup.DispensedMedicineOnlineId),
                    IdPapirnategaRecepta = GetMedicinePaperId(node, Lookup.DispensedMedicinePaperId),
                    LokalniId = GetMedicineLocalId(node, Lookup.DispensedMedicineLocalId),
                    IdPaketaReceptov = GetMedicinePrescribePackageId(node, Lookup.DispensedMedicinePrescribePackageId),
                    IdPredpisaZdravila = GetMedicinePrescriptionId(node, Lookup.DispensedMedicinePrescriptionId),

                    TipPredpisa = GetMedicineDocumentType(node, Lookup.DispensedMedicineDocumentType),
                    Datum = GetMedicineDate(node, Lookup.DispensedMedicineDate),
                    TipKolicineZdravila = GetMedicinePrescriptionUnitType(node, Lookup.DispensedMedicinePrescriptionUnitType),
                    NazivPotiUporabe = GetMedicineApplicationType(node, Lookup.DispensedMedicineApplicationType),
                    SteviloOsnovnihEnot = GetMedicineBaseUnitAmount(node, Lookup.DispensedMedicineBaseUnitAmount),
                    PredpisanaEnotaMere = GetMedicineDoseUnit(node, Lookup.DispensedMedicineDose),
                    PredpisanaKolicinaZdravila = GetMedicineDoseAmount(node, Lookup.DispensedMedicineDose).ToDecimalFromHL7(),
                    IzdanaKolicinaZdravila = GetMedicineDispensedMedicineAmount(node, Lookup.DispensedMedicineAmount).ToDecimalFromHL7(),
                    NacinIzdajeZdravila = GetMedicineDispenseType(node, Lookup.DispensedMedicineDispenseType),
                    ZamenjavaPredpisanegaZdravila = GetMedicineIsReplaced(node, Lookup.DispensedMedicineIsReplaced),
                    ObvestiloZdravniku = GetMedicineDoctorInstructions(node, Lookup.DispensedMedicineDoctorInstructions),
                    RazlogPresegaNPV = GetMedicineOverdoseReason(node, Lookup.DispensedMedicineOverDoseReason),
                    IzdajaBrezElektronskegaPredpisa = GetMedicineIsWithoutPrescription(node, Lookup.DispensedMedicineIsWithoutPrescription),
                    PredvidenDatumNaslednjeIzdaje = GetDispensedMedicineExpectedUseTimeNode(node, Lookup.DispensedMedicineExpectedUseTime),

                    //Druga IzdajaZdravila
                    RazlogObravnave = GetMedicineTreatmentReason(node, Lookup.PrescribedMedicineTreatmentReason),
                    SteviloPredpisanihPonovitev = GetMedicineRepeatNumber(node, Lookup.PrescribedMedicineRepeatNumber),
                    Nujno = GetMedicineIsUrgent(node, Lookup.PrescribedMedicineIsUrgent),
                    NujnoZdravljenje = GetMedicineIsUrgentTherapy(node, Lookup.PrescribedMedicineIsUrgentTherapy),
                    NacinDoplacila = GetMedicinePaymentMethod(node, Lookup.PrescribedMedicinePaymentMethod),
                    VrstaListine = GetMedicinePrescriptionType(node, Lookup.PrescribedMedicinePrescriptionType),
                    TipRecepta = GetMedicinePrescriptionRenewability(node, Lookup.PrescribedMedicinePrescriptionRenewability),
                    SteviloNeuporabljenihPonovitev = GetMedicineUnusedAmount(node, Lookup.DispensedMedicineUnusedAmount),
                    Frekvenca = GetMedicineRate(node, Lookup.DispensedMedicineRate),
                    TipFrekvence = GetMedicineRateUnit(node, Lookup.DispensedMedicineRate),
                    JemanjeGledeNaHrano = GetFoodLimitation(node, Lookup.DispensedFoodLimitation),
                    OstaliPodatkiPredpisa = GetMedicineOtherData(node),
                    SteviloZdruzenihIzdaj = GetMedicineCombinedDispensesAmount(node, Lookup.DispensedMedicineCombinedDispensesAmount),
                    Zdravilo = new Zdravilo
                    {
                        NacionalnaSifra = GetMedicineNationalCode(node, Lookup.DispensedMedicineCode),
                        KratkoPoimenovanjeZdravila = GetMedicineName(node, Lookup.DispensedMedicineName),
                        FarmacevtskaOblikaNaziv = GetGenericMedicineShape(node, Lookup.DispensedMedicineShape),
                        FarmacevtskaOblikaKoda = GetGenericMedicineShapeCode(node, Lookup.DispensedMedicineShape),
                        Ucinkovine = GetUcinkovine(node, Lookup.DispensedGenericMedicine)
                    }
                });

                // Overwritten on each pass of the loop, so with several items the values from the
                // last node win, including null when that node lacks the element.
                podlagaZavarovanja = GetInsuranceBase(node, Lookup.PrescribedMedicineInsuranceBase);
                pzzSifraPolice = GetInsurancePolicyNumber(node, Lookup.PrescribedMedicineInsurancePolicyNumber);
                pzzSifraZavarovalnice = GetInsuranceCompanyNumber(node, Lookup.PrescribedMedicineInsuranceCompanyNumber);
                pzzSifraZavarovanja = GetInsuranceNumber(node, Lookup.PrescribedMedicineInsuranceNumber);
                registrskaStevilkaNosilcaZavarovanja = GetInsuranceCompanyRegisterNumber(node, Lookup.PrescribedMedicineInsuranceCompanyRegisterNumber);
                sifraDrzave = GetForeignCountryCode(node, Lookup.PrescribedMedicineForeignCountryCode);
            }

            return list.ToArray();
        }

        /// <summary>
        /// The dispense package id is tested first, so a document that carries both ids is
        /// classified as IzdajaZdravila. Null or empty ids count as absent.
        /// </summary>
        public S01TipDokumenta GetTipDokumenta()
        {

            if (!string.IsNullOrEmpty(GetDispenseDocumentPackageId()))
            {
                return S01TipDokumenta.IzdajaZdravila;
            }
            if (!string.IsNullOrEmpty(GetDocumentPackageId()))
            {
                return S01TipDokumenta.PaketReceptov;
            }
            // With neither package id present, a SplosnaIzjema is thrown instead of returning a
            // default type.
            throw new SplosnaIzjema("Tipa dokumenta ni mogoče razbrati. Preverite pravilnost strukture dokumenta.");
        }

        private string GetMedicineId(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetMedicinePaperId(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetMedicineLocalId(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetMedicinePackageId()
        {
            return GetNodeAttributeValue(Lookup.PrescribedMedicinePackageId, "extension");
        }

        private string GetMedicinePrescribePackageId(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        /// <summary>
        /// Parses the "value" attribute with StringToDate. A missing value, or one whose length is
        /// neither 8 nor 14, gives MinValue, which is turned into null instead of a
        /// NullableDateTime holding MinValue.
        /// </summary>
        private NullableDateTime GetDispensedMedicineExpectedUseTimeNode(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "value");
            DateTime dt = StringToDate(value);
            if (dt != DateTime.MinValue)
            {
                return new NullableDateTime
                {
                    Vrednost = dt
                };
            }

            return null;
        }

        /// <summary>
        /// Parses the element text with the 8- or 14-character formats. When the text is blank, it
        /// falls back to the document date through GetDocumentDate, which searches the document
        /// again on every call.
        /// </summary>
        private DateTime GetMedicineDate(XmlNode node, string relativePath)
        {
            string value = GetValue(GetNode(node, relativePath));
            if (!string.IsNullOrWhiteSpace(value))
            {
                return StringToDate(value);
            }
            return GetDocumentDate();
        }

        private S15TipPredpisa GetMedicineDocumentType(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S15TipPredpisa.Null);
        }

        private S02VrstaListine GetMedicinePrescriptionType(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S02VrstaListine.Null);
        }

        private S03TipRecepta GetMedicinePrescriptionRenewability(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S03TipRecepta.Null);
        }

        private S05TipKolicineZdravila GetMedicinePrescriptionUnitType(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S05TipKolicineZdravila.Null);
        }

        /// <summary>
        /// Same "D"-only rule as every other flag reader here: only an exact "D" in the extension
        /// gives true.
        /// </summary>
        private bool GetMedicineIsMaxDoseExceeded(XmlNode node, string relativePath)
        {
            return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        private bool GetMedicineIsToDoctor(XmlNode node, string relativePath)
        {
            return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        private bool GetMedicineIsUrgent(XmlNode node, string relativePath)
        {
            return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        private bool GetMedicineIsUrgentTherapy(XmlNode node, string relativePath)
        {
            return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        private bool GetMedicineIsInPreparation(XmlNode node, string relativePath)
        {
            return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        /// <summary>
        /// Not interchangeable means the substitution "code" equals SincpHelper.SUBSTITUTION_NONE.
        /// A missing node or code gives false.
        /// </summary>
        private bool GetMedicineIsNotInterchangeable(XmlNode node)
        {
            string relativePath = Lookup.PrescribedMedicineIsNotInterchangeable;
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "code");
            return value == SincpHelper.SUBSTITUTION_NONE;
        }

        private string GetMedicineApplicationType(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "displayName");
        }

        private string GetMedicineNationalCode(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "code");
        }

        /// <summary>
        /// Uses the name node's text. When it is blank, the fallback always reads the displayName
        /// under Lookup.PrescribedMedicineCode, whatever relativePath was passed.
        /// </summary>
        private string GetMedicineName(XmlNode node, string relativePath)
        {
            string name = GetValue(GetNode(node, relativePath));
            if (string.IsNullOrWhiteSpace(name))
            {
                name = GetNodeAttributeValue(GetNode(node, Lookup.PrescribedMedicineCode), "displayName");
            }
            return name;
        }

        /// <summary>
        /// Combines the name and the description. If the description already appears in the name,
        /// ignoring case, the name is returned unchanged. For example, name "ABC 10 mg" with
        /// description "10 MG" gives "ABC 10 mg", while name "ABC" with description "10 mg" gives
        /// "ABC 10 mg" after a space is inserted.
        /// </summary>
        private string GetMedicineNameWithDesc(XmlNode node)
        {
            string name = GetMedicineName(node, Lookup.PrescribedMedicineName);
            string desc = GetValue(GetNode(node, Lookup.PrescribedMedicineDesc));
            if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(desc) && name.IndexOf(desc, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return name;
            }

            string value = null;

            // When the name is blank, only the description is used. When both are blank, value
            // stays null.
            if (!string.IsNullOrWhiteSpace(name))
            {
                value += name;
                if (!string.IsNullOrWhiteSpace(desc))
                {
                    // Avoids a double space when the name already ends with one.
                    if (!value.EndsWith(" "))
                    {
                        value += " ";
                    }
                    value += desc;
                }
            }
            else
            if (!string.IsNullOrWhiteSpace(desc))
            {
                value += desc;
            }

            return value;
        }

        private string GetMedicineDoseUnit(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "unit");
        }

        /// <summary>
        /// The frequency "value" is converted with StringToInt, so non-numeric or out-of-range text
        /// gives 0.
        /// </summary>
        private int GetMedicineRate(XmlNode node, string relativePath)
        {
            return StringToInt(GetNodeAttributeValue(GetNode(node, relativePath), "value"));
        }

        /// <summary>
        /// The "unit" attribute of the same rate node must exactly match a TipFrekvence member
        /// name; otherwise the frequency type is Ostalo.
        /// </summary>
        private TipFrekvence GetMedicineRateUnit(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "unit"), TipFrekvence.Ostalo);
        }

        private string GetMedicineDoseAmount(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "value");
        }

        private S14RazlogObravnave GetMedicineTreatmentReason(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S14RazlogObravnave.Null);
        }

        private string GetMedicineBaseUnitAmount(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "value");
        }

        private string GetMedicinePatientInstructions(XmlNode node)
        {
            string xpath = Lookup.PrescribedMedicinePatientInstructions;
            string instructions = GetValue(GetNode(node, xpath));
            if (string.IsNullOrWhiteSpace(instructions))
            {
                instructions = null;
                xpath = Lookup.PrescribedMedicinePatientInstructionsReference;
                string referenceId = GetValue(GetNode(node, xpath));
                if (!string.IsNullOrWhiteSpace(referenceId))
                {
                    // The search is absolute ("//"), so the referenced content may lie anywhere in
                    // the document, not only under this node. The first match wins.
                    string refererenceValue = GetNodeValue("//hl7:content[@ID = \"" + referenceId.TrimStart().TrimStart('#') + "\"]");
                    if (!string.IsNullOrWhiteSpace(refererenceValue))
                    {
                        instructions = refererenceValue;
                    }
                }
            }
            return instructions;
        }

        /// <summary>
        /// Same direct-then-referenced lookup as the patient instructions, using the pharmacist
        /// paths.
        /// </summary>
        private string GetMedicinePharmacistInstructions(XmlNode node)
        {
            string xpath = Lookup.PrescribedMedicinePharmacistInstructions;
            string instructions = GetValue(GetNode(node, xpath));
            if (string.IsNullOrWhiteSpace(instructions))
            {
                instructions = null;
                xpath = Lookup.PrescribedMedicinePharmacistInstructionsReference;
                string referenceId = GetValue(GetNode(node, xpath));
                if (!string.IsNullOrWhiteSpace(referenceId))
                {
                    string refererenceValue = GetNodeValue("//hl7:content[@ID = \"" + referenceId.TrimStart().TrimStart('#') + "\"]");
                    if (!string.IsNullOrWhiteSpace(refererenceValue))
                    {
                        instructions = refererenceValue;
                    }
                }
            }
            return instructions;
        }

        /// <summary>
        /// Returns a pharmacy object carrying only IdBPI from the "extension" attribute. A missing
        /// attribute gives null, while an empty attribute still gives an object.
        /// </summary>
        private Institucija GetMedicineSelectedPharmacy(XmlNode node, string relativePath)
        {
            string value = GetNodeAttributeValue(GetNode(node, relativePath), "extension");
            if (value == null)
            {
                return null;
            }
            return new Institucija
            {
                IdBPI = value
            };
        }

        private string GetMedicinePrescriptionId(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetMedicineDispensedMedicineAmount(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "value");
        }

        private S12NacinIzdajeZdravila GetMedicineDispenseType(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S12NacinIzdajeZdravila.Null);
        }

        private bool GetMedicineIsReplaced(XmlNode node, string relativePath)
        {
            return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        private string GetMedicineDoctorInstructions(XmlNode node, string relativePath)
        {
            return GetValue(GetNode(node, relativePath));
        }

        private string GetMedicineOverdoseReason(XmlNode node, string relativePath)
        {
            return GetValue(GetNode(node, relativePath));
        }

        private S00NacinDoplacila GetMedicinePaymentMethod(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S00NacinDoplacila.Null);
        }

        private string GetInsuranceBase(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetInsurancePolicyNumber(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetInsuranceCompanyNumber(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetInsuranceNumber(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetInsuranceCompanyRegisterNumber(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private string GetForeignCountryCode(XmlNode node, string relativePath)
        {
            return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
        }

        private bool GetMedicineIsWithoutPrescription(XmlNode node, string relativePath)
        {
            return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        /// <summary>
        /// The "extension" attribute is read as an integer through StringToInt, so a missing or
        /// invalid value gives 0.
        /// </summary>
        private int GetMedicineUnusedAmount(XmlNode node, string relativePath)
        {
            return StringToInt(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        private int GetMedicineCombinedDispensesAmount(XmlNode node, string relativePath)
        {
            return StringToInt(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
        }

        /// <summary>
        /// Bundles the original prescription data of a dispensed item: document type, prescribing
        /// doctor, medicine and institution. Null is returned only when both the doctor and the
        /// medicine are null.
        /// </summary>
        private PodatkiPredpisa GetMedicineOtherData(XmlNode node)
        {
            S15TipPredpisa tipPredpisa = GetMedicineDocumentType(node, Lookup.PrescribedMedicineDocumentType);
            // Unlike the other dispensed fields, the doctor path is resolved through
            // GetHealthcareProfessional. Asking for Zdravnik makes it also fill VrstaZdravnika.
            Zdravnik zdravnik = GetHealthcareProfessional<Zdravnik>(GetNode(node, Lookup.DispensedMedicineDoctorRoot));
            Zdravilo zdravilo = GetMedicine(node);
            // Uses the node-based overload, which has its own try/catch, so a missing organisation
            // gives an Institucija with null fields rather than an exception.
            Institucija institucija = GetInstitution(node);

            if (zdravnik == null && zdravilo == null)
            {
                return null;
            }
            return new PodatkiPredpisa
            {
                TipPredpisa = tipPredpisa,
                Zdravnik = zdravnik,
                Zdravilo = zdravilo,
                Institucija = institucija
            };
        }

        /// <summary>
        /// Returns null only for a null node. Otherwise a Zdravilo is always created, even when
        /// every value in it is null.
        /// </summary>
        private Zdravilo GetMedicine(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            return new Zdravilo
            {
                NacionalnaSifra = GetMedicineNationalCode(node, Lookup.PrescribedMedicineCode),
                KratkoPoimenovanjeZdravila = GetMedicineName(node, Lookup.PrescribedMedicineName),
                FarmacevtskaOblikaNaziv = GetGenericMedicineShape(node, Lookup.PrescribedMedicineShape),
                FarmacevtskaOblikaKoda = GetGenericMedicineShapeCode(node, Lookup.PrescribedMedicineShape),
                Ucinkovine = GetUcinkovine(node, Lookup.PrescribedGenericMedicine)
            };
        }

        private S16Placnik GetMedicinePayer(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S16Placnik.Null);
        }

        /// <summary>
        /// Must exactly match a JemanjeGledeNaHrano member name; otherwise NeodvisnoOdHrane, the
        /// same value GetPrescribedMedicine sets as a constant.
        /// </summary>
        private JemanjeGledeNaHrano GetFoodLimitation(XmlNode node, string relativePath)
        {
            return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), JemanjeGledeNaHrano.NeodvisnoOdHrane);
        }

        internal static int ExtractSincpDocumentVersion(string cdaDocument)
        {
            return 1;
        }

    }//Class end
}//Namespace end
