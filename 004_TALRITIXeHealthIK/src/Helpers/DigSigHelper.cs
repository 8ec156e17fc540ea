using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;
using TALRITIX.eHealth.IK.DigSig.CryptoApi;
using TALRITIX.eHealth.IK.DigSig.PinCaching;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Properties;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Certificates (find, load, select, install) and the user signatures of documents (detached
    /// signatures whose document reference is served under uuidSignatureReferencePrefix). A null
    /// signature of a referral means that the document carries it (COS returns a stored referral so
    /// when ReturnSignature is set): it is taken out and checked, with the signer's certificate it holds.
    /// </summary>
    public static class DigSigHelper
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Scheme of a detached signature's document reference; UuidRequestCreator serves it.</summary>
        public const string uuidSignatureReferencePrefix = "uuid:";

        /// <summary>
        /// Roots of the ClinicalDocument id whose extension names the signed document: a package's and
        /// a dispensation's, as the signing operations reference them.
        /// </summary>
        private const string DocumentIdRoots = "@root='1.3.6.1.4.1.19376.1.5.3.4.705.0001.19' or @root='1.3.6.1.4.1.19376.1.5.3.4.705.0001.22'";

        /// <summary>The signature last taken out of a document (the signing dialog reads its signer after DisplayTransform).</summary>
        [ThreadStatic]
        private static string embeddedSignature;

        #region Certificates

        /// <summary>The certificate of the given source: the professional card or the user's store.</summary>
        public static X509Certificate2 LoadCertificate(string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata)
        {
            if (PinCachingUtils.GetCertificateFromPK(virCertifikata))
            {
                return BaseSmartCardCryptoProvider.GetCertificate(virCertifikata);
            }

            return FindCertificate(b64JavniKljucCertifikata);
        }

        /// <summary>The installed certificate (with its private key) whose public part is given in base64.</summary>
        public static X509Certificate2 FindCertificate(string b64EncodedCertificate)
        {
            if (String.IsNullOrWhiteSpace(b64EncodedCertificate))
            {
                return null;
            }

            using (var publicCertificate = new X509Certificate2(Convert.FromBase64String(b64EncodedCertificate)))
            {
                return FindInStores(X509FindType.FindByThumbprint, publicCertificate.Thumbprint);
            }
        }

        public static X509Certificate2 FindCertificateByThumbprint(string thumbprint)
        {
            return String.IsNullOrWhiteSpace(thumbprint) ? null : FindInStores(X509FindType.FindByThumbprint, thumbprint.Replace(" ", String.Empty));
        }

        public static X509Certificate2 FindCertificateBySerialNumber(string serialNumber)
        {
            return String.IsNullOrWhiteSpace(serialNumber) ? null : FindInStores(X509FindType.FindBySerialNumber, serialNumber.Replace(" ", String.Empty));
        }

        /// <summary>Looks in the personal store of the user, then of the machine; a copy with a private key wins.</summary>
        private static X509Certificate2 FindInStores(X509FindType findType, string value)
        {
            foreach (var location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                var store = new X509Store(StoreName.My, location);
                try
                {
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    var found = store.Certificates.Find(findType, value, false).Cast<X509Certificate2>().ToList();
                    var result = found.FirstOrDefault(c => c.HasPrivateKey) ?? found.FirstOrDefault();
                    if (result != null)
                    {
                        return result;
                    }
                }
                catch (CryptographicException ex)
                {
                    Log.Debug("Certificate store " + location + " not available: " + ex.Message);
                }
                finally
                {
                    store.Close();
                }
            }

            return null;
        }

        /// <summary>The certificate to sign with for the given one (its installed copy, which holds the key).</summary>
        public static X509Certificate2 GetSignatureCert(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                return null;
            }

            return FindInStores(X509FindType.FindByThumbprint, certificate.Thumbprint) ?? new X509Certificate2(certificate);
        }

        /// <summary>Whether the private key is there and can be reached; errors reaching it are rethrown when asked.</summary>
        public static bool HasPrivateKey(X509Certificate2 certificate, bool exceptionIfNone)
        {
            try
            {
                return certificate != null && certificate.HasPrivateKey && certificate.PrivateKey != null;
            }
            catch (Exception ex)
            {
                Log.Warn("Private key not available: " + ex.Message);
                if (exceptionIfNone)
                {
                    throw;
                }

                return false;
            }
        }

        /// <summary>A key in a provider of type PROV_RSA_FULL (1), which has no SHA-256.</summary>
        public static bool IsLegacyCryptoProvider(X509Certificate2 certificate)
        {
            var provider = certificate?.PrivateKey as RSACryptoServiceProvider;
            return provider != null && provider.CspKeyContainerInfo.ProviderType == 1;
        }

        public static void DisposeCertificate(X509Certificate2 certificate)
        {
            if (certificate != null)
            {
                certificate.Reset();
            }
        }

        /// <summary>Lets the user pick a signing certificate of the personal store.</summary>
        public static X509Certificate2 SelectCertificateGUI(Application application = Application.ERecepti, string purpose = null)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                var candidates = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                var selection = X509Certificate2UI.SelectFromCollection(
                    candidates,
                    "Izbira digitalnega potrdila",
                    purpose ?? "Izberite digitalno potrdilo za prijavo (" + application + ").",
                    X509SelectionFlag.SingleSelection);
                return selection.Count > 0 ? selection[0] : null;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>Adds the certificate to the user's personal store.</summary>
        public static void InstallCertificate(X509Certificate2 certificate)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0)
                {
                    store.Add(certificate);
                }
            }
            finally
            {
                store.Close();
            }
        }

        #endregion

        #region Root certificates of the issuers

        public static bool NeedsZZZSCARootCertificates(X509Certificate2 certificate) => IssuedBy(certificate, "ZZZS");

        public static bool NeedsPOSTArCARootCertificates(X509Certificate2 certificate) => IssuedBy(certificate, "POSTArCA");

        public static bool NeedsRekonoQCCCRRootCertificates(X509Certificate2 certificate) => IssuedBy(certificate, "RekonoSign RSA QC CA");

        public static bool NeedsRekonoCARootCertificates(X509Certificate2 certificate) => IssuedBy(certificate, "RekonoSign RSA CA");

        private static bool IssuedBy(X509Certificate2 certificate, string issuer)
        {
            return certificate != null && certificate.Issuer.IndexOf(issuer, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        public static bool InstallZZZSCARootCertificates(bool storeOpened) => InstallRootCertificates(storeOpened, Resources.ZZZS_CA, Resources.ZZZS_CA_G2);

        public static bool InstallPOSTArCARootCertificates(bool storeOpened) => InstallRootCertificates(storeOpened, Resources.POSTArCA_Root, Resources.POSTArCA_G2);

        public static bool InstallRekonoQCCCRootCertificates(bool storeOpened) => InstallRootCertificates(storeOpened, Resources.Rekono_RSA_RootCA_QC, Resources.RekonoSign_RSA_QC_CA1, Resources.RekonoSign_RSA_QC_CA2, Resources.RekonoSign_RSA_QC_CA3);

        public static bool InstallRekonoCARootCertificates(bool storeOpened) => InstallRootCertificates(storeOpened, Resources.Rekono_RSA_Root_CA, Resources.RekonoSign_RSA_CA1, Resources.RekonoSign_RSA_CA2, Resources.RekonoSign_RSA_CA3);

        public static bool InstallGoDaddyG2RootCertificates(bool storeOpened) => InstallRootCertificates(storeOpened, Resources.GoDaddyRootG2, Resources.GoDaddyG2);

        /// <summary>
        /// Installs the self-signed certificates among the given ones into the user's root store and
        /// the others into the intermediate store. Returns whether the root store was opened, now or
        /// by an earlier call (the flag the caller hands to the next call).
        /// </summary>
        private static bool InstallRootCertificates(bool storeOpened, params byte[][] certificates)
        {
            foreach (var raw in certificates.Where(c => c != null && c.Length > 0))
            {
                var certificate = new X509Certificate2(raw);
                bool isRoot = certificate.Subject == certificate.Issuer;
                var store = new X509Store(isRoot ? StoreName.Root : StoreName.CertificateAuthority, StoreLocation.CurrentUser);
                try
                {
                    store.Open(OpenFlags.ReadWrite);
                    storeOpened |= isRoot;
                    if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0)
                    {
                        Log.Info("Installing certificate " + certificate.Subject);
                        store.Add(certificate);
                    }
                }
                finally
                {
                    store.Close();
                }
            }

            return storeOpened;
        }

        #endregion

        #region User signatures

        /// <summary>The signer's certificate carried in the signature's KeyInfo; null signature: the one last taken out of a document, if any.</summary>
        public static X509Certificate2 GetCertificateFromSignature(string signature)
        {
            signature = signature ?? embeddedSignature;
            if (signature == null)
            {
                return null;
            }

            var signatureDocument = new XmlDocument { PreserveWhitespace = true };
            signatureDocument.LoadXml(signature);
            var certificateNode = signatureDocument.GetElementsByTagName("X509Certificate", SignedXml.XmlDsigNamespaceUrl).Cast<XmlNode>().FirstOrDefault();
            if (certificateNode == null)
            {
                throw new CryptographicException("Podpis ne vsebuje digitalnega potrdila.");
            }

            return new X509Certificate2(Convert.FromBase64String(certificateNode.InnerText.Trim()));
        }

        /// <summary>
        /// Checks a detached eRecepti signature: the document is served under its uuid reference
        /// (the extension of its ClinicalDocument id) while the signature is checked.
        /// </summary>
        public static bool VerifyUserSignature(string document, string signature, X509Certificate2 certificate)
        {
            var documentXml = new XmlDocument();
            documentXml.LoadXml(document);
            var namespaceManager = new XmlNamespaceManager(documentXml.NameTable);
            namespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");
            namespaceManager.AddNamespace("dsig", SignedXml.XmlDsigNamespaceUrl);
            var idNode = documentXml.SelectSingleNode("hl7:ClinicalDocument/hl7:id[" + DocumentIdRoots + "]/@extension", namespaceManager);
            if (idNode == null)
            {
                throw new CryptographicException("Dokument nima identifikatorja, na katerega se sklicuje podpis.");
            }

            var signatureDocument = new XmlDocument { PreserveWhitespace = true };
            signatureDocument.LoadXml(signature);

            UuidRequestCreator.ClearAll();
            try
            {
                UuidRequestCreator.AddToStream(uuidSignatureReferencePrefix + idNode.Value, new MemoryStream(Encoding.UTF8.GetBytes(document)));
                return SignatureVerification.VerifyXmlSignature(signatureDocument.DocumentElement, certificate, namespaceManager, null);
            }
            finally
            {
                UuidRequestCreator.ClearAll();
            }
        }

        /// <summary>Checks an enveloping (XAdES) signature and the document digest in its manifest.</summary>
        public static bool VerifyUserSignatureNoUuid(string document, string signature, X509Certificate2 certificate)
        {
            if (signature == null)
            {
                signature = TakeOutSignature(ref document);
                certificate = GetCertificateFromSignature(signature);
            }

            var signatureDocument = new XmlDocument { PreserveWhitespace = true };
            signatureDocument.LoadXml(signature);
            return SignatureVerification.VerifyXmlSignature(signatureDocument.DocumentElement, certificate, signatureDocument, document);
        }

        /// <summary>
        /// The document as the signer saw it: transformed by the stylesheet the signature references
        /// (its http(s) reference); without one the document itself.
        /// </summary>
        public static string DisplayTransform(string document, string signature)
        {
            signature = signature ?? TakeOutSignature(ref document);
            var signatureDocument = new XmlDocument { PreserveWhitespace = true };
            signatureDocument.LoadXml(signature);
            var stylesheetUri = signatureDocument.GetElementsByTagName("Reference", SignedXml.XmlDsigNamespaceUrl).Cast<XmlElement>()
                .Select(r => r.GetAttribute("URI"))
                .FirstOrDefault(u => u.StartsWith("http", StringComparison.OrdinalIgnoreCase));
            if (stylesheetUri == null)
            {
                return document;
            }

            var transform = new XslCompiledTransform();
            transform.Load(stylesheetUri);
            using (var reader = XmlReader.Create(new StringReader(document)))
            using (var writer = new StringWriter())
            {
                transform.Transform(reader, null, writer);
                return writer.ToString();
            }
        }

        /// <summary>The XML-DSig Signature element that the document carries, taken out of its text: the document is left as it was signed.</summary>
        private static string TakeOutSignature(ref string document)
        {
            var match = Regex.Match(document, @"<((?:\w+:)?)Signature[\s>][\s\S]*?</\1Signature>");
            if (!match.Success)
            {
                throw new CryptographicException("Dokument ne vsebuje digitalnega podpisa.");
            }

            document = document.Remove(match.Index, match.Length);
            return embeddedSignature = match.Value;
        }

        /// <summary>An enveloping signature of the given XML text: the signature holds the text in its object.</summary>
        public static string PerformEnvelopingSignature(X509Certificate2 certificate, string content)
        {
            var contentDocument = new XmlDocument { PreserveWhitespace = true };
            contentDocument.LoadXml(content);

            var dataObject = new DataObject { Id = "object", Data = contentDocument.ChildNodes };
            var signedXml = new SignedXml { SigningKey = certificate.PrivateKey };
            signedXml.AddObject(dataObject);
            signedXml.AddReference(new Reference("#object"));
            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();

            return signedXml.GetXml().OuterXml;
        }

        #endregion
    }
}
