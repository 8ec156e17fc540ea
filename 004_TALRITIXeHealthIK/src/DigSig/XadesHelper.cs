/*
 * Builds a detached XAdES signature over a byte array and returns the Signature element as a
 * standalone XML document. Sign hashes the bytes with SHA-1 and passes that digest, base64-encoded
 * from its hex text, into an IHE XAdES object, while the signed Reference points at the manifest
 * id. SetCertificate builds the certificate chain and then installs the RSA private key and
 * KeyInfo; AddXadesToSignature attaches ids, signing certificate data, signing time and signature
 * policy. Before that, Sign uses reflection to set a private static switch in the framework's XML
 * signature assembly, which changes it for the whole process.
 */
using Microsoft.Xades;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Izjeme;
using System;
using System.Globalization;
using System.Numerics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using iTextSharp.text.pdf.security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;

namespace TALRITIX.eHealth.IK.DigSig
{
    public class XadesHelper
    {
        /// <summary>
        /// The single Reference created in Sign points at this id with a leading '#'.
        /// </summary>
        public const string SignatureManifestId = "IHEManifest";
        public const string SignaturePurpose = "Source";

        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Fixed 20-byte value, the length of a SHA-1 digest, written as the signature policy hash
        /// with the SHA-1 algorithm.
        /// </summary>
        private static readonly byte[] PolicyDocumentHash = { 0x6d, 0xea, 0x90, 0xe9, 0x7a, 0x33, 0x92, 0x68, 0xb0, 0xbc, 0xdd, 0x4c, 0x31, 0x4f, 0x81, 0x2b, 0x4d, 0x40, 0xb2, 0xeb };

        public static XmlDocument Sign(byte[] bytes, string signatureId, string documentId, X509Certificate2 certificate, XmlDsigXsltTransform displayTransform, bool computeSignatureRetry, bool useDocumentIdInsignedSignatureProperties)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            var hashBytes = sha1.ComputeHash(bytes);

            // The digest becomes lowercase hex text, and the base64 of that text's UTF-8 bytes is
            // stored rather than the raw digest: 20 bytes give 40 hex characters, which encode to
            // 56 base64 characters.
            string hashHex = string.Empty;
            hashBytes.ToList().ForEach(hashByte => hashHex += hashByte.ToString("x2"));
            string referenceDigestValue = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(hashHex));


            // Sets the framework's internal s_allowDetachedSignature flag to true; if the type or
            // the field is not found, nothing changes and signing continues.
            Type xmlUtilsType = typeof(System.Security.Cryptography.Xml.Reference).Assembly.GetType("System.Security.Cryptography.Xml.Utils");

            if (null != xmlUtilsType)
            {
                FieldInfo field = xmlUtilsType.GetField("s_allowDetachedSignature", BindingFlags.NonPublic | BindingFlags.Static);

                if (null != field)
                {
                    field.SetValue(null, true);
                }
            }

            

            XadesSignedXml xadesSignedXml = new XadesSignedXml();
            xadesSignedXml.ManifestId = SignatureManifestId;
            xadesSignedXml.AddSignedPropertiesReference = false;

            // The one signed reference targets the manifest by id and is typed as a Manifest; when
            // given, the display XSLT transform is applied to it before digesting.
            Reference reference = new Reference();
            reference.Uri = "#" + XadesHelper.SignatureManifestId;
            reference.Type = SignedXml.XmlDsigManifestUrl;

            if (displayTransform != null)
            {
                reference.AddTransform(displayTransform);
            }

            xadesSignedXml.AddReference(reference);

            // Must run before the signature is computed, because it installs the signing key; with
            // a null certificate it does nothing and no key is set.
            SetCertificate(xadesSignedXml, certificate);

            AddXadesToSignature(certificate, xadesSignedXml, signatureId, documentId, referenceDigestValue, useDocumentIdInsignedSignatureProperties);

            // Computation comes last, after the reference, key, KeyInfo and XAdES object are all
            // attached.
            ExtensionMethods.TryComputeSignature(xadesSignedXml);

            XmlElement xmlSignatureElement = xadesSignedXml.GetXml();
            // The Signature element is reparsed into a new document with a UTF-8 declaration; the
            // signed bytes themselves are not included.
            XmlDocument signatureDocument = new XmlDocument { InnerXml = xmlSignatureElement.OuterXml };

            XmlDeclaration xmlDeclaration = signatureDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            signatureDocument.InsertBefore(xmlDeclaration, signatureDocument.DocumentElement);

