// Stand-in for the drug-interaction SOAP service (LexiInterakcije proxy of part 004,
// InteractionService/Reference.cs): AnalizaInterakcijZdravilInUcinkovin, its filtered form ...2 and
// PridobiDokumentZaId. Answers are computed from two small tables in data/: the drugs with their
// active substances (interactions-drugs.txt) and the interacting substance pairs with risk,
// severity, reliability and onset (interactions-pairs.txt). No licence of any drug database is
// involved; the entries are invented test data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace EHealthServer
{
    public class InteractionService : Service
    {
        static readonly XNamespace Cd = "http://clinicaldecision.eu/";
        static readonly string[] Severities = { "", "Minor", "Moderate", "Major" };
        static readonly string[] Reliabilities = { "", "Poor", "Fair", "Good", "Excellent" };
        static readonly string[] Onsets = { "", "Rapid", "Delayed" };

        public override IEnumerable<string> Paths => new[] { "/interactions" };

        internal static string DataFile(string name) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "data", name);

        internal static IEnumerable<string[]> Table(string name) =>
            File.ReadAllLines(DataFile(name)).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(';'));

        class Drug { public string Code, Name; public List<(string Code, string Name)> Substances; }
        class Pair { public string A, B, Risk, Severity, Reliability, Onset, Summary, Recommendation; public string DocId => "DOC-" + A + "-" + B; }

        readonly Dictionary<string, Drug> drugs = Table("interactions-drugs.txt").ToDictionary(r => r[0], r => new Drug
        {
            Code = r[0], Name = r[1],
            Substances = r[2].Split(',').Select(s => s.Split(':')).Select(s => (s[0], s[1])).ToList()
        });
        readonly List<Pair> pairs = Table("interactions-pairs.txt").Select(r => new Pair
        {
            A = string.CompareOrdinal(r[0], r[1]) < 0 ? r[0] : r[1], B = string.CompareOrdinal(r[0], r[1]) < 0 ? r[1] : r[0],
            Risk = r[2], Severity = r[3], Reliability = r[4], Onset = r[5], Summary = r[6], Recommendation = r[7]
        }).ToList();

        public override void Handle(Exchange x)
        {
            var op = Soap.Operation(x);
            string Arg(string name) => op.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
            int IntArg(string name) => int.TryParse(Arg(name), out var v) ? v : 0;
            XElement result;
            switch (op.Name.LocalName)
            {
                case "AnalizaInterakcijZdravilInUcinkovin":
                    result = Analyse(Arg("odjemalec"), IntArg("mono"), Arg("xml"), 0, 0, 0);
                    break;
                case "AnalizaInterakcijZdravilInUcinkovin2":
                    // resultType and management are accepted; the table carries no data to filter them on.
                    result = Analyse(Arg("odjemalec"), IntArg("mono"), Arg("xml"), IntArg("severity"), IntArg("doclevel"), IntArg("onset"));
                    break;
                case "PridobiDokumentZaId":
                    result = Document(Arg("odjemalec"), Arg("docID"));
                    break;
                default:
                    Soap.Fault(x, "Client", "Unknown operation " + op.Name.LocalName);
                    return;
            }
            Soap.Reply(x, new XElement(Cd + (op.Name.LocalName + "Response"), new XElement(Cd + (op.Name.LocalName + "Result"), result.Elements())));
        }

        XElement Analyse(string client, int mono, string xml, int minSeverity, int minDocLevel, int onset)
        {
            var analysis = new XElement(Cd + "Analiza", new XElement(Cd + "IdTransakcije", Guid.NewGuid().ToString()));
            if (string.IsNullOrWhiteSpace(client))
                return Wrap(analysis, 6, "Odjemalec ni podan: prijava v storitev interakcij ni mogoča.");

            // Each input medicine becomes an element: a known national code, or its active substances.
            var elements = new List<(XElement Element, List<string> Substances)>();
            var unknown = new List<string>();
            foreach (var med in XElement.Parse(xml).Elements())
            {
                var code = Child(med, "NacionalnaSifra");
                if (!string.IsNullOrEmpty(code))
                {
                    if (!drugs.TryGetValue(code, out var drug)) { unknown.Add(code); continue; }
                    elements.Add((ElementXml(drug.Code, drug.Name, null, drug.Substances), drug.Substances.Select(s => s.Code).ToList()));
                }
                else
                {
                    var subs = (med.Elements().FirstOrDefault(e => e.Name.LocalName == "Ucinkovine")?.Elements() ?? Enumerable.Empty<XElement>())
                        .Select(u => (Code: Child(u, "Sifra"), Name: Child(u, "Naziv"))).ToList();
                    elements.Add((ElementXml(null, null, Child(med, "PoimenovanjeZdravila"), subs), subs.Select(s => s.Code).ToList()));
                }
            }

            var found = new List<(XElement, XElement, Pair)>();
            for (int i = 0; i < elements.Count; i++)
                for (int j = i + 1; j < elements.Count; j++)
                {
                    var pair = pairs.Where(p => elements[i].Substances.Contains(p.A) && elements[j].Substances.Contains(p.B)
                                             || elements[i].Substances.Contains(p.B) && elements[j].Substances.Contains(p.A))
                        .Where(p => Array.IndexOf(Severities, p.Severity) >= minSeverity && Array.IndexOf(Reliabilities, p.Reliability) >= minDocLevel
                                    && (onset == 0 || Array.IndexOf(Onsets, p.Onset) == onset))
                        .OrderByDescending(p => p.Risk).FirstOrDefault();
                    if (pair != null) found.Add((elements[i].Element, elements[j].Element, pair));
                }

            analysis.Add(new XElement(Cd + "Interakcije", found.Select(f => new XElement(Cd + "Interakcija",
                new XElement(Cd + "Element1", f.Item1.Elements()), new XElement(Cd + "Element2", f.Item2.Elements()),
                new XElement(Cd + "Tveganje", f.Item3.Risk), new XElement(Cd + "DokumentId", f.Item3.DocId)))));
            if (mono > 0)
                analysis.Add(new XElement(Cd + "Monografije", found.Select(f => f.Item3).Distinct().Select(p => new XElement(Cd + "Monografija",
                    new XElement(Cd + "DokumentId", p.DocId), new XElement(Cd + "Naslov", Title(p)), new XElement(Cd + "Tveganje", p.Risk),
                    new XElement(Cd + "Povzetek", p.Summary), new XElement(Cd + "Resnost", p.Severity), new XElement(Cd + "Nastop", p.Onset),
                    new XElement(Cd + "Zanesljivost", p.Reliability), mono > 1 ? new XElement(Cd + "Priporocila", p.Recommendation) : null))));
            if (unknown.Count > 0)
                analysis.Add(new XElement(Cd + "NeznanaZdravila", unknown.Select(u => new XElement(Cd + "Sifra", u))));

            int status = unknown.Count > 0 ? (found.Count > 0 ? 2 : 3) : (found.Count > 0 ? 1 : 4);
            return Wrap(analysis, status, null);
        }

        XElement Document(string client, string docId)
        {
            var response = new XElement("r");
            var pair = pairs.FirstOrDefault(p => p.DocId == docId);
            if (string.IsNullOrWhiteSpace(client)) response.Add(new XElement(Cd + "Napaka", "Odjemalec ni podan."));
            else if (pair == null) response.Add(new XElement(Cd + "Napaka", "Dokument " + docId + " ne obstaja."));
            else response.Add(new XElement(Cd + "Dokument",
                "<h3>" + WebUtility.HtmlEncode(Title(pair)) + "</h3>" +
                "<p><b>Tveganje:</b> " + pair.Risk + "; <b>resnost:</b> " + pair.Severity + "; <b>zanesljivost:</b> " + pair.Reliability + "; <b>nastop:</b> " + pair.Onset + "</p>" +
                "<p>" + WebUtility.HtmlEncode(pair.Summary) + "</p><hr/><p><b>Priporočilo:</b> " + WebUtility.HtmlEncode(pair.Recommendation) + "</p>"));
            return response;
        }

        string Title(Pair p) => SubstanceName(p.A) + " / " + SubstanceName(p.B);

        string SubstanceName(string code) =>
            drugs.Values.SelectMany(d => d.Substances).Where(s => s.Code == code).Select(s => s.Name).FirstOrDefault() ?? code;

        static XElement Wrap(XElement analysis, int status, string error)
        {
            analysis.AddFirst(new XElement(Cd + "Status", status), error != null ? new XElement(Cd + "Napaka", error) : null);
            return new XElement("r", analysis);
        }

        static XElement ElementXml(string code, string name, string label, List<(string Code, string Name)> substances) =>
            new XElement("e",
                code != null ? new XElement(Cd + "CbzSifra", code) : null,
                name != null ? new XElement(Cd + "CbzNaziv", name) : null,
                label != null ? new XElement(Cd + "Ime", label) : null,
                new XElement(Cd + "Ucinkovine", substances.Select(s => new XElement(Cd + "Ucinkovina",
                    new XElement(Cd + "Sifra", s.Code), new XElement(Cd + "Naziv", s.Name)))));

        static string Child(XElement e, string name) => e.Elements().FirstOrDefault(c => c.Name.LocalName == name)?.Value;
    }
}
