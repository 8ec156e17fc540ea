/*
 * Turns XML text into a DelovniNalog model. The constructor parses the text once and registers two
 * namespace prefixes. An IDocumentLookupDelovniNalog then supplies one XPath per field, and
 * GetDelovniNalog calls one virtual getter per field. Each getter reads text through the GetNode
 * and GetNodeValue helpers and converts it with the string-to-type helpers or the enum-attribute
 * extensions. Subclasses change single fields by overriding the matching getter.
 * ExtractDocumentVersion works on raw text and needs no instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using log4net;
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.Attributes;

namespace TALRITIX.eHealth.IK.Documents.Readers.eNarocanje
{
    abstract class XmlReaderDelovniNalogBase
    {
        #region Private Fields

        /// <summary>
        /// MethodBase.GetCurrentMethod().DeclaringType is evaluated in this class's static
        /// initializer, so the logger is named after this base type even when a subclass is in use.
        /// </summary>
        protected static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once in the constructor and shared by every XPath helper; each getter queries this
        /// same parsed tree, so the getters can run in any order.
        /// </summary>
        protected readonly XmlDocument xmlDocument;
        /// <summary>
        /// Holds the "oe" and "r" prefixes, which the XPath strings from Lookup can use; the
        /// document-wide GetNode and GetNodes overloads pass it to every query.
        /// </summary>
        protected readonly XmlNamespaceManager xmlNamespaceManager;
        protected string ReferralMetadata;
        /// <summary>
        /// Supplies the XPath string for each field; nearly every getter dereferences it, so it
        /// must not be null before GetDelovniNalog is called.
        /// </summary>
        protected IDocumentLookupDelovniNalog Lookup;

        #endregion

        #region Constructors

        protected XmlReaderDelovniNalogBase(string xml, string referralMetadata, IDocumentLookupDelovniNalog lookup)
        {
            this.xmlDocument = new XmlDocument();
            // LoadXml throws an XmlException on text that is not well-formed XML, so a bad
            // document fails at construction and not in a getter.
            this.xmlDocument.LoadXml(xml);
            this.xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
            this.xmlNamespaceManager.AddNamespace("oe", "http://schemas.openehr.org/v1");
            this.xmlNamespaceManager.AddNamespace("r", "http://schemas.oceanehr.com/templates");
            this.ReferralMetadata = referralMetadata;
            this.Lookup = lookup;
        }

        /// <summary>
        /// Chains to the main constructor with null referral metadata.
        /// </summary>
        protected XmlReaderDelovniNalogBase(string xml, IDocumentLookupDelovniNalog lookup)
            : this(xml, null, lookup) { }

        #endregion

        #region XmlDocument methods 
        /// <summary>
        /// Combines lookup and attribute read: a missing node or a missing attribute both yield
        /// null, because GetAttribute and GetValue each pass null through.
        /// </summary>
        protected string GetNodeAttributeValue(string nodePath, string attributeName)
        {
            var node = GetNode(nodePath);
            XmlAttribute attr = GetAttribute(node, attributeName);
            return GetValue(attr);
        }

        protected string GetNodeAttributeValue(XmlNode node, string attributeName)
        {
            XmlAttribute attr = GetAttribute(node, attributeName);
            return GetValue(attr);
        }

        /// <summary>
        /// Returns the node's InnerText, which joins the text of all descendants. An element that
        /// exists but is empty gives "" and a missing element gives null, and callers tell the two
        /// apart.
        /// </summary>
        protected string GetNodeValue(string nodePath)
        {
            var node = GetNode(nodePath);
            return GetValue(node);
        }

        /// <summary>
        /// SelectSingleNode returns the first match in document order, or null when nothing
        /// matches.
        /// </summary>
        protected XmlNode GetNode(string xpath)
        {
            if (xmlDocument != null)
                return xmlDocument.SelectSingleNode(xpath, xmlNamespaceManager);
            else
                return null;
        }

        protected XmlNode GetNode(XmlNode node, string xpath)
        {
            if (node != null)
                return node.SelectSingleNode(xpath, xmlNamespaceManager);
            else
                return null;
        }

        /// <summary>
        /// Reads the "value" attribute of each node in list order and returns the first one that
        /// starts with the prefix. For example, values "A1" and "B2" with prefix "B" return "B2".
        /// The one-argument StartsWith compares using the current culture. A null list, or no
        /// match, gives null.
        /// </summary>
        protected string GetNodeValueStartsWith(XmlNodeList nodeList, string startsWith)
        {
            if (nodeList == null)
                return null;
            foreach (XmlNode node in nodeList)
            {
                var value = GetNodeAttributeValue(node, "value");
                if (value.StartsWith(startsWith))
                    return value;
            }
            return null;
        }

        /// <summary>
        /// SelectNodes returns an empty list, not null, when the XPath matches nothing, so callers
        /// check both null and Count.
        /// </summary>
        protected XmlNodeList GetNodes(string xpath)
        {
            if (xmlDocument != null)
                return xmlDocument.SelectNodes(xpath, xmlNamespaceManager);
            else
                return null;
        }

        protected XmlNodeList GetNodes(XmlNode rootNode, string xpath)
        {
            if (rootNode != null)
                return rootNode.SelectNodes(xpath, xmlNamespaceManager);
            else
                return null;
        }

        protected XmlAttribute GetAttribute(XmlNode node, string attributeName)
        {
            if (node == null || node.Attributes == null)
                return null;
            // The name indexer on the attribute collection returns null when the attribute is
            // absent.
            return node.Attributes[attributeName];
        }

        protected string GetValue(XmlAttribute attribute)
        {
            if (attribute != null)
                return attribute.Value;
            return null;  
        }

        protected string GetValue(XmlNode node)
        {
            if (node != null)
                return node.InnerText;
            return null;
        }

        protected bool NodeExists(string xpath)
        {
            return GetNode(xpath) != null;
        }
        #endregion

        #region Operations
        /// <summary>
        /// Picks the parse format by string length. Ten characters are parsed exactly as date only,
        /// nineteen characters as date and time without a zone, and any other length goes to
        /// XmlConvert with RoundtripKind, which keeps a zone offset or "Z" in the result's Kind. A
        /// value with the right length but the wrong shape throws FormatException. Null input
        /// returns DateTime.MinValue.
        /// </summary>
        protected DateTime StringToDate(string dateString)
        {
            DateTime value = DateTime.MinValue;
            if (dateString != null)
            {
                const string FORMAT_YEARMONTHDAY = "yyyy-MM-dd";
                const string FORMAT_YEARMONTHDAYTIME = "yyyy-MM-ddTHH:mm:ss";
                if (dateString.Length == FORMAT_YEARMONTHDAY.Length)
                {
                    value = DateTime.ParseExact(dateString, FORMAT_YEARMONTHDAY, CultureInfo.InvariantCulture);
                }
                else if (dateString.Length == FORMAT_YEARMONTHDAYTIME.Length)
                {
                    value = DateTime.ParseExact(dateString, FORMAT_YEARMONTHDAYTIME, CultureInfo.InvariantCulture);
                }
                else
                {
                    value = XmlConvert.ToDateTime(dateString, XmlDateTimeSerializationMode.RoundtripKind);
                }
            }
            return value;
        }

        /// <summary>
        /// Only the exact strings "D", "true" and "True" map to true. "TRUE", "N" or any other text
        /// gives false, and so do null and "".
        /// </summary>
        protected bool StringToBool(string boolString)
        {
            if (string.IsNullOrEmpty(boolString))
                return false;
            else
                return (boolString == "D") || (boolString == "true") || (boolString == "True");
        }

        /// <summary>
        /// Same accepted strings as StringToBool, but null or "" gives null, so a missing value
        /// stays separate from an explicit false.
        /// </summary>
        protected bool? StringToNullableBool(string boolString)
        {
            if (string.IsNullOrEmpty(boolString))
                return null;
            else
                return ((boolString == "D") || (boolString == "true") || (boolString == "True"));
        }

        /// <summary>
        /// Three-way version of the same check: null or "" gives Nedoloceno, an accepted true
        /// string gives Da, and any other text gives Ne.
        /// </summary>
        protected Model.EHealthBase.Opcija StringToOpcija(string boolString)
        {
            if (string.IsNullOrEmpty(boolString))
                return Model.EHealthBase.Opcija.Nedoloceno;
            else
                return ((boolString == "D") || (boolString == "true") || (boolString == "True")) ? Model.EHealthBase.Opcija.Da : Model.EHealthBase.Opcija.Ne;
        }

        /// <summary>
        /// TryParse fails on non-numeric text and on values outside int range, so "12a" and
        /// "99999999999" both return 0, the same as null or "".
        /// </summary>
        protected int StringToInt(string intString)
        {
            int value;
            if (string.IsNullOrEmpty(intString) || !int.TryParse(intString, out value))
                return 0;
            return value;
        }

        /// <summary>
        /// Enum.IsDefined with a string argument matches member names only, with exact case, so a
        /// numeric string such as "1" or a name in other casing returns defaultValue and never
        /// reaches Enum.Parse.
        /// </summary>
        internal static TEnum ToEnum<TEnum>(string strEnumValue, TEnum defaultValue)
        {
            if (string.IsNullOrEmpty(strEnumValue) ||  !Enum.IsDefined(typeof(TEnum), strEnumValue))
                return defaultValue;
            return (TEnum)Enum.Parse(typeof(TEnum), strEnumValue);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the model with one call per property. Each getter reads the shared document
        /// independently, so a getter's failure, for example a FormatException from a date, aborts
        /// the whole call. A missing section leaves its property null or at the enum fallback.
        /// </summary>
        public virtual DelovniNalog GetDelovniNalog()
        {
            DelovniNalog delovniNalog = new DelovniNalog();
            delovniNalog.Id =                              this.GetDocumentId();
            delovniNalog.DatumDokumenta =                  this.GetDocumentDate();
            delovniNalog.DatumNastanka =                   this.GetCreationDate();
            delovniNalog.InternaIdentifikacija =           this.GetInternalIdentifier();
            delovniNalog.PapirnataIdentifikacija =         this.GetPaperIdentifier();
            delovniNalog.Nujnost =                         this.GetNujnost();
            delovniNalog.RazlogObravnave =                 this.GetRazlogObravnave();
            delovniNalog.Medij =                           this.GetMediaType();
            delovniNalog.Status =                          this.GetStatus();
            delovniNalog.RazlogRazveljavitveSifra =        this.GetReasonForCancellationCode();
            delovniNalog.RazlogRazveljavitve =             this.GetReasonForCancellationDescription();
            delovniNalog.TipVeljavnosti =                  this.GetValidityType();
            delovniNalog.Veljavnost =                      this.GetValidityDuration();
            delovniNalog.DelovniNalogTip =                 this.GetServiceNameType();
            delovniNalog.VrstaFizioterapevtskeObravnave =  this.GetMedicalProcedureType();
            delovniNalog.Vzs =                             this.GetMedicalProcedure();
            delovniNalog.CiljFizioterapevtskeObravnave =   this.GetProposedStrategy();
            delovniNalog.VzrokZaNapotitev =                this.GetReasonForServiceRequest();
            delovniNalog.VsebinaFizioterapevtskeObravnave = this.GetReferralContext();
            delovniNalog.Pacient =                         this.GetPatient();
            delovniNalog.Kontakt =                         this.GetPatientContact();
            delovniNalog.Napotovalec =                     this.GetRequestor();
            delovniNalog.Napotnica =                          this.GetPreviousRequest();

            return delovniNalog;
        }

        protected virtual string GetPrevRequestUniqueIdentifier()
        {
            return GetNodeValue(Lookup.PrevRequestUniqueIdentifier);
        }

        protected virtual string GetPrevRequestDocIdentifier()
        {
            return GetNodeValue(Lookup.PrevRequestDocIdentifier);
        }

        /// <summary>
        /// Returns a Napotnica when either identifier is non-blank and sets only the parts that
        /// have data. For example, a blank unique identifier and a document identifier "X" give Id
        /// null and Napotovalec.Zdravnik.IdBPI "X". When both are blank, the method returns null.
        /// </summary>
        protected virtual Napotnica GetPreviousRequest()
        {
            var uniqueIdentifier = GetPrevRequestUniqueIdentifier();
            var docIdentifier = GetPrevRequestDocIdentifier();

            if (!string.IsNullOrWhiteSpace(uniqueIdentifier) || !string.IsNullOrWhiteSpace(docIdentifier))
            {
                var referral = new Napotnica
                {
                    Id = !string.IsNullOrWhiteSpace(uniqueIdentifier) ? uniqueIdentifier : null,
                    Napotovalec = string.IsNullOrWhiteSpace(docIdentifier) ? null : new Napotovalec
                    {
                        Zdravnik = new Model.EHealthBase.Zdravnik
                        {
                            IdBPI = docIdentifier,
                        }
                    }
                };
                return referral;
            }
            return null;
        }
        /// <summary>
        /// The relative XPaths below use a separate manager that has only the "r" prefix. Nodes
        /// without both a code node and a description node are skipped, and so are blank codes,
        /// while an empty description is kept. Three nodes, one with a blank code, give an array of
        /// two. An empty result becomes null, which GetReferralContext tests for.
        /// </summary>
        protected virtual EHealthCatalogValue[] GetOrderedProcedures()
        {
            var proceduresNodes = GetNodes(Lookup.OrderedProcedures);

            if (proceduresNodes == null || proceduresNodes.Count == 0)
                return null;

            // A fresh NameTable is enough here because the prefix lookup during XPath evaluation
            // matches by string value.
            var namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace("r", "http://schemas.oceanehr.com/templates");

            var procedures = new List<EHealthCatalogValue>();
            foreach (XmlNode procedureNode in proceduresNodes)
            {
                var codeNode = procedureNode.SelectSingleNode("r:coded_text_value/r:defining_code/r:code_string",
                    namespaceManager);
                var descriptionNode = procedureNode.SelectSingleNode("r:coded_text_value/r:value", namespaceManager);

                if (descriptionNode != null && codeNode != null)
                {
                    var code = codeNode.InnerText;
                    var description = descriptionNode.InnerText;

                    if (!string.IsNullOrWhiteSpace(code))
                    {
                        procedures.Add(new EHealthCatalogValue
                        {
                            Sifra = code,
                            Opis = description
                        });
                    }
                }
            }
            if (procedures != null && procedures.Count > 0)
                return procedures.ToArray();
            return null;
        }

        /// <summary>
        /// Returns null when there are no usable procedures, so VsebinaFizioterapevtskeObravnave is
        /// present only when it has content.
        /// </summary>
        protected virtual VsebinaFizioterapevtskeObravnave GetReferralContext()
        {
            var procedures = this.GetOrderedProcedures();
            if (procedures != null)
            {
                var rc = new VsebinaFizioterapevtskeObravnave();
                rc.FizioterapevtskiPostopki = procedures;
                return rc;
            }
            else
                return null;
        }

        protected virtual string GetReasonForServiceRequestText()
        {
            return GetNodeValue(Lookup.ReasonForServiceRequest);
        }

        /// <summary>
        /// Same filtering as GetOrderedProcedures, but code and description are read from r:value
        /// instead of r:coded_text_value; a blank code drops the entry and an empty result is null.
        /// </summary>
        protected virtual EHealthCatalogValue[] GetReferralDiagnoses()
        {
            var diagnoseNodes = GetNodes(Lookup.ReferralDiagnoses);

            if (diagnoseNodes == null || diagnoseNodes.Count == 0)
                return null;

            var namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace("r", "http://schemas.oceanehr.com/templates");

            var diagnoses = new List<EHealthCatalogValue>();
            foreach (XmlNode diagnoseNode in diagnoseNodes)
            {
                var codeNode = diagnoseNode.SelectSingleNode("r:value/r:defining_code/r:code_string",
                    namespaceManager);
                var descriptionNode = diagnoseNode.SelectSingleNode("r:value/r:value", namespaceManager);

                if (descriptionNode != null && codeNode != null)
                {
                    var code = codeNode.InnerText;
                    var description = descriptionNode.InnerText;

                    if (!string.IsNullOrWhiteSpace(code))
                    {
                        diagnoses.Add(new EHealthCatalogValue
                        {
                            Sifra = code,
                            Opis = description,
                        });
                    }
                }
            }
            if (diagnoses != null && diagnoses.Count > 0)
                return diagnoses.ToArray();
            return null;
        }

        /// <summary>
        /// The object is created when either part is non-null. GetNodeValue returns "" for an
        /// existing empty element, so such an element alone still produces a VzrokZaNapotitev with
        /// null Diagnoze.
        /// </summary>
        protected virtual VzrokZaNapotitev GetReasonForServiceRequest()
        {
            var diagnoses = this.GetReferralDiagnoses();

            var description = this.GetReasonForServiceRequestText();

            if (diagnoses != null || description != null)
            {
                var rfsr = new VzrokZaNapotitev();
                rfsr.Diagnoze = diagnoses;
                rfsr.DodatnaPojasnila = description;
                return rfsr;
            }
            else
                return null;
        }

        protected virtual string GetProposedStrategy()
        {
            return GetNodeValue(Lookup.ProposedStrategy);
        }

        /// <summary>
        /// Reads the same code node as GetMedicalProcedure. It first tries the XmlValue attribute
        /// mapping, and if that fails it uses the XmlValueForControl mapping with NiDoloceno passed
        /// as the default argument.
        /// </summary>
        protected virtual S52VrstaFizioterapevtskeObravnave GetMedicalProcedureType()
        {
            S52VrstaFizioterapevtskeObravnave xmlValue;
            string sifra = GetNodeValue(Lookup.MedicalProcedureCode);
            if (sifra.TryGetGenericEnumAttrFromStringValue<S52VrstaFizioterapevtskeObravnave, XmlValue>(out xmlValue))
                return xmlValue;
            else
                return sifra.GetGenericEnumAttrFromStringValue<S52VrstaFizioterapevtskeObravnave, XmlValueForControl>(S52VrstaFizioterapevtskeObravnave.NiDoloceno);
        }

        /// <summary>
        /// The code decides the result: a blank code returns null even when a description is
        /// present, and a description may be null inside a returned value.
        /// </summary>
        protected virtual EHealthCatalogValue GetMedicalProcedure()
        {
            var code = GetNodeValue(Lookup.MedicalProcedureCode); //mandatory
            var description = GetNodeValue(Lookup.MedicalProcedureDescription);

            if (!string.IsNullOrWhiteSpace(code))
            {
                return new EHealthCatalogValue
                {
                    Sifra = code,
                    Opis = description,
                };
            }
            return null;
        }

        /// <summary>
        /// Like several enum getters below, this one passes no explicit default, so its result for
        /// missing or unmapped text is decided by the extension's own default.
        /// </summary>
        protected virtual S51NapotniDokumentTip GetServiceNameType()
        {
            return GetNodeValue(Lookup.ServiceNameType).GetGenericEnumAttrFromStringValue<S51NapotniDokumentTip, XmlValueNumeric>();
        }
        public string GetDocumentId()
        {
            return GetNodeValue(Lookup.DocumentId);
        }

        protected virtual string GetDocumentPreviousId()
        {
            return GetNodeValue("Lookup.DocumentPreviousId");
        }

        /// <summary>
        /// Unlike GetCreationDate, a missing node gives DateTime.MinValue, not null, because
        /// StringToDate returns MinValue for null.
        /// </summary>
        protected virtual DateTime GetDocumentDate()
        {
            string docDate = GetNodeValue(Lookup.DocumentDate);
            return StringToDate(docDate);
        }

        /// <summary>
        /// Wraps the date only when the text is non-empty, so a missing or empty element gives null
        /// and not a MinValue date.
        /// </summary>
        protected virtual NullableDateTime GetCreationDate()
        {
            string docDate = GetNodeValue(Lookup.CreationDate);
            if (!string.IsNullOrEmpty(docDate))
            {
                return new NullableDateTime { Vrednost = StringToDate(docDate) };
            }
            return null;
        }

        protected virtual string GetInternalIdentifier()
        {
            return GetNodeValue(Lookup.InternalIdentifier);
        }

        protected virtual string GetPaperIdentifier()
        {
            return GetNodeValue(Lookup.PaperIdentifier);
        }

        protected virtual NullableDateTime GetAdmittanceDate()
        {
            string docDate = GetNodeValue("Lookup.AdmittanceDate");
            if (!string.IsNullOrEmpty(docDate))
            {
                return new NullableDateTime { Vrednost = StringToDate(docDate) };
            }

            return null;
        }

        protected virtual NullableDateTime GetInjuryDate()
        {
            string docDate = GetNodeValue("Lookup.InjuryDate");
            if (!string.IsNullOrEmpty(docDate))
            {
                return new NullableDateTime { Vrednost = StringToDate(docDate) };
            }

            return null;
        }

        protected virtual string GetInjuryEmployer()
        {
            return GetNodeValue("Lookup.InjuryEmployer");
        }

        /// <summary>
        /// Maps the node text through the XmlValueNumeric attribute of each S22StopnjaNujnosti
        /// member, with NiDoloceno passed as the fallback.
        /// </summary>
        protected virtual S22StopnjaNujnosti GetNujnost()
        {
            return GetNodeValue(Lookup.Urgency).GetGenericEnumAttrFromStringValue<S22StopnjaNujnosti, XmlValueNumeric>(S22StopnjaNujnosti.NiDoloceno);
        }

        /// <summary>
        /// The same ReferralReason path is also read as raw text by GetReferralReason; here it is
        /// converted to S14RazlogObravnave with Null as the fallback.
        /// </summary>
        protected virtual S14RazlogObravnave GetRazlogObravnave()
        {
            return GetNodeValue(Lookup.ReferralReason).GetGenericEnumAttrFromStringValue<S14RazlogObravnave, XmlValueNumeric>(S14RazlogObravnave.Null);
        }

        protected virtual S27Medij GetMediaType()
        {
            return this.GetNodeValue(Lookup.ReferralMediaType).GetGenericEnumAttrFromStringValue<S27Medij, XmlValueNumeric>();
        }

        protected virtual S26StatusNapotnice GetStatus()
        {
            return GetNodeValue(Lookup.ReferralStatus).GetGenericEnumAttrFromStringValue<S26StatusNapotnice, XmlValueNumeric>(S26StatusNapotnice.Neznan);
        }

        protected virtual string GetReferralReason()
        {
            return GetNodeValue(Lookup.ReferralReason);
        }

        protected virtual string GetReferralReasonCode()
        {
            return GetNodeValue("Lookup.ReferralReasonCode");
        }

        protected virtual string GetMedicalProcedureCode()
        {
            return GetNodeValue(Lookup.MedicalProcedureCode);
        }

        protected virtual S28StranStoritve GetMedicalProcedureSide()
        {
            return GetNodeValue(Lookup.MedicalProcedureSide).GetGenericEnumAttrFromStringValue<S28StranStoritve, XmlValueNumeric>(S28StranStoritve.Neznano);
        }

        /// <summary>
        /// The fallback here is DoZacetkaZdravljenja rather than an undetermined value, so missing
        /// or unmapped text yields that validity type.
        /// </summary>
        protected virtual S31VeljavnostNapotnice GetValidityType()
        {
            return GetNodeValue(Lookup.ValidityType).GetGenericEnumAttrFromStringValue<S31VeljavnostNapotnice, XmlValueNumeric>(S31VeljavnostNapotnice.DoZacetkaZdravljenja);
        }

        protected virtual string GetValidityDuration()
        {
            return GetNodeValue(Lookup.ValidityDuration);
        }

        protected virtual NullableDateTime GetAppointmentRequestedDate()
        {
            string docDate = GetNodeValue("Lookup.AppointmentRequestedDate");
            if (!string.IsNullOrEmpty(docDate))
            {
                return new NullableDateTime { Vrednost = StringToDate(docDate) };
            }
            return null;
        }

        protected virtual NullableDateTime GetAppointmentDate()
        {
            string docDate = GetNodeValue("Lookup.AppointmentDate");
            if (!string.IsNullOrEmpty(docDate))
            {
                return new NullableDateTime { Vrednost = StringToDate(docDate) };
            }
            return null;
        }

        protected virtual S36RazlogRazveljavitveNapotnice GetReasonForCancellationCode()
        {
            return GetNodeValue(Lookup.ReasonForCancellationCode).GetGenericEnumAttrFromStringValue<S36RazlogRazveljavitveNapotnice, XmlValueNumeric>(S36RazlogRazveljavitveNapotnice.NiDoloceno);
        }

        protected virtual string GetReasonForCancellationDescription()
        {
            return GetNodeValue(Lookup.ReasonForCancellationDescription);
        }

        /// <summary>
        /// The root node only decides whether a Pacient is built. Each field is then read by its
        /// own document-wide Lookup path, not relative to the root, and GetPatientNewborn gives
        /// false when its node is missing.
        /// </summary>
        protected virtual Pacient GetPatient()
        {
            if (NodeExists(Lookup.PatientRoot))
            {
                return new Pacient
                {
                    ZZZSId = GetPatientZzzsId(),
                    EMSO = GetPatientEmso(),
                    TipZavarovaneOsebe = GetPatientInsuranceType(),
                    Novorojencek = GetPatientNewborn(),
                    PisarnaOpombe = GetPatientcomment()
                };
            }
            return null;
        }

        protected virtual string GetPatientZzzsId()
        {
            return GetNodeValue(Lookup.PatientZzzsId);
        }

        protected virtual string GetPatientEmso()
        {
            return GetNodeValue(Lookup.PatientEmso);
        }

        protected virtual S29TipZavarovaneOsebe GetPatientInsuranceType()
        {
            return GetNodeValue(Lookup.PatientInsuranceType).GetXmlValue<S29TipZavarovaneOsebe>();
        }

        protected virtual bool GetPatientNewborn()
        {
            var text = GetNodeValue(Lookup.PatientNewborn);
            return StringToBool(text);
        }

        protected virtual string GetPatientcomment()
        {
            return GetNodeValue(Lookup.PatientComment);
        }

        /// <summary>
        /// When the paper requestor root exists, all three parts come from the paper paths;
        /// otherwise they come from the electronic paths. Both branches return a non-null
        /// Napotovalec even when every field inside is null.
        /// </summary>
        protected virtual Napotovalec GetRequestor()
        {
            if (NodeExists(Lookup.PaperRequestorRoot))
            {
                return new Napotovalec
                {
                    Zdravnik = GetPaperDoctor(),
                    Institucija = GetPaperInstitution(),
                    Vloga = GetPaperRequestorRole()
                };
            }
            return new Napotovalec
            {
                Zdravnik = GetDoctor(),
                Institucija = GetInstitution(),
                Vloga = GetRequestorRole()
            };
        }

        protected virtual S33VlogaNapotovalca GetRequestorRole()
        {
            return GetNodeValue(Lookup.RequestorDoctorType).GetGenericEnumAttrFromStringValue<S33VlogaNapotovalca, XmlValueNumeric>();
        }

        protected virtual S33VlogaNapotovalca GetPaperRequestorRole()
        {
            return GetNodeValue(Lookup.PaperRequestorDoctorType).GetGenericEnumAttrFromStringValue<S33VlogaNapotovalca, XmlValueNumeric>();
        }

        /// <summary>
        /// Always returns an Institucija; each property is null when its XPath matches nothing.
        /// </summary>
        protected virtual Institucija GetInstitution()
        {
            return new Institucija
            {
                IdBPI = GetInstitutionIdBpi(),
                SifraDejavnosti1 = GetPracticeSettingLevel1(),
                SifraDejavnosti2 = GetPracticeSettingLevel2()
            };

        }

        protected virtual string GetInstitutionIdBpi()
        {
            return GetValue(GetNode(Lookup.RequestorInstitutionIdBpi));
        }

        protected virtual string GetInstitutionName()
        {
            return null; 
        }

        protected virtual string GetPracticeSettingLevel1()
        {
            return GetValue(GetNode(Lookup.RequestorInstitutionPracticeSettingLevel1));
        }

        protected virtual string GetPracticeSettingLevel2()
        {
            return GetValue(GetNode(Lookup.RequestorInstitutionPracticeSettingLevel2));
        }

        protected virtual Institucija GetPaperInstitution()
        {
            return new Institucija
            {
                IdBPI = GetPaperInstitutionIdBpi(),
                SifraDejavnosti1 = GetPaperPracticeSettingLevel1(),
                SifraDejavnosti2 = GetPaperPracticeSettingLevel2()
            };
        }

        protected virtual string GetPaperInstitutionIdBpi()
        {
            return GetValue(GetNode(Lookup.PaperRequestorInstitutionIdBpi));
        }

        protected virtual string GetPaperInstitutionName()
        {
            return null;
        }

        protected virtual string GetPaperPracticeSettingLevel1()
        {
            return GetValue(GetNode(Lookup.PaperRequestorInstitutionPracticeSettingLevel1));
        }

        protected virtual string GetPaperPracticeSettingLevel2()
        {
            return GetValue(GetNode(Lookup.PaperRequestorInstitutionPracticeSettingLevel2));
        }

        protected virtual Zdravnik GetDoctor()
        {
            return new Zdravnik
            {
                IdBPI = GetDoctorIdBpi()
            };
        }

        protected virtual string GetDoctorIdBpi()
        {
            return GetValue(GetNode(Lookup.RequestorDoctorIdBpi));
        }

        protected virtual string GetDoctorName()
        {
            return null;
        }

        protected virtual Zdravnik GetPaperDoctor()
        {
            return new Zdravnik
            {
                IdBPI = GetPaperDoctorIdBpi()
            };
        }

        protected virtual string GetPaperDoctorIdBpi()
        {
            return GetValue(GetNode(Lookup.PaperRequestorDoctorIdBpi));
        }

        protected virtual string GetPaperDoctorName()
        {
            return null;
        }

        /// <summary>
        /// As with GetPatient, the root only gates construction and the fields use their own
        /// document-wide paths; without the root the result is null.
        /// </summary>
        protected virtual Kontakt GetPatientContact()
        {
            if (NodeExists(Lookup.PatientContactRoot))
            {
                return new Kontakt
                {
                    ZZZSId = GetPatientContactZzzsId(),
                    EMSO = GetPatientContactEmso(),
                    Vloga = GetPatientContactRole()
                };
            }
            return null;
        }

        protected virtual string GetPatientContactZzzsId()
        {
            return GetNodeValue(Lookup.PatientContactZzzsId);
        }

        protected virtual string GetPatientContactEmso()
        {
            return GetNodeValue(Lookup.PatientContactEmso);
        }

        protected virtual S21VlogaKontakta GetPatientContactRole()
        {
            return GetNodeValue(Lookup.PatientContactRole).GetGenericEnumAttrFromStringValue<S21VlogaKontakta, XmlValueNumeric>();
        }

        #endregion

        /// <summary>
        /// Scans at most the first 1000 characters, ignoring case, for the version markers, and
        /// checks v3 before v2, so text containing both returns 3. Math.Min keeps the count within
        /// the string, since IndexOf throws when the count runs past the end. For example, a
        /// 500-character text containing "REFERRAL_MZ_2_V2" returns 2, and null or text with
        /// neither marker returns 1.
        /// </summary>
        internal static int ExtractDocumentVersion(string cdaDocument)
        {
            if (cdaDocument != null && cdaDocument.IndexOf("referral_mz_2_v3", 0, Math.Min(1000, cdaDocument.Length), StringComparison.InvariantCultureIgnoreCase) >= 0)
                return 3;
            if (cdaDocument != null && cdaDocument.IndexOf("referral_mz_2_v2", 0, Math.Min(1000, cdaDocument.Length), StringComparison.InvariantCultureIgnoreCase) >= 0)
                return 2;

            return 1;
        }
    }
}
