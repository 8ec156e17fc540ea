// Stand-in for the sign-in service's announcements (messages a user must read, some of them sign,
// before signing in): GetAnnouncements answers the announcements of the registry that the user of
// the given certificate has not yet signed; SubmitSignedAnnouncement records the user's signature.
// The registry starts empty; POST /VS.webservices/admin/announcements (XML body <announcement
// sigRequired="true|false">html</announcement>) adds one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace EHealthServer
{
    public class Announcements : Service
    {
        static readonly XNamespace Vs = "http://vs.mju.si/";

        class Announcement
        {
            public long Id;
            public string Html;
            public bool SignatureRequired;
            public DateTime ValidFrom;
            public readonly HashSet<string> SignedBy = new HashSet<string>();
        }

        readonly List<Announcement> registry = new List<Announcement>();

        public override IEnumerable<string> Paths => new[] { "/VS.webservices/services/announcements", "/VS.webservices/admin/announcements" };

        public override void Handle(Exchange x)
        {
            if (x.Path.StartsWith("/VS.webservices/admin/", StringComparison.OrdinalIgnoreCase))
            {
                var body = XElement.Parse(x.Body);
                var announcement = new Announcement { Id = registry.Count + 1, Html = body.Value, SignatureRequired = (bool?)body.Attribute("sigRequired") ?? false, ValidFrom = DateTime.Now };
                registry.Add(announcement);
                x.Reply(201, "text/plain", announcement.Id.ToString());
                return;
            }

            var operation = Soap.Operation(x);
            var user = UserKey((string)operation.Element("userCertificate"));
            switch (operation.Name.LocalName)
            {
                case "GetAnnouncements":
                    Soap.Reply(x, new XElement(Vs + "GetAnnouncementsResponse",
                        registry.Where(a => !a.SignedBy.Contains(user)).Select(a => new XElement("return",
                            new XElement("announcementId", a.Id),
                            new XElement("announcement", Convert.ToBase64String(Encoding.UTF8.GetBytes(a.Html))),
                            new XElement("sigRequired", a.SignatureRequired ? "true" : "false"),
                            new XElement("validFrom", a.ValidFrom.ToString("yyyy-MM-ddTHH:mm:ss"))))));
                    break;
                case "SubmitSignedAnnouncement":
                    var found = registry.FirstOrDefault(a => a.Id.ToString() == (string)operation.Element("announcementId"));
                    var signed = found != null && !string.IsNullOrEmpty((string)operation.Element("signature"));
                    if (signed) found.SignedBy.Add(user);
                    Soap.Reply(x, new XElement(Vs + "SubmitSignedAnnouncementResponse",
                        new XElement("success", signed ? "true" : "false"),
                        new XElement("unknownError", found == null ? "true" : "false")));
                    break;
                default:
                    Soap.Fault(x, "Client", "Unknown operation " + operation.Name);
                    break;
            }
        }

        /// <summary>A user is known by the hash of the certificate the caller names.</summary>
        static string UserKey(string b64Certificate)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Convert.FromBase64String(b64Certificate ?? "")));
        }
    }
}
