// Stand-in for the SLOADO anti-doping REST service (Services/REST/SloadoService.cs of part 004):
// a password-grant token endpoint (.../token) issuing a short-lived signed JWT, and the drug checks
// (.../drug/check, .../drug/multicheck) that require that token. Drugs are looked up in the small
// table data/sloado.txt (invented test entries). The accepted user is EHEALTH_SLOADO_USER /
// EHEALTH_SLOADO_PASSWORD (default ik-test / ik-test), the one a run configures.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EHealthServer
{
    /// <summary>
    /// Handle counts every request and routes by how the path ends. Token reads a form-encoded body
    /// and, for the configured password grant, returns an HS256 token signed with a key made new
    /// for each instance, so tokens from an earlier run fail. Check accepts only a bearer token
    /// whose signature matches and whose exp has not passed, then requires Type 3 and a Value for
    /// every item before it looks up any code. A single check answers with the first drug found or
    /// plain "No results"; a multicheck lists both drugs and drugErrors.
    /// </summary>
    public class SloadoService : Service
    {
        public override IEnumerable<string> Paths => new[] { "/sloado" };

        readonly byte[] key = Guid.NewGuid().ToByteArray();
        readonly string user = Environment.GetEnvironmentVariable("EHEALTH_SLOADO_USER") ?? "ik-test";
        readonly string password = Environment.GetEnvironmentVariable("EHEALTH_SLOADO_PASSWORD") ?? "ik-test";
        readonly Dictionary<string, string[]> table = InteractionService.Table("sloado.txt").ToDictionary(r => r[0]);
        int requests;

        public override void Handle(Exchange x)
        {
            requests++;
            if (x.Path.EndsWith("/token")) Token(x);
            else if (x.Path.EndsWith("/multicheck") || x.Path.EndsWith("/check")) Check(x, x.Path.EndsWith("/multicheck"));
            else x.Reply(404, "application/json", new JObject { ["message"] = "Not found", ["detail"] = x.Path }.ToString());
        }

        void Token(Exchange x)
        {
            var form = x.Body.Split('&').Select(f => f.Split(new[] { '=' }, 2))
                .ToDictionary(f => Uri.UnescapeDataString(f[0].Replace('+', ' ')), f => f.Length > 1 ? Uri.UnescapeDataString(f[1].Replace('+', ' ')) : "");
            string Field(string name) => form.TryGetValue(name, out var v) ? v : null;
            if (Field("grant_type") != "password" || Field("username") != user || Field("password") != password)
            {
                x.Reply(400, "application/json", new JObject { ["id"] = requests, ["error"] = true, ["errorMsg"] = "Napačno uporabniško ime ali geslo." }.ToString());
                return;
            }
            var exp = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
            var unsigned = B64(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." + B64(Encoding.UTF8.GetBytes(new JObject { ["sub"] = user, ["exp"] = exp }.ToString()));
            x.Reply(200, "application/json", new JObject { ["id"] = requests, ["access_token"] = unsigned + "." + Sign(unsigned), ["error"] = false }.ToString());
        }

        void Check(Exchange x, bool multi)
        {
            var auth = x.Header("Authorization") ?? "";
            var parts = auth.StartsWith("Bearer ") ? auth.Substring(7).Split('.') : new string[0];
            if (parts.Length != 3 || Sign(parts[0] + "." + parts[1]) != parts[2]
                || (long)JObject.Parse(Encoding.UTF8.GetString(Unb64(parts[1])))["exp"] < DateTimeOffset.UtcNow.ToUnixTimeSeconds())
            {
                x.Reply(401, "application/json", new JObject { ["message"] = "Unauthorized", ["detail"] = "Neveljaven ali pretečen žeton." }.ToString());
                return;
            }

            var items = multi ? JArray.Parse(x.Body).Cast<JObject>().ToList() : new List<JObject> { JObject.Parse(x.Body) };
            var invalid = items.Select((item, i) => new { item, i }).Where(e => (int?)e.item["Type"] != 3 || string.IsNullOrWhiteSpace((string)e.item["Value"])).ToList();
            if (invalid.Count > 0)
            {
                var errors = new JObject();
                foreach (var e in invalid) errors["DrugCode:" + e.i] = new JArray("Type must be 3 (national drug code) and Value must be given.");
                x.Reply(400, "application/json", new JObject { ["title"] = "One or more validation errors occurred.", ["status"] = "400", ["errors"] = errors }.ToString());
                return;
            }

            var drugs = new JArray();
            var drugErrors = new JArray();
            foreach (var item in items)
            {
                var code = (string)item["Value"];
                if (table.TryGetValue(code, out var row)) drugs.Add(Drug(row));
                else drugErrors.Add(new JObject { ["Type"] = 3, ["Value"] = code, ["Message"] = "Drug '" + code + "' does not exist." });
            }
            if (!multi)
            {
                x.Reply(200, drugs.Count > 0 ? "application/json" : "text/plain", drugs.Count > 0 ? drugs[0].ToString() : "No results");
                return;
            }
            x.Reply(200, "application/json", new JObject { ["drugs"] = drugs, ["drugErrors"] = drugErrors }.ToString());
        }

        static JObject Drug(string[] r) => new JObject
        {
            ["Id"] = int.Parse(r[0]), ["NationalCode"] = r[0], ["Name"] = r[1], ["LongName"] = r[1], ["ShortName"] = r[1].Split(' ')[0],
            ["AtcCode"] = r[2], ["Status"] = r[3], ["StatusStrictness"] = int.Parse(r[4]), ["IsException"] = false,
            ["CompetitionStatus"] = new JObject { ["Id"] = int.Parse(r[4]), ["Title"] = r[5] },
            ["Ingredients"] = new JArray(new JObject
            {
                ["Id"] = 1, ["Title"] = r[6], ["NameLatin"] = r[6], ["NameEn"] = r[6],
                ["CompetitionClassification"] = new JObject { ["Id"] = int.Parse(r[4]), ["Title"] = r[7] },
                ["GroupClassification"] = r[8].Length > 0 ? new JObject { ["Id"] = 1, ["Title"] = r[8] } : null
            })
        };

        string Sign(string data)
        {
            using (var h = new HMACSHA256(key)) return B64(h.ComputeHash(Encoding.ASCII.GetBytes(data)));
        }

        static string B64(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        static byte[] Unb64(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
        }
    }
}
