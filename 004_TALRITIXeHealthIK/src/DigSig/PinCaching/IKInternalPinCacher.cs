/*
 * Keeps one PIN in memory for the KDP and NDP certificate sources and asks for it through a
 * PinInput dialog when none is cached. ExecuteGetPin stores the entered SecureString and starts a
 * 30-second timer. The timer's Elapsed handler, ClearPin and the finalizer all end in
 * ClearCachedCertificatePin, which stops the timer and disposes the cached value. Every read and
 * write of the cached PIN happens under _cachedPinLock, so the timer thread and callers take
 * turns.
 */
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model.Enum;
using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class IKInternalPinCacher : IPinCacher
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private Object _cachedPinLock = new Object();
        private SecureString _cachedPin;
        private System.Timers.Timer _cachePinTimer;
        public IKInternalPinCacher()
        {
            _cachedPin = null;
            // The interval is in milliseconds: 30 * 1000 = 30,000, so a PIN lives for 30 seconds
            // after entry; the timer starts disabled and is enabled only when a PIN is stored.
            _cachePinTimer = new System.Timers.Timer(30 * 1000);
            _cachePinTimer.Enabled = false;
            _cachePinTimer.Elapsed += new ElapsedEventHandler(_cacheTimer_Elapsed);
        }

        /// <summary>
        /// Runs on the finalizer thread and takes the same lock, so a cached PIN is disposed even
        /// if no one calls ClearPin.
        /// </summary>
        ~IKInternalPinCacher()
        {
            ClearCachedCertificatePin();
        }

        void _cacheTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ClearCachedCertificatePin();
        }

        public Boolean IsAvailable()
        {
            return true;
        }

        public void Initialize()
        {}

        public Boolean Supports(S35VirCertifikata certificateSource)
        {
            // Any other source is reported as unsupported.
            return certificateSource == S35VirCertifikata.KDP
                || certificateSource == S35VirCertifikata.NDP;
        }

        public SecureString GetPin(S35VirCertifikata certificateSource, X509Certificate2 certificate)
        {
            return ExecuteGetPin(certificate);
        }

        public Boolean ClearPin(S35VirCertifikata certificateSource)
        {
            // There is a single cached PIN for all sources, so the source argument is ignored and
            // the result is always true.
            ClearCachedCertificatePin();
            return true;
        }

        private void ClearCachedCertificatePin()
        {
            lock (_cachedPinLock)
            {
                // Disabling the timer means the next stored PIN gets a fresh 30-second period when
                // Enabled is set again.
                _cachePinTimer.Enabled = false;
                if (_cachedPin != null)
                {
                    _cachedPin.Dispose();
                }

                _cachedPin = null;
            }
        }

        private SecureString ExecuteGetPin(X509Certificate2 certificate)
        {
            // A null or empty cache opens the dialog. Otherwise a copy of the cached SecureString
            // is returned; the cached instance is disposed when the cache is cleared.
            lock (_cachedPinLock)
            {
                if (_cachedPin == null || _cachedPin.Length < 1)
                {
                    PinInput pinInput = new PinInput();
                    pinInput.Certificate = certificate;
                    // The dialog is shown while the lock is held, so concurrent callers wait until
                    // the user answers.
                    if (pinInput.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        _cachedPin = pinInput.PIN;
                        // The timer is started only for a newly entered PIN; cache hits do not
                        // extend its lifetime.
                        _cachePinTimer.Enabled = true;
                    }
                    else
                    {
                        throw new Exception("Izbira PIN je preklicana.");
                    }
                }

                return _cachedPin.Copy();
            }
        }

        public void UpdateConfigurationData(Konfiguracija.Konfiguracija konfiguracija)
        {
            //do nothing
        }

        
    }
}
