/*
 * Wraps iTextSharp's X509Certificate2Signature around a Windows certificate and hash algorithm
 * name; because the class lists IExternalSignature again, the interface's Sign maps to the hiding
 * Sign, which only calls the base.
 */
using Org.BouncyCastle.X509;
using iTextSharp.text.pdf.security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;

namespace TALRITIX.eHealth.IK.DigSig
{
    class IKX509Certificate2Signature : X509Certificate2Signature, IExternalSignature
    {
        public IKX509Certificate2Signature(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, string hashAlgorithm) : base(certificate, hashAlgorithm)
        {
        }

        public new byte[] Sign(byte[] message)
        {
            return base.Sign(message);
        }

    }
}
