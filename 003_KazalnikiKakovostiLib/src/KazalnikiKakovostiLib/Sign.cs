/*
 * Produces an enveloped XML digital signature over a whole document with a certificate's RSA key
 * and returns the signed XML text. The signature is computed first. A ds:Signature element is then
 * built by hand under the root, holding SignedInfo, SignatureValue and a KeyInfo with the Base64
 * certificate, in that order. SignedXml's default algorithms are used. These defaults and the key
 * provider details are written to the log before signing.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace KazalnikiKakovostiLib
{
    internal class Sign
    {
        private const string cDigestMethodAlg = "http://www.w3.org/2000/09/xmldsig#sha1";
        private const string cXmlDsig = "http://www.w3.org/2000/09/xmldsig#";
        private const string cEtsi = "http://uri.etsi.org/01903/v1.1.1#";
        private const string cCanonicalizationMethodAlgorithm = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";
        private const string cSignatureMethodAlgorithm = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

        internal static string signXmlEnveloped(string xmldoc, X509Certificate2 cert)
        {
            Log.Write("SignXmlEnveloped: cert=" + cert.ToString(true));

            // The cast throws InvalidCastException when the private key is not an
            // RSACryptoServiceProvider.
            RSACryptoServiceProvider csp = (RSACryptoServiceProvider)cert.PrivateKey;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmldoc);

            // The namespace declaration is added before signing, so it is part of the signed
            // content.
            doc.DocumentElement.SetAttribute("xmlns:ds", cXmlDsig);

            XmlElement xsignature;
            XmlElement sigProperty;

            SignedXml signedXml = new SignedXml(doc);
            signedXml.SigningKey = csp;

            Reference reference = new Reference();
            // An empty URI refers to the whole document. The enveloped transform leaves the
            // Signature element out of the digest, which is why that element can be appended after
            // signing.
            reference.Uri = "";
            XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(env);
            signedXml.AddReference(reference);

            Log.Write("SignatureMethod (before signing): " + signedXml.SignedInfo?.SignatureMethod);

            if (signedXml.SignedInfo != null && signedXml.SignedInfo.References != null)
            {
                foreach (Reference r in signedXml.SignedInfo.References)
                {
                    Log.Write("Reference DigestMethod: " + r.DigestMethod + " (URI: " + r.Uri + ")");
                }
            }

            if (csp != null)
            {
                var info = csp.CspKeyContainerInfo;
                Log.Write(string.Format(
                    "ProviderName: {0}, ProviderType: {1}, KeySize: {2}",
                    info?.ProviderName, info?.ProviderType, csp?.KeySize));
            }

            signedXml.ComputeSignature();

            XmlElement signature = doc.CreateElement("ds", "Signature", cXmlDsig);
            doc.DocumentElement.AppendChild(signature);
            // KeyInfo is written straight into the element, outside SignedInfo, so the signature
            // does not cover it.
            signature.InnerXml = "<ds:KeyInfo><ds:X509Data><ds:X509Certificate>" + Convert.ToBase64String(cert.GetRawCertData()) + "</ds:X509Certificate></ds:X509Data></ds:KeyInfo>";

            // GetXml gives SignedInfo as the first child and SignatureValue as the last. Inserting
            // SignatureValue and then SignedInfo, each at the front, yields SignedInfo,
            // SignatureValue, KeyInfo.
            xsignature = (XmlElement)signedXml.GetXml().FirstChild;
            sigProperty = (XmlElement)signedXml.GetXml().LastChild;

            // The lookup is by qualified name, so it finds the element appended above only when
            // the input has no earlier ds:Signature.
            doc.GetElementsByTagName("ds:Signature")[0].InsertBefore(doc.ImportNode(sigProperty, true),
                doc.GetElementsByTagName("ds:Signature")[0].FirstChild);

            doc.GetElementsByTagName("ds:Signature")[0].InsertBefore(doc.ImportNode(xsignature, true),
                doc.GetElementsByTagName("ds:Signature")[0].FirstChild);

            return doc.OuterXml;
        }
    }
}
