// SOAP 1.1 / 1.2 envelopes for the stand-in's SOAP services.
using System.Linq;
using System.Xml.Linq;

namespace EHealthServer
{
    public static class Soap
    {
        public static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        public static readonly XNamespace Soap12 = "http://www.w3.org/2003/05/soap-envelope";

        public static XDocument Envelope(Exchange x) => XDocument.Parse(x.Body);

        /// <summary>The first element inside the Body: the operation's request.</summary>
        public static XElement Operation(Exchange x)
        {
            var body = Envelope(x).Root.Elements().First(e => e.Name.LocalName == "Body");
            return body.Elements().First();
        }

        static XNamespace Ns(Exchange x)
        {
            var ct = x.Header("Content-Type") ?? "";
            return ct.Contains("application/soap+xml") ? Soap12 : Soap11;
        }

        public static void Reply(Exchange x, XElement content, params XElement[] headers)
        {
            var ns = Ns(x);
            var env = new XElement(ns + "Envelope", new XAttribute(XNamespace.Xmlns + "s", ns.NamespaceName),
                headers.Length > 0 ? new XElement(ns + "Header", headers) : null,
                new XElement(ns + "Body", content));
            x.Reply(200, ns == Soap12 ? "application/soap+xml" : "text/xml", env.ToString(SaveOptions.DisableFormatting));
        }

        public static void Fault(Exchange x, string code, string message, XElement detail = null)
        {
            var ns = Ns(x);
            XElement fault = ns == Soap12
                ? new XElement(ns + "Fault",
                    new XElement(ns + "Code", new XElement(ns + "Value", "s:Receiver")),
                    new XElement(ns + "Reason", new XElement(ns + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), message)),
                    detail != null ? new XElement(ns + "Detail", detail) : null)
                : new XElement(ns + "Fault", new XElement("faultcode", "s:" + code), new XElement("faultstring", message),
                    detail != null ? new XElement("detail", detail) : null);
            var env = new XElement(ns + "Envelope", new XAttribute(XNamespace.Xmlns + "s", ns.NamespaceName), new XElement(ns + "Body", fault));
            x.Reply(500, ns == Soap12 ? "application/soap+xml" : "text/xml", env.ToString(SaveOptions.DisableFormatting));
        }
    }
}
