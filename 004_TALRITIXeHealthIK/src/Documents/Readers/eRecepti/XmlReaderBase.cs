/*
 * Reads HL7 v3 prescription XML in the urn:hl7-org:v3 namespace into the domain model, either a
 * prescription package (PaketReceptov) or a dispense record (IzdajaZdravila). The constructor
 * parses the XML once and registers the hl7 prefix. Every later read goes through small helpers
 * (GetNode, GetNodes, GetAttribute, GetValue) that return null instead of throwing when a node or
 * attribute is missing, and through converters that map strings to dates, booleans, ints and enums
 * with fallback defaults. All XPath strings come from the IDocumentLookup, so the lookup sets the
 * layout and this class fixes the mapping to model fields. The top-level builders read patient,
 * professional and institution from document-level paths, then read each medicine node with paths
 * relative to it, copy the insurance values found there onto the patient, and join optional
 * metadata to each medicine by its Id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using log4net;
using TALRITIX.eHealth.IK.Documents.eRecepti;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.QueryService;
using Naslov = TALRITIX.eHealth.IK.Model.EHealthBase.Naslov;


namespace TALRITIX.eHealth.IK.Documents.Readers.eRecepti
{
  /// <summary>
  /// Abstract, so it is only used through a derived reader; each instance holds one parsed document
  /// and answers every query against it, so a reader is bound to a single XML string.
  /// </summary>
  internal abstract class XmlReaderBase
  {
    /// <summary>
    /// One static logger for the whole hierarchy: GetCurrentMethod runs in this class's static
    /// initializer, so the logger is named after XmlReaderBase even when a derived reader logs
    /// through it.
    /// </summary>
    protected static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Parsed once in the constructor and only read afterwards; every path-based helper queries
    /// this document.
    /// </summary>
    protected readonly XmlDocument xmlDocument;
    /// <summary>
    /// Maps the hl7 prefix to urn:hl7-org:v3 so that Lookup paths written with hl7: match elements
    /// in that default namespace; XPath 1.0 has no default namespace, so an unprefixed step would
    /// only match elements in no namespace.
    /// </summary>
    protected readonly XmlNamespaceManager xmlNamespaceManager;
    /// <summary>
    /// Source of every XPath string used below; document-level paths are evaluated from the
    /// document root, item-level ones relative to a medicine or professional node.
    /// </summary>
    protected IDocumentLookup Lookup;
    /// <summary>
    /// Optional: null when the two-argument constructor is used, in which case
    /// GetDynamicDataForPrescription returns null for every item.
    /// </summary>
    protected MetadataType[] PrescriptionMetadata;

    protected XmlReaderBase(string xml, MetadataType[] prescriptionMetadata, IDocumentLookup lookup)
    {
      xmlDocument = new XmlDocument();
      // LoadXml throws XmlException on malformed input, so a reader is never built over a partly
      // parsed document.
      xmlDocument.LoadXml(xml);
      // The manager is built on the document's NameTable so prefix resolution uses the same
      // atomized names as the loaded nodes.
      xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
      xmlNamespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");

      PrescriptionMetadata = prescriptionMetadata;
      Lookup = lookup;
    }

    /// <summary>
    /// Chains to the main constructor with null metadata, for callers that need only the document
    /// content and no per-prescription status data.
    /// </summary>
    protected XmlReaderBase(string xml, IDocumentLookup lookup)
      : this(xml, null, lookup)
    {
    }

    #region "Common"
    /// <summary>
    /// Selects all telecom nodes at an absolute path, takes the first whose value attribute starts
    /// with the prefix, and strips the prefix. Example: values "eMail: ..." and "Tel: 123" with
    /// prefix "Tel: " give "123". Replace removes every occurrence of the prefix, not only the
    /// leading one. Returns null when no entry matches.
    /// </summary>
    protected string GetTelecom(string xpath, string startsWith)
    {
      XmlNodeList telecomList = GetNodes(xpath);
      var telecom = GetNodeValueStartsWith(telecomList, startsWith);
      if (telecom != null)
      {
        return telecom.Replace(startsWith, string.Empty);
      }
      return null;
    }

    /// <summary>
    /// Same as the overload above, but xpath is evaluated relative to rootNode, so a professional's
    /// telecom is taken from under that professional's node; a null rootNode yields null.
    /// </summary>
    protected string GetTelecom(XmlNode rootNode, string xpath, string startsWith)
    {
      XmlNodeList telecomList = GetNodes(rootNode, xpath);
      var telecom = GetNodeValueStartsWith(telecomList, startsWith);
      if (telecom != null)
      {
        return telecom.Replace(startsWith, string.Empty);
      }
      return null;
    }

    /// <summary>
    /// Chains an absolute lookup, the attribute fetch and the value read; a missing node or
    /// attribute at any step yields null rather than an exception.
    /// </summary>
    protected string GetNodeAttributeValue(string nodePath, string attributeName)
    {
      XmlNode node = GetNode(nodePath);
      XmlAttribute attribute = GetAttribute(node, attributeName);
      return GetValue(attribute);
    }


    /// <summary>
    /// Node-based variant; a null node or an absent attribute gives null.
    /// </summary>
    protected string GetNodeAttributeValue(XmlNode node, string attributeName)
    {
      XmlAttribute attribute = GetAttribute(node, attributeName);
      return GetValue(attribute);
    }

    /// <summary>
    /// Returns the node's InnerText, which joins all descendant text, or null when the path matches
    /// nothing.
    /// </summary>
    protected string GetNodeValue(string nodePath)
    {
      XmlNode node = GetNode(nodePath);
      return GetValue(node);
    }

    /// <summary>
    /// Returns the first match in document order, or null when nothing matches.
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
    /// Relative variant: xpath is evaluated with node as the context, so Lookup paths used here
    /// must be written relative to it; a null context yields null.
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
    /// Scans in document order and returns the whole value attribute of the first node whose value
    /// begins with startsWith; nodes without a value attribute are skipped. StartsWith with one
    /// string argument uses the current culture's comparison.
    /// </summary>
    protected string GetNodeValueStartsWith(XmlNodeList nodeList, string startsWith)
    {
      if (nodeList == null)
      {
        return null;
      }

      foreach (XmlNode item in nodeList)
      {
        var value = GetNodeAttributeValue(item, "value");
        if (value != null && value.StartsWith(startsWith))
        {
          return value;
        }
      }
      return null;
    }

    /// <summary>
    /// SelectNodes yields an empty list, not null, when nothing matches, so callers that iterate
    /// the result see zero items; null comes only from the document guard.
    /// </summary>
    protected XmlNodeList GetNodes(string xpath)
    {
      if (xmlDocument != null)
      {
        return xmlDocument.SelectNodes(xpath, xmlNamespaceManager);
      }
      return null;
    }

    /// <summary>
    /// Relative variant of GetNodes; a null root yields null, while no match yields an empty list.
    /// </summary>
    protected XmlNodeList GetNodes(XmlNode rootNode, string xpath)
    {
      if (rootNode != null)
      {
        return rootNode.SelectNodes(xpath, xmlNamespaceManager);
      }
      return null;
    }

    /// <summary>
    /// Attributes is null for node types that cannot carry attributes, such as text nodes, which is
    /// why both are checked; the lookup by name is case-sensitive.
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

    protected string GetValue(XmlNode node)
    {
      if (node != null)
      {
        return node.InnerText;
      }
      return null;
    }

    /// <summary>
    /// True when at least one node matches; used to decide whether to build the patient and
    /// institution objects at all.
    /// </summary>
    protected bool NodeExists(string xpath)
    {
      return GetNode(xpath) != null;
    }

    /// <summary>
    /// Accepts only the compact HL7 forms: 8 characters parse as yyyyMMdd (time 00:00:00), 14
    /// characters as yyyyMMddHHmmss. Any other length, including null, a 12-character value with
    /// minutes only, or a value with a timezone suffix, returns DateTime.MinValue, which callers
    /// treat as no date. A value of the right length with non-digits or an impossible month makes
    /// ParseExact throw FormatException.
    /// </summary>
    protected DateTime StringToDate(string dateString)
    {
      // MinValue is the not-present sentinel; GetDispensedMedicineExpectedUseTimeNode compares
      // against it.
      var result = DateTime.MinValue;
      if (dateString != null)
      {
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
    /// Only the exact string "D" is true; lower-case "d", any other code, empty and null all give
    /// false, so a missing flag and an explicit negative cannot be told apart.
    /// </summary>
    protected bool StringToBool(string boolString)
    {
      if (string.IsNullOrEmpty(boolString))
      {
        return false;
      }

      switch (boolString)
      {
        case "D":
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Returns 0 for null, empty, non-numeric or out-of-range input (TryParse fails on overflow,
    /// e.g. "3000000000"), so 0 also stands for absent.
    /// </summary>
    protected int StringToInt(string intString)
    {
      int result;
      if (string.IsNullOrEmpty(intString) || !int.TryParse(intString, out result))
      {
        return default(int);
      }

      return result;
    }


    /// <summary>
    /// Matches the string against enum member names only, case-sensitively: Enum.IsDefined with a
    /// string checks names, so a numeric string such as "1" or a differently cased name falls back
    /// to defaultValue. The IsDefined check is what keeps Enum.Parse from throwing on unknown
    /// input.
    /// </summary>
    protected static TEnum ToEnum<TEnum>(string strEnumValue, TEnum defaultValue)
    {
      if (string.IsNullOrEmpty(strEnumValue) || !Enum.IsDefined(typeof(TEnum), strEnumValue))
      {
        return defaultValue;
      }

      return (TEnum)Enum.Parse(typeof(TEnum), strEnumValue);
    }
    #endregion

    #region "Document"
    /// <summary>
    /// Builds a prescription package from the whole document; virtual so a derived reader can
    /// replace the mapping. Patient, doctor and institution come from document-level paths, and the
    /// medicine list is read last because it also yields the insurance fields that are copied onto
    /// the patient.
    /// </summary>
    public virtual PaketReceptov GetPaketReceptov()
    {
      // Out targets for the insurance data; each ends up holding the value from the last
      // prescribed-medicine node, or null when there are none.
      string podlagaZavarovanja, pzzSifraPolice, pzzSifraZavarovalnice, pzzSifraZavarovanja, registrskaStevilkaNosilcaZavarovanja, sifraDrzave;

      var paketReceptov = new PaketReceptov
      {
        Id = GetDocumentPackageId(),
        DatumDokumenta = GetDocumentDate(),
        TipDokumenta = S01TipDokumenta.PaketReceptov,
        Pacient = GetPatient(),
        Zdravnik = GetHealthcareProfessional<Zdravnik>(GetNode(Lookup.DoctorRoot)),
        Institucija = GetInstitution(),
        PredpisanaZdravila = GetPrescribedMedicineList(out podlagaZavarovanja, out pzzSifraPolice, out pzzSifraZavarovalnice, out pzzSifraZavarovanja, out registrskaStevilkaNosilcaZavarovanja, out sifraDrzave)
      };
      // Requires the patient node: GetPatient returns null when PatientRoleRoot is absent, and
      // these assignments dereference Pacient. They must come after the initializer, because the
      // values exist only once GetPrescribedMedicineList has run.
      paketReceptov.Pacient.PodlagaZavarovanja = podlagaZavarovanja;
      paketReceptov.Pacient.PZZSifraPolice = pzzSifraPolice;
      paketReceptov.Pacient.PZZSifraZavarovalnice = pzzSifraZavarovalnice;
      paketReceptov.Pacient.PZZSifraZavarovanja = pzzSifraZavarovanja;
      paketReceptov.Pacient.RegistrskaStevilkaNosilcaZavarovanja = registrskaStevilkaNosilcaZavarovanja;
      paketReceptov.Pacient.SifraDrzave = sifraDrzave;
      return paketReceptov;
    }

    /// <summary>
    /// Dispense counterpart of GetPaketReceptov: the Id comes from the dispense package path, and
    /// the professional is built as a Farmacevt from the same DoctorRoot path that a package uses
    /// for its doctor.
    /// </summary>
    public virtual IzdajaZdravila GetIzdajaZdravila()
    {
      string podlagaZavarovanja, pzzSifraPolice, pzzSifraZavarovalnice, pzzSifraZavarovanja, registrskaStevilkaNosilcaZavarovanja, sifraDrzave;


      var izdajaZdravila = new IzdajaZdravila
      {
        Id = GetDispenseDocumentPackageId(),
        DatumDokumenta = GetDocumentDate(),
        TipDokumenta = S01TipDokumenta.IzdajaZdravila,
        Pacient = GetPatient(),
        Farmacevt = GetHealthcareProfessional<Farmacevt>(GetNode(Lookup.DoctorRoot)),
        Institucija = GetInstitution(),
        IzdanaZdravila = GetDispensedMedicineList(out podlagaZavarovanja, out pzzSifraPolice, out pzzSifraZavarovalnice, out pzzSifraZavarovanja, out registrskaStevilkaNosilcaZavarovanja, out sifraDrzave)
      };
      // Same precondition and order as in GetPaketReceptov: Pacient must be non-null, and the
      // values come from the dispensed-medicine loop, where the last node wins.
      izdajaZdravila.Pacient.PodlagaZavarovanja = podlagaZavarovanja;
      izdajaZdravila.Pacient.PZZSifraPolice = pzzSifraPolice;
      izdajaZdravila.Pacient.PZZSifraZavarovalnice = pzzSifraZavarovalnice;
      izdajaZdravila.Pacient.PZZSifraZavarovanja = pzzSifraZavarovanja;
      izdajaZdravila.Pacient.RegistrskaStevilkaNosilcaZavarovanja = registrskaStevilkaNosilcaZavarovanja;
      izdajaZdravila.Pacient.SifraDrzave = sifraDrzave;

      return izdajaZdravila;
    }

    /// <summary>
    /// Extension attribute of the node at DocumentPackageId; GetTipDokumenta also uses it to
    /// recognise a package.
    /// </summary>
    public string GetDocumentPackageId()
    {
      return GetNodeAttributeValue(Lookup.DocumentPackageId, "extension");
    }

    /// <summary>
    /// Null or empty when the dispense package node is absent, which GetTipDokumenta relies on to
    /// rule out a dispense document.
    /// </summary>
    public string GetDispenseDocumentPackageId()
    {
      return GetNodeAttributeValue(Lookup.DispensedDocumentPackageId, "extension");
    }

    /// <summary>
    /// Parsed with StringToDate, so a missing date or an unsupported format gives
    /// DateTime.MinValue.
    /// </summary>
    protected DateTime GetDocumentDate()
    {
      var dateString = GetNodeAttributeValue(Lookup.DocumentDate, "value");
      return StringToDate(dateString);
    }

    /// <summary>
    /// Document-level flag copied into every medicine item; "D" in the extension attribute means
    /// checked, anything else false.
    /// </summary>
    protected bool GetDocumentIsInteractionsChecked()
    {
      return StringToBool(GetNodeAttributeValue(Lookup.DocumentIsInteractionsChecked, "extension"));
    }

    /// <summary>
    /// Returns null when PatientRoleRoot matches nothing; otherwise it always builds the full
    /// object graph, with each missing leaf left null, MinValue, false or S08Spol.Null.
    /// </summary>
    protected Pacient GetPatient()
    {
      if (NodeExists(Lookup.PatientRoleRoot))
      {
        return new Pacient
        {
          ZZZSId = GetPatientId(),
          Ime = GetPatientName(),
          Priimek = GetPatientLastname(),
          DatumRojstva = GetPatientBirthTime(),
          EMSO = GetPatientEmso(),
          DrugiId = GetPatientOtherId(),
          Telefon = GetPatientTelephone(),
          Email = GetPatientEmail(),
          Novorojencek = GetPatientIsNewborn(),
          Spol = GetPatientGender(),
          RizicneSkupine = GetRiskGroups(),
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
              Naziv = GetPatientCountryName()
            }
          }
        };
      }

      return null;
    }

    /// <summary>
    /// Patient ids (ZZZS, EMSO, other) come from extension attributes, while names and address
    /// parts come from element text.
    /// </summary>
    protected string GetPatientId()
    {
      return GetNodeAttributeValue(Lookup.PatientId, "extension");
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
    /// Birth date through StringToDate, so a missing or differently formatted date gives MinValue.
    /// </summary>
    protected DateTime GetPatientBirthTime()
    {
      var birthDateString = GetNodeAttributeValue(Lookup.PatientBirthTime, "value");
      return StringToDate(birthDateString);
    }

    protected string GetPatientEmso()
    {
      return GetNodeAttributeValue(Lookup.PatientEmso, "extension");
    }

    protected string GetPatientOtherId()
    {
      return GetNodeAttributeValue(Lookup.PatientOtherId, "extension");
    }

    /// <summary>
    /// Phone and e-mail share the PatientTelecom node set and are told apart only by their value
    /// prefix, "Tel: " or "eMail: ".
    /// </summary>
    protected string GetPatientTelephone()
    {
      return GetTelecom(Lookup.PatientTelecom, "Tel: ");
    }

    protected string GetPatientEmail()
    {
      return GetTelecom(Lookup.PatientTelecom, "eMail: ");
    }

    protected bool GetPatientIsNewborn()
    {
      // Newborn flag from the extension attribute; true only for "D".
      var isNewbornString = GetNodeAttributeValue(Lookup.PatientIsNewborn, "extension");
      return StringToBool(isNewbornString);
    }

    /// <summary>
    /// Address parts are element InnerText; Drzava receives only a name here, no code.
    /// </summary>
    protected string GetPatientAddress()
    {
      return GetNodeValue(Lookup.PatientAddress);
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

    protected string GetPatientCountryName()
    {
      return GetNodeValue(Lookup.PatientCountryName);
    }

    /// <summary>
    /// Gender is the code attribute mapped by enum name; an unknown or absent code gives
    /// S08Spol.Null.
    /// </summary>
    protected S08Spol GetPatientGender()
    {
      return ToEnum(GetNodeAttributeValue(Lookup.PatientGender, "code"), S08Spol.Null);
    }

    /// <summary>
    /// Splits the comma-separated extension into enum members and drops tokens that are not exact
    /// member names. Tokens are not trimmed, so in "X, Y" the second token " Y" is dropped. Returns
    /// null when the attribute is missing or empty, but an empty array when every token is unknown.
    /// </summary>
    protected S10RizicnaSkupina[] GetRiskGroups()
    {
      string riskGroupsString = GetNodeAttributeValue(Lookup.PatientRiskGroups, "extension");

      if (string.IsNullOrEmpty(riskGroupsString))
      {
        return null;
      }

      var riskGroupsList = new List<S10RizicnaSkupina>();
      foreach (string item in riskGroupsString.Split(','))
      {
        var riskGroup = ToEnum(item, S10RizicnaSkupina.Null);
        if (riskGroup != S10RizicnaSkupina.Null)
        {
          riskGroupsList.Add(riskGroup);
        }
      }
      return riskGroupsList.ToArray();
    }

    /// <summary>
    /// Generic builder for doctors and pharmacists. Every field is read relative to node, so the
    /// same code serves the document author and a doctor nested under a dispensed item. Returns
    /// null for a null node. Activator.CreateInstance requires TZdravstveniDelavec to have a public
    /// parameterless constructor.
    /// </summary>
    protected TZdravstveniDelavec GetHealthcareProfessional<TZdravstveniDelavec>(XmlNode node)
      where TZdravstveniDelavec : ZdravstveniDelavec
    {
      if (node == null)
      {
        return default(TZdravstveniDelavec);
      }

      var zdravstveniDelavec = Activator.CreateInstance(typeof (TZdravstveniDelavec)) as TZdravstveniDelavec;
      zdravstveniDelavec.IdBPI = GetDoctorId(node);
      zdravstveniDelavec.Ime = GetDoctorName(node);
      zdravstveniDelavec.Priimek = GetDoctorLastname(node);
      zdravstveniDelavec.Predpona = GetDoctorPrefix(node);
      zdravstveniDelavec.Pripona = GetDoctorSuffix(node);
      zdravstveniDelavec.Email = GetDoctorEmail(node);
      zdravstveniDelavec.Telefon = GetDoctorTelephone(node);

      // Exact type comparison: only when TZdravstveniDelavec is Zdravnik itself is the doctor type
      // filled; a type derived from Zdravnik would not get it.
      if (typeof(TZdravstveniDelavec) == typeof(Zdravnik))
      {
        ((Zdravnik) (object) zdravstveniDelavec).VrstaZdravnika = GetDoctorType(node);
      }

      return zdravstveniDelavec;
    }

    /// <summary>
    /// Compares the code attribute with the names of Nadomestni, Osebni and Pooblasceni as text,
    /// case-sensitively; anything else, including a missing node, yields S04VrstaZdravnika.Null.
    /// </summary>
    protected S04VrstaZdravnika GetDoctorType(XmlNode node)
    {
      var doctorTypeCode = GetNodeAttributeValue(GetNode(node, Lookup.DoctorType), "code");
      if (doctorTypeCode == S04VrstaZdravnika.Nadomestni.ToString())
      {
        return S04VrstaZdravnika.Nadomestni;
      }
      if (doctorTypeCode == S04VrstaZdravnika.Osebni.ToString())
      {
        return S04VrstaZdravnika.Osebni;
      }
      if (doctorTypeCode == S04VrstaZdravnika.Pooblasceni.ToString())
      {
        return S04VrstaZdravnika.Pooblasceni;
      }

      return S04VrstaZdravnika.Null;
    }

    /// <summary>
    /// The doctor getters take the professional's node and resolve Lookup paths relative to it; the
    /// id comes from the extension attribute, names and titles from element text.
    /// </summary>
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
    /// Phone and e-mail come from the same DoctorTelecom set and are told apart by their prefix.
    /// </summary>
    protected string GetDoctorTelephone(XmlNode node)
    {
      return GetTelecom(node, Lookup.DoctorTelecom, "Tel: ");
    }

    protected string GetDoctorEmail(XmlNode node)
    {
      return GetTelecom(node, Lookup.DoctorTelecom, "eMail: ");
    }


    /// <summary>
    /// Reads the institution attached to a dispensed item's node through fixed paths under
    /// supply/author/assignedAuthor/representedOrganization rather than Lookup. The XPath block
    /// throws NullReferenceException as soon as any of the seven nodes is missing, and the catch
    /// then walks the child elements by name. Fields set before the failing line keep their values
    /// unless the walk overwrites them. Naslov is an empty address object and is never filled here.
    /// </summary>
    protected Institucija GetInstitution(XmlNode xmlNode)
    {
      Institucija institucija = new Institucija { Naslov = new Model.EHealthBase.Naslov() };

      // A separate manager binding the prefix su to the same HL7 namespace, since the fixed paths
      // below are written with su, which the shared manager does not define.
      XmlNamespaceManager suNameSpaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
      suNameSpaceManager.AddNamespace("su", "urn:hl7-org:v3");

      try
      {
        // The first missing node stops the rest: for example, with no Naziv element IdBPI is
        // already set and all later fields are left to the fallback.
        institucija.IdBPI = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:id/@extension", suNameSpaceManager).Value;
        institucija.Naziv = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:Naziv", suNameSpaceManager).InnerText;
        institucija.SifraDejavnosti1 = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:SifraDejavnosti1", suNameSpaceManager).InnerText;
        institucija.SifraDejavnosti2 = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:SifraDejavnosti2", suNameSpaceManager).InnerText;
        institucija.SpletnaStranURL = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:SpletnaStranURL", suNameSpaceManager).InnerText;
        institucija.Telefon = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:Telefon", suNameSpaceManager).InnerText;
        institucija.KodaLokacije = xmlNode.SelectSingleNode("su:supply/su:author/su:assignedAuthor/su:representedOrganization/su:KodaLokacije", suNameSpaceManager).InnerText;
      }
      catch
      {
        // Fallback walk over the direct children at each level. XmlNode.Name is the qualified
        // name, so the outer levels match only unprefixed elements named exactly supply, author,
        // assignedAuthor and representedOrganization, while detail names are lower-cased and so
        // match in any case. Every matching element at a level is visited, and later ones
        // overwrite earlier values.
        foreach (XmlNode nodesupply in xmlNode)
        {
          if (nodesupply.Name.ToString() == "supply")
          {
            foreach (XmlNode nodeauthor in nodesupply)
            {
              if (nodeauthor.Name.ToString() == "author")
              {
                foreach (XmlNode nodeassignedAuthor in nodeauthor)
                {
                  if (nodeassignedAuthor.Name.ToString() == "assignedAuthor")
                  {
                    foreach (XmlNode noderepresentedOrganization in nodeassignedAuthor)
                    {
                      if (noderepresentedOrganization.Name.ToString() == "representedOrganization")
                      {
                        foreach (XmlNode noderepresentedOrganizationDetails in noderepresentedOrganization)
                        {
                          // Unlisted detail elements are ignored; text fields take InnerText and
                          // id takes its extension attribute, as on the XPath path.
                          switch (noderepresentedOrganizationDetails.Name.ToLower())
                          {
                            case "id":
                              institucija.IdBPI = GetNodeAttributeValue(noderepresentedOrganizationDetails, "extension");
                              break;
                            case "naziv":
                              institucija.Naziv = GetValue(noderepresentedOrganizationDetails);
                              break;
                            case "spletnastranurl":
                              institucija.SpletnaStranURL = GetValue(noderepresentedOrganizationDetails);
                              break;
                            case "kodalokacije":
                              institucija.KodaLokacije = GetValue(noderepresentedOrganizationDetails);
                              break;
                            case "telefon":
                              institucija.Telefon = GetValue(noderepresentedOrganizationDetails);
                              break;
                            case "sifradejavnosti1":
                              institucija.SifraDejavnosti1 = GetValue(noderepresentedOrganizationDetails);
                              break;
                            case "sifradejavnosti2":
                              institucija.SifraDejavnosti2 = GetValue(noderepresentedOrganizationDetails);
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
    /// Document-level institution built from Lookup paths; null when InstitutionRoot is missing.
    /// The SifraDejavnosti fields are not read on this path.
    /// </summary>
    protected Institucija GetInstitution()
    {
      if (NodeExists(Lookup.InstitutionRoot))
      {
        return new Institucija
        {
          IdBPI = GetInstitutionId(),
          Naziv = GetInstitutionName(),
          KodaLokacije = GetInstitutionLocationCode(),
          Telefon = GetInstitutionTelephone(),
          SpletnaStranURL = GetInstitutionUrl(),
          Naslov = new Model.EHealthBase.Naslov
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

    /// <summary>
    /// The location code is the extension attribute, not element text.
    /// </summary>
    protected string GetInstitutionLocationCode()
    {
      return GetNodeAttributeValue(Lookup.InstitutionLocationCode, "extension");
    }

    protected string GetInstitutionTelephone()
    {
      // Telephone and web address come from the same InstitutionTelecom set, told apart by the
      // "Tel: " and "URL: " prefixes.
      return GetTelecom(Lookup.InstitutionTelecom, "Tel: ");
    }

    protected string GetInstitutionUrl()
    {
      return GetTelecom(Lookup.InstitutionTelecom, "URL: ");
    }

    protected string GetInstitutionAddress()
    {
      return GetNodeValue(Lookup.InstitutionAddress);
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

    protected string GetInstitutionCountryName()
    {
      return GetNodeValue(Lookup.InstitutionCountryName);
    }
    #endregion

    #region "Medicine"
    /// <summary>
    /// Reads one PredpisanoZdravilo per node matching PrescribedMedicine, in document order.
    /// Insurance and country values are read from every node and overwritten each time, so the
    /// caller receives those of the last node. With no matching nodes the result is an empty array
    /// and all out values stay null; null is returned only when the document guard in GetNodes
    /// fails.
    /// </summary>
    public PredpisanoZdravilo[] GetPrescribedMedicineList(out string podlagaZavarovanja, out string pzzSifraPolice, out string pzzSifraZavarovalnice, out string pzzSifraZavarovanja, out string registrskaStevilkaNosilcaZavarovanja, out string sifraDrzave)
    {
      // Out parameters must be assigned before any return, hence the nulls up front.
      podlagaZavarovanja = null;
      pzzSifraPolice = null;
      pzzSifraZavarovalnice = null;
      pzzSifraZavarovanja = null;
      registrskaStevilkaNosilcaZavarovanja = null;
      sifraDrzave = null;

      XmlNodeList nodes = GetNodes(Lookup.PrescribedMedicine);
      if (nodes == null)
      {
        return null;
      }

      var prescribedMedicineList = new List<PredpisanoZdravilo>();
      foreach (XmlNode node in nodes)
      {
        prescribedMedicineList.Add(GetPrescribedMedicineItem(node));
        podlagaZavarovanja = GetInsuranceBase(node, Lookup.PrescribedMedicineInsuranceBase);
        pzzSifraPolice = GetInsurancePolicyNumber(node, Lookup.PrescribedMedicineInsurancePolicyNumber);
        pzzSifraZavarovalnice = GetInsuranceCompanyNumber(node, Lookup.PrescribedMedicineInsuranceCompanyNumber);
        pzzSifraZavarovanja = GetInsuranceNumber(node, Lookup.PrescribedMedicineInsuranceNumber);
        registrskaStevilkaNosilcaZavarovanja = GetInsuranceCompanyRegisterNumber(node, Lookup.PrescribedMedicineInsuranceCompanyRegisterNumber);
        sifraDrzave = GetForeignCountryCode(node, Lookup.PrescribedMedicineForeignCountryCode);
      }

      return prescribedMedicineList.ToArray();
    }

    /// <summary>
    /// Maps one prescribed-medicine node; every path is relative to node except the interaction
    /// flag, which is read from the document for each item and so is the same for all items.
    /// </summary>
    protected PredpisanoZdravilo GetPrescribedMedicineItem(XmlNode node)
    {
      // Kept in a local because the Id is also the key for joining PrescriptionMetadata in
      // GetDynamicDataForPrescription.
      var ID = GetMedicineId(node, Lookup.PrescribedMedicineItemId);
     // Dose unit and amount are the unit and value attributes of the same PrescribedMedicineDose
     // node, Frekvenca and TipFrekvence the value and unit of the same rate node, and the
     // pharmaceutical form name and code share one node; ToDecimalFromHL7 is applied to the raw
     // amount string.
     return new PredpisanoZdravilo
      {
        Id = ID,
        LokalniId = GetMedicineLocalId(node, Lookup.PrescribedMedicineLocalId),
        IdPaketaReceptov = GetMedicinePackageId(node, Lookup.PrescribedMedicinePackageId),
        Datum = GetMedicineDate(node, Lookup.PrescribedMedicineDate),
        TipPredpisa = GetMedicineDocumentType(node, Lookup.PrescribedMedicineDocumentType),
        VrstaListine = GetMedicinePrescriptionType(node, Lookup.PrescribedMedicinePrescriptionType),
        TipRecepta = GetMedicinePrescriptionRenewability(node, Lookup.PrescribedMedicinePrescriptionRenewability),
        TipKolicineZdravila = GetMedicinePrescriptionUnitType(node, Lookup.PrescribedMedicinePrescriptionUnitType),
        PrekoracitevOdmerka = GetMedicineIsMaxDoseExceeded(node, Lookup.PrescribedMedicineIsMaxDoseExceeded),
        VRokeZdravniku = GetMedicineIsToDoctor(node, Lookup.PrescribedMedicineIsToDoctor),
        Nujno = GetMedicineIsUrgent(node, Lookup.PrescribedMedicineIsUrgent),
        NujnoZdravljenje = GetMedicineIsUrgentTherapy(node, Lookup.PrescribedMedicineIsUrgentTherapy),
        NeZamenjuj = GetMedicineIsNotInterchangeable(node, Lookup.PrescribedMedicineIsNotInterchangeable),
        NazivPotiUporabe = GetMedicineApplicationType(node, Lookup.PrescribedMedicineApplicationType),
        RazlogObravnave = GetMedicineTreatmentReason(node, Lookup.PrescribedMedicineTreatmentReason),
        SteviloOsnovnihEnot = GetMedicineBaseUnitAmount(node, Lookup.PrescribedMedicineBaseUnitAmount),
        SteviloPredpisanihPonovitev = GetMedicineRepeatNumber(node, Lookup.PrescribedMedicineRepeatNumber),
        NavodiloPacientu = GetMedicinePatientInstructions(node, Lookup.PrescribedMedicinePatientInstructions),
        NavodiloFarmacevtu = GetMedicinePharmacistInstructions(node, Lookup.PrescribedMedicinePharmacistInstructions),
        InterakcijePreverjene = GetDocumentIsInteractionsChecked(),
        TipTerapije = GetMedicineTherapyType(node, Lookup.PrescribedMedicineTherapyType),
        PredpisanaEnotaMere = GetMedicineDoseUnit(node, Lookup.PrescribedMedicineDose),
        PredpisanaKolicinaZdravila = GetMedicineDoseAmount(node, Lookup.PrescribedMedicineDose).ToDecimalFromHL7(),
        NacinDoplacila = GetMedicinePaymentMethod(node, Lookup.PrescribedMedicinePaymentMethod),
        Placnik = GetMedicinePayer(node, Lookup.PrescribedMedicinePayer),
        Frekvenca = GetMedicineRate(node, Lookup.PrescribedMedicineRate),
        TipFrekvence = GetMedicineRateUnit(node, Lookup.PrescribedMedicineRate),
        JemanjeGledeNaHrano = GetFoodLimitation(node, Lookup.PrescribedFoodLimitation),
        IzbranaLekarnaZaDvig = GetMedicineSelectedPharmacy(node, Lookup.PrescribedMedicineSelectedPharmacy),
        Zdravilo = new Zdravilo
        {
          NacionalnaSifra = GetMedicineNationalCode(node, Lookup.PrescribedMedicineCode),
          KratkoPoimenovanjeZdravila = GetMedicineName(node, Lookup.PrescribedMedicineName),
          FarmacevtskaOblikaNaziv = GetGenericMedicineShape(node, Lookup.PrescribedMedicineShape),
          FarmacevtskaOblikaKoda = GetGenericMedicineShapeCode(node, Lookup.PrescribedMedicineShape),
          MagistralniPripravek = GetPrescribedMagistralMedicine(node),
          Ucinkovine = GetUcinkovine(node, Lookup.PrescribedGenericMedicine)
        },
        DelovniPodatki = GetDynamicDataForPrescription(ID)
      };
    }

    /// <summary>
    /// Returns null unless at least one of code, name and formulation is non-empty, so a medicine
    /// without magistral data gets a null MagistralniPripravek rather than an object of empty
    /// fields.
    /// </summary>
    private MagistralniPripravek GetPrescribedMagistralMedicine(XmlNode node)
    {
      var code = GetMagistralMedicineCode(node, Lookup.PrescribedMagistralMedicineCode);
      var name = GetMagistralMedicineName(node, Lookup.PrescribedMagistralMedicineName);
      var formulation = GetMagistralMedicineFormulation(node, Lookup.PrescribedMagistralMedicineFormulation);

      if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(name) && string.IsNullOrEmpty(formulation))
      {
        return null;
      }

      return new MagistralniPripravek
      {
        Sifra = code,
        Naziv = name,
        Receptura = formulation
      };
    }

    /// <summary>
    /// Same rule as the prescribed variant, with the dispensed lookup paths.
    /// </summary>
    private MagistralniPripravek GetDispensedMagistralMedicine(XmlNode node)
    {
      var code = GetMagistralMedicineCode(node, Lookup.DispensedMagistralMedicineCode);
      var name = GetMagistralMedicineName(node, Lookup.DispensedMagistralMedicineName);
      var formulation = GetMagistralMedicineFormulation(node, Lookup.DispensedMagistralMedicineFormulation);

      if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(name) && string.IsNullOrEmpty(formulation))
      {
        return null;
      }

      return new MagistralniPripravek
      {
        Sifra = code,
        Naziv = name,
        Receptura = formulation
      };
    }

    /// <summary>
    /// The magistral code is the code attribute; the name and formulation below are element text.
    /// </summary>
    private string GetMagistralMedicineCode(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "code");
    }

    private string GetMagistralMedicineName(XmlNode node, string relativePath)
    {
      return GetValue(GetNode(node, relativePath));
    }

    private string GetMagistralMedicineFormulation(XmlNode node, string relativePath)
    {
      return GetValue(GetNode(node, relativePath));
    }

    /// <summary>
    /// Collects one Ucinkovina per active-ingredient node under rootNode. Unlike the medicine
    /// lists, it returns null rather than an empty array when nothing matches.
    /// </summary>
    private Ucinkovina[] GetUcinkovine(XmlNode rootNode, string rootPath)
    {
      XmlNodeList nodes = GetNodes(rootNode, rootPath);
      if (nodes == null)
      {
        return null;
      }

      var ucinkovineList = new List<Ucinkovina>();
      foreach (XmlNode node in nodes)
      {
        ucinkovineList.Add(GetUcinkovina(node));
      }
      if (ucinkovineList.Count > 0)
      {
        return ucinkovineList.ToArray();
      }
      return null;
    }

    /// <summary>
    /// Ingredient fields always use the Prescribed* relative paths, whether the call comes from a
    /// prescribed or a dispensed item.
    /// </summary>
    private Ucinkovina GetUcinkovina(XmlNode node)
    {
      return new Ucinkovina
      {
        Sifra = GetGenericMedicineCode(node, Lookup.PrescribedGenericMedicineCode),
        Naziv = GetGenericMedicineName(node, Lookup.PrescribedGenericMedicineName),
        Jakost = GetGenericMedicineIntensity(node, Lookup.PrescribedGenericMedicineIntensity)
      };
    }

    private string GetGenericMedicineCode(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "code");
    }

    private string GetGenericMedicineName(XmlNode node, string relativePath)
    {
      return GetValue(GetNode(node, relativePath));
    }

    /// <summary>
    /// Builds a strength ratio. The whole Jakost is null only when the strength node itself is
    /// missing. A missing numerator gives Stevec 0 and empty unit strings, and a missing
    /// denominator does the same for its fields.
    /// </summary>
    private Jakost GetGenericMedicineIntensity(XmlNode node, string relativePath)
    {
      XmlNode intensityNode = GetNode(node, relativePath);
      if (intensityNode == null)
      {
        return null;
      }

      XmlNode numerator = GetNode(intensityNode, Lookup.PrescribedGenericMedicineIntensityNumerator);
      XmlNode denominator = GetNode(intensityNode, Lookup.PrescribedGenericMedicineIntensityDenominator);
      // The unit-code paths are evaluated from node, the ingredient, not from intensityNode, so
      // Lookup must express them relative to the ingredient.
      XmlNode numeratorUnitCode = GetNode(node, Lookup.PrescribedGenericMedicineIntensityNumeratorUnitCode);
      XmlNode denominatorUnitCode = GetNode(node, Lookup.PrescribedGenericMedicineIntensityDenominatorUnitCode);

      return new Jakost
      {
        Stevec = numerator != null ? GetNodeAttributeValue(numerator, "value").ToDecimalFromHL7() : 0,
        KodaEMStevca = numerator != null ? GetNodeAttributeValue(numeratorUnitCode, "extension") : string.Empty,
        EMStevca = numerator != null ? GetNodeAttributeValue(numerator, "unit") : string.Empty,
        Imenovalec = denominator != null ? GetNodeAttributeValue(denominator, "value").ToDecimalFromHL7() : 0,
        KodaEMImenovalca = denominator != null ? GetNodeAttributeValue(denominatorUnitCode, "extension") : string.Empty,
        EMImenovalca = denominator != null ? GetNodeAttributeValue(denominator, "unit") : string.Empty
      };
    }

    /// <summary>
    /// Returns the displayName attribute, or null when it is missing or empty, so callers never
    /// receive an empty string.
    /// </summary>
    private string GetGenericMedicineShape(XmlNode node, string relativePath)
    {
      string value = GetNodeAttributeValue(GetNode(node, relativePath), "displayName");
      if (value != string.Empty)
      {
        return value;
      }
      return null;
    }

    /// <summary>
    /// Code attribute parsed as int; 0 when missing or non-numeric.
    /// </summary>
    private int GetGenericMedicineShapeCode(XmlNode node, string relativePath)
    {
      string codeString = GetNodeAttributeValue(GetNode(node, relativePath), "code");

      int result;
      if (!string.IsNullOrEmpty(codeString) && int.TryParse(codeString, out result))
      {
        return result;
      }

      return 0;
    }

    /// <summary>
    /// Repeat count from the value attribute; TryParse returns false for null, so a missing node
    /// also yields 0.
    /// </summary>
    private int GetMedicineRepeatNumber(XmlNode node, string relativePath)
    {
      var value = GetNodeAttributeValue(GetNode(node, relativePath), "value");

      int result = 0;
      if (int.TryParse(value, out result))
      {
        return result;
      }

      return 0;
    }

    /// <summary>
    /// Therapy type by enum name from the extension attribute, S13TipTerapije.Null otherwise.
    /// </summary>
    private S13TipTerapije GetMedicineTherapyType(XmlNode node, string relativePath)
    {
      return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S13TipTerapije.Null);
    }

    /// <summary>
    /// Dispense counterpart of GetPrescribedMedicineList with the same out-parameter rule: values
    /// come from the last node and stay null when no node matches. Each item is built from
    /// DispensedMedicine* paths, while treatment reason, repeats, urgency, payment, document type
    /// and renewal type are read with Prescribed* paths relative to the dispensed node.
    /// </summary>
    public IzdanoZdravilo[] GetDispensedMedicineList(out string podlagaZavarovanja, out string pzzSifraPolice, out string pzzSifraZavarovalnice, out string pzzSifraZavarovanja, out string registrskaStevilkaNosilcaZavarovanja, out string sifraDrzave)
    {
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

      var dispensedMedicineList = new List<IzdanoZdravilo>();
      foreach (XmlNode node in nodes)
      {
        // Kept for the metadata join, as in GetPrescribedMedicineItem.
        var ID = GetMedicineId(node, Lookup.DispensedMedicineItemId);

        // The in-preparation flag goes to the constructor; the object initializer runs after the
        // constructor, so the other fields are assigned on top of whatever the constructor sets.
        dispensedMedicineList.Add(new IzdanoZdravilo(GetMedicineIsInPreparation(node, Lookup.DispensedMedicineIsInPreparation))
        {
          Id = ID,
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
          NavodiloPacientu = GetMedicinePatientInstructions(node, Lookup.DispensedMedicinePatientInstructions),
          InterakcijePreverjene = GetDocumentIsInteractionsChecked(),
          IzdanaKolicinaZdravila = GetMedicineDispensedMedicineAmount(node, Lookup.DispensedMedicineAmount).ToDecimalFromHL7(),
          NacinIzdajeZdravila = GetMedicineDispenseType(node, Lookup.DispensedMedicineDispenseType),
          ZamenjavaPredpisanegaZdravila = GetMedicineIsReplaced(node, Lookup.DispensedMedicineIsReplaced),
          ObvestiloZdravniku = GetMedicineDoctorInstructions(node, Lookup.DispensedMedicineDoctorInstructions),
          RazlogPresegaNPV = GetMedicineOverdoseReason(node, Lookup.DispensedMedicineOverDoseReason),
          IzdajaBrezElektronskegaPredpisa = GetMedicineIsWithoutPrescription(node, Lookup.DispensedMedicineIsWithoutPrescription),
          PredvidenDatumNaslednjeIzdaje = GetDispensedMedicineExpectedUseTimeNode(node, Lookup.DispensedMedicineExpectedUseTime),
          RazlogObravnave = GetMedicineTreatmentReason(node, Lookup.PrescribedMedicineTreatmentReason),
          SteviloPredpisanihPonovitev = GetMedicineRepeatNumber(node, Lookup.PrescribedMedicineRepeatNumber),
          Nujno = GetMedicineIsUrgent(node, Lookup.PrescribedMedicineIsUrgent),
          NujnoZdravljenje = GetMedicineIsUrgentTherapy(node, Lookup.PrescribedMedicineIsUrgentTherapy),
          NeZamenjuj = GetMedicineIsNotInterchangeable(node, Lookup.PrescribedMedicineIsNotInterchangeable),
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
            MagistralniPripravek = GetDispensedMagistralMedicine(node),
            FarmacevtskaOblikaNaziv = GetGenericMedicineShape(node, Lookup.DispensedMedicineShape),
            FarmacevtskaOblikaKoda = GetGenericMedicineShapeCode(node, Lookup.DispensedMedicineShape),
            Ucinkovine = GetUcinkovine(node, Lookup.DispensedGenericMedicine)
          },
          DelovniPodatki = GetDynamicDataForPrescription(ID)
        });

        // Insurance values use the Prescribed lookup paths here as well, evaluated relative to
        // each dispensed node.
        podlagaZavarovanja = GetInsuranceBase(node, Lookup.PrescribedMedicineInsuranceBase);
        pzzSifraPolice = GetInsurancePolicyNumber(node, Lookup.PrescribedMedicineInsurancePolicyNumber);
        pzzSifraZavarovalnice = GetInsuranceCompanyNumber(node, Lookup.PrescribedMedicineInsuranceCompanyNumber);
        pzzSifraZavarovanja = GetInsuranceNumber(node, Lookup.PrescribedMedicineInsuranceNumber);
        registrskaStevilkaNosilcaZavarovanja = GetInsuranceCompanyRegisterNumber(node, Lookup.PrescribedMedicineInsuranceCompanyRegisterNumber);
        sifraDrzave = GetForeignCountryCode(node, Lookup.PrescribedMedicineForeignCountryCode);
      }


      return dispensedMedicineList.ToArray();
    }

    /// <summary>
    /// Decides the document kind by which package id is present; a non-empty dispense id wins even
    /// when a package id is present too. Throws SplosnaIzjema when neither id is present.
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
      throw new SplosnaIzjema("Tipa dokumenta ni mogoče razbrati. Preverite pravilnost strukture dokumenta.");
    }

    /// <summary>
    /// Joins the supplied metadata to a medicine by taking the first entry whose id equals the
    /// medicine's Id. Returns null when there is no metadata, no entry matches, or the conversion
    /// fails.
    /// </summary>
    private DelovniPodatki GetDynamicDataForPrescription(string id)
    {
      if (PrescriptionMetadata != null)
      {
        var prescriptionMeta = PrescriptionMetadata.FirstOrDefault(meta => meta.id == id);

        if (prescriptionMeta != null)
        {
          // Convert.ToInt32 can throw on a non-numeric or out-of-range count; the catch turns that
          // into a null DelovniPodatki, so one bad entry does not stop the document from being
          // read.
          try
          {
            // DatumVeljavnosti is used only when its Specified flag is set, otherwise
            // DateTime.MinValue; the status maps by enum name with S07StatusRecepta.Null as the
            // fallback.
            return new DelovniPodatki
            {
              Status = ToEnum(prescriptionMeta.StatusPredpisaZdravila, S07StatusRecepta.Null),
              SteviloPreostalihPonovitev = Convert.ToInt32(prescriptionMeta.SteviloPreostalihPonovitev),
              DatumVeljavnosti = prescriptionMeta.DatumVeljavnostiSpecified ? prescriptionMeta.DatumVeljavnosti : DateTime.MinValue,
              RazlogRazveljavitve = prescriptionMeta.RazlogRazveljavitve,
              IdBPIRazveljavitelja = prescriptionMeta.IdBPIRazveljavitelja,
              NazivRazveljavitelja = prescriptionMeta.NazivRazveljavitelja,
              IdBPIInstitucijaRazveljavitelja = prescriptionMeta.IdBPIInstitucijaRazveljavitelja,
              NazivInstitucijeRazveljavitelja = prescriptionMeta.NazivInstitucijeRazveljavitelja
            };
          }
          catch (Exception ex)
          {

            // Logs the message and then the whole metadata array in serialized form, not just the
            // entry that failed.
            Log.Error("Error while parsing prescription metadata: " + ex.Message);
            Log.Error(SerializationHelper.Serialize(PrescriptionMetadata));
            return null;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// The id getters below each read the extension attribute of a node relative to the item and
    /// differ only in the path passed in.
    /// </summary>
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

    private string GetMedicinePackageId(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
    }

    private string GetMedicinePrescribePackageId(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "extension");
    }

    /// <summary>
    /// Wraps the expected next-dispense date in NullableDateTime, or returns null when StringToDate
    /// gives MinValue: a missing node, a missing value, or a length other than 8 or 14.
    /// </summary>
    private NullableDateTime GetDispensedMedicineExpectedUseTimeNode(XmlNode node, string relativePath)
    {
      var value = GetNodeAttributeValue(GetNode(node, relativePath), "value");
      var date = StringToDate(value);

      if (date != DateTime.MinValue)
      {
        return new NullableDateTime { Vrednost = date };
      }
      return null;
    }

    /// <summary>
    /// Unlike the method above, returns DateTime.MinValue itself when the date is absent.
    /// </summary>
    private DateTime GetMedicineDate(XmlNode node, string relativePath)
    {
      var value = GetNodeAttributeValue(GetNode(node, relativePath), "value");
      return StringToDate(value);
    }

    /// <summary>
    /// The enum getters map the extension attribute by member name and fall back to the Null member
    /// of their type.
    /// </summary>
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
    /// Flag getters read the extension attribute; true only for "D".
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

    private bool GetMedicineIsNotInterchangeable(XmlNode node, string relativePath)
    {
      return StringToBool(GetNodeAttributeValue(GetNode(node, relativePath), "extension"));
    }

    /// <summary>
    /// Route of administration is the displayName attribute, returned as is and possibly null.
    /// </summary>
    private string GetMedicineApplicationType(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "displayName");
    }

    /// <summary>
    /// The national medicine code is the code attribute; the name below is element text.
    /// </summary>
    private string GetMedicineNationalCode(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "code");
    }

    private string GetMedicineName(XmlNode node, string relativePath)
    {
      return GetValue(GetNode(node, relativePath));
    }

    /// <summary>
    /// Unit attribute of the dose node; the amount is the value attribute of the same node.
    /// </summary>
    private string GetMedicineDoseUnit(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "unit");
    }


    /// <summary>
    /// Frequency count from the value attribute of the rate node; 0 when missing or non-numeric.
    /// </summary>
    private int GetMedicineRate(XmlNode node, string relativePath)
    {
      return StringToInt(GetNodeAttributeValue(GetNode(node, relativePath), "value"));
    }

    /// <summary>
    /// Frequency unit from the unit attribute of the same node; unknown or missing units fall back
    /// to TipFrekvence.Ostalo rather than a Null member.
    /// </summary>
    private TipFrekvence GetMedicineRateUnit(XmlNode node, string relativePath)
    {
      return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "unit"), TipFrekvence.Ostalo);
    }

    /// <summary>
    /// Raw string; callers convert it with ToDecimalFromHL7.
    /// </summary>
    private string GetMedicineDoseAmount(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "value");
    }

    private S14RazlogObravnave GetMedicineTreatmentReason(XmlNode node, string relativePath)
    {
      return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S14RazlogObravnave.Null);
    }

    /// <summary>
    /// Returned as the raw value string, not converted.
    /// </summary>
    private string GetMedicineBaseUnitAmount(XmlNode node, string relativePath)
    {
      return GetNodeAttributeValue(GetNode(node, relativePath), "value");
    }

    private string GetMedicinePatientInstructions(XmlNode node, string relativePath)
    {
      return GetValue(GetNode(node, relativePath));
    }

    private string GetMedicinePharmacistInstructions(XmlNode node, string relativePath)
    {
      return GetValue(GetNode(node, relativePath));
    }

    /// <summary>
    /// Builds an Institucija that carries only IdBPI from the extension attribute. Returns null
    /// when the node or attribute is missing, but an empty extension still produces an object with
    /// an empty id.
    /// </summary>
    private Institucija GetMedicineSelectedPharmacy(XmlNode node, string relativePath)
    {
      var value = GetNodeAttributeValue(GetNode(node, relativePath), "extension");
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

    /// <summary>
    /// Raw value string; the caller converts it with ToDecimalFromHL7.
    /// </summary>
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

    /// <summary>
    /// Free text through InnerText, null when the node is absent.
    /// </summary>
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

    /// <summary>
    /// The insurance getters each return the raw extension attribute of a node relative to the
    /// medicine node.
    /// </summary>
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
    /// Counts are read from the extension attribute, not value, through StringToInt, so an absent
    /// or non-numeric count gives 0.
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
    /// Assembles the prescription data embedded in a dispensed item: the document type, the
    /// prescribing doctor found under DispensedMedicineDoctorRoot relative to the item, the
    /// prescribed medicine, and the institution from the fixed supply path. The document type and
    /// medicine fields use Prescribed* paths relative to the dispensed node.
    /// </summary>
    private PodatkiPredpisa GetMedicineOtherData(XmlNode node)
    {
      S15TipPredpisa vrstaPredpisa = GetMedicineDocumentType(node, Lookup.PrescribedMedicineDocumentType);
      Zdravnik zdravnik = GetHealthcareProfessional<Zdravnik>(GetNode(node, Lookup.DispensedMedicineDoctorRoot));
      Zdravilo zdravilo = GetMedicine(node);
      Institucija institucija = GetInstitution(node);

      if (zdravnik == null && zdravilo == null)
      {
        return null;
      }

      return new PodatkiPredpisa
      {
        TipPredpisa = vrstaPredpisa,
        Zdravnik = zdravnik,
        Zdravilo = zdravilo,
        Institucija = institucija
      };
    }

    /// <summary>
    /// Builds a Zdravilo from Prescribed* paths relative to node; only a null node gives null,
    /// otherwise an object is returned even if every field is empty.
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
        MagistralniPripravek = GetPrescribedMagistralMedicine(node),
        Ucinkovine = GetUcinkovine(node, Lookup.PrescribedGenericMedicine)
      };
    }

    /// <summary>
    /// Payer by enum name from the extension attribute; S16Placnik.Null when absent or unknown.
    /// </summary>
    private S16Placnik GetMedicinePayer(XmlNode node, string relativePath)
    {
      return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), S16Placnik.Null);
    }

    /// <summary>
    /// Food relation by enum name from the extension attribute; missing or unknown values default
    /// to NeodvisnoOdHrane instead of a Null member.
    /// </summary>
    private JemanjeGledeNaHrano GetFoodLimitation(XmlNode node, string relativePath)
    {
      return ToEnum(GetNodeAttributeValue(GetNode(node, relativePath), "extension"), JemanjeGledeNaHrano.NeodvisnoOdHrane);
    }
    #endregion

    internal static int ExtractDocumentVersion(string cdaDocument)
    {
      return 1;
    }
    internal static int ExtractSincpDocumentVersion(string cdaDocument)
    {
      return 1;
    }
  }
}
