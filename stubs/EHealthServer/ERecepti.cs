// Stand-in for the national e-prescription system (EER) behind the SOAP services prescribe, dispense,
// query, conversation and audit log: one registry of prescription packages, dispensations,
// conversations, system messages and audit entries, shared by the SOAP services in ERecepti*.cs.
// Prepare assigns package and item ids into the CDA; submit stores CDA, signature and metadata;
// cancel, refuse and dispense change the item statuses; queries answer from what is stored. Ids
// count up from the start of the stand-in (P1001, R1002, ...), so a fresh stand-in gives the same ids.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace EHealthServer
{
    public static class ERecepti
    {
        public static readonly XNamespace E = "http://www.mz.gov.si/eprescription";
        public static readonly XNamespace Hl7 = "urn:hl7-org:v3";
        public const string Prefix = "1.3.6.1.4.1.19376.1.5.3.4.705.0001.";

        /// <summary>A submitted document: prescription package (P) or dispensation (I).</summary>
        public class Document
        {
            public string Id, Kind, Cda, PatientId, AuthorBpi, InstitutionBpi;
            public byte[] Signature;
            public DateTime Date;
            public bool Cancelled;
        }

        /// <summary>One prescribed medicine with its current status.</summary>
        public class Item
        {
            public string Id, PackageId, Status = "Predpisan", Name, Code, Reason, CancelledBy, CancelledByInstitution;
            public string DispensationId;
        }

        public class Message
        {
            public string Id, PrescriptionId, PatientId, Text, PersonBpi, PersonName, OrganizationBpi, OrganizationName, RecipientBpi;
            public DateTime Date;
            public bool System, Answered, Read;
        }

        public class AuditEntry
        {
            public string PersonBpi, InstitutionBpi, Operation, Message, PatientId;
            public DateTime Time;
        }

        /// <summary>The national medicinal products database (CBZ): code -> name, short name, ATC, ATC name, form code, form name, EAN, pack.</summary>
        public static readonly Dictionary<string, string[]> Drugs = new Dictionary<string, string[]>
        {
            ["012345"] = new[] { "Lekadol 500 mg tablete", "Lekadol", "N02BE01", "paracetamol", "10219000", "tableta", "3838989512345", "20 tablet" },
            ["054321"] = new[] { "Amoksiklav 875 mg/125 mg filmsko obložene tablete", "Amoksiklav", "J01CR02", "amoksicilin in zaviralec beta-laktamaz", "10221000", "filmsko obložena tableta", "3838989554321", "14 tablet" },
        };

        public static readonly Dictionary<string, Document> Prepared = new Dictionary<string, Document>();
        public static readonly Dictionary<string, Document> Documents = new Dictionary<string, Document>();
        public static readonly Dictionary<string, Item> Items = new Dictionary<string, Item>();
        public static readonly List<Message> Messages = new List<Message>();
        public static readonly List<AuditEntry> Audit = new List<AuditEntry>();
        static int next = 1000;
        public static readonly object Lock = new object();

        public static string NewId(string kind) => kind + (++next);

        public static XElement Id(string root, string extension) => new XElement(Hl7 + "id", new XAttribute("root", Prefix + root), new XAttribute("extension", extension));

        public static string IdOf(XContainer node, string root) =>
            node.Descendants(Hl7 + "id").FirstOrDefault(i => (string)i.Attribute("root") == Prefix + root)?.Attribute("extension")?.Value;

        public static string ChildId(XElement node, string root) =>
            node.Elements(Hl7 + "id").FirstOrDefault(i => (string)i.Attribute("root") == Prefix + root)?.Attribute("extension")?.Value;

        /// <summary>Puts an id after the leading typeId/templateId/id children of node.</summary>
        public static void InsertId(XElement node, XElement id)
        {
            var last = node.Elements().TakeWhile(e => e.Name == Hl7 + "typeId" || e.Name == Hl7 + "templateId" || e.Name == Hl7 + "id").LastOrDefault();
            if (last != null) last.AddAfterSelf(id); else node.AddFirst(id);
        }

        public static IEnumerable<XElement> Prescriptions(XDocument cda) =>
            cda.Root.Descendants(Hl7 + "entry").Elements(Hl7 + "substanceAdministration");

        public static IEnumerable<XElement> Supplies(XDocument cda) =>
            cda.Root.Descendants(Hl7 + "entry").Elements(Hl7 + "supply");

        public static string Reason(XDocument cda) =>
            cda.Root.Descendants(Hl7 + "section").Elements(Hl7 + "text").FirstOrDefault()?.Value;

        /// <summary>The medicine of a prescription: a labeled drug (code, given name) or a magistral material.</summary>
        static XElement Product(XElement prescription) =>
            prescription.Descendants().FirstOrDefault(e => e.Name == Hl7 + "manufacturedLabeledDrug" || e.Name == Hl7 + "manufacturedMaterial");

        public static string ItemName(XElement prescription) => Product(prescription)?.Element(Hl7 + "name")?.Value.Trim();

        public static string ItemCode(XElement prescription) => (string)Product(prescription)?.Element(Hl7 + "code")?.Attribute("code");

        /// <summary>The caller's BPI and organisation from the SOAP security header.</summary>
        public static (string person, string organization, string organizationName, bool returnSignature) Caller(XDocument envelope)
        {
            var header = envelope.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Header");
            string Value(string name) => header?.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
            return (Value("IdBPI"), Value("IdBPIOrganization"), Value("OrganizationName"), Value("ReturnSignature") == "true");
        }

        public static void AddAudit(string person, string institution, string operation, string patientId, string message)
        {
            Audit.Add(new AuditEntry { PersonBpi = person, InstitutionBpi = institution, Operation = operation, PatientId = patientId, Message = message, Time = DateTime.Now });
        }

        /// <summary>A system message to the prescriber of an item whose status someone else changed.</summary>
        public static void Notify(Item item, string text)
        {
            Documents.TryGetValue(item.PackageId, out var package);
            Messages.Add(new Message
            {
                Id = NewId("S"), System = true, PrescriptionId = item.Id, PatientId = package?.PatientId, RecipientBpi = package?.AuthorBpi,
                Text = text, Date = DateTime.Now
            });
        }

        public static XElement Warning(string type, string code, string text) =>
            new XElement(E + "warning", new XElement(E + "faultcode", code), new XElement(E + "faulttype", type), new XElement(E + "faultstring", text));

        public static XElement PrescriptionInfo(string element, Document document, bool returnSignature) =>
            new XElement(E + element,
                new XElement(E + "cda", document.Cda),
                new XElement(E + "PrescriptionMetadata",
                    Items.Values.Where(i => i.PackageId == document.Id).Select(i => new XElement(E + "prescription", new XAttribute("id", i.Id),
                        new XElement(E + "StatusPredpisaZdravila", i.Status),
                        new XElement(E + "SteviloPreostalihPonovitev", "0"),
                        new XElement(E + "SteviloPreostalihIzdaj", i.Status == "Predpisan" ? "1" : "0"),
                        i.Reason != null ? new XElement(E + "RazlogRazveljavitve", i.Reason) : null,
                        i.CancelledBy != null ? new XElement(E + "IdBPIRazveljavitelja", i.CancelledBy) : null,
                        i.CancelledByInstitution != null ? new XElement(E + "IdBPIInstitucijaRazveljavitelja", i.CancelledByInstitution) : null))),
                returnSignature && document.Signature != null ? new XElement(E + "cdaSignature", Convert.ToBase64String(document.Signature)) : null);
    }
}
