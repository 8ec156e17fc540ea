// Check of the bearer JWT that zVEM Connect calls carry (stand-in side): RS256 signature against the
// stand-in's certificate (~/.ehealth-test-certs/server.crt, the key the stand-in STS signs with) and
// the "exp" claim.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EHealthServer
{
    public static class ZVemConnectJwt
    {
        /// <summary>Null when the header holds a valid token, otherwise the reason it is refused.</summary>
        public static string Check(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Bearer ")) return "Manjka žeton JWT (Authorization: Bearer).";
            var parts = authorization.Substring(7).Trim().Split('.');
            if (parts.Length != 3) return "Žeton JWT ni pravilne oblike.";
            try
            {
                var header = JObject.Parse(Encoding.UTF8.GetString(Unb64(parts[0])));
                if ((string)header["alg"] != "RS256") return "Nepodprt algoritem podpisa žetona: " + header["alg"];
                var cert = new X509Certificate2(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ehealth-test-certs", "server.crt"));
                var rsa = (RSACryptoServiceProvider)cert.PublicKey.Key;
                if (!rsa.VerifyData(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]), CryptoConfig.MapNameToOID("SHA256"), Unb64(parts[2])))
                    return "Podpis žetona JWT ni veljaven.";
                var payload = JObject.Parse(Encoding.UTF8.GetString(Unb64(parts[1])));
                if ((long?)payload["exp"] == null || (long)payload["exp"] < DateTimeOffset.UtcNow.ToUnixTimeSeconds()) return "Žeton JWT je potekel.";
                return null;
            }
            catch (Exception e) when (e is FormatException || e is Newtonsoft.Json.JsonException || e is CryptographicException)
            {
                return "Žeton JWT ni veljaven: " + e.Message;
            }
        }

        static byte[] Unb64(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
        }
    }
}
