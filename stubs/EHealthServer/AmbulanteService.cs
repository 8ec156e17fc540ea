// Stand-in for the quality-indicator registry's AmbulanteService (called by part 003 through
// eZdravRA.AmbulanteServiceClient, SOAP 1.1): ImportXML(xmlStream) takes a signed report, checks its
// enveloped XML signature with SignedXml and answers with the number it assigns to the report, or with
// a SOAP fault saying why the report was refused.
using System.Collections.Generic;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Linq;

namespace EHealthServer
{
    public class AmbulanteService : Service
    {
        static readonly XNamespace Ns = "http://tempuri.org/";
        readonly List<string> reports = new List<string>();

        public override IEnumerable<string> Paths => new[] { "/AmbulanteService/AmbulanteService.svc" };

        public override void Handle(Exchange x)
        {
            var op = Soap.Operation(x);
            if (op.Name != Ns + "ImportXML") { Soap.Fault(x, "Client", "Unknown operation " + op.Name); return; }
            var doc = new XmlDocument { PreserveWhitespace = true };
            try { doc.LoadXml((string)op.Element(Ns + "xmlStream") ?? ""); }
            catch (XmlException e) { Soap.Fault(x, "Client", "The report is not well-formed XML: " + e.Message); return; }
            var signatures = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signatures.Count != 1) { Soap.Fault(x, "Client", "The report must carry exactly one XML signature, it has " + signatures.Count + "."); return; }
            var signed = new SignedXml(doc);
            signed.LoadXml((XmlElement)signatures[0]);
            if (!signed.CheckSignature()) { Soap.Fault(x, "Client", "The report's signature is not valid."); return; }
            reports.Add(doc.OuterXml);
            Soap.Reply(x, new XElement(Ns + "ImportXMLResponse", new XElement(Ns + "ImportXMLResult", reports.Count.ToString())));
        }
    }
}
