/*
 * Parses a referral XML document once, when the object is built, and maps it onto a Napotnica
 * object tree through XPath queries. Most field getters ask the injected IDocumentLookup for an
 * XPath string and run it against the shared XmlDocument and namespace manager. They then convert
 * the node text or attribute with the small string-to-date, bool, Opcija or enum helpers.
 * GetNapotnica is the entry point: it calls the getters for the referral, patient, requestor,
 * realizator, record and contact parts, and subclasses change behaviour by overriding the virtual
 * getters. Missing nodes surface as null strings, which become null sub-objects, null or MinValue
 * dates, false flags or whatever the enum conversion yields.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using log4net;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;

namespace TALRITIX.eHealth.IK.Documents.Readers.eNarocanje
{
    /// <summary>
    /// Holds the parsed document and the lookup; concrete subclasses call one of the constructors
    /// and may override the virtual getters.
    /// </summary>
    internal abstract class XmlReaderBase
    {
        /// <summary>
        /// Assigned once in the constructor, so every XPath helper queries the same parsed tree.
        /// </summary>
        protected readonly XmlDocument xmlDocument;
        /// <summary>
        /// Bound to the document's NameTable, so XPath strings from Lookup can use only the
        /// prefixes registered in the constructor or none at all; an unregistered prefix makes the
        /// query throw an XPathException.
        /// </summary>
        protected readonly XmlNamespaceManager xmlNamespaceManager;
        protected static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stored from the three-argument constructor and null when the two-argument constructor is
        /// used.
        /// </summary>
        protected string ReferralMetadata;
        /// <summary>
        /// Source of the XPath string that almost every getter runs; each getter dereferences it,
        /// so it must be set before any getter is called.
        /// </summary>
        protected IDocumentLookup Lookup;

        /// <summary>
        /// Parses the XML immediately, so malformed input fails here with an XmlException rather
        /// than in a later getter call. Both prefixes are registered before any query runs, because
        /// XPath evaluation resolves prefixes against this manager.
        /// </summary>
        protected XmlReaderBase(string xml, string referralMetadata, IDocumentLookup lookup)
        {
            xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(xml);
            xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
            xmlNamespaceManager.AddNamespace("oe", "http://schemas.openehr.org/v1");
            xmlNamespaceManager.AddNamespace("en", "http://schemas.oceanehr.com/templates");
            ReferralMetadata = referralMetadata;
            Lookup = lookup;
        }
        protected XmlReaderBase(string xml, IDocumentLookup lookup) : this(xml, null, lookup)
        {
        }

        /// <summary>
        /// Absolute lookup followed by an attribute read; a missing node and a missing attribute
        /// both yield null, so callers cannot tell the two cases apart.
        /// </summary>
        protected string GetNodeAttributeValue(string nodePath, string attributeName)
        {
            XmlNode node = GetNode(nodePath);
            XmlAttribute attribute = GetAttribute(node, attributeName);
            return GetValue(attribute);
        }
        protected string GetNodeAttributeValue(XmlNode node, string attributeName)
        {
            XmlAttribute attribute = GetAttribute(node, attributeName);
            return GetValue(attribute);
        }        
        /// <summary>
        /// Returns InnerText, which joins the text of all descendants, so a path that selects a
        /// parent element yields the combined text of its children; null when the path matches
        /// nothing.
        /// </summary>
        protected string GetNodeValue(string nodePath)
        {
            XmlNode node = GetNode(nodePath);
            return GetValue(node);
        }
        /// <summary>
        /// SelectSingleNode returns the first match in document order, so a path matching several
        /// elements quietly uses the first one.
        /// </summary>
        protected XmlNode GetNode(string xpath)
        {
            if (xmlDocument != null)
                return xmlDocument.SelectSingleNode(xpath, xmlNamespaceManager);
            return null;
        }
        /// <summary>
        /// Relative paths are evaluated against the given node, which lets the doctor, institution
        /// and phone getters read children of one subtree; a path starting with a slash still
        /// searches from the document root.
        /// </summary>
        protected XmlNode GetNode(XmlNode node, string xpath)
        {
            if (node != null)
                return node.SelectSingleNode(xpath, xmlNamespaceManager);
            return null;
        }
        /// <summary>
        /// Scans the list in order and returns the first value attribute that begins with the
        /// prefix, skipping nodes without the attribute. For values "A1", "B2" and "B3" and the
        /// prefix "B", the result is "B2". StartsWith with a string argument compares using the
        /// current culture.
        /// </summary>
        protected string GetNodeValueStartsWith(XmlNodeList nodeList, string startsWith)
        {
            if (nodeList == null)
                return null;
            foreach (XmlNode childNode in nodeList)
            {
                string value = GetNodeAttributeValue(childNode, "value");
                if (value != null && value.StartsWith(startsWith))
                    return value;
            }
            return null;
        }
        /// <summary>
        /// SelectNodes gives an empty list, not null, when the path matches nothing, so callers
        /// still need a Count check.
        /// </summary>
        protected XmlNodeList GetNodes(string xpath)
        {
            if (xmlDocument != null)
                return xmlDocument.SelectNodes(xpath, xmlNamespaceManager);
            return null;
        }
        protected XmlNodeList GetNodes(XmlNode rootNode, string xpath)
        {
            if (rootNode != null)
                return rootNode.SelectNodes(xpath, xmlNamespaceManager);
            return null;
        }
        /// <summary>
        /// Attributes is null for node types such as text nodes, hence the second check; the
        /// indexer returns null when the attribute is absent.
        /// </summary>
        protected XmlAttribute GetAttribute(XmlNode node, string attributeName)
        {
            if (node == null || node.Attributes == null)
                return null;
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
        /// <summary>
        /// Chooses a parse by length: 10 characters use the date-only pattern, and 19 use the
        /// date-and-time pattern without a zone. Anything else goes to XmlConvert with
        /// RoundtripKind, which accepts zone offsets and fractional seconds and keeps the Kind.
        /// Null gives DateTime.MinValue. An empty string falls through to XmlConvert and throws
        /// FormatException, which is why the nullable date getters test IsNullOrEmpty first. A
        /// 10-character string that does not fit the pattern throws FormatException from
        /// ParseExact.
        /// </summary>
        protected DateTime StringToDate(string dateString)
        {
            DateTime retVal = DateTime.MinValue;

            if (dateString != null)
            {
                if (dateString.Length == 10)    //yyyy-MM-dd
                {
                    retVal = DateTime.ParseExact(dateString, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                else if (dateString.Length == 19)    //yyyy-MM-ddTHH:mm:ss
                {
                    retVal = DateTime.ParseExact(dateString, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                }
                else
                {
                    retVal = XmlConvert.ToDateTime(dateString, XmlDateTimeSerializationMode.RoundtripKind);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Only "D", "true" and "True" count as true; the match is exact, so "TRUE", "1" or " true"
        /// give false, as do null and empty.
        /// </summary>
        protected bool StringToBool(string boolString)
        {
            if (String.IsNullOrEmpty(boolString))
                return false;
            return boolString == "D" || boolString == "true" || boolString == "True";
        }
        /// <summary>
        /// Uses the same truth set as StringToBool, but null or empty gives null, so an absent
        /// value stays distinct from an explicit false.
        /// </summary>
        protected Boolean? StringToNullableBool(string boolString)
        {
            if (String.IsNullOrEmpty(boolString))
                return null;
            return boolString == "D" || boolString == "true" || boolString == "True";
        }
        /// <summary>
        /// Three-way version: null or empty gives Nedoloceno, a value in the truth set gives Da,
        /// and any other text, including "false", gives Ne.
        /// </summary>
        protected Opcija StringToOpcija(string boolString)
        {
            if (String.IsNullOrEmpty(boolString))
                return Opcija.Nedoloceno;
            return boolString == "D" || boolString == "true" || boolString == "True" ? Opcija.Da : Opcija.Ne;
        }
        /// <summary>
        /// Null, empty and unparsable text all give 0, so "12a" and a real "0" return the same
        /// value; int.TryParse here uses the current culture.
        /// </summary>
        protected int StringToInt(string intString)
        {
            int intVal;
            if (String.IsNullOrEmpty(intString) || !int.TryParse(intString, out intVal))
                return default(int);
            return intVal;
        }
        /// <summary>
        /// Enum.IsDefined with a string checks member names only and is case-sensitive. A numeric
        /// string such as "2", or a name in other casing, therefore returns defaultValue instead of
        /// reaching Enum.Parse. IsDefined throws ArgumentException if TEnum is not an enum type.
        /// </summary>
        internal static TEnum ToEnum<TEnum>(string strEnumValue, TEnum defaultValue)
        {
            if ((!string.IsNullOrEmpty(strEnumValue)) && Enum.IsDefined(typeof(TEnum), strEnumValue))
                return (TEnum)Enum.Parse(typeof(TEnum), strEnumValue);
            return defaultValue;
        }


        /// <summary>
        /// Each initializer runs its own XPath query from the document root, in source order, and
        /// no getter uses another's result. Patient and contact come back null when their roots are
        /// missing, while the requestor, realizator and record objects are always created.
        /// </summary>
        public virtual Napotnica GetNapotnica()
        {
            return new Napotnica
            {
                Id = GetDocumentId(),
                DatumDokumenta = GetDocumentDate(),
                DatumPoskodbe = GetInjuryDate(),
                PoskodbaSifraZavarovalca = GetInjuryEmployer(),
                PrejsnjaEnolicnaIdentifikacija = GetDocumentPreviousId(),
                Kartoteka = GetKartoteka(),
                Nujnost = GetNujnost(),
                RazlogObravnave = GetRazlogObravnave(),
                SifraStoritve = GetMedicalProcedureCode(),
                StranStoritve = GetMedicalProcedureSide(),
                Status = GetStatus(),
                Medij = GetMediaType(),
                TipVeljavnosti = GetValidityType(),
                Veljavnost = GetValidity(),
                ZahtevaniDatumTermina = GetAppointmentRequestedDate(),
                DatumTermina = GetAppointmentDate(),
                Pacient = GetPatient(),
                Napotovalec = GetRequestor(),
                Izvajalec = GetRealizator(),
                Kontakt = GetPatientContact(),
                RazlogNapotitve = GetReferralReason(),
                SifraRazlogaNapotitve = GetReferralReasonCode(),
                ObsegObravnava = GetScopeTreatment(),
                ObsegPreiskava = GetScopeExamination(),
                ObsegSpecialist = GetScopeSpecialist(),
                PrednostNosecnost = GetPrecedencePregnancy(),
                PrednostDojenje = GetPrecedenceNursing(),
                PrednostNezmoznost = GetPrecedenceInability(),
                PrednostPreventiva = GetPrecedencePrevention(),
                DatumHospitalizacije = GetAdmittanceDate(),
                DatumNastanka = GetCreationDate(),
                InternaIdentifikacija = GetInternalIdentifier(),
                RazlogRazveljavitveSifra = GetReasonForCancellationCode(),
                RazlogRazveljavitve = GetReasonForCancellation()                             
            };
        }

        /// <summary>
        /// Public, so code outside the reader hierarchy can read the identifier without building
        /// the whole referral.
        /// </summary>
        public string GetDocumentId()
        {
            return GetNodeValue(Lookup.DocumentId);
        }
        protected string GetDocumentPreviousId()
        {
            return GetNodeValue(Lookup.DocumentPreviousId);
        }

        /// <summary>
        /// Unlike the nullable date getters, this passes the value straight to StringToDate, so an
        /// absent node yields DateTime.MinValue and an empty element throws FormatException.
        /// </summary>
        protected DateTime GetDocumentDate()
        {
            string node = GetNodeValue(Lookup.DocumentDate);
            return StringToDate(node);
        }
        /// <summary>
        /// Null or empty text yields a null wrapper, so a missing date stays null rather than
        /// MinValue; otherwise Vrednost holds the parsed value.
        /// </summary>
        protected virtual NullableDateTime GetAdmittanceDate()
        {
            string node = GetNodeValue(Lookup.AdmittanceDate);
            return string.IsNullOrEmpty(node) ? null : new NullableDateTime { Vrednost = StringToDate(node) };
        }
        protected virtual NullableDateTime GetCreationDate()
        {
            string node = GetNodeValue(Lookup.CreationDate);
            return string.IsNullOrEmpty(node) ? null : new NullableDateTime { Vrednost = StringToDate(node) };
        }
        protected NullableDateTime GetInjuryDate()
        {
            string node = GetNodeValue(Lookup.InjuryDate);
            return string.IsNullOrEmpty(node)
                ? null
                : new NullableDateTime { Vrednost = StringToDate(node) };
        }
        protected string GetInjuryEmployer()
        {
            return GetNodeValue(Lookup.InjuryEmployer);
        }

        /// <summary>
        /// The enum conversion is left to GetXmlValue, which receives null when the node is
        /// missing.
        /// </summary>
        protected S22StopnjaNujnosti GetNujnost()
        {
            return GetNodeValue(Lookup.Urgency).GetXmlValue<S22StopnjaNujnosti>();
        }
        protected S14RazlogObravnave GetRazlogObravnave()
        {
            return GetNodeValue(Lookup.ReasonOfTreatment).GetXmlValue<S14RazlogObravnave>();
        }
        protected string GetReferralReason()
        {
            return GetNodeValue(Lookup.ReferralReason);
        }
        protected string GetReferralReasonCode()
        {
            return GetNodeValue(Lookup.ReferralReasonCode);
        }
        protected string GetMedicalProcedureCode()
        {
            return GetNodeValue(Lookup.MedicalProcedureCode);
        }
        protected S28StranStoritve GetMedicalProcedureSide()
        {
            return GetNodeValue(Lookup.MedicalProcedureSide).GetXmlValue<S28StranStoritve>();
        }
        protected virtual S26StatusNapotnice GetStatus()
        {
            return GetNodeValue(Lookup.ReferralStatusCode).GetXmlValue<S26StatusNapotnice>();
        }
        protected S27Medij GetMediaType()
        {
            return GetNodeValue(Lookup.ReferralMediaType).GetXmlValue<S27Medij>();
        }
        protected S31VeljavnostNapotnice GetValidityType()
        {
            return GetNodeValue(Lookup.ValidityType).GetXmlValue<S31VeljavnostNapotnice>();
        }
        /// <summary>
        /// Returned as raw text, unlike the other date fields, so no format check happens here.
        /// </summary>
        protected string GetValidity()
        {
            return GetNodeValue(Lookup.ValidityDate);
        }

        protected virtual NullableDateTime GetAppointmentRequestedDate()
        {
            string node = GetNodeValue(Lookup.AppointmentRequestedDate);
            return string.IsNullOrEmpty(node) ? null : new NullableDateTime { Vrednost = StringToDate(node) };
        }
        protected virtual NullableDateTime GetAppointmentDate()
        {
            string node = GetNodeValue(Lookup.AppointmentDate);
            return string.IsNullOrEmpty(node) ? null : new NullableDateTime { Vrednost = StringToDate(node) };
        }
        /// <summary>
        /// StringToBool makes a missing scope node read as false.
        /// </summary>
        protected bool GetScopeTreatment()
        {
            string node = GetNodeValue(Lookup.ScopeTreatment);
            return StringToBool(node);
        }
        protected bool GetScopeExamination()
        {
            string node = GetNodeValue(Lookup.ScopeExamination);
            return StringToBool(node);
        }
        protected bool GetScopeSpecialist()
        {
            string node = GetNodeValue(Lookup.ScopeSpecialist);
            return StringToBool(node);
        }
        protected string GetInternalIdentifier()
        {
            return GetNodeValue(Lookup.InternalIdentifier);
        }

        /// <summary>
        /// The four precedence getters return Opcija, so a missing node gives Nedoloceno instead of
        /// a forced false; they are virtual so a subclass can replace how each is read.
        /// </summary>
        protected virtual Opcija GetPrecedenceNursing()
        {
            string node = GetNodeValue(Lookup.PrecedenceNursing);
            return StringToOpcija(node);
        }
        protected virtual Opcija GetPrecedenceInability()
        {
            string node = GetNodeValue(Lookup.PrecedenceInability);
            return StringToOpcija(node);
        }
        protected virtual Opcija GetPrecedencePrevention()
        {
            string node = GetNodeValue(Lookup.PrecedencePrevention);
            return StringToOpcija(node);
        }
        protected virtual Opcija GetPrecedencePregnancy()
        {
            string node = GetNodeValue(Lookup.PrecedencePregnancy);
            return StringToOpcija(node);
        }

        /// <summary>
        /// PatientRoot only decides whether a Pacient is created; every field is still read by its
        /// own absolute path, not relative to that root. Naslov comes from the contact address
        /// paths, so the patient and the contact each get a separate Naslov built from the same
        /// nodes.
        /// </summary>
        protected Pacient GetPatient()
        {
            if (NodeExists(Lookup.PatientRoot))
                return new Pacient
                {
                    EMSO = GetPatientId(),
                    DrugiId = GetPatientInternalIdentifier(),
                    Ime = GetPatientName(),
                    Priimek = GetPatientLastname(),
                    DatumRojstva = GetPatientBirthTime(),
                    Spol = GetPatientGender(),
                    TipZavarovaneOsebe = GetPatientInsuranceType(),
                    ZZZSId = GetPatientPZZIsuranceNumber(),
                    Naslov = GetPatientContactAddress(),
                    Novorojencek = GetPatientNewborn()
                };
            return null;
        }

        private string GetPatientInternalIdentifier()
        {
            return GetNodeValue(Lookup.PatientInternalId);
        }
        protected string GetPatientZZZSId()
        {
            return null;
        }
        private string GetPatientPZZIsuranceNumber()
        {
            return GetNodeValue(Lookup.PatientPZZInsuranceNumber);
        }
        protected S29TipZavarovaneOsebe GetPatientInsuranceType()
        {
            return GetNodeValue(Lookup.PatientInsuranceType).GetXmlValue<S29TipZavarovaneOsebe>();
        }
        protected string GetPatientId()
        {
            return GetNodeValue(Lookup.PatientId);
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
        /// An absent birth date becomes DateTime.MinValue, because DatumRojstva is not nullable
        /// here.
        /// </summary>
        protected DateTime GetPatientBirthTime()
        {
            string str = GetNodeValue(Lookup.PatientBirthTime);
            return StringToDate(str);
        }
        protected string GetPatientTelephone()
        {
            return null;
        }
        protected string GetPatientEmail()
        {
            return null;
        }
        protected S08Spol GetPatientGender()
        {
            return GetNodeValue(Lookup.PatientGender).GetXmlValue<S08Spol>();
        }
        /// <summary>
        /// Virtual with a false default, so Novorojencek is false unless a subclass overrides it.
        /// </summary>
        protected virtual bool GetPatientNewborn()
        {
            return false;
        }

        /// <summary>
        /// Always returns a Napotovalec, even when neither root exists. In that case Zdravnik and
        /// Institucija are null and JavnaMreza is false, because GetNode with a null parent returns
        /// null and StringToBool maps that to false. The institution root is queried twice, once
        /// for the institution and once for the public-network flag.
        /// </summary>
        protected Napotovalec GetRequestor()
        {
            return new Napotovalec
            {
                Zdravnik = GetHealthcareProfessional<Zdravnik>(GetNode(Lookup.DoctorRoot)),
                Institucija = GetInstitution(GetNode(Lookup.InstitutionRoot)),
                JavnaMreza = GetPublicHealthcare(GetNode(Lookup.InstitutionRoot)),
                VrstaNapotitve = GetRequestorReferralType(),
                Vloga = GetRequestorRole()
            };
        }

        protected virtual S32VrstaNapotitve GetRequestorReferralType()
        {
            return GetNodeValue(Lookup.RequestorReferralType).GetXmlValue<S32VrstaNapotitve>();
        }
        protected S33VlogaNapotovalca GetRequestorRole()
        {
            return GetNodeValue(Lookup.RequestorRole).GetXmlValue<S33VlogaNapotovalca>();
        }
        /// <summary>
        /// Mirrors GetRequestor with the realizator roots but sets no role; virtual so a subclass
        /// can build the whole Izvajalec differently.
        /// </summary>
        protected virtual Izvajalec GetRealizator()
        {
            return new Izvajalec
            {
                Zdravnik = GetHealthcareProfessional<Zdravnik>(GetNode(Lookup.RealizatorDoctorRoot)),
                Institucija = GetInstitution(GetNode(Lookup.RealizatorInstitutionRoot)),
                JavnaMreza = GetPublicHealthcare(GetNode(Lookup.RealizatorInstitutionRoot)),
                VrstaNapotitve = GetRealizatorReferralType()
            };
        }
        protected virtual S32VrstaNapotitve GetRealizatorReferralType()
        {
            return GetNodeValue(Lookup.RealizatorReferralType).GetXmlValue<S32VrstaNapotitve>();
        }

        /// <summary>
        /// Reads the id, name and surname relative to the given node. Activator.CreateInstance
        /// needs a public parameterless constructor, which the constraint does not require, so a
        /// type without one fails at run time with MissingMethodException. Email comes from the
        /// virtual GetDoctorEmail, which returns null by default.
        /// </summary>
        protected TZdravstveniDelavec GetHealthcareProfessional<TZdravstveniDelavec>(XmlNode node) where TZdravstveniDelavec : ZdravstveniDelavec
        {
            if (node == null)
                return null;
            TZdravstveniDelavec result = Activator.CreateInstance(typeof (TZdravstveniDelavec)) as TZdravstveniDelavec;
            result.IdBPI = GetDoctorId(node);
            result.Ime = GetDoctorName(node);
            result.Priimek = GetDoctorLastname(node);
            result.Email = GetDoctorEmail(node);
            return result;
        }

        protected string GetDoctorId(XmlNode node)
        {
            return GetValue(GetNode(node, this.Lookup.DoctorId));
        }
        protected string GetDoctorName(XmlNode node)
        {
            return GetValue(GetNode(node, this.Lookup.DoctorName));
        }
        protected string GetDoctorLastname(XmlNode node)
        {
            return GetValue(GetNode(node, this.Lookup.DoctorLastname));
        }
        protected virtual string GetDoctorEmail(XmlNode node)
        {
            return null;
        }

        /// <summary>
        /// Returns null for a missing root, and child values are read relative to the node. Naslov
        /// is set only when the region differs from the enum's default value; otherwise it keeps
        /// whatever Institucija itself initialises.
        /// </summary>
        protected Institucija GetInstitution(XmlNode node)
        {
            if (node == null)
                return null;

            Institucija result = new Institucija
            {
                IdBPI = GetInstitutionId(node),
                Naziv = GetInstitutionName(node),
                SifraDejavnosti1 = GetDepartmentId1(node),
                SifraDejavnosti2 = GetDepartmentId2(node)
            };

            S34Regija region = GetInstitutionRegion(node);
            if (region != default(S34Regija))
            {
                result.Naslov = new Naslov { Regija = region };
            }

            return result;
        }

        /// <summary>
        /// A missing region node gives S34Regija.Null without calling GetXmlValue; an empty element
        /// still goes through the conversion.
        /// </summary>
        private S34Regija GetInstitutionRegion(XmlNode node)
        {
            string regionString = GetValue(GetNode(node, this.Lookup.InstitutionRegion));
            return regionString != null ? regionString.GetXmlValue<S34Regija>() : S34Regija.Null;
        }
        protected string GetDepartmentId2(XmlNode node)
        {
            return GetValue(GetNode(node, this.Lookup.InstitutionDepartmentId2));
        }
        protected string GetDepartmentId1(XmlNode node)
        {
            return GetValue(GetNode(node, this.Lookup.InstitutionDepartmentId1));
        }
        protected bool GetPublicHealthcare(XmlNode node)
        {
            string publicHealthcare = GetValue(GetNode(node, this.Lookup.InstitutionPublicHealthcare));
            return StringToBool(publicHealthcare);
        }
        protected string GetInstitutionId(XmlNode node)
        {
            return GetValue(GetNode(node, this.Lookup.InstitutionId));
        }
        protected string GetInstitutionName(XmlNode node)
        {
            return GetValue(GetNode(node, this.Lookup.InstitutionName));
        }

        /// <summary>
        /// Each record section is plain text from a single XPath query, so any markup inside a
        /// section is flattened by InnerText; missing sections come back as null.
        /// </summary>
        protected virtual Kartoteka GetKartoteka()
        {
            return new Kartoteka
            {
                Alergije = GetAllergies(),
                Cepljenja = GetImmunizations(),
                DruzinskaAnamneza = GetFamilyHistory(),
                OdnosneStudije = GetRelevantStudies(),
                Operacije = GetSurgeries(),
                DruzbenoOzadje = GetSocialHistory(),
                TelesniPregled = GetPhysicalExam(),
                Tezave = GetActiveProblems(),
                VitalniZnaki = GetVitalSigns(),
                Zdravila = GetMedication(),
                PotekZdravljenja = GetIllnessHistory(),
                ZgodovinaPreteklihBolezni = GetPastIllnessHistory(),
                PredlogZdravljenja = GetPlanOfCare(),
                PodrobnaNavodila = GetAdvanceDirectives(),
                PregledOdzivov = GetPertinentReviewOfSystems()
            };
        }
        protected string GetPertinentReviewOfSystems()
        {
            return GetNodeValue(Lookup.PertinentReviewOfSystems);
        }
        protected string GetAdvanceDirectives()
        {
            return GetNodeValue(Lookup.AdvanceDirectives);
        }
        protected string GetPlanOfCare()
        {
            return GetNodeValue(Lookup.PlanOfCare);
        }
        protected string GetPastIllnessHistory()
        {
            return GetNodeValue(Lookup.PastIllnessHistory);
        }
        protected string GetIllnessHistory()
        {
            return GetNodeValue(Lookup.IllnessHistory);
        }
        protected string GetMedication()
        {
            return GetNodeValue(Lookup.MedicationList);
        }
        protected string GetVitalSigns()
        {
            return GetNodeValue(Lookup.VitalSigns);
        }
        protected string GetActiveProblems()
        {
            return GetNodeValue(Lookup.ActiveProblems);
        }
        protected string GetPhysicalExam()
        {
            return GetNodeValue(Lookup.PhysicalExam);
        }
        protected string GetSocialHistory()
        {
            return GetNodeValue(Lookup.SocialHistory);
        }
        protected string GetSurgeries()
        {
            return GetNodeValue(Lookup.Surgeries);
        }
        protected string GetRelevantStudies()
        {
            return GetNodeValue(Lookup.RelevantStudies);
        }
        protected string GetFamilyHistory()
        {
            return GetNodeValue(Lookup.FamilyHistory);
        }
        protected string GetImmunizations()
        {
            return GetNodeValue(Lookup.Immunizations);
        }
        protected string GetAllergies()
        {
            return GetNodeValue(Lookup.Allergies);
        }

        /// <summary>
        /// As in GetPatient, the root check only decides whether a Kontakt is created; each field
        /// is read from its own absolute path.
        /// </summary>
        protected Kontakt GetPatientContact()
        {
            if (NodeExists(Lookup.PatientContactRoot))
                return new Kontakt
                {
                    Ime = GetPatientContactName(),
                    Priimek = GetPatientContactLastname(),
                    Vloga = GetPatientContactRole(),
                    TelefonskeStevilke = GetPatientContactPhoneNumbers(),
                    Email = GetPatientContactEMail(),
                    Naslov = GetPatientContactAddress()
                };
            return null;
        }

        /// <summary>
        /// Returns null, not an empty array, when the telecom path matches nothing. The counter
        /// starts at 1 and rises once per node in document order, so the third telecom node
        /// receives index 3 for its path placeholders.
        /// </summary>
        private TelefonskaStevilka[] GetPatientContactPhoneNumbers()
        {
            XmlNodeList telecomNodes = GetNodes(Lookup.PatientContactTelecoms);
            if (telecomNodes == null || telecomNodes.Count == 0)
                return null;
            var tmpTelephones = new System.Collections.Generic.List<TelefonskaStevilka>();
            int i = 1;
            foreach (XmlNode telephoneNode in telecomNodes)
            {
                tmpTelephones.Add(GetPatientContactPhoneNumber(telephoneNode, i++));
            }
            return tmpTelephones.ToArray();
        }
        /// <summary>
        /// Each part is read relative to its telecom node, with the index filled into the lookup
        /// path.
        /// </summary>
        private TelefonskaStevilka GetPatientContactPhoneNumber(XmlNode telephoneNode, int index)
        {
            return new TelefonskaStevilka
            {
                Stevilka = GetPatientContactPhone(telephoneNode, index),
                SifraDrzave = GetPatientContactPhoneCountryCode(telephoneNode, index),
                TipTelefona = GetPatientContactPhoneType(telephoneNode, index)
            };
        }
        protected S21VlogaKontakta GetPatientContactRole()
        {
            return GetNodeValue(Lookup.PatientContactRole).GetXmlValue<S21VlogaKontakta>();
        }
        /// <summary>
        /// The phone lookup paths are composite format strings: the index replaces a {0}
        /// placeholder, and any literal brace in the path must be doubled or string.Format throws.
        /// A missing type node passes an empty string, not null, to GetXmlValue.
        /// </summary>
        protected S24TipTelefona GetPatientContactPhoneType(XmlNode node, int index)
        {
            return (GetValue(GetNode(node, string.Format(Lookup.PatientContactPhoneType, index.ToString()))) ?? string.Empty).GetXmlValue<S24TipTelefona>();
        }
        protected string GetPatientContactPhoneCountryCode(XmlNode node, int index)
        {
            return GetValue(GetNode(node, string.Format(Lookup.PatientContactPhoneCountryCode, index.ToString())));
        }
        protected string GetPatientContactPhone(XmlNode node, int index)
        {
            return GetValue(GetNode(node, string.Format(Lookup.PatientContactPhone, index.ToString())));
        }
        protected string GetPatientContactEMail()
        {
            return GetNodeValue(Lookup.PatientContactEMail);
        }
        /// <summary>
        /// Used by both GetPatient and GetPatientContact, and each call builds a fresh Naslov;
        /// Drzava and Posta are null when their own roots are absent.
        /// </summary>
        protected Naslov GetPatientContactAddress()
        {
            if (NodeExists(Lookup.PatientContactAddressRoot))
                return new Naslov
                {
                    TipNaslova = GetPatientContactAddressType(),
                    HisnaStevilka = GetPatientContactAddressHouseNumber(),
                    Ulica = GetPatientContactAddressStreet(),
                    NazivObcine = GetPatientContactAddressDistrictName(),
                    SifraObcine = GetPatientContactAddressDistrictCode(),
                    Posta = GetPatientContactAddressPost(),
                    Drzava = GetPatientContactAddressCountry(),
                    Regija = GetPatientContactRegion()
                };
            return null;
        }

        /// <summary>
        /// A missing region gives S34Regija.Null, the same rule as GetInstitutionRegion.
        /// </summary>
        private S34Regija GetPatientContactRegion()
        {
            string regionString = GetNodeValue(Lookup.PatientContactAddressRegion);

            return regionString != null ? regionString.GetXmlValue<S34Regija>() : S34Regija.Null;
        }
        private Drzava GetPatientContactAddressCountry()
        {
            if (NodeExists(Lookup.PatientContactAddressCountryRoot))
                return new Drzava
                {
                    Naziv = GetPatientContactAddressCountryName(),
                    Sifra = GetPatientContactAddressCountryCode()
                };
            return null;
        }
        protected string GetPatientContactAddressCountryCode()
        {
            return GetNodeValue(Lookup.PatientContactAddressCountryCode);
        }
        protected string GetPatientContactAddressCountryName()
        {
            return GetNodeValue(Lookup.PatientContactAddressCountryName);
        }
        protected Posta GetPatientContactAddressPost()
        {
            if (NodeExists(Lookup.PatientContactAddressPostRoot))
                return new Posta
                {
                    Naziv = GetPatientContactAddressPostName(),
                    Sifra = GetPatientContactAddressPostCode()
                };
            return null;
        }
        protected string GetPatientContactAddressPostCode()
        {
            return GetNodeValue(Lookup.PatientContactAddressPostCode);
        }
        protected string GetPatientContactAddressPostName()
        {
            return GetNodeValue(Lookup.PatientContactAddressPostName);
        }
        protected string GetPatientContactAddressDistrictName()
        {
            return GetNodeValue(Lookup.PatientContactAddressDistrictName);
        }
        protected string GetPatientContactAddressDistrictCode()
        {
            return GetNodeValue(Lookup.PatientContactAddressDistrictCode);
        }
        protected S25TipNaslova GetPatientContactAddressType()
        {
            return GetNodeValue(Lookup.PatientContactAddressType).GetXmlValue<S25TipNaslova>();
        }
        protected string GetPatientContactAddressHouseNumber()
        {
            return GetNodeValue(Lookup.PatientContactAddressHouseNumber);
        }
        protected string GetPatientContactAddressStreet()
        {
            return GetNodeValue(Lookup.PatientContactAddressStreet);
        }
        protected string GetPatientContactName()
        {
            return GetNodeValue(Lookup.PatientContactName);
        }
        protected string GetPatientContactLastname()
        {
            return GetNodeValue(Lookup.PatientContactLastname);
        }
        
        /// <summary>
        /// Searches only the first 1000 characters, or the whole string if it is shorter, for the
        /// version markers, ignoring case. A marker that does not lie wholly inside that range is
        /// not found. The v3 marker is tested first, so text holding both markers returns 3; null
        /// or text with neither returns 1. For a 400-character document containing only the v2
        /// marker, searchLength is 400 and the result is 2.
        /// </summary>
        internal static int ExtractDocumentVersion(string cdaDocument)
        {
            int searchLength = cdaDocument != null ? Math.Min(1000, cdaDocument.Length) : 0;

            if (cdaDocument != null && cdaDocument.IndexOf("referral_mz_2_v3", 0, searchLength, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return 3;
            }

            if ((cdaDocument != null) && cdaDocument.IndexOf("referral_mz_2_v2", 0, searchLength, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return 2;
            }

            return 1;
        }
        /// <summary>
        /// Constant, so every reader built on this class reports the referral document type.
        /// </summary>
        internal S01TipDokumenta GetTipDokumenta()
        {
            return S01TipDokumenta.Napotnica;
        }

        /// <summary>
        /// Virtual defaults: no cancellation code, and an empty rather than null reason text in the
        /// method below, until a subclass overrides them.
        /// </summary>
        internal virtual S36RazlogRazveljavitveNapotnice GetReasonForCancellationCode()
        {
            return S36RazlogRazveljavitveNapotnice.NiDoloceno;
        }

        internal virtual string GetReasonForCancellation()
        {
            return string.Empty;
        }
    }
}
