// Stand-in for the national contact point for cross-border e-prescriptions (SiNCP, REST under
// sincpService/api/v1 of the e-prescription base): it answers for the foreign countries from a registry of their patients and
// prescriptions (L3 CDA documents built from the registry), finds patients by identifier, lists a
// patient's prescriptions, hands out a document and records submitted and discarded dispensations,
// which make the prescription not dispensable and dispensable again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EHealthServer
{
    /// <summary>
    /// Handle cuts the request path down to what follows /api/v1 and picks a handler by that rest
    /// and the HTTP method. Any exception a handler throws, such as unparsable JSON or a body that
    /// is not base64 XML, becomes a 400 in the error shape that Error builds. Patients are matched
    /// by the optional Country header, where an absent header matches any country, and by a
    /// System/Value identifier pair; prescriptions are matched by the patient's Value. Submit is
    /// the one handler that changes state: it flips Dispensable on the prescription found by
    /// assoc_id, which may be the prescription's own id or a recorded dispensation's document id.
    /// It checks the PIN header only when one is sent, and a discard leaves the recorded document
    /// id in the list.
    /// </summary>
    public class Sincp : Service
    {
        const string Success = "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Success";
        static readonly XNamespace Hl7 = "urn:hl7-org:v3";
        static readonly XNamespace Pharm = "urn:hl7-org:pharm";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        class Patient
        {
            public string Country, System, Value, GivenName, FamilyName, Gender, Street, PostalCode, City;
            public DateTime BirthDate;
        }

        class Prescription
        {
            public string Id, HcId, RepId, PatientValue, Pin, Atc, AtcDesc, Code, Name, DoseForm, Strength, Doctor, Organization;
            public int Quantity;
            public DateTime Date;
            public bool Dispensable = true;
            public List<string> Dispensations = new List<string>();
        }

        readonly List<Patient> patients = new List<Patient>
        {
            new Patient { Country = "HR", System = "2.16.840.1.113883.2.7.3.1.1", Value = "12345678901", GivenName = "Ivana", FamilyName = "Horvat", Gender = "FEMALE",
                BirthDate = new DateTime(1980, 5, 14), Street = "Ilica 10", PostalCode = "10000", City = "Zagreb" },
        };

        readonly List<Prescription> prescriptions = new List<Prescription>
        {
            new Prescription { Id = "HR-EP-1001", HcId = "urn:oid:2.16.17.710.820.1000.990.1", RepId = "2.16.17.710.820.1000.990.1.4", PatientValue = "12345678901", Pin = "4711",
                Atc = "N02BE01", AtcDesc = "Paracetamol", Code = "HR-1234", Name = "Paracetamol 500 mg tablete", DoseForm = "10219000", Strength = "500 mg", Quantity = 20,
                Doctor = "Marko Kovač", Organization = "Dom zdravlja Zagreb", Date = new DateTime(2026, 12, 1) },
        };

        public override IEnumerable<string> Paths => new[] { "/ePrescription-ws/sincpService/api/v1" };

        public override void Handle(Exchange x)
        {
            var path = x.Path.Substring(x.Path.IndexOf("/api/v1", StringComparison.Ordinal) + "/api/v1".Length).Trim('/');
            var query = x.Context.Request.QueryString;
            var country = x.Header("Country");
            try
            {
                if (path == "hello" && x.Method == "GET") Json(x, new { result = "Hello " + query["name"] });
                else if (path.StartsWith("countries/") && path.EndsWith("/search-masks/patient")) Mask(x, path.Split('/')[1]);
                else if (path == "patients/_search" && x.Method == "POST") SearchPatients(x, country);
                else if (path == "patient-eprescriptions/_search" && x.Method == "POST") SearchPrescriptions(x, country);
                else if (path == "patient-eprescriptions" && x.Method == "GET") Document(x, query["id"]);
                else if (path == "patient-eprescriptions" && x.Method == "POST") Submit(x, query["doc_type"], query["assoc_id"], query["id"]);
                else Error(x, 404, "Not Found", "no resource " + path);
            }
            catch (Exception e)
            {
                Error(x, 400, "Bad Request", e.Message);
            }
        }

        static void Json(Exchange x, object value) => x.Reply(200, "application/json", JsonConvert.SerializeObject(value));

        /// <summary>Errors as the contact point gives them: status, error, message, timestamp.</summary>
        static void Error(Exchange x, int status, string error, string message) =>
            x.Reply(status, "application/json", JsonConvert.SerializeObject(new { status = status.ToString(), error, message, timestamp = DateTime.UtcNow.ToString("o") }));

        void Mask(Exchange x, string country)
        {
            var systems = patients.Where(p => p.Country == country).Select(p => p.System).Distinct().ToList();
            if (systems.Count == 0) { Error(x, 404, "Not Found", "Država " + country + " ni podprta."); return; }
            Json(x, new
            {
                identifier = systems.Select(s => new { type = "PATIENT_ID", id = new[] { new { domain = s, label = "Nacionalna identifikacijska številka", format = "\\d{11}", contextual_description = "OIB", original_contextual_description = "Osobni identifikacijski broj", mandatory = true } } }),
                friendly_name = "Iskanje pacienta " + country,
                scope = "patient"
            });
        }

        Patient Find(string country, JToken identifiers) =>
            patients.FirstOrDefault(p => (country == null || p.Country == country) &&
                identifiers.Any(i => (string)i["System"] == p.System && (string)i["Value"] == p.Value));

        void SearchPatients(Exchange x, string country)
        {
            var request = JObject.Parse(x.Body);
            var found = request["Identifiers"] is JArray ids ? Find(country, ids) : null;
            Json(x, found == null ? new object[0] : new object[] { Describe(found) });
        }

        static object Describe(Patient p) => new
        {
            p.GivenName, p.FamilyName, p.Gender, BirthDate = p.BirthDate.ToString("yyyy-MM-dd"),
            Address = new { p.Street, p.PostalCode, p.City, Country = p.Country },
            Identifiers = new[] { new { p.System, p.Value } }
        };

        void SearchPrescriptions(Exchange x, string country)
        {
            var patient = Find(country, new JArray(JObject.Parse(x.Body)));
            if (patient == null) { Error(x, 404, "Not Found", "Pacient ne obstaja."); return; }
            var id = x.Header("Prescription-ID"); var pin = x.Header("Dispensation-PIN-Code");
            if (pin != null && prescriptions.Any(p => p.PatientValue == patient.Value && (id == null || p.Id == id) && p.Pin != pin))
            { Error(x, 403, "Forbidden", "Napačna koda PIN za izdajo."); return; }
            Json(x, prescriptions.Where(p => p.PatientValue == patient.Value && (id == null || p.Id == id)).Select(p => new
            {
                home_community_id = p.HcId, repository_id = p.RepId, id = p.Id, date = p.Date.ToString("s"), title = "ePrescription",
                description = p.Name, format = "XML", content_type = "text/xml", is_dispensable = p.Dispensable,
                atc_code = p.Atc, atc_desc = p.AtcDesc, dose_form_code = p.DoseForm, dose_form_text = "Tableta", strength = p.Strength, substitution = "G",
                associated_documents = new object[0]
            }));
        }

        void Document(Exchange x, string id)
        {
            var p = prescriptions.FirstOrDefault(r => r.Id == id);
            if (p == null) { Error(x, 404, "Not Found", "Dokument " + id + " ne obstaja."); return; }
            var patient = patients.First(r => r.Value == p.PatientValue);
            Json(x, new { home_community_id = p.HcId, repository_id = p.RepId, id = p.Id, data = Convert.ToBase64String(Encoding.UTF8.GetBytes(Cda(p, patient))) });
        }

        /// <summary>A dispensation (its CDA comes base64 encoded) makes the prescription not dispensable,
        /// its discard, associated with the dispensation, undoes that.</summary>
        void Submit(Exchange x, string type, string prescriptionId, string documentId)
        {
            var p = prescriptions.FirstOrDefault(r => r.Id == prescriptionId || r.Dispensations.Contains(prescriptionId));
            if (p == null) { Error(x, 404, "Not Found", "Recept " + prescriptionId + " ne obstaja."); return; }
            if (x.Header("Dispensation-PIN-Code") != null && x.Header("Dispensation-PIN-Code") != p.Pin) { Error(x, 403, "Forbidden", "Napačna koda PIN za izdajo."); return; }
            XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(x.Body)));
            if (type == "EDISPENSATION")
            {
                if (!p.Dispensable) { Error(x, 409, "Conflict", "Recept " + p.Id + " je že izdan."); return; }
                p.Dispensable = false; p.Dispensations.Add(documentId);
            }
            else if (type == "EDISPENSATION_DISCARD")
            {
                if (p.Dispensable) { Error(x, 409, "Conflict", "Recept " + p.Id + " ni izdan."); return; }
                p.Dispensable = true;
            }
            else { Error(x, 400, "Bad Request", "doc_type " + type); return; }
            x.Reply(200, "text/plain", Success);
        }

        /// <summary>The prescription as the foreign country's L3 CDA.</summary>
        static string Cda(Prescription p, Patient patient)
        {
            var names = p.Doctor.Split(' ');
            var doc = new XElement(Hl7 + "ClinicalDocument", new XAttribute(XNamespace.Xmlns + "pharm", Pharm.NamespaceName), new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName),
                new XElement(Hl7 + "typeId", new XAttribute("root", "2.16.840.1.113883.1.3"), new XAttribute("extension", "POCD_HD000040")),
                new XElement(Hl7 + "templateId", new XAttribute("root", "1.3.6.1.4.1.12559.11.10.1.3.1.1.1")),
                new XElement(Hl7 + "id", new XAttribute("root", p.RepId), new XAttribute("extension", p.Id)),
                new XElement(Hl7 + "code", new XAttribute("code", "57833-6"), new XAttribute("codeSystem", "2.16.840.1.113883.6.1"), new XAttribute("displayName", "ePrescription")),
                new XElement(Hl7 + "title", "ePrescription"),
                new XElement(Hl7 + "effectiveTime", new XAttribute("value", p.Date.ToString("yyyyMMddHHmmss"))),
                new XElement(Hl7 + "languageCode", new XAttribute("code", "hr-HR")),
                new XElement(Hl7 + "recordTarget", new XElement(Hl7 + "patientRole",
                    new XElement(Hl7 + "id", new XAttribute("root", patient.System), new XAttribute("extension", patient.Value)),
                    new XElement(Hl7 + "addr", new XElement(Hl7 + "streetAddressLine", patient.Street), new XElement(Hl7 + "city", patient.City),
                        new XElement(Hl7 + "postalCode", patient.PostalCode), new XElement(Hl7 + "country", patient.Country)),
                    new XElement(Hl7 + "patient",
                        new XElement(Hl7 + "name", new XElement(Hl7 + "given", patient.GivenName), new XElement(Hl7 + "family", patient.FamilyName)),
                        new XElement(Hl7 + "administrativeGenderCode", new XAttribute("code", patient.Gender == "FEMALE" ? "F" : "M"), new XAttribute("codeSystem", "2.16.840.1.113883.5.1")),
                        new XElement(Hl7 + "birthTime", new XAttribute("value", patient.BirthDate.ToString("yyyyMMdd")))))),
                new XElement(Hl7 + "author",
                    new XElement(Hl7 + "time", new XAttribute("value", p.Date.ToString("yyyyMMddHHmmss"))),
                    new XElement(Hl7 + "assignedAuthor",
                        new XElement(Hl7 + "id", new XAttribute("root", "2.16.840.1.113883.2.7.3.1.2"), new XAttribute("extension", "D" + p.Id)),
                        new XElement(Hl7 + "assignedPerson", new XElement(Hl7 + "name", new XElement(Hl7 + "given", names[0]), new XElement(Hl7 + "family", names.Last()))),
                        new XElement(Hl7 + "representedOrganization",
                            new XElement(Hl7 + "id", new XAttribute("root", "2.16.840.1.113883.2.7.3.1.3"), new XAttribute("extension", "O" + p.Id)),
                            new XElement(Hl7 + "name", p.Organization),
                            new XElement(Hl7 + "addr", new XElement(Hl7 + "city", "Zagreb"), new XElement(Hl7 + "country", patient.Country))))),
                new XElement(Hl7 + "component", new XElement(Hl7 + "structuredBody", new XElement(Hl7 + "component", new XElement(Hl7 + "section",
                    new XElement(Hl7 + "id", new XAttribute("root", p.RepId), new XAttribute("extension", p.Id)),
                    new XElement(Hl7 + "code", new XAttribute("code", "57828-6"), new XAttribute("codeSystem", "2.16.840.1.113883.6.1")),
                    new XElement(Hl7 + "entry", new XElement(Hl7 + "substanceAdministration", new XAttribute("classCode", "SBADM"), new XAttribute("moodCode", "INT"),
                        new XElement(Hl7 + "id", new XAttribute("root", p.RepId), new XAttribute("extension", p.Id + "-1")),
                        new XElement(Hl7 + "effectiveTime", new XAttribute(Xsi + "type", "IVL_TS"), new XElement(Hl7 + "low", new XAttribute("value", p.Date.ToString("yyyyMMdd")))),
                        new XElement(Hl7 + "doseQuantity", new XAttribute("value", "1"), new XAttribute("unit", "1")),
                        new XElement(Hl7 + "consumable", new XElement(Hl7 + "manufacturedProduct", new XElement(Hl7 + "manufacturedMaterial",
                            new XElement(Hl7 + "code", new XAttribute("code", p.Code), new XAttribute("codeSystem", "2.16.840.1.113883.2.7.3.1.4"), new XAttribute("displayName", p.Name)),
                            new XElement(Hl7 + "name", p.Name),
                            new XElement(Pharm + "formCode", new XAttribute("code", p.DoseForm), new XAttribute("displayName", "Tableta")),
                            new XElement(Pharm + "asContent", new XElement(Pharm + "quantity", new XElement(Hl7 + "numerator", new XAttribute("value", p.Quantity), new XAttribute("unit", "1")), new XElement(Hl7 + "denominator", new XAttribute("value", "1"), new XAttribute("unit", "1")))),
                            new XElement(Pharm + "asSpecializedKind", new XElement(Pharm + "generalizedMaterialKind", new XElement(Pharm + "code", new XAttribute("code", p.Atc), new XAttribute("displayName", p.AtcDesc)))),
                            new XElement(Pharm + "ingredient", new XAttribute("classCode", "ACTI"),
                                new XElement(Pharm + "quantity", new XElement(Hl7 + "numerator", new XAttribute("value", "500"), new XAttribute("unit", "mg")), new XElement(Hl7 + "denominator", new XAttribute("value", "1"), new XAttribute("unit", "1"))),
                                new XElement(Pharm + "ingredientSubstance", new XElement(Pharm + "code", new XAttribute("code", p.Atc)), new XElement(Pharm + "name", p.AtcDesc)))))),
                        new XElement(Hl7 + "entryRelationship", new XAttribute("typeCode", "COMP"), new XElement(Hl7 + "supply", new XAttribute("classCode", "SPLY"), new XAttribute("moodCode", "RQO"),
                            new XElement(Hl7 + "repeatNumber", new XAttribute("value", "0")),
                            new XElement(Hl7 + "quantity", new XAttribute("value", p.Quantity), new XAttribute("unit", "1")))))))))));
            using (var w = new StringWriter()) { new XDocument(new XDeclaration("1.0", "utf-8", null), doc).Save(w); return w.ToString(); }
        }
    }
}
