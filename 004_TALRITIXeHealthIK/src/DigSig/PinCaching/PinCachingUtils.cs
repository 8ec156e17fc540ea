/*
 * Holds the process-wide IPinCacher and routes PIN lookups and clearing through it, and rebuilds
 * the CSP private key of an X509Certificate2 so that a PIN is supplied with it. Initialize creates
 * a PinManagerPinCacher only when configuration enables caching, using double-checked locking on
 * pinCacherLock. Configuration-change events forward settings to the cacher and refresh
 * pinCacherEnabled. When the static Destructor instance is finalized, it drops the cacher.
 * SetPrivateKeyPin replaces the certificate's RSACryptoServiceProvider with one built with or
 * without a key password, and ValidatePrivateKeyPin tries to open the key with a PIN and maps the
 * result to an integer.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Security;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.DigSig.CryptoApi;
using System.ComponentModel;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class PinCachingUtils
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Kept in a static field so it stays reachable as long as the type's statics do; its
        /// finalizer calls Uninitialize.
        /// </summary>
        private static readonly Destructor finalizer = new Destructor();
        private static Object pinCacherEnabledLock = new Object();
        /// <summary>
        /// Written under pinCacherEnabledLock but read without a lock in GetCachedCertificatePin;
        /// volatile makes that read see the latest value.
        /// </summary>
        private static volatile Boolean pinCacherEnabled = false;
        private static Object pinCacherLock = new Object();
        /// <summary>
        /// Volatile so the unlocked first null check in each double-checked block sees the current
        /// reference.
        /// </summary>
        private static volatile IPinCacher pinCacher = null;

        static PinCachingUtils()
        {
            // The handler is attached once, when the type is first used, and then runs on every
            // configuration change.
            IKConfig.OnConfigurationChanged += new IKConfig.ConfigurationChanged(IKConfig_OnConfigurationChanged);
        }

        internal static void Initialize()
        {
            // If caching is disabled, no cacher is created; disabling it later leaves an existing
            // cacher in place and only clears pinCacherEnabled.
            if (IKConfig.Konfiguracija.PinCachingEnabled == false) return;

            if (pinCacher == null)
            {
                lock (pinCacherLock)
                {
                    if (pinCacher == null)
                    {
                        // The field is set before Initialize runs, but every user of pinCacher
                        // also takes pinCacherLock, so they wait until Initialize has returned.
                        pinCacher = new PinManagerPinCacher();
                        pinCacher.Initialize();
                        lock (pinCacherEnabledLock)
                        {
                            pinCacherEnabled = true;
                        }
                    }
                }
            }
        }

        internal static void Uninitialize()
        {
            if (pinCacher != null)
            {
                lock (pinCacherLock)
                {
                    if (pinCacher != null)
                    {
                        // Only the reference is dropped; any PIN held by the old cacher is not
                        // cleared here.
                        pinCacher = null;
                    }
                }
            }
        }

        private static void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            Log.Debug("Configuring PIN Caching...");

            if (pinCacher != null)
            {
                lock (pinCacherLock)
                {
                    if (pinCacher != null)
                    {
                        pinCacher.UpdateConfigurationData(konfiguracija);
                    }
                }
            }

            lock (pinCacherEnabledLock)
            {
                // The flag comes from IKConfig.Konfiguracija, not from the konfiguracija argument;
                // if caching is turned on while no cacher exists, the flag becomes true but
                // pinCacher stays null until Initialize is called.
                pinCacherEnabled = IKConfig.Konfiguracija.PinCachingEnabled;
            }
        }

        internal static Boolean GetCertificateFromPK(S35VirCertifikata certificateSource)
        {
            // True for KDP and NDP only, the same test IKInternalPinCacher.Supports uses.
            return certificateSource == S35VirCertifikata.KDP || certificateSource == S35VirCertifikata.NDP;
        }

        /// <summary>
        /// Idobi geslo za podpisni certifikat
        /// </summary>
        /// <returns>Geslo certifikata</returns>
        internal static SecureString GetCachedCertificatePin(S35VirCertifikata certificateSource, X509Certificate2 certificate)
        {
            Log.Debug("Entering method...");

            // Three outcomes: null when there is no cacher or it does not support the source; an
            // empty SecureString when caching is off, the cacher is unavailable or it gives no
            // PIN; otherwise the PIN. For example, source KDP with caching disabled in
            // configuration gives an empty string, while an unsupported source gives null.
            if (pinCacher != null)
            {
                lock (pinCacherLock)
                {
                    if (pinCacher != null)
                    {
                        if (pinCacher.Supports(certificateSource))
                        {
                            if (pinCacherEnabled == true && pinCacher.IsAvailable())
                            {
                                Log.Debug("PinCacher available and supports certificate source. Getting cached PIN...");

                                // GetPin may wait on user input while pinCacherLock is held,
                                // blocking other lookups and clears.
                                SecureString pin = pinCacher.GetPin(certificateSource, certificate);

                                if (pin != null)
                                {
                                    Log.Debug("PinCacher returned PIN!");
                                    return pin;
                                }
                                else
                                {
                                    Log.Debug("PinCacher returned no PIN!");
                                }
                            }
                            else
                            {
                                Log.Debug("PinCacher is not available.");
                            }

                            // Reached for a supported source whenever no PIN came back, so callers
                            // can tell this case apart from null.
                            return new SecureString();
                        }
                        else
                        {
                            Log.DebugFormat("PinCacher doesn't support certificate source ({0}).", certificateSource.ToString());
                        }
                    }
                }
            }

            return null;
        }

        internal static void ClearCachedCertificatePin(S35VirCertifikata certificateSource, X509Certificate2 certificate)
        {
            // pinCacherEnabled is not checked, so a cached PIN is cleared even while caching is
            // switched off.
            if (pinCacher != null)
            {
                Log.Debug("Entering method...");

                lock (pinCacherLock)
                {
                    if (pinCacher != null)
                    {
                        if (pinCacher.Supports(certificateSource))
                        {
                            if (pinCacher.IsAvailable())
                            {
                                Log.Debug("PinCacher available and supports certificate source. Clearing cached PIN...");
                                pinCacher.ClearPin(certificateSource);
                            }
                            else
                            {
                                Log.Debug("PinCacher is not available.");
                            }

                            // Only for supported sources is the certificate's key object also
                            // rebuilt without a password.
                            if (certificate != null)
                            {
                                Log.Debug("Clearing certificate context...");
                                ClearPrivateKeyPin(certificate);
                            }
                            else
                            {
                                Log.Debug("Certificate missing.");
                            }

                            Log.Debug("Clearing done.");
                        }
                        else
                        {
                            Log.DebugFormat("PinCacher doesn't support certificate source ({0}).", certificateSource.ToString());
                        }
                    }
                }
            }
        }

        internal static void ClearPrivateKeyPin(X509Certificate2 certificate)
        {
            // Passing null makes SetPrivateKeyPin take its no-PIN path: no KeyPassword and
            // CspProviderFlags.NoFlags.
            PinCachingUtils.SetPrivateKeyPin(certificate, null);
        }

        internal static Int32 ValidatePrivateKeyPin(X509Certificate2 certificate, SecureString pin)
        {
            // Returns 1 when the key opens with the PIN, 0 for a null or empty PIN or HResult
            // 0x8010006B, -1 for 0x8010006C, and Int32.MinValue for any other exception.
            Log.Debug("Entering method...");

            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            // The PIN check comes before the private-key check, so a certificate without a key and
            // an empty PIN returns 0 instead of throwing.
            Boolean pinSet = ((pin != null) && (pin.Length > 0));

            if (pinSet == false)
            {
                return 0;
            }

            if (!DigSigHelper.HasPrivateKey(certificate, true))
            {
                throw new ArgumentException("certificate: PrivateKey not available");
            }

            try
            {
                // A key that is not an RSACryptoServiceProvider throws InvalidCastException inside
                // the try, and that falls to Int32.MinValue.
                RSACryptoServiceProvider privateKey = ((RSACryptoServiceProvider)certificate.PrivateKey);

                // Uses a fixed provider type of 1, while SetPrivateKeyPin copies the key's own
                // ProviderType.
                CspParameters cspParameters = new CspParameters(1,
                                                                privateKey.CspKeyContainerInfo.ProviderName,
                                                                privateKey.CspKeyContainerInfo.KeyContainerName);

                if (pinSet == true)
                {
                    cspParameters.KeyPassword = pin;
                }

                // NoPrompt stops the CSP from showing its own PIN UI, so a bad PIN surfaces as an
                // exception caught below.
                cspParameters.Flags |= CspProviderFlags.NoPrompt;

                // Constructing the provider opens the key container with the password; reaching
                // the end without an exception returns 1.
                privateKey = new RSACryptoServiceProvider(cspParameters);
            }
            catch (Exception ex)
            {
                // Cast to UInt32 so negative HResults compare equal to the hex constants, which
                // are larger than Int32.MaxValue.
                UInt32 error = (UInt32)ex.HResult;
                Log.Debug("Error validating certificate PIN (" + error.ToString("X") + ")", ex);

                if (error == 0x8010006B)
                {
                    return 0;
                }
                else if (error == 0x8010006C)
                {
                    return -1;
                }
                else
                {
                    return Int32.MinValue;
                }
            }

            return 1;
        }
        
        internal static void SetPrivateKeyPinOld(X509Certificate2 certificate, SecureString pin, Boolean signature)
        {
            // Acquires a native context for the key's container, can replace
            // certificate.PrivateKey, writes the PIN through CryptSetProvParam, then attaches the
            // context to the certificate through property 1.
            Log.Debug("Entering method...");

            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            Boolean pinSet = PinCachingUtils.IsPinSet(pin);
            // Both methods derive their flags from this value, so it always matches pinSet.
            Boolean exportable = pinSet;

            if (!DigSigHelper.HasPrivateKey(certificate, true))
            {
                throw new ArgumentException("certificate: PrivateKey not available");
            }

            RSACryptoServiceProvider privateKey = ((RSACryptoServiceProvider)certificate.PrivateKey);

            IntPtr certificateContext = IntPtr.Zero;
            
            Log.DebugFormat("Method params: signature = {0}, pinSet = {1}.", signature, pinSet);

            Log.Debug("Setting certificate context private key PIN (acquire).");
            // Flag 64 is passed only when a PIN is set; on failure the Win32 error code is wrapped
            // in a Win32Exception.
            if (!NativeMethods.CryptAcquireContext(ref certificateContext, privateKey.CspKeyContainerInfo.KeyContainerName, privateKey.CspKeyContainerInfo.ProviderName, (UInt32)privateKey.CspKeyContainerInfo.ProviderType, (exportable == true ? 64u : 0u)))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            Log.Debug("Setting CSP private key PIN.");
            // With signature true the managed key object is also rebuilt with the PIN and
            // persisted, and parameter 33 is written below.
            if (signature == true)
            {
                CspParameters cspParameters = new CspParameters(1, privateKey.CspKeyContainerInfo.ProviderName, privateKey.CspKeyContainerInfo.KeyContainerName);
                
                if (pinSet == true)
                {
                    cspParameters.KeyPassword = pin;
                }

                cspParameters.Flags = (exportable == true ? CspProviderFlags.NoPrompt : CspProviderFlags.NoFlags);

                privateKey = new RSACryptoServiceProvider(cspParameters);
                privateKey.PersistKeyInCsp = true;

                certificate.PrivateKey = privateKey;
            }

            if (pinSet == true)
            {
                // The PIN is copied to unmanaged ANSI memory for the native call; the finally
                // block zeroes and frees it whether the calls succeed or throw.
                IntPtr pinPtr = Marshal.SecureStringToCoTaskMemAnsi(pin);

                try
                {
                    Log.Debug("Setting certificate context private key PIN (param 1).");
                    if (!NativeMethods.CryptSetProvParam(certificateContext, 32u, pinPtr, 0u))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }

                    if (signature == true)
                    {
                        Log.Debug("Setting certificate context private key PIN (param 2).");
                        if (!NativeMethods.CryptSetProvParam(certificateContext, 33u, pinPtr, 0u))
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }
                    }
                }
                finally
                {
                    if (pinPtr != IntPtr.Zero)
                    {
                        Marshal.ZeroFreeCoTaskMemAnsi(pinPtr);
                    }
                }
            }

            Log.Debug("Setting certificate context private key PIN (property 1).");
            // The property is first set with a null pointer and then with the context acquired
            // above; each failure throws with the last Win32 error.
            if (!NativeMethods.CertSetCertificateContextProperty(certificate.Handle, 1u, (UInt32)0, IntPtr.Zero))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            Log.Debug("Setting certificate context private key PIN (property 2).");
            if (!NativeMethods.CertSetCertificateContextProperty(certificate.Handle, 1u, (UInt32)0, certificateContext))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        internal static Boolean IsPinSet(SecureString pin)
        {
            // Null and empty strings both count as no PIN.
            return ((pin != null) && (pin.Length > 0));
        }

        internal static void SetPrivateKeyPin(X509Certificate2 certificate, SecureString pin)
        {
            // Rebuilds the certificate's RSACryptoServiceProvider on the same provider and
            // container, with the PIN as key password when one is given and without it otherwise.
            Log.Debug("Entering method...");

            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            Boolean pinSet = PinCachingUtils.IsPinSet(pin);
            Boolean exportable = pinSet;

            if (!DigSigHelper.HasPrivateKey(certificate, true))
            {
                throw new ArgumentException("certificate: PrivateKey not available");
            }

            RSACryptoServiceProvider privateKey = ((RSACryptoServiceProvider)certificate.PrivateKey);

            Log.DebugFormat("Method params: pinSet = {0}.", pinSet);

            if (pinSet == true)
            {
                Log.Debug("Setting CSP private key PIN.");
            }
            else
            {
                Log.Debug("Clearing CSP private key PIN.");
            }

            CspParameters cspParameters = new CspParameters(privateKey.CspKeyContainerInfo.ProviderType, privateKey.CspKeyContainerInfo.ProviderName, privateKey.CspKeyContainerInfo.KeyContainerName);
            
            // The signature key of the container is always selected.
            cspParameters.KeyNumber = (Int32)KeyNumber.Signature;

            if (pinSet == true)
            {
                // The parameters get a copy of the PIN, separate from the caller's SecureString.
                cspParameters.KeyPassword = pin.Copy();
            }

            // Example: a PIN of length 4 gives NoPrompt plus the password; null or empty gives
            // NoFlags with no password, leaving the CSP free to ask for the PIN itself.
            cspParameters.Flags = (exportable == true ? CspProviderFlags.NoPrompt : CspProviderFlags.NoFlags);

            // The old key object is cleared and disposed before the replacement is attached, so
            // other references to it should not be used afterward.
            privateKey.Clear();
            privateKey.Dispose();
            privateKey = new RSACryptoServiceProvider(cspParameters);
            certificate.PrivateKey = privateKey;
        }

    }

    [System.Runtime.InteropServices.ComVisible(false)]
    internal sealed class Destructor
    {
        ~Destructor()
        {
            // Only drops the cacher reference through Uninitialize.
            PinCachingUtils.Uninitialize();
        }
    }
}
