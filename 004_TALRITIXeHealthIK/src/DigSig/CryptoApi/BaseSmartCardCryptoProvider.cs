using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.DigSig.CryptoApi
{
    /// <summary>
    /// The certificate of the professional card (KDP or NDP) in the reader: the valid certificate
    /// of the user's personal store whose private key lies on a hardware (smart card) provider.
    /// </summary>
    public class BaseSmartCardCryptoProvider
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>The card's certificate, or null when no card certificate is there.</summary>
        public static X509Certificate2 GetCertificate(S35VirCertifikata virCertifikata)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                return store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false)
                    .Cast<X509Certificate2>()
                    .FirstOrDefault(IsOnCard);
            }
            finally
            {
                store.Close();
            }
        }

        private static bool IsOnCard(X509Certificate2 certificate)
        {
            try
            {
                var key = certificate.HasPrivateKey ? certificate.PrivateKey as ICspAsymmetricAlgorithm : null;
                return key != null && key.CspKeyContainerInfo.HardwareDevice;
            }
            catch (CryptographicException ex)
            {
                Log.Debug("Key of " + certificate.Subject + " not readable: " + ex.Message);
                return false;
            }
        }
    }
}
