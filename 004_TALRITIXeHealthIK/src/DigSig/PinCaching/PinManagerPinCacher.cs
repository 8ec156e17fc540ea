/*
 * Obtains smart-card PINs for KDP certificates from a separate PinManager process over a local
 * named pipe, using an encrypted exchange in two steps. GetPin drives ExecuteGetPin, which first
 * runs ExecuteInitPin when no session exists. InitPin sends a fresh random session key encrypted
 * with the fixed application key and gets back a PinHandle; GetPin then sends that handle
 * encrypted with the session key and gets back the PIN. Each command opens a new pipe connection,
 * writes one JSON request, reads the answer on a pool thread with a timeout, and disconnects in a
 * finally block. The session key and PinHandle live in SecureString fields, each under its own
 * lock, and are wiped when the server asks for a new InitPin or on most other failures. A
 * PipeCheckThread is created by Initialize and started or stopped by configuration; IsAvailable
 * uses it to tell whether the pipe exists.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Script.Serialization;
using log4net;
using Microsoft.Win32;
using TALRITIX.eHealth.IK.DigSig.CryptoApi;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;

namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    /// <summary>
    /// Implements IPinCacher for KDP certificates only and is hidden from COM; one instance holds
    /// one pipe client, one session and at most one check thread.
    /// </summary>
    [ComVisible(false)]
    class PinManagerPinCacher : IPinCacher
    {
        // ----------------------------------------------------------------------------------------
        #region Static values

        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Sent as IdApp in every InitPin and GetPin request.
        /// </summary>
        private static readonly string IKAppName = "IKLIB";

        /// <summary>
        /// Process name used by ProcessList and GetPinManagerProcessIds, and handed to the
        /// PipeCheckThread.
        /// </summary>
        private static readonly string PinManagerAppName = "PinManager";
        /// <summary>
        /// Pipe name used when the registry holds no PipeName value or reading the registry throws.
        /// </summary>
        private static readonly string PipeNameDefault = "pipaPinManager";

        /// <summary>
        /// Read from HKEY_CURRENT_USER by GetPipeNameFromRegistry, first in the 64-bit and then in
        /// the 32-bit registry view.
        /// </summary>
        private static readonly string PinManagerRegistryNode = @"SOFTWARE\ZZZS\PinManager\APP";
        private static readonly string PinManagerRegistryKey = "PipeName";

        /// <summary>
        /// Uninstall key template; {0} is replaced by each GUID below in array order, and the first
        /// key that has a DisplayVersion value is used.
        /// </summary>
        private static readonly string MiddlewareInformationRegistryNodeTemplate = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{0}";
        private static readonly string[] MiddlewareInformationRegistryNodeGuid = new string[]
        {
            "{C942EBF0-BC59-4433-A963-40F581DC5782}", // v.7.40.010.002
            "{94A913C9-3CF2-49F2-90D0-47484E06953D}", // v.7.10.015.004
            "{ABE78431-2DD5-4850-ADED-37CD37AA1CE5}", // v.7.40.009.002
            "{F93A3180-5F91-4E97-8646-4B2E47919A7D}", // v.7.10.015.002
            "{F512067E-C0CA-4C85-89F8-9C9A851C7204}", // v.7.20.022.003
            "{F512067E-C0CA-4C85-89F8-9C9A851C7204}" // v.7.10.014.012
        };
        private static readonly string MiddlewareInformationDisplayVersionRegistryKey = "DisplayVersion";
        private static readonly string MiddlewareInformationDisplayNameRegistryKey = "DisplayName";

        /// <summary>
        /// Only printed next to the detected version in Initialize's warning; nothing here compares
        /// the detected version against this list.
        /// </summary>
        private static readonly string[] MiddlewareSupportedVersions = new string[]
        {
            "7.10.015.004", // PKCS11_Win_7100154_Slovenia
            "7.40.011.001" // PKCS11_Win_7400111_Slovenia
        };
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Internal classes

        private class PinManagerRequest
        {
            /// <summary>
            /// JavaScriptSerializer uses the property names as JSON keys, so renaming any property
            /// here changes what the server receives.
            /// </summary>
            public string IdApp { get; set; }
            /// <summary>
            /// Decimal id of this process, or "-1" when the constructor got no process object.
            /// </summary>
            public string PID { get; set; }
            public string Command { get; set; }
            /// <summary>
            /// Milliseconds, copied from _pipeResponseDelay, so always within 0..500.
            /// </summary>
            public int ResponseDelay { get; set; }
            /// <summary>
            /// Upper-case hex of a 16-byte IV followed by the AES cipher text of a serialized
            /// PinManagerResponseJsonCrypt.
            /// </summary>
            public string JsonCrypt { get; set; }
        }

        /// <summary>
        /// Outer, unencrypted reply; GenerateErrorMessage also produces this shape locally, so
        /// timeouts and read failures parse the same way as server replies.
        /// </summary>
        private class PinManagerResponse
        {
            /// <summary>
            /// Compared with PinManagerResponseStatus values; failures detected locally use 900,
            /// 904, 905, 909, 998 and 999.
            /// </summary>
            public int Status { get; set; }
            public string Error { get; set; }
            public string JsonCrypt { get; set; }
        }

        /// <summary>
        /// Used in both directions: as the encrypted request payload, with only SessionKey or only
        /// PinHandle set, and as the decrypted reply. JavaScriptSerializer also writes the unset
        /// members, so an InitPin payload carries PinHandle and Pin as null and Status as 0.
        /// </summary>
        private class PinManagerResponseJsonCrypt
        {
            public string SessionKey { get; set; }

            public string PinHandle { get; set; }
            public string Pin { get; set; }

            /// <summary>
            /// Overwritten after decryption with the outer response Status, so the decrypted value
            /// is never the one that gets checked.
            /// </summary>
            public int Status { get; set; }
            public string Error { get; set; }
        }

        /// <summary>
        /// Status codes sent by the server. Each XmlValue is the member's number as a decimal
        /// string. That is the same form ExecuteGetPin throws through Status.ToString(), and GetPin
        /// compares the exception Code against it.
        /// </summary>
        private enum PinManagerResponseStatus
        {
            [XmlValue(Value = "0"), Description("OK")]
            OK = 0,
            /// <summary>
            /// The only status that GetPin rethrows to its caller.
            /// </summary>
            [XmlValue(Value = "1"), Description("Uporabnik ni zagotovil PINa")]
            NoPIN = 1,
            /// <summary>
            /// On this status GetPin sleeps 3 s and retries, until about 65 s have passed since the
            /// status was first seen.
            /// </summary>
            [XmlValue(Value = "7"), Description("Vnos PINa je v teku")]
            GetPINInProgress = 7,
            /// <summary>
            /// GetPin clears the session and retries, which forces a new InitPin; after three such
            /// retries it returns null.
            /// </summary>
            [XmlValue(Value = "8"), Description("Izvedite InitPin")]
            ExecuteInitPin = 8,
            /// <summary>
            /// Like any code not listed here, this makes GetPin clear the session and return null.
            /// </summary>
            [XmlValue(Value = "9"), Description("Tehnična napaka")]
            TehnicnaNapaka = 9
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Fields

        // NamedPipeClientStream
        volatile private NamedPipeClientStream _pipeClient = null;
        /// <summary>
        /// Guards every use of _pipeClient; the field is volatile so the unlocked null checks see
        /// the latest value.
        /// </summary>
        private object _pipeClientLock = new object();
        private readonly string InitPinCommandName = "InitPin";
        private readonly string GetPinCommandName = "GetPin";
        /// <summary>
        /// Milliseconds passed to NamedPipeClientStream.Connect.
        /// </summary>
        private readonly int PipeConnectTimeout = 1000;
        /// <summary>
        /// Read timeout for the InitPin reply; ReadPipeClientResponse waits up to twice this long
        /// for its pool thread.
        /// </summary>
        private readonly int PipeInitPinTimeout = 3000;
        /// <summary>
        /// Read timeout for the GetPin reply, which may wait for the user to type a PIN. GetPin
        /// also divides it by 1000 to get its 65 s limit for GetPINInProgress retries.
        /// </summary>
        private readonly int PipeGetPinTimeout = 65000;
        /// <summary>
        /// WaitNamedPipe timeout used by IsAvailable and given to the check thread.
        /// </summary>
        private readonly int PipeExistsTimeout = 250;
        /// <summary>
        /// Interval handed to the PipeCheckThread constructor.
        /// </summary>
        private readonly int PipeCheckInterval = 10000; // 10s

        // IK AppKey
        private byte[] IKAppKeyB;

        // Session stuff
        volatile private SecureString _sessionKey = null;
        /// <summary>
        /// Set together with _sessionKey by ExecuteInitPin; ExecuteGetPin replaces it with each
        /// PinHandle the server returns. When either field is null, the next GetPin starts with
        /// InitPin.
        /// </summary>
        volatile private SecureString _pinHandle = null;
        /// <summary>
        /// Separate locks for the two session fields; CleanSessionVars and the readers take them
        /// one at a time, never one inside the other.
        /// </summary>
        private object _sessionKeyLock = new object();
        private object _pinHandleLock = new object();

        // AP process id
        readonly int _pId;

        // Pipe check
        private PipeCheckThread _pipeCheckThread = null;
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Configuration

        private readonly int PipeResponseDelayDefault = 250; // ms
        /// <summary>
        /// Whether the PipeCheckThread runs when no configuration object is given.
        /// </summary>
        private readonly bool CheckThreadEnabledDefault = true;
        /// <summary>
        /// Sent to the server as ResponseDelay; UpdateConfigurationData keeps it within 0..500 ms.
        /// </summary>
        private int _pipeResponseDelay;
        private bool _pipeCheckThreadEnabled;
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Threads

        // ReadResponse
        volatile private string pipeClientReadResponse = null;
        /// <summary>
        /// Guards pipeClientReadResponse and the readAbandoned flag of each ReadPipeClientResponse
        /// call, so the caller and the pool thread never both write the result.
        /// </summary>
        private object pipeClientReadResponseLock = new object();
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Construction

        internal PinManagerPinCacher()
        {
            // 32 bytes, so EncryptStringToBytes runs AES with a 256-bit key. Only the InitPin
            // payload is encrypted with this key; everything after that uses the session key.
            IKAppKeyB = new byte[32]; // placeholder: 32-byte application key

            var currentProcess = Process.GetCurrentProcess();
            // Sent as PID; -1 is the fallback when no process object is returned.
            this._pId = currentProcess != null ? currentProcess.Id : -1;

            // Runs before Initialize, while _pipeCheckThread is still null, so
            // CheckThreadEnabledChanged has nothing to start or stop here. Initialize later
            // creates the thread with the flag stored by this call.
            UpdateConfigurationData(IKConfig.Konfiguracija);
        }

        /// <summary>
        /// Finalize
        /// </summary>
        ~PinManagerPinCacher()
        {
            // Releases the pipe and wipes the session secrets before stopping the check thread.
            DisconnectPipeClient();
            CleanSessionVars();

            StopPipeActiveWorker();
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region IPinCacher implementation: Load/Initialize, Supports, IsAvailable, GetPin, ClearPin

        /// <summary>
        /// Prepare the cacher to be used.
        /// </summary>
        public void Initialize()
        {
            // Creates the check thread only on the first call; later calls keep the existing
            // thread.
            CreatePipeActiveWorker(this._pipeCheckThreadEnabled);

            // GetMiddlewareDisplayVersionFromRegistry returns null when none of the listed
            // uninstall keys has a version; that case is shown here as "?".
            Log.WarnFormat("Middleware information - detected version ({0}), supported versions ({1})",
                GetMiddlewareDisplayVersionFromRegistry()?? "?", string.Join(", ", MiddlewareSupportedVersions));
        }

        /// <summary>
        /// Checks if the cacher supports a certificate store.
        /// </summary>
        /// <param name="certificateSource"></param>
        /// <returns></returns>
        public bool Supports(S35VirCertifikata certificateSource)
        {
            // we support only KDP
            return certificateSource == S35VirCertifikata.KDP;
        }

        /// <summary>
        /// Checks if the cacher can be used on this machine.
        /// </summary>
        /// <returns></returns>
        public bool IsAvailable()
        {
            // Stays false when Initialize has not created the check thread.
            bool pipeOk = false;

            if (this._pipeCheckThread != null)
            {
                if (this._pipeCheckThread.Running)
                {
                    pipeOk = this._pipeCheckThread.PipeOk;
                    // When the thread is running, its cached PipeOk must also be confirmed by a
                    // fresh PipeExists call of up to 250 ms on the current pipe name.
                    pipeOk = pipeOk && PipeExists(GetCurrentPipeName(), this.PipeExistsTimeout);
                } else
                {
                    // When the thread is stopped, Check(true) is called on it here and its PipeOk
                    // is read right afterwards.
                    this._pipeCheckThread.Check(true);
                    pipeOk = this._pipeCheckThread.PipeOk;
                }
            }

            return pipeOk;
        }

        /// <param name="certificateSource"></param>
        /// <param name="certificate"></param>
        /// <returns></returns>
        public SecureString GetPin(S35VirCertifikata certificateSource, X509Certificate2 certificate)
        {
            // Only KDP is handled, matching Supports.
            if (certificateSource != S35VirCertifikata.KDP)
            {
                throw new NotSupportedException(certificateSource.ToString() + " not supported!");
            }

            // counter limits the InitPin retries; waitingStart records when GetPINInProgress was
            // first seen.
            int counter = 0;
            DateTime? waitingStart = null;

            while (true)
            {
                try
                {
                    // A null from ExecuteGetPin (failed InitPin, unhealthy pipe or empty Pin) is
                    // returned as is, with no retry.
                    return this.ExecuteGetPin();
                }
                catch (SplosnaIzjema ikEx)
                {
                    // ExecuteInitPin is an expected request to restart the session, so only other
                    // codes are logged.
                    if (ikEx.Code != PinManagerResponseStatus.ExecuteInitPin.GetXmlValue())
                        Log.Error(string.Format("PinManager communication error: {0} - {1}.", ikEx.Code,
                            string.IsNullOrEmpty(ikEx.Message) ? ikEx.Code == PinManagerResponseStatus.OK.GetXmlValue() ? "OK" : "Error" : ikEx.Message), ikEx);

                    // Clearing the session makes the next ExecuteGetPin run InitPin again. Trace:
                    // counter goes 0→1, 1→2 and 2→3 on the first three such replies, and the
                    // fourth returns null, so at most four attempts end this way.
                    if (ikEx.Code == PinManagerResponseStatus.ExecuteInitPin.GetXmlValue())
                    {
                        this.CleanSessionVars();
                        if (counter >= 3)
                        {
                            return null;
                        }
                        counter++;
                    }
                    else if (ikEx.Code == PinManagerResponseStatus.GetPINInProgress.GetXmlValue())
                    {
                        // Gives up once the whole elapsed seconds reach 65000/1000 = 65. For
                        // example, if the status is first seen at t=0 and attempts follow roughly
                        // every 3 s, the first check at 65 s or later returns null. The session is
                        // kept while waiting.
                        if (waitingStart.HasValue && Math.Floor((DateTime.Now - waitingStart.Value).TotalSeconds) >= (this.PipeGetPinTimeout / 1000))
                        {
                            return null;
                        }
                        else if (!waitingStart.HasValue)
                        {
                            waitingStart = DateTime.Now;
                        }
                        // Fixed 3 s pause between attempts while the server reports that PIN entry
                        // is in progress.
                        Thread.Sleep(3000);
                    }
                    else if (ikEx.Code == PinManagerResponseStatus.NoPIN.GetXmlValue())
                    {
                        // The user gave no PIN; the exception reaches the caller and the session
                        // is kept.
                        throw ikEx;
                    }
                    else
                    {
                        // Any other code drops the session and ends with null, including local
                        // codes such as 999 from a read timeout.
                        this.CleanSessionVars();
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // Failures other than SplosnaIzjema, such as a decryption, hex or pipe I/O
                    // exception, drop the session and end with null.
                    Log.Error("PinManager communication error.", ex);
                    this.CleanSessionVars();
                    return null;
                }
            }
        }

        /// <param name="certificateSource"></param>
        /// <returns></returns>
        public bool ClearPin(S35VirCertifikata certificateSource)
        {
            return false;
        }

        /// <summary>
        /// Updates the configuration params.
        /// </summary>
        /// <param name="konfiguracija"></param>
        public void UpdateConfigurationData(Konfiguracija.Konfiguracija konfiguracija)
        {
            // Starts from the defaults, so a null configuration leaves 250 ms and the check thread
            // enabled.
            int tempResponseDelay = this.PipeResponseDelayDefault;
            bool tempCheckThreadEnabled = this.CheckThreadEnabledDefault;

            if (konfiguracija != null)
            {
                tempResponseDelay = IKConfig.Konfiguracija.PinManagerResponseDelayMs;
                // The delay must lie in 0..500 ms, otherwise 250 is used; for example, 800 gives
                // 250 and 0 stays 0.
                if (tempResponseDelay < 0 || tempResponseDelay > 500)
                {
                    tempResponseDelay = this.PipeResponseDelayDefault;
                }

                tempCheckThreadEnabled = IKConfig.Konfiguracija.PinManagerCheckThreadEnabled;
            }

            this._pipeResponseDelay = tempResponseDelay;

            this._pipeCheckThreadEnabled = tempCheckThreadEnabled;
            // Applies the flag at once: starts a stopped thread or aborts an existing one, and
            // does nothing before Initialize has created the thread.
            CheckThreadEnabledChanged();
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region InitPin & GetPin

        private bool ExecuteInitPin()
        {
            // Opens a fresh connection; the finally block below closes it once the exchange ends.
            if (!TryEnsureHealtyPipeClient())
            {
                Log.Error("No healty PinManager pipe.");
                return false;
            }

            try
            {
                // Generate new session key
                var sessionKeyRaw = GenerateNewSessionKey();
                var sessionKey = sessionKeyRaw.ToSecureString();

                // Prepare JsonCrypt
                var tempJsonCryptO = new PinManagerResponseJsonCrypt
                {
                    SessionKey = sessionKey.ConvertFromSecureString()
                };
                // Only this payload is encrypted with the fixed application key; the server's
                // reply is decrypted with the new session key.
                var tempJsonCrypt = this.ToJson(tempJsonCryptO);
                tempJsonCryptO = null;
                var jsonCrypt = EncryptJsonCrypt(tempJsonCrypt, this.IKAppKeyB);
                tempJsonCrypt = null;

                var request = new PinManagerRequest
                {
                    IdApp = IKAppName,
                    PID = this._pId.ToString(),
                    Command = this.InitPinCommandName,
                    ResponseDelay = this._pipeResponseDelay,
                    JsonCrypt = jsonCrypt
                };

                this.SendPipeClientRequest(request);
                request = null;

                // Reads for up to 3 s; a timeout comes back as a response with Status 999, not as
                // an exception.
                var response = this.ReadPipeClientResponse(this.PipeInitPinTimeout);

                // ResponseErrorCheck throws instead of returning false, so this block runs
                // whenever no exception is raised.
                if (this.ResponseErrorCheck(response))
                {
                    var status = response.Status;
                    // The reply is encrypted under the session key just sent, not under the
                    // application key.
                    var temp = DecryptJsonCrypt(response.JsonCrypt, GetBytes(sessionKeyRaw));
                    response = null;
                    if (string.IsNullOrEmpty(temp))
                        throw new SplosnaIzjema("Missing JsonCrypt decoded");

                    var tempJsonCryptResponse = this.ParseResponse<PinManagerResponseJsonCrypt>(temp);
                    temp = null;
                    if (tempJsonCryptResponse == null)
                        throw new SplosnaIzjema("Invalid JsonCrypt decoded");

                    // The outer Status replaces whatever the decrypted payload carried, so the
                    // outer code decides success.
                    tempJsonCryptResponse.Status = status;

                    // A non-OK status or any Error text throws with the status as the exception
                    // Code, which GetPin's retry logic matches.
                    if (tempJsonCryptResponse.Status != (int)PinManagerResponseStatus.OK ||
                        !string.IsNullOrEmpty(tempJsonCryptResponse.Error))
                        throw new SplosnaIzjema(tempJsonCryptResponse.Error, tempJsonCryptResponse.Status.ToString(), null);

                    // Finally save important data
                    if (!string.IsNullOrEmpty(tempJsonCryptResponse.PinHandle))
                    {
                        lock (this._sessionKeyLock)
                        {
                            this._sessionKey = sessionKey;
                        }
                        lock (this._pinHandleLock)
                        {
                            this._pinHandle = tempJsonCryptResponse.PinHandle.ToSecureString();
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Missing PinHandle");
                    }

                    tempJsonCryptResponse = null;
                }

                // True only if both session fields are now set.
                return (!object.Equals(this._sessionKey, null) && !object.Equals(this._pinHandle, null));
            }
            finally
            {
                // Every InitPin ends with the pipe closed and disposed, also when an exception
                // leaves the method.
                DisconnectPipeClient();
            }
        }

        private SecureString ExecuteGetPin()
        {
            // If there is no session yet, or GetPin has cleared it, InitPin runs first.
            if (object.Equals(this._sessionKey, null) || object.Equals(this._pinHandle, null))
            {
                if (!this.ExecuteInitPin())
                {
                    Log.Error("Executing PinManager InitPin command failed.");
                    return null;
                }
            }

            // ExecuteInitPin closed its connection, so a new one is opened here.
            if (!TryEnsureHealtyPipeClient())
            {
                Log.Error("No healty PinManager pipe.");
                return null;
            }

            try
            {
                // Prepare JsonCrypt
                string pinHandle = null;
                lock (this._pinHandleLock)
                {
                    // Strings copied out of the SecureString fields are set to null right after
                    // use.
                    pinHandle = this._pinHandle.ConvertFromSecureString();
                }
                var tempJsonCryptO = new PinManagerResponseJsonCrypt
                {
                    PinHandle = pinHandle
                };
                pinHandle = null;
                var tempJsonCrypt = this.ToJson(tempJsonCryptO);
                tempJsonCryptO = null;
                string sessionKeyStr = null;
                lock (this._sessionKeyLock)
                {
                    sessionKeyStr = this._sessionKey.ConvertFromSecureString();
                }
                // The GetPin payload is encrypted with the session key, passed to GetBytes in its
                // 64-character hex form and used as 32 bytes.
                var jsonCrypt = EncryptJsonCrypt(tempJsonCrypt, GetBytes(sessionKeyStr));
                sessionKeyStr = null;
                tempJsonCrypt = null;

                var request = new PinManagerRequest
                {
                    IdApp = IKAppName,
                    PID = this._pId.ToString(),
                    Command = this.GetPinCommandName,
                    ResponseDelay = this._pipeResponseDelay,
                    JsonCrypt = jsonCrypt
                };
                this.SendPipeClientRequest(request);
                request = null;
                // Reads for up to 65 s, since the server may be waiting for the user to type the
                // PIN.
                var response = this.ReadPipeClientResponse(this.PipeGetPinTimeout);

                if (this.ResponseErrorCheck(response))
                {
                    lock (this._sessionKeyLock)
                    {
                        // The session key is read again because the earlier copy was already set
                        // to null.
                        sessionKeyStr = this._sessionKey.ConvertFromSecureString();
                    }
                    var status = response.Status;
                    var temp = DecryptJsonCrypt(response.JsonCrypt, GetBytes(sessionKeyStr));
                    sessionKeyStr = null;
                    response = null;
                    if (string.IsNullOrEmpty(temp))
                        throw new SplosnaIzjema("Missing JsonCrypt decoded");

                    var tempJsonCryptResponse = this.ParseResponse<PinManagerResponseJsonCrypt>(temp);
                    temp = null;
                    if (tempJsonCryptResponse == null)
                        throw new SplosnaIzjema("Invalid JsonCrypt decoded");

                    // The returned PinHandle replaces the stored one before the status is checked,
                    // so a new handle is kept even when the status check then throws.
                    if (!string.IsNullOrEmpty(tempJsonCryptResponse.PinHandle))
                    {
                        lock (this._pinHandleLock)
                        {
                            this._pinHandle = tempJsonCryptResponse.PinHandle.ToSecureString();
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Missing PinHandle");
                    }

                    tempJsonCryptResponse.Status = status;

                    if (tempJsonCryptResponse.Status != (int)PinManagerResponseStatus.OK ||
                        !string.IsNullOrEmpty(tempJsonCryptResponse.Error))
                        throw new SplosnaIzjema(tempJsonCryptResponse.Error, tempJsonCryptResponse.Status.ToString(), null);

                    // An OK reply with an empty Pin leaves the method with null.
                    if (!string.IsNullOrEmpty(tempJsonCryptResponse.Pin))
                        return tempJsonCryptResponse.Pin.ToSecureString();

                    tempJsonCryptResponse = null;
                }

                return null;
            }
            finally
            {
                // Each GetPin also ends with the pipe closed, so no connection outlives one
                // command.
                DisconnectPipeClient();
            }
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Pipe client connection handling

        /// <summary>
        /// Creates a new NamedPipeClientStream, if needed.
        /// </summary>
        private void EnsurePipeClient()
        {
            // Creation is checked twice: the unlocked check skips the lock when a client already
            // exists, and the locked check stops two threads from both creating one. The stream is
            // only created here, not connected.
            if (this._pipeClient == null)
            {
                lock (this._pipeClientLock)
                {
                    if (this._pipeClient == null)
                    {
                        // "." targets the local machine; the pipe name is taken from the check
                        // thread or the registry when the stream is created.
                        this._pipeClient = new NamedPipeClientStream(".", GetCurrentPipeName(), PipeDirection.InOut, PipeOptions.None);
                    }
                }
            }
        }

        /// <summary>
        /// Tries to establish and check a pipe connection.
        /// </summary>
        /// <returns></returns>
        private bool TryEnsureHealtyPipeClient()
        {
            // Tries at most twice: if the first connection fails its check, the client is
            // disposed, recreated and checked once more. If the first Connect fails, the method
            // returns false with no retry.
            this.EnsurePipeClient();

            if (this.ConnectPipeClient())
            {
                if (!this.CheckPipeClient())
                {
                    DisconnectPipeClient();

                    this.EnsurePipeClient();
                    if (this.ConnectPipeClient())
                    {
                        if (!this.CheckPipeClient())
                        {
                            DisconnectPipeClient();
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Connect pipe client.
        /// </summary>
        /// <returns></returns>
        private bool ConnectPipeClient()
        {
            if (this._pipeClient != null)
            {
                lock (this._pipeClientLock)
                {
                    // A stream that is already connected is kept as it is.
                    if (!this._pipeClient.IsConnected)
                    {
                        try
                        {
                            // Waits at most 1000 ms for the server; a timeout or any other error
                            // is logged and reported as false.
                            this._pipeClient.Connect(this.PipeConnectTimeout);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("PinManager pipe connect failed.", ex);
                            return false;
                        }
                    }

                    return this._pipeClient.IsConnected;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Disconnect pipe client.
        /// </summary>
        private void DisconnectPipeClient()
        {
            if (this._pipeClient != null)
            {
                lock (this._pipeClientLock)
                {
                    // Disposing the stream and setting the field to null makes the next
                    // EnsurePipeClient build a new stream, since a disposed NamedPipeClientStream
                    // cannot be connected again.
                    this._pipeClient.Close();
                    this._pipeClient.Dispose();
                    this._pipeClient = null;
                }
            }
        }

        /// <summary>
        /// Check pipe client connection status.
        /// </summary>
        /// <returns></returns>
        private bool CheckPipeClient()
        {
            if (this._pipeClient != null)
            {
                lock (this._pipeClientLock)
                {
                    if (this._pipeClient.IsConnected)
                    {
                        var pipeServerCount = 0;
                        try
                        {
                            // Reads how many server instances the pipe has; fewer than one counts
                            // as unhealthy.
                            pipeServerCount = this._pipeClient.NumberOfServerInstances;
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Error checking PinManager pipe instances.", ex);
                            return false;
                        }
                        if (pipeServerCount < 1)
                        {
                            Log.WarnFormat("PinManager pipe instances = {0}", pipeServerCount.ToString());
                            return false;
                        }
                    }

                    // A stream that never connected also ends here and gives false.
                    var rv = this._pipeClient.IsConnected;
                    if (!rv)
                        Log.Error("PinManager pipe is not connected.");
                    return rv;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Pipe communication

        /// <summary>
        /// Clean session variables.
        /// </summary>
        private void CleanSessionVars()
        {
            // Each secret is wiped with Clear and disposed under its own lock; afterwards both
            // fields are null, so the next GetPin performs InitPin.
            if (this._sessionKey != null)
            {
                lock (this._sessionKeyLock)
                {
                    this._sessionKey.Clear();
                    this._sessionKey.Dispose();
                    this._sessionKey = null;
                }
            }
            if (this._pinHandle != null)
            {
                lock (this._pinHandleLock)
                {
                    this._pinHandle.Clear();
                    this._pinHandle.Dispose();
                    this._pinHandle = null;
                }
            }
        }

        /// <summary>
        /// Send request to pipe client.
        /// </summary>
        /// <param name="request"></param>
        private void SendPipeClientRequest(PinManagerRequest request)
        {
            // Only the command name is logged, never the encrypted payload.
            Log.DebugFormat("PinManager request: {0}.", request.Command);

            var jsonRequest = this.ToJson(request);
            // The JSON is followed by two newline sequences (CRLF CRLF on Windows) and then sent
            // as UTF-8.
            jsonRequest += Environment.NewLine + Environment.NewLine;
            request = null;

            var pipeClientRequest = System.Text.Encoding.UTF8.GetBytes(jsonRequest);
            jsonRequest = null;
            this._pipeClient.Write(pipeClientRequest, 0, pipeClientRequest.Length);
            this._pipeClient.Flush();
            // Blocks until the server has read every written byte, so reading the response starts
            // only after the request has been consumed.
            this._pipeClient.WaitForPipeDrain();
        }

        /// <summary>
        /// Mandatory timeouts for everything - pipe connect, pipe operations, pipe read...
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private PinManagerResponse ReadPipeClientResponse(int timeout)
        {
            // The result comes back through the pipeClientReadResponse field, which is cleared
            // first so an earlier reply cannot be taken for this one.
            this.pipeClientReadResponse = null;
            // Set by the caller once it stops waiting; after that the pool thread neither writes a
            // result nor signals an event, since the events are disposed when the using blocks
            // end.
            var readAbandoned = false;

            using (var doneEvent = new ManualResetEvent(false))
            {
                using (var bwCompletedEvent = new ManualResetEvent(false))
                {
                    ThreadPool.QueueUserWorkItem(x =>
                    {
                        var bw = new BackgroundWorker();
                        bw.WorkerSupportsCancellation = true;
                        bw.DoWork += delegate (object sender, DoWorkEventArgs e)
                        {
                            var worker = sender as BackgroundWorker;
                            var pipeClientReadBuffer = new byte[4096];
                            // A single Read of at most 4096 bytes; it blocks until the server
                            // sends data or the pipe closes, and its text is taken as the whole
                            // response.
                            int pipeClientBytesRead = this._pipeClient.Read(pipeClientReadBuffer, 0, 4096);
                            string pipeClientResponse = System.Text.Encoding.UTF8.GetString(pipeClientReadBuffer, 0, pipeClientBytesRead);
                            e.Result = pipeClientResponse;
                            // Cancellation is noticed only after the blocking Read has returned.
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                            }
                        };
                        bw.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                        {
                            try
                            {
                                var temp = String.Empty;
                                // Each failure path becomes a JSON error reply: 900 when
                                // cancelled, 909 on an exception, 904 for a null or blank result.
                                if (e.Cancelled)
                                {
                                    temp = this.GenerateErrorMessage(900, "Preklicano.");
                                }
                                else if (e.Error != null)
                                {
                                    temp = this.GenerateErrorMessage(909, e.Error.Message);
                                }
                                else if (e.Result == null)
                                {
                                    temp = this.GenerateErrorMessage(904, "Neznana napaka.");
                                }
                                else
                                {
                                    temp = e.Result.ToString();
                                    if (String.IsNullOrWhiteSpace(temp))
                                    {
                                        temp = this.GenerateErrorMessage(904, "Neznana napaka.");
                                    }
                                }
                                lock (pipeClientReadResponseLock)
                                {
                                    if (!readAbandoned)
                                    {
                                        this.pipeClientReadResponse = temp;
                                    }
                                }
                            }
                            finally
                            {
                                // Lets the timeout branch below know that this completion handler
                                // has finished, unless the caller has already stopped waiting.
                                lock (pipeClientReadResponseLock)
                                {
                                    if (!readAbandoned)
                                    {
                                        bwCompletedEvent.Set();
                                    }
                                }
                            }
                        };

                        bw.RunWorkerAsync();

                        var start = DateTime.Now;
                        var i = 0;
                        // Polls every 300 ms, with i holding the elapsed milliseconds. With
                        // timeout 3000, for example, the loop ends early once the worker has
                        // finished and a result is set, or after about ten polls when i exceeds
                        // 3000.
                        while (i <= timeout)
                        {
                            Thread.Sleep(300);
                            if (!bw.IsBusy && !object.Equals(this.pipeClientReadResponse, null))
                            {
                                break;
                            }
                            else
                            {
                                i = (int)(DateTime.Now - start).TotalMilliseconds;
                            }
                        }
                        // On a timeout: request cancellation, give the completion handler up to 1
                        // s, then store 999 unless the caller has already given up.
                        if (i > timeout)
                        {
                            bw.CancelAsync();
                            bw.Dispose();
                            bw = null;

                            bwCompletedEvent.WaitOne(1000);

                            lock (this.pipeClientReadResponseLock)
                            {
                                if (!readAbandoned)
                                {
                                    this.pipeClientReadResponse = this.GenerateErrorMessage(999, "Timeout");
                                }
                            }
                        }
                        lock (this.pipeClientReadResponseLock)
                        {
                            if (!readAbandoned)
                            {
                                doneEvent.Set();
                            }
                        }
                    });
                    // The caller waits twice the read timeout (6 s for InitPin, 130 s for GetPin).
                    // If the pool thread has not signalled by then, 998 is stored, and
                    // readAbandoned stops the pool thread from changing the result.
                    var completed = doneEvent.WaitOne(timeout * 2); // Always allow additional time...
                    lock (this.pipeClientReadResponseLock)
                    {
                        readAbandoned = true;
                        if (!completed)
                        {
                            this.pipeClientReadResponse = this.GenerateErrorMessage(998, "Thread timeout");
                        }
                    }
                }
            }

            // A result still empty after all these paths becomes 905.
            if (string.IsNullOrWhiteSpace(this.pipeClientReadResponse))
            {
                this.pipeClientReadResponse = this.GenerateErrorMessage(905, "No response");
            }

            // Parsed into the same response type whether the text came from the server or from
            // GenerateErrorMessage.
            var response = this.ParseResponse<PinManagerResponse>(this.pipeClientReadResponse);
            this.pipeClientReadResponse = null;

            Log.DebugFormat("PinManager response: {0} - {1}.", response.Status,
                string.IsNullOrEmpty(response.Error) ? response.Status == (int)PinManagerResponseStatus.OK ? "OK" : "Error" : response.Error);

            return response;
        }

        /// <summary>
        /// Check response for possible errors.
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private bool ResponseErrorCheck(PinManagerResponse response)
        {
            // Never returns false: every failure throws, and the Code is the server Status when
            // the reply carries no JsonCrypt.
            if (response == null)
            {
                Log.Error("Missing response from PinManager.");
                throw new SplosnaIzjema("Missing response");
            }

            if (string.IsNullOrEmpty(response.JsonCrypt))
            {
                // Without JsonCrypt, a non-OK status or any Error text throws with Code set to the
                // status, for example 999 after a read timeout or 8 when InitPin is required.
                if (response.Status != (int)PinManagerResponseStatus.OK || !string.IsNullOrEmpty(response.Error))
                {
                    Log.ErrorFormat("PinManager error: {0} - {1}", response.Status.ToString(), response.Error);
                    throw new SplosnaIzjema(response.Error, response.Status.ToString(), null);
                }
            }

            // An OK reply without JsonCrypt is also an error, but it carries no status code.
            if (string.IsNullOrEmpty(response.JsonCrypt))
            {
                Log.Error("Missing JsonCrypt from PinManager response.");
                throw new SplosnaIzjema("Missing JsonCrypt");
            }

            return true;
        }

        /// <summary>
        /// Generate error message (json).
        /// </summary>
        /// <param name="code"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private string GenerateErrorMessage(int code, string error)
        {
            // Builds the minimal outer response JSON; for example, (999, "Timeout") gives
            // {"Status":999,"Error":"Timeout"}.
            return string.Format("{{\"Status\":{0},\"Error\":\"{1}\"}}", code, error);
        }

        /// <summary>
        /// Generate new session key.
        /// </summary>
        /// <returns></returns>
        private string GenerateNewSessionKey()
        {
            // Hashing 512 random characters with SHA-256 gives 64 upper-case hex characters, which
            // are 32 key bytes after GetBytes.
            var rv = ComputeSha256Hash(this.RandomString(512));
            return rv;
        }

        /// <summary>
        /// Parse JSON response.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="responseJson"></param>
        /// <returns></returns>
        private T ParseResponse<T>(string responseJson)
        {
            var jss = new JavaScriptSerializer();
            return jss.Deserialize<T>(responseJson);
        }

        /// <summary>
        /// To JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string ToJson<T>(T obj)
        {
            var ser = new JavaScriptSerializer();
            return ser.Serialize(obj);
        }

        /// <summary>
        /// Generate random string.
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private string RandomString(int length)
        {
            // 62 symbols; each random byte (0..255) is reduced modulo 62, so byte 200 gives index
            // 14, which is 'O'.
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            char[] stringChars = new char[length];
            byte[] randomBytes = new byte[length];
            // One byte from the cryptographic RandomNumberGenerator for each output character.
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(randomBytes);
            }

            for (int i = 0; i < stringChars.Length; i++)
            {
                stringChars[i] = chars[randomBytes[i] % chars.Length];
            }

            return new string(stringChars);
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Encryption/hashing methods

        /// <summary>
        /// Returns hex string from byte array.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private string GetHexString(byte[] bytes)
        {
            // BitConverter gives upper-case pairs joined by dashes, e.g. {0x0A, 0xFF} → "0A-FF" →
            // "0AFF".
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        /// <summary>
        /// Returns byte array from hex string.
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        private byte[] GetBytes(string hexString)
        {
            // Two hex digits per byte: "0AFF" gives {0x0A, 0xFF}. An odd length throws
            // ArgumentException, and a pair that is not hex makes byte.Parse throw
            // FormatException.
            if (hexString.Length % 2 != 0)
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The binary key cannot have an odd number of digits: {0}", hexString));

            byte[] bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                string hexValue = hexString.Substring(i * 2, 2);
                bytes[i] = byte.Parse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }

        /// <summary>
        /// Encrypts with a fresh random IV and returns upper-case hex of the IV followed by the
        /// cipher text.
        /// </summary>
        private string EncryptJsonCrypt(string jsonValue, byte[] key)
        {
            var encrypted = EncryptStringToBytes(jsonValue, key);
            return GetHexString(encrypted);
        }

        /// <summary>
        /// Reverses EncryptJsonCrypt: hex is turned back into bytes, and the first 16 bytes are
        /// taken as the IV.
        /// </summary>
        private string DecryptJsonCrypt(string jsonValue, byte[] key)
        {
            var jsonB = GetBytes(jsonValue);
            return DecryptStringFromBytes(jsonB, key);
        }

        private byte[] EncryptStringToBytes(string plainText, byte[] key)
        {
            // Null or empty plain text throws ArgumentNullException.
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }

            byte[] encrypted;
            byte[] combinedIvCt;

            // Create a RijndaelManaged object
            // with the specified key and IV.
            using (var rijAlg = new RijndaelManaged())
            {
                // RijndaelManaged defaults to a 128-bit block in CBC mode with PKCS7 padding, so
                // the IV is 16 bytes and the cipher text a multiple of 16 bytes.
                rijAlg.GenerateIV();
                rijAlg.Key = key;

                // Create an encryptor to perform the stream transform.
                var encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption.
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        // Read only after the StreamWriter is disposed, which closes the
                        // CryptoStream and writes the final padded block; 20 bytes of UTF-8 text,
                        // for example, become 32 bytes of cipher text.
                        encrypted = msEncrypt.ToArray();
                    }
                }

                // Output layout is the 16-byte IV followed by the cipher text, e.g. 16 + 32 = 48
                // bytes, or 96 hex characters after GetHexString.
                combinedIvCt = new byte[rijAlg.IV.Length + encrypted.Length];
                Buffer.BlockCopy(rijAlg.IV, 0, combinedIvCt, 0, rijAlg.IV.Length);
                Buffer.BlockCopy(encrypted, 0, combinedIvCt, rijAlg.IV.Length, encrypted.Length);
            }

            // Return the encrypted bytes from the memory stream.
            return combinedIvCt;
        }

        private string DecryptStringFromBytes(byte[] cipherText, byte[] key)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length == 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            // Create an RijndaelManaged object
            // with the specified key and IV.
            using (var rijAlg = new RijndaelManaged())
            {
                // Create a decrytor to perform the stream transform.
                byte[] iv = new byte[rijAlg.IV.Length]; //16
                // The fixed 16 matches the default 128-bit block size; input shorter than 16 bytes
                // makes this length negative and throws.
                byte[] encrypted = new byte[cipherText.Length - rijAlg.IV.Length];
                Buffer.BlockCopy(cipherText, 0, iv, 0, 16); // extract IV
                Buffer.BlockCopy(cipherText, 16, encrypted, 0, encrypted.Length);

                // A key that is not 16, 24 or 32 bytes throws when assigned; a wrong key usually
                // shows up as a padding CryptographicException during ReadToEnd.
                rijAlg.Key = key;
                rijAlg.IV = iv;

                var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for decryption.
                using (var msDecrypt = new MemoryStream(encrypted))
                {
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }

        private string ComputeSha256Hash(string rawData)
        {
            using (SHA256 sha256Hash = SHA256.Create())
            {
                // Hashes the UTF-8 bytes and returns 64 upper-case hex characters.
                byte[] bytes = sha256Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rawData));
                return GetHexString(bytes);
            }
        }

        private string ComputeMd5Hash(string rawData)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                byte[] bytes = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rawData));
                return GetHexString(bytes);
            }
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region Functions for checking availability of the PinManager and the named pipe pair

        /// <summary>
        /// Returns number of processes with the given name.
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        internal static int ProcessCount(string processName)
        {
            Process[] list = ProcessList(processName);
            // A null list counts as zero processes.
            if (list == null) return 0;

            return list.Length;
        }

        /// <summary>
        /// Returns array of processes with the given name.
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        internal static Process[] ProcessList(string processName)
        {
            // Only processes in the same Windows session as this one are kept, so a PinManager
            // running for another logged-on user is not counted; when the session id is unknown,
            // all matches are returned.
            Process currentProcess = Process.GetCurrentProcess();
            int currentSessionId = currentProcess != null ? currentProcess.SessionId : -1;

            var processList = Process.GetProcessesByName(processName);
            if (processList == null) return processList;

            if (currentSessionId > -1)
            {
                return processList.Where(p => p.SessionId.Equals(currentSessionId)).ToArray();
            }

            return processList;
        }

        /// <summary>
        /// Returns array of PinManger process ids.
        /// </summary>
        /// <returns></returns>
        internal static int[] GetPinManagerProcessIds()
        {
            // Ids of the PinManager processes in this session, or an empty array when there are
            // none.
            Process[] processes = ProcessList(PinManagerAppName);
            if (processes == null) return new int[] { };

            var result = processes.Select(process => process.Id).ToArray();
            return result;
        }

        /// <summary>
        /// Returns default pipe name from the Registry (or built-in).
        /// </summary>
        /// <returns></returns>
        internal static string GetPipeNameFromRegistry()
        {
            // The 64-bit HKCU view is tried first, then the 32-bit view, and the first PipeName
            // value found is returned; any exception falls back to the default name.
            var rv = PipeNameDefault;

            try
            {
                using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64)) // PinManager installs it here...
                {
                    using (var subKey = localKey.OpenSubKey(PinManagerRegistryNode))
                    {
                        if (subKey != null)
                        {
                            var tempO = subKey.GetValue(PinManagerRegistryKey);
                            if (tempO != null)
                            {
                                return tempO as String;
                            }
                        }
                    }
                }

                using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32))
                {
                    using (var subKey = localKey.OpenSubKey(PinManagerRegistryNode))
                    {
                        if (subKey != null)
                        {
                            var tempO = subKey.GetValue(PinManagerRegistryKey);
                            if (tempO != null)
                            {
                                return tempO as String;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return rv;
        }

        /// <summary>
        /// Returns PinManager display version from the Registry.
        /// </summary>
        /// <returns></returns>
        internal static string GetMiddlewareDisplayVersionFromRegistry()
        {
            // GUIDs are tried in array order, each first in the 64-bit and then in the 32-bit HKLM
            // view. The first DisplayVersion found is returned, and its name and view are logged.
            foreach (var rnGuid in MiddlewareInformationRegistryNodeGuid)
            {
                try
                {
                    string RegistryNode64 = string.Format(MiddlewareInformationRegistryNodeTemplate, rnGuid);

                    using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    {
                        using (var subKey = localKey.OpenSubKey(RegistryNode64))
                        {
                            if (subKey != null)
                            {
                                var versionO = subKey.GetValue(MiddlewareInformationDisplayVersionRegistryKey);
                                if (versionO != null)
                                {
                                    var nameO = subKey.GetValue(MiddlewareInformationDisplayNameRegistryKey);
                                    Log.InfoFormat("Middleware detected: {0} ({1}), {2}", nameO?.ToString()?? "-", "x64", versionO?.ToString()?? "-");

                                    return versionO as String;
                                }
                            }
                        }
                    }

                    using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                    {
                        using (var subKey = localKey.OpenSubKey(RegistryNode64))
                        {
                            if (subKey != null)
                            {
                                var versionO = subKey.GetValue(MiddlewareInformationDisplayVersionRegistryKey);
                                if (versionO != null)
                                {
                                    var nameO = subKey.GetValue(MiddlewareInformationDisplayNameRegistryKey);
                                    Log.InfoFormat("Middleware detected: {0} ({1}), {2}", nameO?.ToString()?? "-", "x86", versionO?.ToString()?? "-");

                                    return versionO as String;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one GUID is logged and the loop moves on to the next.
                    Log.ErrorFormat("Error reading middleware information from registry: {0} - {1}", ex.GetType().Name, ex.Message);

                    // ignored
                }
            }

            // Null when no listed uninstall key has a DisplayVersion.
            return null;
        }

        /// <summary>
        /// Returns pipe name in effect right now.
        /// </summary>
        /// <returns></returns>
        internal string GetCurrentPipeName()
        {
            // a bit paranoid...
            var rv = this._pipeCheckThread?.CurrentPipeName ?? GetPipeNameFromRegistry();
            // rv is the check thread's pipe name when the thread exists and has one; otherwise it
            // is the registry value or its default.
            return rv;
        }

        /// <summary>
        /// Checks the existance of the named pipe pair.
        /// </summary>
        /// <param name="pipeName"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        internal static bool PipeExists(string pipeName, int timeout)
        {
            // A blank name counts as a missing pipe.
            if (string.IsNullOrWhiteSpace(pipeName)) return false;

            try
            {
                // Builds the Win32 pipe path, e.g. "pipaPinManager" → \\.\pipe\pipaPinManager.
                var namedPipeName = Path.GetFullPath($@"\\.\pipe\{pipeName}");
                // WaitNamedPipe waits up to timeout ms for a free instance. On failure, only error
                // 0 or 2 (ERROR_FILE_NOT_FOUND) mean the pipe is missing; any other error, such as
                // a timeout while every instance is busy, still counts as existing.
                if (!NativeMethods.WaitNamedPipe(namedPipeName, timeout))
                {
                    var error = Marshal.GetLastWin32Error();
                    if (error == 0) return false;
                    if (error == 2) return false; // The named pipe was not found!
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        // ----------------------------------------------------------------------------------------
        #region PipeCheckThread control functions

        private void CreatePipeActiveWorker(bool start)
        {
            // At most one check thread per instance; later calls do nothing.
            if (this._pipeCheckThread != null)
                return;

            // Built with the 10 s interval, the process name, the pipe name from the registry (no
            // thread exists yet) and the 250 ms pipe timeout; start decides whether it runs at
            // once.
            this._pipeCheckThread = new PipeCheckThread(this.PipeCheckInterval, PinManagerAppName, GetCurrentPipeName(), this.PipeExistsTimeout, start);
        }

        private void StartPipeActiveWorker()
        {
            // Starts a thread only if it exists and is not already running.
            if (this._pipeCheckThread != null && !this._pipeCheckThread.Running)
            {
                this._pipeCheckThread.Start();
            }
        }

        private void StopPipeActiveWorker()
        {
            if (this._pipeCheckThread != null)
            {
                // Aborts whenever a thread exists, running or not; the object is kept, so
                // IsAvailable still uses it.
                this._pipeCheckThread.Abort();
            }
        }

        /// <summary>
        /// This method will be called every time UpdateConfigurationData() is called.
        /// </summary>
        private void CheckThreadEnabledChanged()
        {
            // Runs on every UpdateConfigurationData call, including the one from the constructor.
            if (this._pipeCheckThreadEnabled)
            {
                this.StartPipeActiveWorker();
            }
            else
            {
                this.StopPipeActiveWorker();
            }
        }
        #endregion
    }
}
