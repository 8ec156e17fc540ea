/*
 * Drives the quality-indicator component through iKazQInterface as a caller would. It covers
 * signing a report passed as Base64 XML, uploading it with a certificate, and reporting input that
 * is not Base64 or not well-formed XML. SignatureValid checks signatures independently with
 * SignedXml, using the key carried in the signature itself.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using KazalnikiKakovostiLib.ComVisible;
using Xunit;

namespace Tests
{
    // Part 003 through iKazQInterface as the calling program uses it. The test user's certificate comes
    // from stubs/setup-10-certs.sh; the upload reaches the stand-in through stubs/setup-25-kazq.sh.
    public class KazalnikiKakovostiTests
    {
        const string Porocilo = "<KazalnikiKakovosti><Obdobje>2026-Q3</Obdobje><Kazalnik><Sifra>K01</Sifra><Stevec>12</Stevec><Imenovalec>40</Imenovalec></Kazalnik></KazalnikiKakovosti>";

        /// <summary>
        /// Each call loads the PFX afresh, so each test gets its own certificate object.
        /// </summary>
        static X509Certificate2 TestUser() =>
            new X509Certificate2(Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".ehealth-test-certs/user.pfx"), "test");

        static string B64(string xml) => Convert.ToBase64String(Encoding.UTF8.GetBytes(xml));

        static bool SignatureValid(string signedXml)
        {
            // Whitespace is kept because the digest covers the document exactly as signed;
            // reformatting it would break the check.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(signedXml);
            var signed = new SignedXml(doc);
            // Takes the first XML-DSig Signature element; CheckSignature then verifies the digests
            // and the signature with the key in its KeyInfo.
            signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            return signed.CheckSignature();
        }

        [Fact]
        public void SignKazQXml_SignsWithChosenCertificate()
        {
            // Mono has no certificate dialog (X509Certificate2UI.SelectFromCollection is not implemented),
            // so the user's choice is put where KazQ keeps it for the process.
            typeof(KazQ).GetField("cert", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TestUser());
            iKazQInterface kazq = new KazQ();

            // signKazQXml returns the signed XML as plain text, while the upload result below
            // carries it as Base64.
            var signed = kazq.signKazQXml(B64(Porocilo));

            Assert.True(signed.Contains("<Sifra>K01</Sifra>"));
            Assert.True(SignatureValid(signed));
        }

        [Fact]
        public void UploadKazQXml_ReturnsRegistryNumber()
        {
            iKazQInterface kazq = new KazQ();

            var result = kazq.uploadKazQXml(B64(Porocilo), TestUser());

            Assert.Null(result.error);
            // The registry number comes back as text and must parse as a positive integer.
            Assert.True(int.Parse(result.resultNumber) > 0);
            Assert.True(SignatureValid(Encoding.UTF8.GetString(Convert.FromBase64String(result.signedXmlBase64))));
        }

        [Theory]
        [InlineData("PEthemFsbmlraUtha292b3N0aT48L0themFsbmlrPg==")] // <KazalnikiKakovosti></Kazalnik>
        [InlineData("not-base64!")]
        public void UploadKazQXml_BadInput_ErrorInResult(string input)
        {
            iKazQInterface kazq = new KazQ();

            var result = kazq.uploadKazQXml(input, TestUser());

            // Bad input is reported in error with the other two fields null, rather than thrown.
            Assert.False(string.IsNullOrEmpty(result.error));
            Assert.Null(result.resultNumber);
            Assert.Null(result.signedXmlBase64);
        }
    }
}
