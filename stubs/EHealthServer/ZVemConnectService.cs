// Stand-in for the zVEM Connect REST service (Services/REST/ZVemConnectService.cs of part 004):
// a patient's approved medication list (/medication/api/v2/okz/{id}/approved) and the patient's
// contact points (/coordinator/api/v1/patient/zzzsid/{id}/contacts[-all], .../contacts/add|update|
// delete). Every call needs the bearer JWT that the stand-in STS issues (signature and expiry are
// checked). Patients and their approved medication come from data/zvem-patients.json (invented
// test data); contacts are kept in memory, each change checked against and advancing the version.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace EHealthServer
{
    public class ZVemConnectService : Service
    {
        public override IEnumerable<string> Paths => new[] { "/medication/api/", "/coordinator/api/" };

        class Patient { public JObject Okz; public List<JObject> Contacts = new List<JObject>(); public int Version = 1; public int NextId = 1; }

        readonly Dictionary<string, Patient> patients = new Dictionary<string, Patient>();

        public ZVemConnectService()
        {
            var data = JObject.Parse(System.IO.File.ReadAllText(InteractionService.DataFile("zvem-patients.json")));
            foreach (var p in (JObject)data["patients"])
            {
                var patient = new Patient { Okz = p.Value["okz"] as JObject };
                foreach (JObject c in (JArray)p.Value["contacts"]) patient.Contacts.Add(Contact(patient.NextId++, c));
                patients[p.Key] = patient;
            }
        }

        public override void Handle(Exchange x)
        {
            var reason = ZVemConnectJwt.Check(x.Header("Authorization"));
            if (reason != null)
            {
                Fail(x, 401, "UNAUTHORIZED", reason);
                return;
            }

            var okz = Regex.Match(x.Path, "^/medication/api/v2/okz/([^/]+)/approved$");
            var contacts = Regex.Match(x.Path, "^/coordinator/api/v1/patient/zzzsid/([^/]+)/(contacts-all|contacts|contacts/add|contacts/update|contacts/delete)$");
            var id = okz.Success ? okz.Groups[1].Value : contacts.Success ? contacts.Groups[1].Value : null;
            if (id == null)
            {
                Fail(x, 404, "NOT_FOUND", "Neznan naslov " + x.Path);
                return;
            }
            if (!patients.TryGetValue(id, out var patient))
            {
                Fail(x, 404, "PATIENT_NOT_FOUND", "Pacient z ZZZS številko " + id + " ni najden.");
                return;
            }
            if (okz.Success)
            {
                if (patient.Okz == null) Fail(x, 404, "OKZ_NOT_FOUND", "Za pacienta " + id + " ni potrjenega OKZ.");
                else Ok(x, patient.Okz);
                return;
            }
            if (string.IsNullOrEmpty(x.Header("X-Healthcare-Organization")))
            {
                Fail(x, 400, "MISSING_ORGANIZATION", "Manjka glava X-Healthcare-Organization.");
                return;
            }

            var op = contacts.Groups[2].Value;
            var q = x.Context.Request.QueryString;
            if (op == "contacts" || op == "contacts-all")
            {
                var list = patient.Contacts.Where(c => op == "contacts-all" || (bool)c["Active"])
                    .Where(c => string.IsNullOrEmpty(q["type"]) || (string)c["Type"] == q["type"])
                    .Where(c => op == "contacts" || string.IsNullOrEmpty(q["status"]) || (string)c["Status"] == q["status"]);
                Ok(x, Contacts(patient, list));
                return;
            }

            var body = JObject.Parse(x.Body);
            if ((string)body["VersionId"] != "v" + patient.Version)
            {
                Fail(x, 409, "VERSION_CONFLICT", "Kontaktni podatki so bili medtem spremenjeni (trenutna verzija v" + patient.Version + ").");
                return;
            }
            JObject target = null;
            if (op != "contacts/add")
            {
                target = patient.Contacts.FirstOrDefault(c => (int)c["Id"] == (int?)body["ContactPointId"]);
                if (target == null)
                {
                    Fail(x, 404, "CONTACT_NOT_FOUND", "Kontaktna točka " + body["ContactPointId"] + " ne obstaja.");
                    return;
                }
            }
            if (op != "contacts/delete" && (string.IsNullOrEmpty((string)body["Type"]) || string.IsNullOrEmpty((string)body["Value"])))
            {
                Fail(x, 400, "VALIDATION", "Vrsta in vrednost kontaktne točke sta obvezni.");
                return;
            }

            if (op == "contacts/add") patient.Contacts.Add(Contact(patient.NextId++, body));
            else if (op == "contacts/update") patient.Contacts[patient.Contacts.IndexOf(target)] = Contact((int)target["Id"], body);
            // A confirmed contact is blocked (kept, inactive); an unconfirmed one is deleted.
            else if ((string)target["Status"] == "confirmed") { target["Status"] = "blacklisted"; target["Active"] = false; }
            else patient.Contacts.Remove(target);
            patient.Version++;
            Ok(x, Contacts(patient, patient.Contacts));
        }

        static JObject Contact(int id, JObject c) => new JObject
        {
            ["Id"] = id, ["Type"] = c["Type"], ["Value"] = c["Value"], ["DisplayValue"] = c["Value"],
            ["Status"] = (string)c["Status"] ?? "unconfirmed", ["Active"] = true,
            ["InstitutionContact"] = (bool?)c["InstitutionContact"] ?? false, ["InstitutionName"] = c["InstitutionName"],
            ["InstitutionTypeCode"] = c["InstitutionTypeCode"], ["InstitutionTypeDisplay"] = c["InstitutionTypeCode"]
        };

        static JObject Contacts(Patient p, IEnumerable<JObject> list) =>
            new JObject { ["VersionId"] = "v" + p.Version, ["ContactPoints"] = new JArray(list) };

        static void Ok(Exchange x, JObject data) =>
            x.Reply(200, "application/json", new JObject { ["Success"] = true, ["Data"] = data, ["Errors"] = new JArray() }.ToString());

        static void Fail(Exchange x, int status, string code, string message) =>
            x.Reply(status, "application/json", new JObject
            {
                ["Success"] = false, ["Errors"] = new JArray(new JObject { ["Type"] = "error", ["Code"] = code, ["Message"] = message })
            }.ToString());
    }
}