            return signatureDocument;
        }

        private static void SetCertificate(XadesSignedXml xadesSignedXml, X509Certificate2 certificate)
        {
            if (certificate != null)
            {
                X509Chain certificateChain = new X509Chain();
                certificateChain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
                // With RevocationMode NoCheck, no revocation lists are consulted, so the
                // EntireChain flag has no effect; chain building still needs a trusted root and
                // valid dates.
                certificateChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                certificateChain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 30);
                certificateChain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;


                if (certificateChain.Build(certificate))
                {
                    AddCertificateInfoToSignature(certificate, xadesSignedXml);
                }
                else
                {
                    // Each chain problem is appended as "Status - information; " for the log, and
                    // any failed build throws SplosnaIzjema whether or not statuses were reported.
                    if (certificateChain.ChainStatus.Length > 0)
                    {
                        string certificateErrorMessage = string.Empty;

                        foreach (X509ChainStatus status in certificateChain.ChainStatus)
                        {
                            certificateErrorMessage += status.Status.ToString() + " - " + status.StatusInformation + "; ";
                        }

                        Log.Error(string.Format("Error while verifying certificate for sigining document data: {0}", certificateErrorMessage));
                    }

                    throw new SplosnaIzjema("Digitalno potrdilo ni veljavno.");
                }
            }
        }

        private static void AddCertificateInfoToSignature(X509Certificate2 certificate, XadesSignedXml xadesSignedXml)
        {
            if (!DigSigHelper.HasPrivateKey(certificate, true))
            {
                throw new InvalidOperationException("certificate: PrivateKey not available");
            }

            // The key must be an RSACryptoServiceProvider; a key of another type makes this cast
            // throw InvalidCastException.
            RSACryptoServiceProvider privateKey = (RSACryptoServiceProvider)certificate.PrivateKey;
            xadesSignedXml.SigningKey = privateKey;

            KeyInfo keyInfo = new KeyInfo();
            // KeyInfo carries the certificate and the RSA key value; RSAKeyValue writes only the
            // public modulus and exponent.
            keyInfo.AddClause(new System.Security.Cryptography.Xml.KeyInfoX509Data(certificate));
            keyInfo.AddClause(new RSAKeyValue((RSA)privateKey));
            xadesSignedXml.KeyInfo = keyInfo;
        }

        private static void AddXadesToSignature(X509Certificate2 certificate, XadesSignedXml xadesSignedXml, string signatureId, string documentId, string referenceDigestValue, bool useDocumentIdInsignedSignatureProperties)
        {
            try
            {
                xadesSignedXml.Signature.Id = signatureId;

                // The Target "#" plus signatureId ties the qualifying properties to the Signature
                // Id set above; documentId goes into the policy only when the flag asks for it.
                IheXadesObject xadesObject = new IheXadesObject(documentId, referenceDigestValue);
                xadesObject.Id = "object";
                xadesObject.QualifyingProperties.Target = "#" + signatureId;

                AddSignedSignatureProperties(certificate, useDocumentIdInsignedSignatureProperties ? documentId : null, xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties, xadesObject.QualifyingProperties.SignedProperties.SignedDataObjectProperties, xadesObject.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties);

                xadesSignedXml.AddXadesObject(xadesObject);
            }
            catch (Exception ex)
            {
                // Any failure while building the XAdES object is wrapped in a plain Exception that
                // keeps the original as InnerException.
                throw new Exception("Error adding Xades object to signature.", ex);
            }
        }

        private static void AddSignedSignatureProperties(X509Certificate2 certificate, string documentId, SignedSignatureProperties signedSignatureProperties, SignedDataObjectProperties signedDataObjectProperties, UnsignedSignatureProperties unsignedSignatureProperties)
        {
            Cert cert = new Cert(true);
            cert.IssuerSerial.X509IssuerName = certificate.IssuerName.Name;

            // IssuerSerial needs a decimal integer, while SerialNumber is hex text, for example 1A
            // becomes 26; a result of -1 from an invalid character throws.
            BigInteger bigInt = Hex2Decimal(certificate.SerialNumber);

            if (bigInt >= 0)
            {
                cert.IssuerSerial.X509SerialNumber = bigInt.ToString();
            }
            else
            {
                throw new Exception(string.Format("Unable to parse certificate serial number {0} to integer.", certificate.SerialNumber));
            }

            cert.CertDigest.DigestMethod.Algorithm = SignedXml.XmlDsigSHA1Url;
            // GetCertHash returns the SHA-1 hash of the encoded certificate, matching the SHA-1
            // algorithm declared on the line above.
            cert.CertDigest.DigestValue = certificate.GetCertHash();

            signedSignatureProperties.SigningCertificate.CertCollection.Add(cert);
            // Signing time is taken from the local clock at the moment the properties are built.
            signedSignatureProperties.SigningTime = DateTime.Now;

            // The policy identifier is the document id when one was passed and not empty,
            // otherwise the fixed IHE content profile name.
            signedSignatureProperties.SignaturePolicyIdentifier.SignaturePolicyId.SigPolicyId.Identifier.IdentifierUri = !string.IsNullOrEmpty(documentId) ? documentId : "IHEITIDigitalSignatureContentProfile";
            signedSignatureProperties.SignaturePolicyIdentifier.SignaturePolicyId.SigPolicyHash.DigestMethod.Algorithm = SignedXml.XmlDsigSHA1Url;
            signedSignatureProperties.SignaturePolicyIdentifier.SignaturePolicyId.SigPolicyHash.DigestValue = PolicyDocumentHash;
        }

        /// <summary>
        /// Parsing hexadecimal represented number to decimal value
        /// </summary>
        /// <param name="hexNumber">hexadecimal represented number</param>
        /// <returns>decimal value of number</returns>
        private static BigInteger Hex2Decimal(string hexNumber)
        {
            // Walks the digits from least significant to most significant, multiplying each by a
            // power of 16: for 1A, A gives 10 times 1 and 1 gives 1 times 16, so the result is 26.
            // An empty string returns 0, and any non-hex character returns -1.
            var reverseChars = hexNumber.ToCharArray().AsEnumerable().Reverse();
            BigInteger multiplier = 1;
            BigInteger result = 0;
            foreach (var character in reverseChars)
            {
                int parsedNumber;
                if (int.TryParse(character.ToString(), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out parsedNumber))
                {
                    result += (BigInteger)parsedNumber * multiplier;
                    // Shifting left by 4 bits multiplies by 16, moving the place value to the next
                    // hex digit.
                    multiplier = multiplier << 4;
                }
                else
                {
                    result = -1;
                    break;
                }
            }
            return result;
        }
    }
}
