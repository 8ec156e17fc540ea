/*
 * Tests the sign-in, certificate and signing calls of Recepti, DigitalniPodpisi and Napotnice,
 * using example/config.xml and the test user's files under HOME. It then tests
 * SignatureVerification on XML signatures and JWTs built here with the .NET crypto classes.
 * Recepti and Napotnice are static and shared across tests, and ConfiguredRecepti reconfigures the
 * shared Recepti and repoints the announcements proxy on each call. Sign-in state can therefore
 * carry from one test to the next until Logout. Each DigitalniPodpisi comes new from Configured.
 * Signed, Jwt and B64Url make the signed inputs, while Thrown and Dsig help with the checks.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using TALRITIX.eHealth.IK;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.DigitalniPodpisi;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.VarnostnaShema;
using Xunit;

namespace Tests
{
    // 004 sign-in, certificates and signing as the calling program joins them:
    // DigitalniPodpisi / Recepti created once, configured with example/config.xml (the stand-in on
    // 8090/8443, started by stubs/setup-30-server.sh), the test user's certificate of
    // stubs/setup-10-certs.sh in the certificate store. (The eRecepti signature is detached, its
    // references point outside the signature: Mono's SignedXml resolves no such reference, so it is not
    // tested here.)
    public class SignInTests
    {
        /// <summary>
        /// The same folder NapotniceTests.TestUser uses; it holds user.pfx, user.b64 and
        /// server.crt.
        /// </summary>
        static readonly string CertDir = Path.Combine(System.Environment.GetEnvironmentVariable("HOME"), ".ehealth-test-certs");
        /// <summary>
        /// Four levels up from the test assembly's folder, then example. This relies on the
        /// assembly being built four folders below the folder that holds example.
        /// </summary>
        static readonly string ExampleDir = Path.Combine(Path.GetDirectoryName(typeof(SignInTests).Assembly.Location), "../../../../example");

        static X509Certificate2 TestUser() => new X509Certificate2(Path.Combine(CertDir, "user.pfx"), "test");
        /// <summary>
        /// This text is compared exactly with Base64RawData in
        /// PoisciCertifikatPoPrstnemOdtisu_FindsTheUserCertificate, so the file must hold just the
        /// base64 of the certificate.
        /// </summary>
        static string UserB64() => File.ReadAllText(Path.Combine(CertDir, "user.b64"));

        /// <summary>
        /// A new DigitalniPodpisi per call, configured and checked for OK.
        /// </summary>
        static DigitalniPodpisi Configured()
        {
            var podpisi = new DigitalniPodpisi();
            Assert.Equal(S11StatusOperacije.OK, podpisi.Konfiguriraj(Config()).Status);
            return podpisi;
        }

        // Created once, as the calling program holds them for its lifetime.
        static readonly Recepti Recepti = new Recepti();
        /// <summary>
        /// Used only by the signature-check test, which configures it itself.
        /// </summary>
        static readonly Napotnice Napotnice = new Napotnice();

        /// <summary>
        /// Read from disk on each call; ConfiguredRecepti reads it twice.
        /// </summary>
        static string Config() => File.ReadAllText(Path.Combine(ExampleDir, "config.xml"));

        /// <summary>
        /// Recepti configured with example/config.xml. The announcements' address is a setting of IKLib
        /// (example/App.config points it at the stand-in); Mono reads a library's settings from the
        /// entry program's configuration, here the test runner's, so the address is put where
        /// VarnostnaShema keeps it: at the sign-in service's host.
        /// </summary>
        static Recepti ConfiguredRecepti()
        {
            // The shared instance is configured again on each call, and the proxy URL is set after
            // Konfiguriraj.
            var recepti = Recepti;
            Assert.Equal(S11StatusOperacije.OK, recepti.Konfiguriraj(Config()).Status);
            // The token service address taken from the configuration file.
            var sts = new Uri(new XmlDocument { InnerXml = Config() }.SelectSingleNode("//UrlVarnostnaShema").InnerText);
            // VarnostnaShema keeps the announcements client in a non-public static field, reached
            // here through reflection. If the field is not found, GetField returns null and the
            // call on it throws.
            var proxy = typeof(TALRITIX.eHealth.IK.VarnostnaShema.VarnostnaShema)
                .GetField("announcementServiceProxy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            proxy.GetType().GetProperty("Url").SetValue(proxy, sts.GetLeftPart(UriPartial.Authority) + "/VS.webservices/services/announcements");
            return recepti;
        }

        [Fact]
        public void Login_StatusToken_Logout()
        {
            var recepti = ConfiguredRecepti();

            var prijava = recepti.Login(UserB64(), S35VirCertifikata.WindowsStore, new Institucija { IdBPI = "10000001" });
            // The failure text is the first message's Opis, or null when there are no messages.
            Assert.True(prijava.Status == S11StatusOperacije.OK, prijava.SeznamSporocil?.Length > 0 ? prijava.SeznamSporocil[0].Opis : null);
            var status = recepti.VrniStatusPrijave();
            Assert.True(status.JePrijavljen);
            Assert.Equal("Test User", status.Name);
            // The token must come back OK and contain a saml:Assertion element.
            var zeton = recepti.ZagotoviSamlZeton(60);
            Assert.Equal(S11StatusOperacije.OK, zeton.Status);
            Assert.True(zeton.SamlZeton.Contains("saml:Assertion"));

            // After Logout the status must report signed out, which leaves the shared Recepti
            // signed out for later tests.
            Assert.Equal(S11StatusOperacije.OK, recepti.Logout().Status);
            Assert.False(recepti.VrniStatusPrijave().JePrijavljen);
        }

        [Fact]
        public void Login_OrganisationWithoutRights_AsksForTheRole()
        {
            var recepti = ConfiguredRecepti();

            // Organisation 10000999 instead of the 10000001 used for a successful login.
            var prijava = recepti.Login(UserB64(), S35VirCertifikata.WindowsStore, new Institucija { IdBPI = "10000999" });

            Assert.Equal(S11StatusOperacije.Napaka, prijava.Status);
            // The first message's code AddNewRole asks for a role, and the failed login leaves no
            // session.
            Assert.Equal("AddNewRole", prijava.SeznamSporocil[0].Sifra);
            Assert.False(recepti.VrniStatusPrijave().JePrijavljen);
        }

        [Fact]
        public void PreveriPodpisDokumenta_Napotnica_ChecksTheManifestDigest()
        {
            var napotnice = Napotnice;
            // Configured but not signed in; the check with document and signature passes without a
            // session.
            napotnice.Konfiguriraj(Config());
            const string dokument = "<Napotnica><Id>42</Id></Napotnica>";
            // Signed over the UTF-8 bytes of the document with the id "42", and the signature's
            // outer XML is handed over as text.
            var podpis = TALRITIX.eHealth.IK.DigSig.XadesHelper.Sign(Encoding.UTF8.GetBytes(dokument), "Signature", "42", TestUser(), null, false, true).OuterXml;

            Assert.Equal(S11StatusOperacije.OK, napotnice.COSv3.PreveriPodpisDokumenta(dokument, podpis, false).Status);
            // Replacing 42 with 43 changes the document while the signature stays the same. The
            // digest recorded in the signature no longer matches, so the status must not be OK.
            Assert.NotEqual(S11StatusOperacije.OK, napotnice.COSv3.PreveriPodpisDokumenta(dokument.Replace("42", "43"), podpis, false).Status);
        }

        [Fact]
        public void PoisciCertifikatPoPrstnemOdtisu_FindsTheUserCertificate()
        {
            // Looks up the test user's certificate by its thumbprint; the answer's base64 must
            // equal the content of user.b64.
            var odgovor = Configured().PoisciCertifikatPoPrstnemOdtisu(TestUser().Thumbprint);

            Assert.Equal(S11StatusOperacije.OK, odgovor.Status);
            Assert.Equal(UserB64(), odgovor.Base64RawData);
        }

        [Fact]
        public void PoisciCertifikatPoPrstnemOdtisu_UnknownThumbprint_IsNotFound()
        {
            // A thumbprint of the right length that the store is expected not to hold.
            var odgovor = Configured().PoisciCertifikatPoPrstnemOdtisu("00112233445566778899AABBCCDDEEFF00112233");

            Assert.NotEqual(S11StatusOperacije.OK, odgovor.Status);
        }

        [Fact]
        public void PreveriCertifikat_IssuerCheck_RejectsTheTestCa()
        {
            var podpisi = Configured();

            // Without the issuer check the test user's certificate passes. With the check, the
            // same certificate is refused, its issuer being the test CA.
            Assert.Equal(S11StatusOperacije.OK, podpisi.PreveriCertifikat(UserB64(), S35VirCertifikata.WindowsStore, false).Status);
            Assert.NotEqual(S11StatusOperacije.OK, podpisi.PreveriCertifikat(UserB64(), S35VirCertifikata.WindowsStore, true).Status);
        }

        [Theory]
        [InlineData(S54DigitalniPodpisPdfTip.Standard)]
        [InlineData(S54DigitalniPodpisPdfTip.PAdES)]
        public void PodpisiPdfDokumentB64_SignatureCoversTheDocument(S54DigitalniPodpisPdfTip tip)
        {
            // A base64 PDF from the example folder, signed once in each theory case: Standard and
            // PAdES.
            var pdf = File.ReadAllText(Path.Combine(ExampleDir, "signin-pdf.b64.txt"));
            // A box from (20,20) to (90,45) on the last page; MilimetriVPiksle is set, so these
            // numbers are converted from millimetres.
            var lokacija = new PdfPodpisLokacija { LevoSpodajX = 20, LevoSpodajY = 20, DesnoZgorajX = 90, DesnoZgorajY = 45, ZadnjaStran = true, MilimetriVPiksle = true };
            var izgled = new PdfPodpisIzgled { PodpisNamen = "Izvid", FontVelikost = 8, PodpisnikViden = true };

            var odgovor = Configured().PodpisiPdfDokumentB64(UserB64(), S35VirCertifikata.WindowsStore, pdf, lokacija, izgled, tip);

            Assert.Equal(S11StatusOperacije.OK, odgovor.Status);
            // The signed PDF is decoded and opened with iTextSharp to read its signature fields
            // independently of the library.
            var fields = new iTextSharp.text.pdf.PdfReader(Convert.FromBase64String(odgovor.PodpisanPdfDokumentB64)).AcroFields;
            var names = fields.GetSignatureNames();
            // Exactly one signature, which must cover the whole file and verify cryptographically.
            Assert.Equal(1, names.Count);
            var name = names[0];
            Assert.True(fields.SignatureCoversWholeDocument(name));
            Assert.True(fields.VerifySignature(name).Verify());
        }

        // SignatureVerification: the checks behind the sign-in token and document signatures.

        static XmlDocument Signed(string xml, X509Certificate2 cert)
        {
            // PreserveWhitespace keeps the text exactly as loaded, so the digest made here matches
            // the one computed on verification.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            var signedXml = new SignedXml(doc) { SigningKey = cert.PrivateKey };
            // An empty URI references the whole document, and the enveloped transform leaves the
            // Signature element itself out of the digest.
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            // The signature becomes the root's last child, which
            // VerifyXmlSignature_NeedsExactlyOneSignature clones to make a second one.
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
            return doc;
        }

        /// <summary>
        /// Returns the thrown exception, or null when none is thrown, so Assert.IsType fails for a
        /// call that does not throw.
        /// </summary>
        static Exception Thrown(Action action)
        {
            try { action(); return null; }
            catch (Exception e) { return e; }
        }

        /// <summary>
        /// Binds the prefix dsig to the XML-DSig namespace; the result is passed to
        /// VerifyXmlSignature with each document.
        /// </summary>
        static XmlNamespaceManager Dsig(XmlDocument doc)
        {
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("dsig", SignedXml.XmlDsigNamespaceUrl);
            return ns;
        }

        [Fact]
        public void VerifyXmlSignature_RejectsChangedContentAndOtherSigner()
        {
            var doc = Signed("<Assertion><Name>Test User</Name></Assertion>", TestUser());
            // Accepted with the signer's certificate. The next checks must refuse it with
            // server.crt, and again after the Name text changes.
            Assert.True(SignatureVerification.VerifyXmlSignature(doc, TestUser(), Dsig(doc)));

            var otherSigner = new X509Certificate2(Path.Combine(CertDir, "server.crt"));
            Assert.False(SignatureVerification.VerifyXmlSignature(doc, otherSigner, Dsig(doc)));

            doc.SelectSingleNode("/Assertion/Name").InnerText = "Someone Else";
            Assert.False(SignatureVerification.VerifyXmlSignature(doc, TestUser(), Dsig(doc)));
        }

        [Fact]
        public void VerifyXmlSignature_NeedsExactlyOneSignature()
        {
            var none = new XmlDocument();
            none.LoadXml("<Assertion/>");
            // A document with no signature and one with two copies of a signature must both throw
            // CryptographicException rather than return false.
            Assert.IsType<CryptographicException>(Thrown(() => SignatureVerification.VerifyXmlSignature(none, TestUser(), Dsig(none))));

            var two = Signed("<Assertion><Name>Test User</Name></Assertion>", TestUser());
            two.DocumentElement.AppendChild(two.DocumentElement.LastChild.CloneNode(true));
            Assert.IsType<CryptographicException>(Thrown(() => SignatureVerification.VerifyXmlSignature(two, TestUser(), Dsig(two))));
        }

        /// <summary>
        /// Base64url without padding: the bytes FB FF give "+/8=" in standard base64, which becomes
        /// "-_8".
        /// </summary>
        static string B64Url(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        static string Jwt(string header, X509Certificate2 signer)
        {
            // The header comes from the argument and the payload is fixed. Both are
            // base64url-encoded and joined by a dot, and that ASCII text is what gets signed.
            var input = B64Url(Encoding.UTF8.GetBytes(header)) + "." + B64Url(Encoding.UTF8.GetBytes("{\"id\":1,\"exp\":4102444800}"));
            using (var rsa = new RSACryptoServiceProvider())
            {
                // The private key is copied into an RSACryptoServiceProvider to sign with SHA-256
                // named as a string. ExportParameters(true) needs an exportable key.
                rsa.ImportParameters(((RSA)signer.PrivateKey).ExportParameters(true));
                return input + "." + B64Url(rsa.SignData(Encoding.ASCII.GetBytes(input), "SHA256"));
            }
        }

        [Fact]
        public void VerifyJwtSignature_RejectsOtherKeysAlgorithmsAndShapes()
        {
            // A correct RS256 token passes; the following cases each break one thing.
            var token = Jwt("{\"alg\":\"RS256\"}", TestUser());
            Assert.True(SignatureVerification.VerifyJwtSignature(token, TestUser()));

            Assert.False(SignatureVerification.VerifyJwtSignature(token, new X509Certificate2(Path.Combine(CertDir, "server.crt"))));
            // Same key and a signature that is valid over its input, but a header claiming alg
            // none must still be refused.
            Assert.False(SignatureVerification.VerifyJwtSignature(Jwt("{\"alg\":\"none\"}", TestUser()), TestUser()));
            // Keeps the trailing dot and drops the signature part.
            Assert.False(SignatureVerification.VerifyJwtSignature(token.Substring(0, token.LastIndexOf('.') + 1), TestUser()));
            // A string with no dots must be refused by returning false, not by throwing.
            Assert.False(SignatureVerification.VerifyJwtSignature("not-a-token", TestUser()));
        }
    }
}
