/*
 * Exposes signing and uploading of XML to COM callers. Input arrives as Base64 of UTF-8 XML, is
 * decoded and signed by Sign with an enveloped signature, and for upload is sent by uploadRA. A
 * certificate picked once through CertClass is cached in a static field.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace KazalnikiKakovostiLib.ComVisible
{
    [Guid("0670A9FB-503F-4557-9866-B762EBBB59D8"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class KazQ : iKazQInterface
    {
        /// <summary>
        /// Because the field is static, one certificate choice is shared by every KazQ instance. A
        /// failed selection leaves it null, so the next access prompts again.
        /// </summary>
        private static X509Certificate2 cert;

        protected static X509Certificate2 Cert
        {
            get
            {
                if (cert == null)
                {
                    cert = CertClass.GetCertificate();
                }
                return cert;
            }
        }

        public KazQ()
        {
            Log.Write("KazQ()");

            // Both switches are set on construction, before any signing call, so they are already
            // in place when Sign builds its SignedXml.
            AppContext.SetSwitch("Switch.System.Security.Cryptography.Xml.UseInsecureHashAlgorithms", true);
            AppContext.SetSwitch("Switch.System.Security.Cryptography.Pkcs.UseInsecureHashAlgorithms", true);
        }

        string iKazQInterface.signKazQXml(string inXml)
        {
            string sn;
            // Returns the signed XML as plain text, not Base64, and lets any exception reach the
            // caller.
            sn = Sign.signXmlEnveloped(Encoding.UTF8.GetString(Convert.FromBase64String(inXml)), Cert);
            return sn;
        }

        iKazQResult iKazQInterface.uploadKazQXml(string inXmlBase64, X509Certificate2 cert)
        {
            iKazQResult result = new KazQResult();
            string signedXML = string.Empty;

            try
            {
                if (cert != null)
                {
                    signedXML = Sign.signXmlEnveloped(Encoding.UTF8.GetString(Convert.FromBase64String(inXmlBase64)), cert);
                }
                else
                {
                    signedXML = Sign.signXmlEnveloped(Encoding.UTF8.GetString(Convert.FromBase64String(inXmlBase64)), Cert);
                }

                // This is set before uploading, so a failed upload still returns the signed XML
                // together with the error.
                result.signedXmlBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(signedXML));

                uploadRA upload = new uploadRA();

                result.resultNumber = upload.upload(signedXML);
            }
            catch (Exception ex)
            {
                // Only the message is kept, and the exception goes no further than this method.
                result.error = ex.Message;
            }
            return result;
        }
    }
}
