// Stand-in for the ClinicalDecision REST service (Services/REST/ClinicalDecisionService.cs of part
// 004): fullPLAGMonograph under the contraindications path, behind HTTP Basic authentication and a
// uId key. The pregnancy, lactation, age and gender data are computed from the patient's data in
// the query and the small table data/contraindications.txt (invented test entries).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EHealthServer
{
    public class ClinicalDecisionService : Service
    {
        public override IEnumerable<string> Paths => new[] { "/clinicaldecision" };

        readonly Dictionary<string, string[]> table = InteractionService.Table("contraindications.txt").ToDictionary(r => r[0]);

        public override void Handle(Exchange x)
        {
            var q = x.Context.Request.QueryString;
            var auth = x.Header("Authorization") ?? "";
            string[] user = null;
            if (auth.StartsWith("Basic "))
                try { user = Encoding.ASCII.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2); } catch (FormatException) { }
            // The stub only checks that a user name and a password are present and not empty, so
            // any pair passes, and it checks only that uId is present; a service behind HTTP Basic
            // authentication checks the pair against its accounts.
            if (user == null || user.Length < 2 || user[0].Length == 0 || user[1].Length == 0)
            {
                Error(x, 401, "Manjkajo ali so napačni podatki za prijavo (Basic).");
                return;
            }
            if (string.IsNullOrEmpty(q["uId"]))
            {
                Error(x, 401, "Manjka ključ odjemalca (uId).");
                return;
            }
            if (!x.Path.EndsWith("/fullPLAGMonograph"))
            {
                Error(x, 404, "Neznana operacija: " + x.Path);
                return;
            }

            var missing = new[] { "locId", "pregnancy", "lactation", "birthDate", "gender" }.Where(p => q[p] == null).ToList();
            if (missing.Count > 0 || !DateTime.TryParseExact(q["birthDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var birth))
            {
                var errors = new JObject();
                foreach (var p in missing.DefaultIfEmpty("birthDate")) errors[p] = new JArray("The value is missing or invalid.");
                x.Reply(400, "application/json", new JObject { ["status"] = 400, ["title"] = "One or more validation errors occurred.", ["errors"] = errors, ["traceId"] = Guid.NewGuid().ToString() }.ToString());
                return;
            }
            if (!table.TryGetValue(q["locId"], out var row))
            {
                Error(x, 404, "Neznano zdravilo: " + q["locId"]);
                return;
            }

            var age = DateTime.Today.Year - birth.Year - (DateTime.Today.DayOfYear < birth.DayOfYear ? 1 : 0);
            var ageGroup = (DateTime.Today - birth).TotalDays < 28 ? "Neonatal" : age < 18 ? "Pediatric" : age >= 65 ? "Geriatric" : "Adult";
            var ageClass = ageGroup == "Geriatric" ? row[10] : ageGroup == "Adult" ? "" : row[11];
            var gender = q["gender"];

            var data = new JObject
            {
                ["Preg"] = Section(q["pregnancy"] == "1", "Nosečnost ni bila zahtevana.", new JObject
                {
                    ["Pregnancy"] = new JObject
                    {
                        ["Classification"] = row[2], ["FormerFDAPregnancyRiskCategory"] = row[3], ["AustralianPregnancyRiskCategory"] = row[4],
                        ["CrossesPlacenta"] = row[5], ["Alert"] = Alert(row[2]), ["Dependencies"] = new JArray(), ["References"] = "Testni podatki."
                    }
                }),
                ["Lact"] = Section(q["lactation"] == "1", "Dojenje ni bilo zahtevano.", new JObject
                {
                    ["Lactation"] = new JObject
                    {
                        ["LactationSeverityClassification"] = row[6], ["LactationCategory"] = row[7], ["AAPClassification"] = row[8],
                        ["ExcretedInMilk"] = row[9], ["Alert"] = Alert(row[6]), ["SummaryAndRecommendation"] = "", ["Dependencies"] = new JArray(), ["References"] = "Testni podatki."
                    }
                }),
                ["Age"] = Section(ageClass.Length > 0, "Ni podatkov za starostno skupino " + ageGroup + ".", new JObject
                {
                    ["AgeGroup"] = ageGroup,
                    ["AgeData"] = new JObject { ["AgeSeverityClassification"] = ageClass, ["Alert"] = Alert(ageClass), ["Considerations"] = "", ["Dependency"] = new JArray(), ["References"] = "Testni podatki." }
                }),
                ["Gender"] = Section(row[12].Length > 0 && string.Equals(row[12], gender, StringComparison.OrdinalIgnoreCase),
                    "Ni podatkov za spol " + gender + ".", new JObject
                    {
                        ["GenderGroup"] = row[12],
                        ["GenderData"] = new JObject { ["SeverityClassification"] = row[13], ["Alert"] = Alert(row[13]), ["Considerations"] = "", ["Dependency"] = new JArray(), ["References"] = "Testni podatki." }
                    })
            };
            x.Reply(200, "application/json", new JObject
            {
                ["PLAGResponse"] = new JObject
                {
                    ["PLAGLocalId"] = row[0], ["PLAGLocalName"] = row[1],
                    ["PLAGRoot"] = new JObject { ["Check"] = "true", ["Message"] = "", ["Data"] = data }
                }
            }.ToString());
        }

        static JObject Section(bool applies, string message, JObject data) =>
            applies ? new JObject { ["Check"] = "true", ["Message"] = "", ["Data"] = data } : new JObject { ["Check"] = "false", ["Message"] = message };

        static string Alert(string classification) =>
            classification.StartsWith("Category 5") || classification.StartsWith("Category 6") ? "Uporaba ni priporočena." : "";

        static void Error(Exchange x, int status, string message) =>
            x.Reply(status, "application/json", new JObject { ["StatusCode"] = status, ["Message"] = message }.ToString());
    }
}
