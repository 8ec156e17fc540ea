/*
 * Holds HTML content that Process shows to the user, either in a plain dialog or, when
 * RequireSignature is set, in a signing dialog. Accepting the signing dialog creates an XML
 * signature over the HTML. Sign creates the signature and Verify checks it with the same
 * certificate before Processed becomes true. SetNonProcessed clears the flag.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.DigSig;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK.Model
{
    public class VSMessage
    {
        public long Id { get; set; }

        public string HTML { get; set; }

        public bool RequireSignature { get; set; }

        public bool Required { get; set; }

        /// <summary>
        /// Each Specified flag follows the XmlSerializer convention of stating whether the matching
        /// Required, ValidFrom or ValidTo value is present.
        /// </summary>
        public bool RequiredSpecified { get; set; }

        public DateTime ValidFrom { get; set; }

        public bool ValidFromSpecified { get; set; }

        public DateTime ValidTo { get; set; }

        public bool ValidToSpecified { get; set; }

        public bool Processed { get; private set; }

        public string Signature { get; private set; }

        /// <summary>
        /// The certificate comes from pkCertificate or from a lookup by b64EncodedCertPublicKey.
        /// Cancelling the signing dialog leaves Processed false without throwing. The plain dialog
        /// sets Processed whatever the dialog returns.
        /// </summary>
        public void Process( string b64EncodedCertPublicKey, X509Certificate2 pkCertificate, Application application )
        {
            if( RequireSignature )
            {
                X509Certificate2 cert = null; 
                X509Certificate2 signingCert = null;
                try
                {
                    // A non-null passed certificate is used directly. Only a certificate found by
                    // the lookup is owned here and released in the finally block.
                    cert = pkCertificate ?? DigSigHelper.FindCertificate( b64EncodedCertPublicKey );
                    signingCert = DigSigHelper.GetSignatureCert( cert );

                    // If there is no signing certificate or its private key cannot be used,
                    // SplosnaIzjema is thrown before any dialog opens.
                    if( signingCert == null || !DigSigHelper.HasPrivateKey( signingCert, true ) )
                    {
                        throw new SplosnaIzjema( "Digitalno potrdilo ne obstaja ali pa nimate na voljo privatnega ključa." );
                    }

                    SignatureForm form = new SignatureForm();
                    form.Initialize( HTML, signingCert, application );

                    if( form.ShowDialog() == DialogResult.OK )
                    {
                        Sign( signingCert );

                        // Checking right after signing means an invalid signature throws instead
                        // of leaving Processed true with an unusable Signature.
                        if( !Verify( signingCert ) )
                        {
                            throw new SplosnaIzjema( "Napaka pri podpisovanju izjave: podpis ni veljaven" );
                        }

                        Processed = true;
                    }
                }
                finally
                {
                    // The caller's certificate is never released here. The looked-up certificate
                    // and the derived signing certificate are handed to DisposeCertificate even
                    // when an exception is thrown.
                    if( cert != pkCertificate ) DigSigHelper.DisposeCertificate( cert );
                    DigSigHelper.DisposeCertificate( signingCert );
                }
            }
            else
            {
                UserMessageForm form = new UserMessageForm();
                form.Initialize( HTML );
                form.ShowDialog();
                Processed = true;
            }
        }

        /// <summary>
        /// Resets Processed to false so the state that Process sets is undone.
        /// </summary>
        internal void SetNonProcessed()
        {
            Processed = false;
        }

        private void Sign( X509Certificate2 certificate )
        {
            // Wraps the HTML in a CDATA section inside an announcement element, so the markup is
            // signed as text instead of being parsed as XML.
            string m = string.Format( "<announcement><![CDATA[{0}]]></announcement>", HTML );
            Signature = DigSigHelper.PerformEnvelopingSignature( certificate, m );
        }

        /// <summary>
        /// Loads Signature as XML and calls CheckSignature with verifySignatureOnly set to true.
        /// Only the signature value is checked against the certificate, not the certificate's
        /// chain.
        /// </summary>
        private bool Verify( X509Certificate2 certificate )
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml( Signature );
            System.Security.Cryptography.Xml.SignedXml sxml = new System.Security.Cryptography.Xml.SignedXml( doc );
            sxml.LoadXml( doc.DocumentElement );
            return sxml.CheckSignature( certificate, true );
        }
    }
}
