/*
 * Calls a drug-check REST API over HTTPS with a cached bearer token. The constructor reads the
 * base URL, the auth and drug paths and the credentials from configuration. When
 * Execution.IsAuthorizedClient() returns true, it instead locks the credentials to built-in
 * resource values. DrugCheck and DrugMultiCheck both go through CheckDrug, which first calls Login
 * whenever IsTokenValid is false and then posts the JSON body with the stored token. Login posts
 * the credentials as a form and stores the returned access token and its expiry through SetToken.
 * Both requests force TLS 1.2 on the process-wide ServicePointManager under a shared lock and
 * restore the earlier setting afterwards.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Web.Services.Protocols;
using TALRITIX.eHealth.IK.Helpers;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model.External.Messages.SLOADO;
using Resources = TALRITIX.eHealth.IK.Properties;

namespace TALRITIX.eHealth.IK.Services.REST
{
    /// <summary>
    ///     Proxy service for service directly called via class.
    /// </summary>
    internal class SloadoService : HttpGetClientProtocol
    {
        #region Implementation
        private const string ApiMethodCheck = "check";
        private const string ApiMethodMultiCheck = "multicheck";
        private const string AuthGrantType = "password";
        private const string AuthHeaderPrefix = "Bearer";
        private const string ApplicationJsonContentType = "application/json";

        /// <summary>
        /// Set once in the constructor. When true, SetCredentials returns at once, so the resource
        /// credentials can no longer be replaced or cleared.
        /// </summary>
        private readonly bool useDefaultAuth;

        /// <summary>
        /// Current access token. It is always set or cleared together with tokenExpiryTime by
        /// SetToken, and it is dropped whenever the credentials change.
        /// </summary>
        private SecureString token;
        private DateTime? tokenExpiryTime;

        internal string ApiPathAuth { get; set; }

        internal string ApiPathDrug { get; set; }

        private SecureString Username { get; set; }

        private SecureString Password { get; set; }


        public SloadoService()
        {
            Url = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlSloado;
            ApiPathAuth = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathAuth;
            ApiPathDrug = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathDrug;
            // Configuration credentials are applied first, which also clears any token.
            SetCredentials(IKConfig.Konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthUsername,
                IKConfig.Konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthPassword);

            bool isAuthorizedClient = Execution.IsAuthorizedClient();
            if (isAuthorizedClient)
            {
                // Runs while useDefaultAuth is still false, so it really clears the configured
                // credentials and token. Once the next line sets the flag, every later
                // SetCredentials call is ignored.
                SetCredentials(null, null);
                useDefaultAuth = isAuthorizedClient;
                Username = SecureStringHelper.AnsiToSecureString(Resources.ResourcesHelper.Resources.TalritixApiUsername);
                Password = SecureStringHelper.AnsiToSecureString(Resources.ResourcesHelper.Resources.TalritixApiPassword);
            }
        }

        /// <summary>
        /// Releases the credential SecureStrings when the object is finalized; the token is not
        /// disposed here.
        /// </summary>
        ~SloadoService()
        {
            Username?.Dispose();
            Password?.Dispose();
        }

        /// <summary>
        /// Disposes and clears the old token before storing a new one. A null or whitespace
        /// argument therefore leaves no token, IsTokenValid returns false, and the next check logs
        /// in.
        /// </summary>
        private void SetToken(string token)
        {
            this.token?.Dispose();
            this.token = null;
            this.tokenExpiryTime = null;

            if (!string.IsNullOrWhiteSpace(token))
            {
                // The expiry is read before anything is stored, so if reading it throws, both
                // fields stay cleared.
                var tokenExpiryTime = token.GetJwtTokenExpiryTime();
                this.token = token.ToSecureString();
                this.tokenExpiryTime = tokenExpiryTime;
            }
        }

        /// <summary>
        /// A null argument leaves that value null, which makes HaveCredentials return false. The
        /// token is always dropped so that the next request logs in with the new values.
        /// </summary>
        internal void SetCredentials(string username, string password)
        {
            if (useDefaultAuth)
            {
                return;
            }

            Username?.Dispose();
            Username = null;
            if (username != null)
            {
                Username = username.ToSecureString();
            }

            Password?.Dispose();
            Password = null;
            if (password != null)
            {
                Password = password.ToSecureString();
            }

            SetToken(null);
        }

        public bool HaveCredentials()
        {
            return Username != null && Password != null;
        }

        /// <summary>
        /// Service method to simple test of service.
        /// </summary>
        /// <param name="ping">Text.</param>
        /// <returns>Text.</returns>
        public string Echo(string ping)
        {
            return ping;
        }

        public string DrugCheck(string sloadoMedicineCheck)
        {
            return CheckDrug(sloadoMedicineCheck, ApiMethodCheck);
        }

        public string DrugMultiCheck(string sloadoMedicineMultiCheck)
        {
            return CheckDrug(sloadoMedicineMultiCheck, ApiMethodMultiCheck);
        }

        private void Login()
        {
            Uri uri = new Uri(Url);
            uri = uri.Append(ApiPathAuth);
            using (WebClient client = new WebClient())
            {
                // Form fields are grant_type and username. The password value goes under the key
                // "password", which is the same string as AuthGrantType.
                NameValueCollection requestParams = new NameValueCollection
                {
                    {"grant_type", AuthGrantType},
                    {"username", Username?.ConvertFromSecureString()},
                    {AuthGrantType, Password?.ConvertFromSecureString()}
                };
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);
                client.Encoding = Encoding.UTF8;
                // Read again inside the lock, so finally restores the value that was current when
                // this caller got the lock.
                SecurityProtocolType tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                // The lock spans the whole try/catch/finally, so no other holder of
                // SecurityProtocolGuard.Lock can change SecurityProtocol between forcing TLS 1.2
                // and restoring it.
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    byte[] response = client.UploadValues(uri, "POST", requestParams);
                    // The response bytes are decoded as UTF-8 and parsed. The access_token is then
                    // stored together with its expiry.
                    SloadoResponseAuth sloadoResponseAuth = SloadoHelper.ParseSloadoServiceResponseAuth(Encoding.UTF8.GetString(response));
                    SetToken(sloadoResponseAuth.access_token);
                    return;
                }
                catch (WebException we)
                {
                    // An error response with a non-empty body is thrown again as a plain Exception
                    // whose message is that body. Otherwise the original WebException propagates.
                    if (we.Response != null)
                    {
                        string res = new StreamReader(we.Response.GetResponseStream()).ReadToEnd();
                        if (!string.IsNullOrWhiteSpace(res))
                        {
                            throw new Exception(res);
                        }
                    }
                    throw;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = tmpSecurityProtocol;
                }
            }
        }

        /// <summary>
        /// apiMethod selects the endpoint under ApiPathDrug, either check or multicheck, and the
        /// JSON body is sent unchanged.
        /// </summary>
        private string CheckDrug(string sloadoDrugCheck, string apiMethod)
        {
            // Logs in when there is no token or when it expires within 30 minutes. Login failures
            // propagate out of this method.
            if (!IsTokenValid())
            {
                Login();
            }

            Uri uri = new Uri(this.Url);
            uri = uri.Append(ApiPathDrug, apiMethod);
            using (WebClient client = new WebClient())
            {
                string body = sloadoDrugCheck;
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);
                client.Headers.Add(HttpRequestHeader.ContentType, ApplicationJsonContentType);
                client.Headers.Add(HttpRequestHeader.Authorization, 
                    string.Format($"{AuthHeaderPrefix} {token.ConvertFromSecureString()}"));
                client.Encoding = Encoding.UTF8;
                SecurityProtocolType tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    return client.UploadString(uri, "POST", body);
                }
                catch (WebException we)
                {
                    // Unlike Login, this returns a non-empty error body as if it were the normal
                    // response, so callers get the server's error text rather than an exception.
                    if (we.Response != null)
                    {
                        string res = new StreamReader(we.Response.GetResponseStream()).ReadToEnd();
                        if (!string.IsNullOrWhiteSpace(res))
                        {
                            return res;
                        }
                    }
                    throw;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = tmpSecurityProtocol;
                }
            }
        }

        public bool IsTokenValid()
        {
            if (string.IsNullOrEmpty(token?.ConvertFromSecureString()) || !tokenExpiryTime.HasValue)
            {
                return false;
            }

            // True while the expiry is later than the current UTC time plus 30 minutes. Example:
            // expiry 12:00 gives true at 11:20 and false at 11:31.
            return DateTime.UtcNow.Add(TimeSpan.FromMinutes(30)) < tokenExpiryTime;
        }

        #endregion
    }
}
