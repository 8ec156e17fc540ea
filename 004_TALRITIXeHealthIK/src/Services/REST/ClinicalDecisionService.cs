/*
 * Calls a clinical decision REST API over HTTP GET and returns each response body as a raw string.
 * The constructor reads the base Url and two path segments from Konfiguracija and stores the Basic
 * credentials and an API key as SecureStrings. MultipleAnalysis, InteractionMonograph and
 * FullPlagMonograph each append an endpoint to Url, fill a WebClient query string with uId and
 * their own parameters, add the Authorization header, log the request with MaskApiKey hiding uId,
 * and download while holding SecurityProtocolGuard.Lock with TLS 1.2 forced. An error response
 * with a body is logged and returned like a result; one without a body is rethrown.
 */
using System;
using System.Linq;
using System.IO;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using log4net;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Services.REST
{
    /// <summary>
    /// Uses Clinical Decision API.
    /// </summary>
    public class ClinicalDecisionService : HttpGetClientProtocol
    {
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Readonly and set to true only in the constructor, so it stays true for the object's
        /// lifetime; while it is true, SetCredentials ignores its arguments.
        /// </summary>
        private readonly bool useDefaultAuth;
        /// <summary>
        /// Also fixed to true by the constructor, so every request sends the decrypted
        /// DefaultApiKey as uId instead of the configured InterakcijeClientId.
        /// </summary>
        private readonly bool useDefaultApiKey;

        /// <summary>
        /// Held as SecureString and turned back into plain text only while building the Basic
        /// header; SetCredentials and the finalizer dispose it.
        /// </summary>
        private SecureString Username { get; set; }
        private SecureString Password { get; set; }

        private SecureString DefaultApiKey { get; set; }

        /// <summary>
        /// Path segments placed between Url and each endpoint name: this interaction segment serves
        /// MultipleAnalysis and InteractionMonograph, and the contraindication segment below serves
        /// FullPlagMonograph.
        /// </summary>
        internal string ApiPathInteractions;
        internal string ApiPathContraindications;

        /// <summary>
        /// Runs when the HttpGetClientProtocol base creates a request: it logs connection-pool
        /// diagnostics and then configures keep-alive. The three API methods send through their own
        /// WebClient, so they do not pass through this override.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest req = base.GetWebRequest(uri);

            Log.Debug("URI = " + uri.AbsoluteUri);
            // Logging the hash code of the pooled ServicePoint for this URI next to the request's
            // own lets the log show whether both are the same object.
            var sp1 = ServicePointManager.FindServicePoint(uri);
            if (sp1 != null)
            {
                Log.Debug("SP1.HC = " + sp1.GetHashCode().ToString());
            }
            Log.Debug("SP1.HC = " + (req as HttpWebRequest).ServicePoint.GetHashCode().ToString());
            Log.Debug("SPM.MSPIT = " + ServicePointManager.MaxServicePointIdleTime.ToString());
            Log.Debug("SP.MIT = " + (req as HttpWebRequest).ServicePoint.MaxIdleTime.ToString());
            Log.Debug("SP.CLT = " + (req as HttpWebRequest).ServicePoint.ConnectionLeaseTimeout.ToString());
            Log.Debug("REQ.KA = " + (req as HttpWebRequest).KeepAlive.ToString());
            Log.Debug("SP.E1C = " + (req as HttpWebRequest).ServicePoint.Expect100Continue.ToString());

            (req as HttpWebRequest).ServicePoint.MaxIdleTime = 4 * 60 * 1000 * 60; //4h
            (req as HttpWebRequest).KeepAlive = true;
            (req as HttpWebRequest).ServicePoint.SetTcpKeepAlive(true, 180 * 1000, 180 * 1000);
            // The lines above send the request back with a ServicePoint idle limit of 4 * 60 *
            // 1000 * 60 = 14,400,000 ms, which is 4 hours, HTTP keep-alive on, and TCP keep-alive
            // probes after 180,000 ms (3 minutes) of idleness and every 180,000 ms after that.
            // Each of those casts relies on base.GetWebRequest producing an HttpWebRequest.
            return req;
        }

        /// <summary>
        /// Initializes the client.
        /// </summary>
        public ClinicalDecisionService()
        {
            // Preberemo svoj config z URL ki kaže na pravi interakcijski vmesnik
            this.Url = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecision;
            // Url and both path segments come from the same KonfiguracijaInterakcije section, and
            // each API method composes its request URI from all three.
            this.ApiPathInteractions = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathInterakcije;
            this.ApiPathContraindications = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathKontraindikacije;

            // Called while useDefaultAuth is still false, so its early return does not apply; with
            // both arguments null it leaves Username and Password null until the lines below
            // assign them.
            SetCredentials(null, null);
            // From here on, SetCredentials returns at once, so the Username and Password set next
            // stay in use for the object's lifetime.
            this.useDefaultAuth = true;
            this.Username = SecureStringHelper.AnsiToSecureString(Encoding.ASCII.GetBytes("YOUR_USERNAME"));
            this.Password = SecureStringHelper.AnsiToSecureString(Encoding.ASCII.GetBytes("YOUR_PASSWORD"));
            this.useDefaultApiKey = true;
            this.DefaultApiKey = SecureStringHelper.AnsiToSecureString(Encoding.ASCII.GetBytes("YOUR_API_KEY"));
        }

        /// <summary>
        /// Clean up for disposal of the referenced objects.
        /// </summary>
        ~ClinicalDecisionService()
        {
            // Frees the three SecureStrings when the object is collected; the null-conditional
            // calls allow for fields that were never set.
            Username?.Dispose();
            Password?.Dispose();
            DefaultApiKey?.Dispose();
        }

        /// <summary>
        /// Sets the user credentials. Useful when using the web service without a reference,
        /// when Username and Password are legitimate values.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        internal void SetCredentials(string username, string password)
        {
            // After construction useDefaultAuth is true, so every call ends here and leaves the
            // stored credentials untouched.
            if (useDefaultAuth)
            {
                return;
            }

            // The old value is disposed and cleared before a new one is built, so a null argument
            // leaves the property null rather than keeping the previous credential; Password
            // follows the same pattern.
            Username?.Dispose();
            Username = null;
            if (username != null)
            {
                Username = SecureStringHelper.ToSecureString(username);
            }

            Password?.Dispose();
            Password = null;
            if (password != null)
            {
                Password = SecureStringHelper.ToSecureString(password);
            }
        }

        /// <summary>
        /// Returns its argument unchanged without contacting the API.
        /// </summary>
        public string Echo(string ping)
        {
            return ping;
        }

        /// <summary>
        /// Izračuna interakcije za podane učinkovine, po želji z monografijo.
        /// Rezultat vrne v obliki niza.
        /// </summary>
        public string MultipleAnalysis(string locIds, bool withMonograph)
        {
            Uri uri = new Uri(this.Url);
            // withMonograph only chooses the last path segment; both variants send the same query
            // parameters.
            if (!withMonograph)
            {
                uri = uri.Append(ApiPathInteractions, "multipleAnalysis");
            }
            else
            {
                uri = uri.Append(ApiPathInteractions, "multipleAnalysisWithMonograhp");
            }

            // The WebClient is disposed when the block ends on every path, including the rethrow
            // below.
            using (var client = new WebClient())
            {
                //parametrika forme
                string uId = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.InterakcijeClientId;
                // Because useDefaultApiKey is always true, the configured id read above is
                // replaced by the decrypted DefaultApiKey, which is then sent as the uId query
                // parameter.
                if (useDefaultApiKey)
                    uId = DefaultApiKey?.ConvertFromSecureString();
                // WebClient appends QueryString to the URI passed to DownloadString, so these
                // become the request's query parameters.
                client.QueryString.Add("uId", uId);
                client.QueryString.Add("locIds", locIds);

                //spoofing properties
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);

                //authentication parameters
                string credHttp = Username?.ConvertFromSecureString() + ":" + Password?.ConvertFromSecureString();
                // Basic credentials are "username:password" in ASCII, then Base64-encoded; for
                // example, "ab:cd" becomes "YWI6Y2Q=". A null Username or Password becomes an
                // empty part through ?. and string concatenation, and characters outside ASCII
                // become '?'.
                string credHttpEncoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(credHttp));
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + credHttpEncoded;

                client.Encoding = Encoding.UTF8;
                // Rebuilds the query string only for logging, URL-encoding each key and value; for
                // example, locIds "1,2" appears as locIds=1%2c2.
                string postData = string.Join("&", client.QueryString.AllKeys.Select(key => HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(client.QueryString[key])));

                Uri uriLog = new Uri(uri.GetLeftPart(System.UriPartial.Path) + "?" + postData);
                // MaskApiKey replaces uId before the URI is written, so the key does not reach the
                // debug log; the Authorization header is not logged at all.
                Log.Debug($"[CLINICALDECISION API REQUEST] GET {MaskApiKey(uriLog)}");

                // ServicePointManager.SecurityProtocol is process-wide, so it is switched to TLS
                // 1.2 only while SecurityProtocolGuard.Lock is held. The lock's body is the whole
                // try statement, so the finally block restores the previous value before the lock
                // is released.
                var currentSecurityProtocol = ServicePointManager.SecurityProtocol;
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    // The protocol is read again inside the lock because another thread may have
                    // changed it between the first read and taking the lock; the finally block
                    // restores this value.
                    currentSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Blocks until the whole body is downloaded. The body is decoded as UTF-8
                    // through client.Encoding when the response names no charset, and the full
                    // text goes to the info log.
                    string response = client.DownloadString(uri);
                    Log.Info($"[CLINICALDECISION API RESPONSE]\n{response}");
                    return response;
                }
                catch (WebException e)
                {
                    // A WebException with a non-blank body, such as an HTTP 404 or 500 error page,
                    // is logged and returned as if it were a result, so callers receive the error
                    // text instead of an exception. Without a response, or with a blank body, the
                    // original exception is rethrown with its stack.
                    if (e.Response != null)
                    {
                        var response = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!string.IsNullOrWhiteSpace(response))
                        {
                            Log.Error($"[CLINICALDECISION API RESPONSE ERROR]\n{response}");
                            return response;
                        }
                    }

                    // No response to log
                    throw;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = currentSecurityProtocol;
                }
            }
        }

        /// <summary>
        /// Vrne monografijo interakcije za izbran dokument.
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public string InteractionMonograph(string docId)
        {

            // Follows the same request flow as MultipleAnalysis, but against the
            // interactionMonograph endpoint with a single docId parameter; an error body is
            // likewise returned instead of thrown.
            Uri uri = new Uri(this.Url);
            uri = uri.Append(ApiPathInteractions, "interactionMonograph");
            using (var client = new WebClient())
            {
                //parametrika forme
                string uId = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.InterakcijeClientId;
                if (useDefaultApiKey)
                    uId = DefaultApiKey?.ConvertFromSecureString();
                client.QueryString.Add("uId", uId);
                client.QueryString.Add("docId", docId);

                //spoofing properties
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);

                //authentication parameters
                string credHttp = Username?.ConvertFromSecureString() + ":" + Password?.ConvertFromSecureString();
                string credHttpEncoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(credHttp));
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + credHttpEncoded;

                client.Encoding = Encoding.UTF8;
                string postData = string.Join("&", client.QueryString.AllKeys.Select(key => HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(client.QueryString[key])));

                Uri uriLog = new Uri(uri.GetLeftPart(System.UriPartial.Path) + "?" + postData);
                Log.Debug($"[CLINICALDECISION API REQUEST] GET {MaskApiKey(uriLog)}");

                var currentSecurityProtocol = ServicePointManager.SecurityProtocol;
                // This is the same guard as in MultipleAnalysis: TLS 1.2 is forced only while the
                // lock is held, and the previous protocol is restored in finally.
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    currentSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    string response = client.DownloadString(uri);
                    Log.Info($"[CLINICALDECISION API RESPONSE]\n{response}");
                    return response;
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        var response = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!string.IsNullOrWhiteSpace(response))
                        {
                            Log.Error($"[CLINICALDECISION API RESPONSE ERROR]\n{response}");
                            return response;
                        }
                    }

                    // No response to log
                    throw;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = currentSecurityProtocol;
                }
            }
        }

        /// <summary>
        /// Vrne celotno monografijo za kontraindikacije - pri tem se kot vhodni parameter uporabi
        /// izbrana učinkovina in podatki o pacientu.
        /// </summary>
        public string FullPlagMonograph(string locId, bool pregnancy, bool lactation, DateTime birthDate, string gender)
        {

            Uri uri = new Uri(this.Url);
            // Uses the contraindication path rather than the interaction one, and sends the
            // patient data as query parameters.
            uri = uri.Append(ApiPathContraindications, "fullPLAGMonograph");
            using (var client = new WebClient())
            {
                //parametrika forme
                string uId = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.InterakcijeClientId;
                if (useDefaultApiKey)
                    uId = DefaultApiKey?.ConvertFromSecureString();
                client.QueryString.Add("uId", uId);
                client.QueryString.Add("locId", locId);
                // Booleans are sent as "1" or "0", and birthDate as yyyy-MM-dd with its time
                // dropped, so 7 March 1985 at 14:30 gives 1985-03-07; gender is passed through
                // unchanged.
                client.QueryString.Add("pregnancy", pregnancy ? "1" : "0");
                client.QueryString.Add("lactation", lactation ? "1" : "0");
                client.QueryString.Add("birthDate", birthDate.ToString("yyyy-MM-dd"));
                client.QueryString.Add("gender", gender);

                //spoofing properties
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);

                //authentication parameters
                string credHttp = Username?.ConvertFromSecureString() + ":" + Password?.ConvertFromSecureString();
                string credHttpEncoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(credHttp));
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + credHttpEncoded;

                client.Encoding = Encoding.UTF8;
                string postData = string.Join("&", client.QueryString.AllKeys.Select(key => HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(client.QueryString[key])));

                Uri uriLog = new Uri(uri.GetLeftPart(System.UriPartial.Path) + "?" + postData);
                Log.Debug($"[CLINICALDECISION API REQUEST] GET {MaskApiKey(uriLog)}");

                var currentSecurityProtocol = ServicePointManager.SecurityProtocol;
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    currentSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    string response = client.DownloadString(uri);
                    Log.Info($"[CLINICALDECISION API RESPONSE]\n{response}");
                    return response;
                }
                catch (WebException e)
                {
                    // As in the other two methods, a non-blank error body is returned like a
                    // normal response, and otherwise the exception is rethrown.
                    if (e.Response != null)
                    {
                        var response = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!string.IsNullOrWhiteSpace(response))
                        {
                            Log.Error($"[CLINICALDECISION API RESPONSE ERROR]\n{response}");
                            return response;
                        }
                    }

                    // No response to log
                    throw;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = currentSecurityProtocol;
                }
            }
        }

        /// <summary>
        /// Parses the query, replaces any uId value with *** and rejoins the query with the path,
        /// dropping any fragment. For example, .../multipleAnalysis?uId=k1&amp;locIds=5 becomes
        /// .../multipleAnalysis?uId=***&amp;locIds=5. Without a uId, the query only gets re-encoded
        /// by the collection's ToString.
        /// </summary>
        private string MaskApiKey(Uri uri)
        {
            var query = HttpUtility.ParseQueryString(uri.Query);

            if (query["uId"] != null)
            {
                query["uId"] = "***";
            }

            string uriWithoutQuery = uri.GetLeftPart(System.UriPartial.Path);

            return $"{uriWithoutQuery}?{query}";
        }
    }
}
