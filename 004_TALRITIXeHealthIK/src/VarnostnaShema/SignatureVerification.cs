/*
 * Checks XML digital signatures against an X.509 certificate and checks RS256/RS384/RS512 JWT
 * signatures. The XML overloads funnel from a base64 certificate, to a whole document, to a single
 * Signature element, where SignedXml does the check. One element overload first lets SignedXml
 * accept detached signatures and feeds it external reference content. The other adds a check of
 * the first Manifest digest against a supplied string. The JWT path decodes the header and
 * signature, maps the header's alg to a hash, and verifies the signing input with the
 * certificate's RSA key. Only signatures are checked; the certificate itself is not validated for
 * trust.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace TALRITIX.eHealth.IK.VarnostnaShema
{
    public class SignatureVerification
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        
        public static bool VerifyXmlSignature(XmlDocument xml, string b64EncodedCert, XmlNamespaceManager namespaceManager)
        {
                // Invalid base64 or certificate data throws here and propagates to the caller.
                var cert = new X509Certificate2(Convert.FromBase64String(b64EncodedCert));
                return VerifyXmlSignature(xml, cert, namespaceManager);
        }
        
        public static bool VerifyXmlSignature(XmlDocument xml, X509Certificate2 cert, XmlNamespaceManager namespaceManager)
        {                
                    // The caller's namespaceManager must bind the "dsig" prefix; "//" counts
                    // signatures anywhere in the document.
                    var list = xml.SelectNodes("//dsig:Signature", namespaceManager);

                    // No signature, or several, throws a CryptographicException instead of
                    // returning false.
                    if (list.Count <= 0)
                        throw new CryptographicException("Verification failed: No Signature was found in the document.");
                    else if (list.Count >= 2)
                        throw new CryptographicException("Verification failed: More than one signature was found for the document.");
                    else
                        return VerifyXmlSignature((XmlElement)list[0], cert, namespaceManager, xml);
        }

        public static bool VerifyXmlSignature(XmlElement xml, X509Certificate2 cert, XmlNamespaceManager namespaceManager, XmlDocument xmlDocument)
        {
            // Sets a private static flag so SignedXml accepts detached signatures. The flag is
            // process-wide and stays set for every later SignedXml. When the type or field does
            // not exist, this is skipped.
            var signerInfo = typeof(Reference).Assembly.GetType("System.Security.Cryptography.Xml.Utils");
            if (null != signerInfo)
            {
                var fieldinfo = signerInfo.GetField("s_allowDetachedSignature", BindingFlags.Static | BindingFlags.NonPublic);
                if (null != fieldinfo)
                {
                    fieldinfo.SetValue(null, true);
                }
            }

            if (xml == null)
                throw new ArgumentException("xml");
            if (cert == null)
                throw new ArgumentException("cert");
            SignedXml signedXml;
            // With the document as context, same-document references such as "#id" resolve against
            // it.
            if (xmlDocument != null)
            {
                signedXml = new SignedXml(xmlDocument);
            }
            else
            {
                signedXml = new SignedXml();
            }
            signedXml.LoadXml(xml);
            // This must run after LoadXml has created the references and before CheckSignature
            // digests them.
            ResolveExternalReferences(signedXml);
            // Passing true checks only the signature with the certificate's key, not the
            // certificate chain.
            return signedXml.CheckSignature(cert, true);
        }

        /// <summary>
        /// SignedXml on Mono resolves no external reference (the detached document under its uuid,
        /// the stylesheet): their content is read through WebRequest, where the uuid prefix is
        /// served by UuidRequestCreator, and handed to the reference. Where the runtime resolves
        /// them itself (no such fields), nothing is done.
        /// </summary>
        private static void ResolveExternalReferences(SignedXml signedXml)
        {
            var target = typeof(Reference).GetField("_refTarget", BindingFlags.Instance | BindingFlags.NonPublic);
            var targetType = typeof(Reference).GetField("_refTargetType", BindingFlags.Instance | BindingFlags.NonPublic);
            if (target == null || targetType == null)
                return;
            foreach (Reference reference in signedXml.SignedInfo.References)
            {
                // An empty URI means the whole context document, and "#" means a fragment inside
                // it; SignedXml resolves both itself.
                if (string.IsNullOrEmpty(reference.Uri) || reference.Uri[0] == '#')
                    continue;
                target.SetValue(reference, System.Net.WebRequest.Create(reference.Uri).GetResponse().GetResponseStream());
                // The target type is set by its enum member name because that type is not public.
                targetType.SetValue(reference, Enum.Parse(targetType.FieldType, "Stream"));
            }
        }

        public static bool VerifyXmlSignature(XmlElement xml, X509Certificate2 cert, XmlDocument xmlDocument, string document)
        {
            if (xml == null)
                throw new ArgumentException("xml");
            if (cert == null)
                throw new ArgumentException("cert");
            SignedXml signedXml;
            if (xmlDocument != null)
            {
                signedXml = new SignedXml(xmlDocument);
            }
            else
                signedXml = new SignedXml();
            signedXml.LoadXml(xml);
            // On failure the main signature is logged and false is returned, without checking the
            // manifest.
            if(!signedXml.CheckSignature(cert, true))
            {
                Log.Error("Signature main reference verification failed.");
                Log.Error("Signature: " + xml.OuterXml);
                
                return false;
            }

            return VerifyManifestReferences(xml, document);
        }
        
        private static bool VerifyManifestReferences(XmlElement xml, string document)
        {
            // The signature is reparsed into its own document with its own "ds" binding, so the
            // caller's prefixes do not matter.
            XmlDocument signatureDocument = new XmlDocument();
            signatureDocument.LoadXml(xml.OuterXml);

            XmlNamespaceManager ns = new XmlNamespaceManager(signatureDocument.NameTable);
            ns.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");

            var digestValueNode = signatureDocument.SelectSingleNode("//ds:Signature/ds:Object/ds:Manifest/ds:Reference/ds:DigestValue", ns);
            if(digestValueNode == null)
            {
                // With no Manifest digest there is nothing more to check, so true is returned.
                return true;
            }
            var xmlDigestValue = digestValueNode.InnerXml;

            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            var b = Encoding.UTF8.GetBytes(document);
            byte[] hash = sha.ComputeHash(b);

            string hashHex = String.Empty;
            // The digest is the base64 of the lowercase hex text of the SHA-1 hash: 20 hash bytes
            // give 40 hex characters, which encode to 56 base64 characters. The comparison is an
            // exact string match, so whitespace in DigestValue causes a mismatch.
            hash.ToList().ForEach(hashByte => hashHex += hashByte.ToString("x2"));

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(hashHex).ToArray()) == xmlDigestValue;
        }

        public static bool VerifyJwtSignature(string token, string b64EncodedCert)
        {
                var cert = new X509Certificate2(Convert.FromBase64String(b64EncodedCert));
                return VerifyJwtSignature(token, cert);
        }
        
        public static bool VerifyJwtSignature(string token, X509Certificate2 cert)
        {
                    if (string.IsNullOrEmpty(token))
                        return false;
                    if (cert == null)
                        throw new ArgumentException("cert");

                    var parts = token.Split('.');
                    // Anything other than three parts with a non-empty signature is rejected, so
                    // unsigned tokens fail.
                    if (parts.Length != 3 || parts[2].Length == 0)
                        return false;

                    byte[] headerBytes;
                    byte[] signature;
                    try
                    {
                        headerBytes = DecodeBase64Url(parts[0]);
                        signature = DecodeBase64Url(parts[2]);
                    }
                    catch (FormatException)
                    {
                        return false;
                    }

                    // alg is read from the raw header text by regex without JSON parsing, and the
                    // first match is used. The payload is never decoded.
                    var algMatch = Regex.Match(Encoding.UTF8.GetString(headerBytes), "\"alg\"\\s*:\\s*\"([^\"]*)\"");
                    if (!algMatch.Success)
                        return false;

                    string hashName;
                    switch (algMatch.Groups[1].Value)
                    {
                        case "RS256": hashName = "SHA256"; break;
                        case "RS384": hashName = "SHA384"; break;
                        case "RS512": hashName = "SHA512"; break;
                        // Only the three RSA algorithms are accepted; HMAC, "none" and any other
                        // alg return false.
                        default: return false;
                    }

                    var publicKey = cert.PublicKey.Key as RSA;
                    if (publicKey == null)
                        return false;

                    using (var rsa = new RSACryptoServiceProvider())
                    {
                        // Only the public parameters are copied, into a provider that takes a hash
                        // name for VerifyData.
                        rsa.ImportParameters(publicKey.ExportParameters(false));
                        // The signed data is the ASCII text "header.payload" exactly as received,
                        // not re-encoded.
                        var signedData = Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]);
                        return rsa.VerifyData(signedData, hashName, signature);
                    }
        }

        private static byte[] DecodeBase64Url(string value)
        {
            var s = value.Replace('-', '+').Replace('_', '/');
            // Base64url drops padding. A remainder of 2 needs "==" and 3 needs "=", so "YWI"
            // becomes "YWI=", which decodes to "ab". A remainder of 1 gets no padding and
            // FormatException follows, which the caller turns into false.
            switch (s.Length % 4)
            {
                case 2: s += "=="; break;
                case 3: s += "="; break;
            }
            return Convert.FromBase64String(s);
        }
    }
}
