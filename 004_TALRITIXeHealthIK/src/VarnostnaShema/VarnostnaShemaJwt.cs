/*
 * Obtains a JWT access token and refresh token from a configured HTTP endpoint, either with a
 * client certificate (GET) or by posting a refresh token that is not about to expire. After
 * parsing the token payloads it keeps the user identity, roles and expiry times on the instance
 * and raises OnAuthenticated with the split tokens. A static constructor changes process-wide
 * ServicePointManager settings, installs a server certificate validation callback and subscribes
 * to configuration changes. Those changes set the shared endpoint URLs and the STS certificates
 * used to check token signatures. The getters return cached session values and, when remote work
 * is enabled, fetch missing ones from an operations proxy. Logout clears the session, and
 * Authenticate calls it on every failure before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using log4net;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using Newtonsoft.Json;
using Environment = System.Environment;

namespace TALRITIX.eHealth.IK.VarnostnaShema
{
    /// <summary>
    /// Each instance holds one login session, but the endpoint URLs and STS certificates are static
    /// and shared by all instances, so one configuration change affects every session in the
    /// process.
    /// </summary>
    public class VarnostnaShemaJwt : IVarnostnaShemaJwt
    {
        /// <summary>
        /// Signature of OnAuthenticated. After a login, each token arrives as its header.payload
        /// text plus its signature as a SecureString; after Logout every argument except the
        /// application is null.
        /// </summary>
        public delegate void Authenticated(
            Application application,
            SecureString jwtTokenSignature,
            string jwtTokenHeaderAndPayload,
            SecureString refreshTokenSignature,
            string refreshTokenHeaderAndPayload,
            string organizationIdBpi,
            string organizationName,
            string userIdBpi,
            string userName,
            string connectionGroupName);
        public event Authenticated OnAuthenticated;

        private static readonly ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Up to three signature-verification certificates, chosen by
        /// IKConfig_OnConfigurationChanged from the URL list the JWT URL matches.
        /// VerifyJwtSignature tries them newest first and skips nulls; all stay null until the
        /// first configuration change event.
        /// </summary>
        private static X509Certificate2 vsSTSCert = null;
        private static X509Certificate2 vsSTSCert2020 = null;
        private static X509Certificate2 vsSTSCert2024 = null;

        /// <summary>
        /// Host fragments matched as lowercase substrings of the JWT URL to pick the certificate
        /// set. The selection below checks only ProductionUrls and TestUrls, in that order.
        /// </summary>
        public static readonly string[] ProductionUrls = { "auth-x509.health.example", "auth.health.example" };
        public static readonly string[] TestUrls = { "auth-x509-test.health.example", "auth-test.health.example" };
        public static readonly string[] DevelopmentUrls = { "auth-x509-test.health.example", "auth-test.health.example" };

        /// <summary>
        /// These start from application settings in the static constructor; on each configuration
        /// change, only a non-empty configured value replaces them.
        /// </summary>
        private static string vsJWTUrl;
        private static string vsJWTRefreshUrl;

        /// <summary>
        /// Identity values copied from the access-token payload. Null means not known, which is
        /// also the trigger for the getters to ask the remote proxy.
        /// </summary>
        private List<string> userRoles;
        private string userIdBpi = null;
        private string userId = null;
        private string userName = null;

        /// <summary>
        /// Either the certificate given to Authenticate or one resolved lazily by
        /// GetClientCertificate; Logout disposes it through DigSigHelper.
        /// </summary>
        private X509Certificate2 clientCertificate = null;
        private Institucija institucija = null;
        private ZdravstveniDelavec zdravstveniDelavec = null;

        /// <summary>
        /// DateTime.MinValue means no token is known. The validity checks report it as invalid, and
        /// the getters use it to decide when to query the remote proxy.
        /// </summary>
        private DateTime tokenExpirationDate = DateTime.MinValue;
        private DateTime refreshTokenExpirationDate = DateTime.MinValue;

        Application application;
        int applicationVersion;

        /// <summary>
        /// Set only by a new-token login, to a name built from the certificate serial number. A
        /// later refresh on the same instance reuses this group and the CookieContainer.
        /// </summary>
        public string ConnectionGroupName { get; private set; }
        public CookieContainer CookieContainer { get; private set; }
        public string B64EncodedClientCert { get; private set; }

        /// <summary>
        /// Nullable so that null can mean unknown; VrniVirCertifikata then either fetches it
        /// remotely or falls back to WindowsStore.
        /// </summary>
        S35VirCertifikata? virCertifikata;

        /// <summary>
        /// Defaults applicationVersion to 1; Authenticate overwrites both values on success.
        /// </summary>
        public VarnostnaShemaJwt(Application application) : this(application, 1) {}
        public VarnostnaShemaJwt(Application application, int applicationVersion)
        {
            this.application = application;
            this.applicationVersion = applicationVersion;
        }

        /// <summary>
        /// Runs Logout when the object is collected. If handlers are still attached, this also
        /// raises OnAuthenticated with null arguments.
        /// </summary>
        ~VarnostnaShemaJwt()
        {
            Logout();
        }

        /// <summary>
        /// Runs once, before first use of the type. The ServicePointManager changes are
        /// process-wide, so they apply to every HttpWebRequest in the process, not only to this
        /// class.
        /// </summary>
        static VarnostnaShemaJwt()
        {
            // Idle time is 4 h (14,400,000 ms); TCP keep-alive probes start after 180,000 ms (3
            // min) idle and repeat every 180,000 ms.
            ServicePointManager.MaxServicePointIdleTime = 4 * 60 * 60 * 1000;
            ServicePointManager.SetTcpKeepAlive(true, 3 * 60 * 1000, 3 * 60 * 1000);
            // The |= adds TLS 1.1 and 1.2 to whatever protocols are already enabled, without
            // removing any.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Added with +=, so it joins any other validation handlers. Validation passes only
            // when no chain status other than the single noted root case and no SslPolicyErrors
            // are found.
            ServicePointManager.ServerCertificateValidationCallback += (s, certificate, chain, sslPolicyErrors) =>
            {
                Log.Info("Validating server certificate: " + certificate.Subject);
                var rootCertMissing = false;
                var untrustedChainCertError = false;
                // Every status of every chain element is checked, so a single non-NoError status
                // anywhere marks the chain as failed.
                foreach (var chainElement in chain.ChainElements)
                {
                    Log.Info("Chain element: " + chainElement.Certificate.Subject);
                    if (chainElement.ChainElementStatus != null)
                        foreach (var cs in chainElement.ChainElementStatus)
                        {
                            Log.Info("Chain element status: " + cs.StatusInformation + "(" + cs.Status.ToString() + ")");
                            // Example: UntrustedRoot on an element whose subject contains both
                            // fixed substrings only sets rootCertMissing. The same status on any
                            // other element sets untrustedChainCertError.
                            if (cs.Status == X509ChainStatusFlags.UntrustedRoot
                                && chainElement.Certificate.Subject.Contains("Go Daddy")
                                && chainElement.Certificate.Subject.Contains("G2"))
                            {
                                rootCertMissing = true; // For load balanced entry points
                            }
                            else if (cs.Status != X509ChainStatusFlags.NoError)
                            {
                                untrustedChainCertError = true; // Some other problem
                            }
                        }
                }
                // Any nonzero sslPolicyErrors fails validation, independent of the
                // root-certificate case above.
                if (sslPolicyErrors != SslPolicyErrors.None)
                {
                    Log.Warn("SSL policy errors: " + sslPolicyErrors.ToString());
                    untrustedChainCertError = true;
                }
                // The roots are installed only when configuration allows it. An install failure is
                // only logged, and the result of the current handshake is still decided by the
                // flags.
                if (rootCertMissing && IKConfig.Konfiguracija.NamestiVTKorenskaPotrdila)
                {
                    try
                    {
                        DigSigHelper.InstallGoDaddyG2RootCertificates(false);
                    }
                    catch (Exception e)
                    {
                        Log.Error("Unable to install load balancer entry point server root certificates: " + e.Message);
                    }
                }
                // Returning false makes the handshake fail, so the request throws a WebException
                // that Authenticate turns into a logout and rethrow.
                return !untrustedChainCertError; // Force authentication to fail here!
            };

            // Until this event first fires, the settings URLs below are used and no STS
            // certificate is set.
            IKConfig.OnConfigurationChanged += new IKConfig.ConfigurationChanged(IKConfig_OnConfigurationChanged);

            vsJWTUrl = Properties.Settings.Default.IKLib_EUeZVSJWTUrl;
            vsJWTRefreshUrl = Properties.Settings.Default.IKLib_EUeZVSJWTRefreshUrl;
        }

        /// <summary>
        /// Returns true on success. Every failure is rethrown after the session is cleared with
        /// Logout, so callers see an exception rather than false. A non-empty refresh token that is
        /// not within 180 seconds of expiry selects the refresh POST; otherwise a new token is
        /// requested with pkCertificate or, if that is null, with the certificate decoded from
        /// b64EncodedClientCert.
        /// </summary>
        public bool Authenticate(
            string b64EncodedClientCert, 
            X509Certificate2 pkCertificate, 
            S35VirCertifikata virCertifikata, 
            Institucija institucija, 
            ZdravstveniDelavec zdravstveniDelavec, 
            Application application, 
            int applicationVersion,
            string jwtRefreshToken = null)
        {
            var success = false;

            try
            {
                Log.Info("Entering method...");
                // Logs the inputs at debug level, but records only whether a refresh token was
                // given, not its value.
                Log.Debug(new[] {
                    b64EncodedClientCert, 
                    pkCertificate?.ToString(), 
                    virCertifikata.ToString(), 
                    institucija?.ToString(), 
                    zdravstveniDelavec?.ToString(), 
                    application.ToString(),
                    applicationVersion.ToString(),
                    (String.IsNullOrWhiteSpace(jwtRefreshToken) ? "NO_REFRESH_TOKEN" : "WITH_REFRESH_TOKEN")
                });

                // Root installation runs only when a professional-card certificate is given and
                // configuration enables it. Each Needs check is independent, so several root sets
                // can be installed for one certificate.
                if (pkCertificate != null && IKConfig.Konfiguracija.NamestiPKKorenskaPotrdila)
                {
                    Log.Debug("Checking ZZZS professional card root certificate");
                    try
                    {
                        // Najprej namesti korenska potrdila za delovno ali pacientovo kartico ...
                        var installed = false;

                        // installed starts false, and each Install call receives the previous
                        // result and returns the new one.
                        if (DigSigHelper.NeedsZZZSCARootCertificates(pkCertificate))
                        {
                            installed = DigSigHelper.InstallZZZSCARootCertificates(installed);
                        }

                        if (DigSigHelper.NeedsPOSTArCARootCertificates(pkCertificate))
                        {
                            installed = DigSigHelper.InstallPOSTArCARootCertificates(installed);
                        }

                        if (DigSigHelper.NeedsRekonoQCCCRRootCertificates(pkCertificate))
                        {
                            installed = DigSigHelper.InstallRekonoQCCCRootCertificates(installed);
                        }

                        if (DigSigHelper.NeedsRekonoCARootCertificates(pkCertificate))
                        {
                            installed = DigSigHelper.InstallRekonoCARootCertificates(installed);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Error("Unable to install ZZZS professional card root certificates: " + e.Message);
                        // To ni vedno kriticna izjema, saj za ostale funkcionalnosti (npr delo s certifikati) ni potrebno
                    }
                }

                String jwtToken;
                bool isRefresh = false;
                HttpWebRequest webRequest;

                // Example: a refresh token that expires in 120 s is within the 180 s buffer, so it
                // counts as expired and a new certificate login is made instead. An unparsable
                // token is treated the same way.
                if (!String.IsNullOrEmpty(jwtRefreshToken) && !IsJwtExpired(jwtRefreshToken, 180))
                {
                    // Refresh
                    webRequest = CreateAuthenticationRequest(vsJWTRefreshUrl, null, "POST", application, applicationVersion, institucija, zdravstveniDelavec);
                    // Reuses the connection group and cookies of this instance's earlier new-token
                    // login; if there was none, both are null.
                    webRequest.ConnectionGroupName = this.ConnectionGroupName;
                    webRequest.CookieContainer = this.CookieContainer;
                    // Runs only when the request has a service point; the logged values describe
                    // that service point before it is adjusted.
                    if (webRequest.ServicePoint != null)
                    {
                        Uri requestUri = new Uri(vsJWTRefreshUrl);
                        Log.Debug("URI = " + requestUri.AbsoluteUri);
                        var originalServicePoint = ServicePointManager.FindServicePoint(requestUri);
                        if (originalServicePoint != null)
                        {
                            Log.Debug("SP1.HC = " + originalServicePoint.GetHashCode());
                        }
                        Log.Debug("SP1.HC = " + webRequest.ServicePoint.GetHashCode());
                        Log.Debug("SPM.MSPIT = " + ServicePointManager.MaxServicePointIdleTime);
                        Log.Debug("SP.MIT = " + webRequest.ServicePoint.MaxIdleTime);
                        Log.Debug("SP.CLT = " + webRequest.ServicePoint.ConnectionLeaseTimeout);
                        Log.Debug("REQ.KA = " + webRequest.KeepAlive);
                        Log.Debug("SP.E1C = " + webRequest.ServicePoint.Expect100Continue);
                        // For a refresh the request disables HTTP keep-alive and turns TCP
                        // keep-alive off. SetTcpKeepAlive changes the ServicePoint object, which
                        // is shared by requests to the same host.
                        webRequest.ServicePoint.MaxIdleTime = 4 * 60 * 60 * 1000;
                        webRequest.KeepAlive = false;
                        webRequest.ServicePoint.SetTcpKeepAlive(false, 3 * 60 * 1000, 3 * 60 * 1000);
                    }
                    // Form body for an OAuth 2 refresh_token grant. Uri.EscapeDataString keeps
                    // characters such as '+' or '=' in the token intact; the body is written here,
                    // before GetResponse sends the request.
                    string tokenFormData = "grant_type=refresh_token&client_id=offline&refresh_token=" + Uri.EscapeDataString(jwtRefreshToken);
                    var dataStream = System.Text.Encoding.UTF8.GetBytes(tokenFormData);
                    using (var reqStream = webRequest.GetRequestStream())
                    {
                        reqStream.Write(dataStream, 0, dataStream.Length);
                    }
                    jwtToken = null;

                    isRefresh = true;
                }
                else
                {
                    // New token
                    var cert = pkCertificate ?? new X509Certificate2(Convert.FromBase64String(b64EncodedClientCert));
                    // For a new token, the client certificate authenticates in the TLS handshake
                    // of a GET with no body. Invalid base64 makes Convert.FromBase64String throw
                    // FormatException, which ends in the outer catch and a logout.
                    webRequest = CreateAuthenticationRequest(vsJWTUrl, cert, "GET", application, applicationVersion, institucija, zdravstveniDelavec);
                    // Example: a certificate with serial 0A1B gives the group 'conn_vsjwt_0A1B'. A
                    // fresh CookieContainer replaces any earlier session cookies.
                    this.ConnectionGroupName = "conn_vsjwt_" + cert.SerialNumber;
                    this.CookieContainer = new CookieContainer();
                    webRequest.ConnectionGroupName = this.ConnectionGroupName;
                    webRequest.CookieContainer = this.CookieContainer;
                    if (webRequest.ServicePoint != null)
                    {
                        Uri requestUri = new Uri(vsJWTUrl);
                        Log.Debug("URI = " + requestUri.AbsoluteUri);
                        var originalServicePoint = ServicePointManager.FindServicePoint(requestUri);
                        if (originalServicePoint != null)
                        {
                            Log.Debug("SP1.HC = " + originalServicePoint.GetHashCode());
                        }
                        Log.Debug("SP1.HC = " + webRequest.ServicePoint.GetHashCode());
                        Log.Debug("SPM.MSPIT = " + ServicePointManager.MaxServicePointIdleTime);
                        Log.Debug("SP.MIT = " + webRequest.ServicePoint.MaxIdleTime);
                        Log.Debug("SP.CLT = " + webRequest.ServicePoint.ConnectionLeaseTimeout);
                        Log.Debug("REQ.KA = " + webRequest.KeepAlive);
                        Log.Debug("SP.E1C = " + webRequest.ServicePoint.Expect100Continue);
                        // New-token requests keep HTTP and TCP keep-alive on, with the same 4 h
                        // and 3 min values as the static constructor.
                        webRequest.ServicePoint.MaxIdleTime = 4 * 60 * 60 * 1000;
                        webRequest.KeepAlive = true;
                        webRequest.ServicePoint.SetTcpKeepAlive(true, 3 * 60 * 1000, 3 * 60 * 1000);
                    }
                }

                Log.Info(String.Format(
                    "Sending {0} authentication request for organization '{1}' and user '{2}' to VS URL '{3}'",
                    (isRefresh ? "refresh" : "new"),
                    (institucija != null ? institucija.ToString() : "N/A"),
                    (zdravstveniDelavec != null ? zdravstveniDelavec.ToString() : "N/A"),
                    webRequest.RequestUri
                ));

                String responseSt;

                // GetResponse throws WebException for error HTTP codes, which the WebException
                // catch handles. The status check here covers other non-200 success codes, such as
                // 204.
                using (var response = webRequest.GetResponse() as HttpWebResponse)
                {
                    if (response == null)
                    {
                        throw new Exception("Failed to get a valid response from the server.");
                    }

                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception($"Failed to get JWT token. Status: {response.StatusCode}, Reason: {response.StatusDescription}");
                    }

                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        responseSt = reader.ReadToEnd();
                    }
                }

                Log.Info("Received response from VS");
                // A missing or blank access token is an error. A missing refresh token is allowed
                // and only leaves the refresh expiry at its default value.
                var resultObj = JsonConvert.DeserializeObject<JwtResponse>(responseSt);
                if (resultObj == null || String.IsNullOrWhiteSpace(resultObj.AccessToken))
                {
                    throw new Exception("Invalid response from VS: Missing access token.");
                }

                jwtToken = resultObj.AccessToken;
                jwtRefreshToken = resultObj.RefreshToken;

                // Both signature results only go to the log, and the login continues either way.
                // The TLS server certificate from the service point is the last key tried.
                var jwtVerifyResult = VerifyJwtSignature(jwtToken, webRequest.ServicePoint?.Certificate);
                Log.Info(String.Format("JWT token digital signature is {0}.", (jwtVerifyResult ? "valid" : "NOT valid")));

                jwtVerifyResult = VerifyJwtSignature(jwtRefreshToken, webRequest.ServicePoint?.Certificate);
                Log.Info(String.Format("JWT refresh token digital signature is {0}.", (jwtVerifyResult ? "valid" : "NOT valid")));

                // Podatki o veljavnosti dejanskega zetona in refresh zetona
                var jwtPayload = ParseJwtPayload(jwtToken);
                // ParseJwtPayload throws on a malformed access token, which aborts the login
                // through the outer catch.
                var jwtRefreshPayload = (!String.IsNullOrWhiteSpace(jwtRefreshToken) ? ParseJwtPayload(jwtRefreshToken) : null);

                // Session fields are assigned only after both tokens have been parsed; any earlier
                // exception reaches a catch that clears the session anyway.
                this.B64EncodedClientCert = b64EncodedClientCert;
                this.clientCertificate = pkCertificate;
                this.virCertifikata = virCertifikata;

                this.application = application;
                this.applicationVersion = applicationVersion;

                // Podatki o organizaciji in zdravstvenem delavcu, zaradi odjemalcev ki se proti VS prijavljajo neposredno in ne preko IK
                this.institucija = institucija;
                this.zdravstveniDelavec = zdravstveniDelavec;

                // userIdBpi is the value VrniVSId prefers; userId, the payload Id converted with
                // ToString, is its fallback.
                this.userId = jwtPayload.Id.ToString();
                this.userIdBpi = jwtPayload.IdRizddz;
                this.userName = jwtPayload.Name;
                this.userRoles = jwtPayload.RoleList;

                // Exp is in Unix seconds. The converted value is shifted with ToLocalTime, which
                // is why IsJwtTokenValid compares it with DateTime.Now.
                this.tokenExpirationDate = jwtPayload.Exp.FromUnixTimeSeconds().ToLocalTime();
                // default(DateTime) equals DateTime.MinValue, so with no refresh token
                // IsJwtRefreshTokenValid reports false.
                this.refreshTokenExpirationDate = (jwtRefreshPayload != null ? jwtRefreshPayload.Exp.FromUnixTimeSeconds().ToLocalTime() : default(DateTime));

                // Poklicemo USPESNA PRIJAVA KLIENTA dogodek
                if (OnAuthenticated != null)
                {
                    // Tokens are split only when a listener exists. Signatures are handed over as
                    // SecureString, and only the header.payload parts are logged.
                    String jwtHeaderAndPayload = GetHeaderAndPayload(jwtToken);
                    SecureString jwtSignature = GetSignature(jwtToken);
                    String refreshHeaderAndPayload = GetHeaderAndPayload(jwtRefreshToken);
                    SecureString refreshSignature = GetSignature(jwtRefreshToken);
                    Log.Debug(String.Format("JWT token (without signature): {0}", jwtHeaderAndPayload));
                    Log.Debug(String.Format("JWT refresh token (without signature): {0}", refreshHeaderAndPayload));
                    OnAuthenticated?.Invoke(
                        this.application,
                        jwtSignature,
                        jwtHeaderAndPayload,
                        refreshSignature,
                        refreshHeaderAndPayload,
                        this.institucija?.IdBPI,
                        this.institucija?.Naziv,
                        userIdBpi,
                        userName,
                        ConnectionGroupName
                    );
                }

                success = true;
            }
            catch (WebException wex)
            {
                // An HTTP error body becomes a SplosnaIzjema: a JSON body with a non-blank error
                // field gives a message with the error, optional description and status; any other
                // body gives a generic message. With no response at all, the WebException itself
                // is rethrown. Exceptions thrown here go to the inner catch below, not to the
                // following catch clause.
                try
                {
                    wex.LogExceptionDetails(Log);
                    using (var response = wex.Response as HttpWebResponse)
                    {
                        if (response != null)
                        {
                            var statusCode = (int)response.StatusCode;
                            var statusDescription = response.StatusDescription;
                            using (var reader = new StreamReader(response.GetResponseStream()))
                            {
                                var responseSt = reader.ReadToEnd();
                                // TryParseJsonError returns null for a body that is not JSON, so
                                // that case falls through to the generic message.
                                var jsonError = TryParseJsonError(responseSt);

                                // Bodies over 500 characters are cut to 497 plus '...'; for
                                // example, a 1200-character body gives exactly 500 characters.
                                // Only the exception text uses this preview; the log gets the full
                                // body.
                                var preview = responseSt != null && responseSt.Length > 500 ? responseSt.Substring(0, 497) + "..." : responseSt;

                                // V primeru napake izpišemo tudi JSON napako
                                if (jsonError != null && !string.IsNullOrWhiteSpace(jsonError.Error))
                                {
                                    Log.Error("Napaka ob prijavi: " + jsonError.Error +
                                              (!string.IsNullOrWhiteSpace(jsonError.ErrorDescription) ? " (" + jsonError.ErrorDescription + ")" : "") +
                                              $" [HTTP {statusCode} {statusDescription}]" +
                                              (!string.IsNullOrWhiteSpace(responseSt) ? Environment.NewLine + "Podrobnosti: " + responseSt : ""));

                                    throw new SplosnaIzjema(
                                        "Napaka ob prijavi: " + jsonError.Error +
                                        (!string.IsNullOrWhiteSpace(jsonError.ErrorDescription) ? " (" + jsonError.ErrorDescription + ")" : "") +
                                        $" [HTTP {statusCode} {statusDescription}]",
                                        wex,
                                        "VS_AuthenticateError"
                                    );
                                }

                                // Če ni JSON napake, naj se loči RAW odgovor tudi v exception (ne le v log)
                                Log.Error($"Napaka ob prijavi: Nepričakovan odgovor strežnika. [HTTP {statusCode} {statusDescription}]" +
                                          (!string.IsNullOrWhiteSpace(responseSt) ? Environment.NewLine + "Podrobnosti: " + responseSt : ""));

                                throw new SplosnaIzjema(
                                    $"Napaka ob prijavi: Nepričakovan odgovor strežnika. [HTTP {statusCode} {statusDescription}]" +
                                    (!string.IsNullOrWhiteSpace(preview) ? Environment.NewLine + "Podrobnosti: " + preview : ""),
                                    wex,
                                    "VS_AuthenticateError"
                                );
                            }
                        }
                    }

                    // HTTP odgovor ni na voljo
                    throw;
                }
                catch (Exception)
                {
                    // An error inside Logout is only logged, and the original exception is still
                    // rethrown with its stack intact.
                    try
                    {
                        this.B64EncodedClientCert = null;
                        this.clientCertificate = null;
                        this.Logout();
                    } catch (Exception e)
                    {
                        Log.Warn("Napaka!", e);
                    }
                    throw;
                }
            }
            catch (Exception e)
            {
                // Non-web failures, such as bad base64, a malformed token or a missing access
                // token, are logged and end the same way: the session is cleared and the exception
                // rethrown.
                e.LogExceptionDetails();
                try
                {
                    this.B64EncodedClientCert = null;
                    this.clientCertificate = null;
                    this.Logout();
                }
                catch (Exception ex)
                {
                    Log.Warn("Napaka!", ex);
                }
                throw;
            }

            return success;
        }

        /// <summary>
        /// Returns the first two dot-separated segments, the part a JWT signature covers; for
        /// example, 'h.p.s' gives 'h.p'. Returns null with a warning for a null or empty token, or
        /// for any token without exactly three segments.
        /// </summary>
        public static string GetHeaderAndPayload(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                Log.Warn("Token is null or empty.");
                return null;
            }

            // Split the token into its parts
            var tokenParts = token.Split('.');
            if (tokenParts.Length != 3)
            {
                Log.Warn("Invalid token format: " + token);
                return null;
            }

            // Concatenate the header and payload parts (dot-separated)
            return tokenParts[0] + "." + tokenParts[1];
        }

        /// <summary>
        /// Returns the third segment as a SecureString, under the same null rules as
        /// GetHeaderAndPayload; for example, 'h.p.s' gives 's'.
        /// </summary>
        public static SecureString GetSignature(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                Log.Warn("Token is null or empty.");
                return null;
            }

            // Split the token into its parts
            var tokenParts = token.Split('.');
            if (tokenParts.Length != 3)
            {
                Log.Warn("Invalid token format: " + token);
                return null;
            }

            // Convert the signature part to a SecureString
            return tokenParts[2].ToSecureString();
        }

        /// <summary>
        /// Decodes only the middle segment from base64url and deserialises it, without checking the
        /// signature. Unlike the two helpers above, it throws instead of returning null.
        /// </summary>
        private JwtPayload ParseJwtPayload(string token)
        {
            if (string.IsNullOrEmpty(token))
                throw new Exception("Token is null or empty.");

            var tokenParts = token.Split('.');
            if (tokenParts.Length != 3)
                throw new Exception("Invalid JWT format.");

            string payload = tokenParts[1];
            string data = payload.FromBase64UrlString();
            var resultObj = JsonConvert.DeserializeObject<JwtPayload>(data);
            return resultObj;
        }

        /// <summary>
        /// Returns true when the expiry minus the buffer is at or before DateTime.UtcNow. Example:
        /// with a 180 s buffer, a token expiring in 120 s gives a point 60 s in the past, so it
        /// counts as expired. Any parse failure also counts as expired.
        /// </summary>
        private bool IsJwtExpired(string token, int bufferSeconds = 60)
        {
            try
            {
                var jwtPayload = ParseJwtPayload(token);
                DateTime expiry = jwtPayload.Exp.FromUnixTimeSeconds();
                return expiry.AddSeconds(-bufferSeconds) <= DateTime.UtcNow;
            }
            catch (Exception e)
            {
                Log.Warn("Failed to determine if JWT token is expired", e);
                return true; // Treat as expired
            }
        }

        #region Json error utility functions

        /// <summary>
        /// Any deserialisation failure, including a null input, is logged and yields null, so
        /// callers only need a null check.
        /// </summary>
        public static JsonError TryParseJsonError(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<JsonError>(json);
            }
            catch (Exception e)
            {
                Log.Error("Failed to parse JSON error response.", e);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Tries vsSTSCert2024, vsSTSCert2020, vsSTSCert and then the TLS server certificate,
        /// stopping at the first success. Unset certificates are skipped, so with no configured set
        /// only the server certificate is tried; with none at all the result is false.
        /// </summary>
        private bool VerifyJwtSignature(string token, X509Certificate requestServicePointCertificate = null)
        {
            var result = false;

            // Preverjanje z javnim ključem STS
            if (!result && vsSTSCert2024 != null)
            {
                result = SignatureVerification.VerifyJwtSignature(token, vsSTSCert2024);
                Log.Debug(String.Format("Preverjanje JWT žetona s STS potrdilom ({0}) je {1}.", vsSTSCert2024.Subject, (result ? "uspelo" : "spodletelo")));
            }
            if (!result && vsSTSCert2020 != null)
            {
                result = SignatureVerification.VerifyJwtSignature(token, vsSTSCert2020);
                Log.Debug(String.Format("Preverjanje JWT žetona s STS potrdilom ({0}) je {1}.", vsSTSCert2020.Subject, (result ? "uspelo" : "spodletelo")));
            }
            if (!result && vsSTSCert != null)
            {
                result = SignatureVerification.VerifyJwtSignature(token, vsSTSCert);
                Log.Debug(String.Format("Preverjanje JWT žetona s STS potrdilom ({0}) je {1}.", vsSTSCert != null ? vsSTSCert.Subject : null, (result ? "uspelo" : "spodletelo")));
            }

            // Preverjanje s poslanimi digitalnimi potrdili
            if (!result && requestServicePointCertificate != null)
            {
                result = SignatureVerification.VerifyJwtSignature(token, new X509Certificate2(requestServicePointCertificate));
                Log.Debug(String.Format("Preverjanje JWT žetona s strežniškim potrdilom ({0}) je {1}.", requestServicePointCertificate.Subject, (result ? "uspelo" : "spodletelo")));
            }

            return result;
        }

        /// <summary>
        /// Logs and then always throws ENarocanjeIzjema, so it cannot serve as a connectivity
        /// check.
        /// </summary>
        public bool Ping()
        {
            Log.Info(new[] { "COS ping" });
            throw new ENarocanjeIzjema("EUeZ API nima ping metode!");
        }

        /// <summary>
        /// Null means not yet known. When remote work is enabled, the process runs remote and the
        /// application is not ZVemConnect, the value is fetched from the operations proxy and
        /// cached. Otherwise, or when the proxy gives null, WindowsStore is returned.
        /// </summary>
        public S35VirCertifikata VrniVirCertifikata()
        {
            if (virCertifikata == null && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.virCertifikata = operations.VrniVirCertifikata();
            }
            return (this.virCertifikata ?? S35VirCertifikata.WindowsStore);
        }

        /// <summary>
        /// Unlike the other getters, the remote fetch here applies only to ZVemConnect. Without a
        /// base64 certificate it throws a UserNotLoggedIn SplosnaIzjema. The certificate object is
        /// built once and cached: when remote it is decoded from the base64 string, and locally
        /// FindCert looks it up and requires a private key.
        /// </summary>
        public X509Certificate2 GetClientCertificate()
        {
            if (String.IsNullOrEmpty(this.B64EncodedClientCert))
            {
                if (IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application == Application.ZVemConnect)
                {
                    IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                    this.B64EncodedClientCert = operations.GetClientCertificatePublicKey();
                }
                if (String.IsNullOrEmpty(this.B64EncodedClientCert))
                {
                    throw new SplosnaIzjema("Za izvedbo zahtevane operacije je potrebno izvesti prijavo.", "UserNotLoggedIn", string.Empty);
                }
            }
            if (clientCertificate == null)
            {
                if (IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote())
                {
                    clientCertificate = new X509Certificate2(Convert.FromBase64String(B64EncodedClientCert));
                }
                else
                {
                    clientCertificate = FindCert(B64EncodedClientCert);
                }
            }
            return clientCertificate;
        }

        public CookieContainer GetCookieContainer()
        {
            return this.CookieContainer;
        }

        /// <summary>
        /// Same lazy remote fetch as VrniVirCertifikata but with no fallback. A null result stays
        /// null and is fetched again on every call while the conditions hold.
        /// </summary>
        public Institucija VrniInstitucijo()
        {
            if (this.institucija == null && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.institucija = operations.VrniInstitucijo();
            }
            return this.institucija;
        }

        /// <summary>
        /// Same lazy pattern and null behaviour as VrniInstitucijo, for the health worker.
        /// </summary>
        public ZdravstveniDelavec VrniUporabnika()
        {
            if (this.zdravstveniDelavec == null && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.zdravstveniDelavec = operations.VrniUporabnika();
            }
            return this.zdravstveniDelavec;
        }

        /// <summary>
        /// Same lazy pattern; Authenticate fills this value from the token payload.
        /// </summary>
        public string VrniIdBPI()
        {
            if (this.userIdBpi == null && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.userIdBpi = operations.VrniIdBPI();
            }
            return this.userIdBpi;
        }

        /// <summary>
        /// Same lazy pattern, for the payload Id.
        /// </summary>
        public string VrniId()
        {
            if (this.userId == null && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.userId = operations.VrniId();
            }
            return this.userId;
        }

        /// <summary>
        /// Prefers VrniIdBPI and falls back to VrniId on null or empty, which may cost a second
        /// proxy call. Example: userIdBpi '' and userId '42' gives '42'.
        /// </summary>
        public string VrniVSId()
        {
            var result = VrniIdBPI();
            if (string.IsNullOrEmpty(result))
            {
                result = VrniId();
            }
            return result;    
        }

        public string VrniNaziv()
        {
            if (this.userName == null && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.userName = operations.VrniNaziv();
            }
            return this.userName;
        }

        /// <summary>
        /// Returns the cached list object itself, not a copy, so Logout clearing it also empties
        /// any list a caller is holding.
        /// </summary>
        public List<string> GetUserRoles()
        {
            if (this.userRoles == null && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.userRoles = operations.VrniVloge();
            }
            return this.userRoles;
        }

        /// <summary>
        /// Clears all per-session fields, disposes the certificate, closes this session's
        /// connection group on the service points of the configured JWT and refresh URLs, drops
        /// cookies and raises OnAuthenticated with nulls. It works without a session, as the error
        /// paths and the finalizer need, and returns true whenever it completes.
        /// </summary>
        public bool Logout()
        {
            this.B64EncodedClientCert = null;
            DigSigHelper.DisposeCertificate(this.clientCertificate);
            this.clientCertificate = null;
            this.institucija = null;
            this.zdravstveniDelavec = null;
            this.tokenExpirationDate = DateTime.MinValue;
            this.refreshTokenExpirationDate = DateTime.MinValue;
            // Set to WindowsStore rather than null, so VrniVirCertifikata does not query the proxy
            // after logout.
            this.virCertifikata = S35VirCertifikata.WindowsStore;
            if (this.userRoles != null)
            {
                this.userRoles.Clear();
                this.userRoles = null;
            }
            this.userIdBpi = null;
            this.userId = null;
            this.userName = null;

            // Uses the URLs from IKConfig rather than the static fields, so when no URL is
            // configured no service point is touched.
            var constrUrl = IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlJwt;
            ServicePoint servicePoint = !String.IsNullOrWhiteSpace(constrUrl)
                ? ServicePointManager.FindServicePoint(new Uri(constrUrl)) : null;
            if (servicePoint != null)
            {
                if (this.ConnectionGroupName != null) // only this session's group; without a session there is none
                    servicePoint.CloseConnectionGroup(this.ConnectionGroupName);
                // Only for .NET Framework 452 (the POST-AR/quovadis crypto extreme slowdown fix)
                try
                {
                    // The method is looked up on a non-public type member by reflection. If it is
                    // not found, GetMethod returns null and Invoke throws NullReferenceException,
                    // which is only logged.
                    var releaseAllConnectionGroupsMethod = servicePoint.GetType().GetMethod("ReleaseAllConnectionGroups", BindingFlags.NonPublic | BindingFlags.Instance);
                    releaseAllConnectionGroupsMethod.Invoke(servicePoint, null);
                }
                catch (Exception e)
                {
                    Log.Error("Service point ReleaseAllConnectionGroups() call failed!", e);
                }
            }
            // The refresh URL gets the same treatment. If both URLs share a scheme, host and port,
            // FindServicePoint returns the same ServicePoint and these steps run on it twice.
            constrUrl = IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlJwtRefresh;
            servicePoint = !String.IsNullOrWhiteSpace(constrUrl)
                ? ServicePointManager.FindServicePoint(new Uri(constrUrl)) : null;
            if (servicePoint != null)
            {
                if (this.ConnectionGroupName != null) // only this session's group; without a session there is none
                    servicePoint.CloseConnectionGroup(this.ConnectionGroupName);
                // Only for .NET Framework 452 (the POST-AR/quovadis crypto extreme slowdown fix)
                try
                {
                    var releaseAllConnectionGroupsMethod = servicePoint.GetType().GetMethod("ReleaseAllConnectionGroups", BindingFlags.NonPublic | BindingFlags.Instance);
                    releaseAllConnectionGroupsMethod.Invoke(servicePoint, null);
                }
                catch (Exception e)
                {
                    Log.Error("Service point ReleaseAllConnectionGroups() call failed!", e);
                }
            }
           
            // Cleared only now, because the CloseConnectionGroup calls above need the name.
            this.ConnectionGroupName = null;
            this.CookieContainer = null;
            // Poklicemo USPESNA ODJAVA KLIENTA dogodek
            if (OnAuthenticated != null)
            {
                // Listeners receive the login delegate with null tokens and ids, so they must
                // handle nulls.
                OnAuthenticated?.Invoke(application, null, null, null, null, null, null, null, null, null);
            }

            return true;
        }

        /// <summary>
        /// Checks for an exact, case-sensitive entry in the list from GetUserRoles; returns false
        /// when there are no roles, which may follow a proxy call.
        /// </summary>
        public bool IsAuthorized(string permission)
        {
            List<string> roles = this.GetUserRoles() as List<string>;
            if (roles == null) return false;
            return roles.Contains(permission);
        }

        /// <summary>
        /// A MinValue expiry triggers a remote fetch under the same conditions as the other
        /// getters; otherwise the stored local time is returned.
        /// </summary>
        public DateTime GetTokenExpirationDate()
        {
            if (this.tokenExpirationDate == DateTime.MinValue && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.tokenExpirationDate = operations.GetTokenExpirationDate();
            }
            return this.tokenExpirationDate;
        }

        /// <summary>
        /// The token is valid while local now is at or before the expiry minus the buffer. Example:
        /// expiry 10:00:00 with a 60 s buffer is valid through 09:59:00 and invalid at 09:59:01. A
        /// MinValue expiry returns false before any arithmetic, so AddSeconds never goes below
        /// DateTime.MinValue.
        /// </summary>
        public bool IsJwtTokenValid(int bufferSeconds = 60)
        {
            if (this.tokenExpirationDate == DateTime.MinValue && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.tokenExpirationDate = operations.GetTokenExpirationDate();
            }
            if (this.tokenExpirationDate == DateTime.MinValue)
            {
                return false;
            }
            DateTime adjustedExpirationDate = this.tokenExpirationDate.AddSeconds(-bufferSeconds);
            return (DateTime.Now <= adjustedExpirationDate);
        }

        /// <summary>
        /// Same fetch rule as GetTokenExpirationDate, for the refresh token; the expiry is MinValue
        /// when the server sent no refresh token.
        /// </summary>
        public DateTime GetRefreshTokenExpirationDate()
        {
            if (this.refreshTokenExpirationDate == DateTime.MinValue && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.refreshTokenExpirationDate = operations.GetRefreshTokenExpirationDate();
            }
            return this.refreshTokenExpirationDate;
        }

        /// <summary>
        /// Same buffer rule and example as IsJwtTokenValid, applied to the refresh expiry.
        /// </summary>
        public bool IsJwtRefreshTokenValid(int bufferSeconds = 60)
        {
            if (this.refreshTokenExpirationDate == DateTime.MinValue && IKConfig.Konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote() && this.application != Application.ZVemConnect)
            {
                IOperationsZVemConnect operations = OperationsFactory.GetOperationsProxy(this);
                this.refreshTokenExpirationDate = operations.GetRefreshTokenExpirationDate();
            }
            if (this.refreshTokenExpirationDate == DateTime.MinValue)
            {
                return false;
            }
            DateTime adjustedExpirationDate = this.refreshTokenExpirationDate.AddSeconds(-bufferSeconds);
            return (DateTime.Now <= adjustedExpirationDate);
        }

        /// <summary>
        /// An empty string means no login. The lookup through DigSigHelper must find the
        /// certificate and its private key; when either check fails the found object is disposed
        /// before rethrowing, so callers receive a certificate only on success.
        /// </summary>
        private X509Certificate2 FindCert(string b64encodedString)
        {
            if (String.IsNullOrEmpty(b64encodedString))
            {
                throw new SplosnaIzjema("Za izvedbo zahtevane operacije je potrebno izvesti prijavo.");
            }
            X509Certificate2 cert = DigSigHelper.FindCertificate(b64encodedString);
            try
            {
                if (cert == null)
                {
                    throw new SplosnaIzjema("Certifikat, naveden ob prijavi, ni nameščen na sistemu.");
                }
                else if (!DigSigHelper.HasPrivateKey(cert, true))
                {
                    throw new SplosnaIzjema("Certifikat nima nameščenega zasebnega ključa ali zasebnega ključa ni bilo možno najti.");
                }
            }
            catch (Exception)
            {
                DigSigHelper.DisposeCertificate(cert);
                throw;
            }
            return cert;
        }

        /// <summary>
        /// The parameter is only checked for null; the URLs are read from IKConfig.Konfiguracija.
        /// Only non-empty URLs replace the current ones. The STS certificate set then follows the
        /// JWT URL: the production set has no vsSTSCert2024, the test set has all three, and any
        /// other URL clears all three.
        /// </summary>
        private static void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            Log.Debug("Configuring VS...");
            if (konfiguracija != null)
            {
                var constrUrl = IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlJwt;
                if (!string.IsNullOrEmpty(constrUrl))
                {
                    Log.Info("Setting VS JWT URL to: " + constrUrl);
                    vsJWTUrl = constrUrl;
                }

                var constrUrlRef = IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlJwtRefresh;
                if (!string.IsNullOrEmpty(constrUrlRef))
                {
                    Log.Info("Setting VS refresh JWT URL to: " + constrUrlRef);
                    vsJWTRefreshUrl = constrUrlRef;
                }

                // Example: a URL containing 'auth.health.example' in any letter case matches the
                // production list. Production is checked first, so a URL matching both lists gets
                // the production certificates.
                if (ProductionUrls.Any(s => vsJWTUrl.ToLower().Contains(s)))
                {
                    // Setting STS related certificate(s) for valid endpoint
                    VarnostnaShemaJwt.vsSTSCert = new X509Certificate2(Properties.Resources.vs_cs_ezdrav_si);
                    VarnostnaShemaJwt.vsSTSCert2020 = new X509Certificate2(Properties.Resources.vs_cs_ezdrav_si_2020);
                    VarnostnaShemaJwt.vsSTSCert2024 = null;
                }
                else if (TestUrls.Any(s => vsJWTUrl.ToLower().Contains(s)))
                {
                    // Setting STS related certificate(s) for valid endpoint
                    VarnostnaShemaJwt.vsSTSCert = new X509Certificate2(Properties.Resources.vs_test_cs_ezdrav_si);
                    VarnostnaShemaJwt.vsSTSCert2020 = new X509Certificate2(Properties.Resources.vs_test_cs_ezdrav_si_2020);
                    VarnostnaShemaJwt.vsSTSCert2024 = new X509Certificate2(Properties.Resources.euez_test_cs_ezdrav_si_2024);
                }
                else
                {
                    VarnostnaShemaJwt.vsSTSCert = null;
                    VarnostnaShemaJwt.vsSTSCert2020 = null;
                    VarnostnaShemaJwt.vsSTSCert2024 = null;
                }

            }
        }

        /// <summary>
        /// Builds the request without sending it. The method is uppercased, and non-GET requests
        /// get a form content type. The User-Agent is 'IK/' followed by the executing assembly's
        /// version. The two id headers are added only for non-empty values, and the client
        /// certificate only when given, so the refresh path sends no certificate.
        /// </summary>
        private HttpWebRequest CreateAuthenticationRequest(string vsUrl, X509Certificate2 clientCert, string requestMethod, Application? application, int applicationVersion, Institucija institucija, ZdravstveniDelavec zdravstveniDelavec)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(vsUrl);
            if (requestMethod?.ToUpper() != "GET")
            {
                webRequest.ContentType = "application/x-www-form-urlencoded";
            }
            webRequest.Accept = "application/json";
            webRequest.Method = requestMethod?.ToUpper();
            var ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            webRequest.UserAgent = string.Format("IK/{0}", ver);
            if (zdravstveniDelavec != null && !string.IsNullOrEmpty(zdravstveniDelavec.ZzzsId))
            {
                webRequest.Headers.Add("X-userKzz", zdravstveniDelavec.ZzzsId);
            }
            if (institucija != null && !String.IsNullOrEmpty(institucija.IdBPI))
            {
                webRequest.Headers.Add("X_ORG_REG_NUMBER", institucija.IdBPI);
            }
            if (clientCert != null)
            {
                webRequest.ClientCertificates.Add(clientCert);
            }
            return webRequest;
        }
    }
}
