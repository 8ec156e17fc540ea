/*
 * Declares the contract every PIN keeper fulfils: setup, whether it serves a given certificate
 * source and is reachable now, handing out or dropping the PIN for that source, and taking new
 * configuration.
 */
using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    /// <summary>A keeper of the card PIN, asked by PinCachingUtils before a signature.</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal interface IPinCacher
    {
        void Initialize();

        Boolean Supports(S35VirCertifikata certificateSource);

        Boolean IsAvailable();

        SecureString GetPin(S35VirCertifikata certificateSource, X509Certificate2 certificate);

        Boolean ClearPin(S35VirCertifikata certificateSource);

        void UpdateConfigurationData(Konfiguracija.Konfiguracija konfiguracija);
    }
}
