/*
 * Client for a REST API at the configured SINCP URL. Each request method builds a URI under
 * ApiPath and fills a new WebClient with a User-Agent, a SAML Authorization header and actor and
 * organization headers read from the shared securityTokenHeader. It then makes one GET or POST and
 * returns the raw response text. The token's fields are filled by the authentication event the
 * constructor subscribes to, so requests sent before an ERecepti authentication carry whatever the
 * SecurityToken starts with. Every request switches the process-wide TLS setting to TLS 1.2 under
 * a shared lock and restores it afterwards.
 */
using log4net;
using TALRITIX.eHealth.IK.Helpers;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Properties;
using TALRITIX.eHealth.IK.VarnostnaShema;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Web.Services.Protocols;

namespace TALRITIX.eHealth.IK.Services.REST
{
    /// <summary>
    /// Derives from the SOAP-style HttpGetClientProtocol for its Url, UserAgent,
    /// ClientCertificates, CookieContainer and ConnectionGroupName members. The REST calls
    /// themselves go through WebClient.
    /// </summary>
    public class SincpService : HttpGetClientProtocol, ISecurityHeader<SecurityToken>, IConnectionInitializer
    {
        /// <summary>
        /// When true, requests send an Authorization value built from a resource string instead of
        /// the session token.
        /// </summary>
        private readonly bool UseDefaultAuth = false;
        /// <summary>
        /// When true, the User-BPI header gets fixed literal values instead of the authenticated
        /// user's id, and a User-Name header is added.
        /// </summary>
        private readonly bool UseDefaultActorIdentification = false;
        /// <summary>
        /// Prefix placed before every endpoint path, so Hello targets the api path followed by
        /// "hello" under the base Url.
        /// </summary>
        private readonly string ApiPath = "/api/v1";

        /// <summary>
        /// Created once in the constructor and then mutated in place by the authentication handler.
        /// The request methods read it on every call.
        /// </summary>
        private SecurityToken securityTokenHeader;
        private static readonly ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Url comes from configuration once, at construction. Changing the configuration later
        /// does not move an existing instance.
        /// </summary>
        public SincpService(IVarnostnaShema varnostnaShema)
        {
            Url = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlSincp;

            securityTokenHeader = new SecurityToken();

            // The subscription means later authentications update this instance. An authentication
            // raised before construction is never seen here, so the token stays in its initial
            // state until the next one.
            varnostnaShema.OnAuthenticated += VarnostnaShema_OnAuthenticated;
        }

        /// <summary>
        /// Returns its argument unchanged and makes no network call.
        /// </summary>
        public string Echo(string ping)
        {
            return ping;
        }

        /// <summary>
        /// Template for every request method below: a GET of the hello endpoint with the name as a
        /// query parameter. It returns the response body, or the error body on an HTTP failure.
        /// </summary>
        public string Hello(string name)
        {
            Uri URI = new Uri(Url);
            // A new Uri is built on each call from the current Url, so a changed Url property
            // affects the next request.
            URI = URI.Append(ApiPath, "hello");

            using (WebClient w = new WebClient())
            {
                w.QueryString.Add("name", name);
                w.Headers.Add(HttpRequestHeader.UserAgent, base.UserAgent);
                // Authorization is "SAML " followed by the base64 of the token bytes. With no
                // default auth and a null token, no Authorization header is sent at all.
                if (UseDefaultAuth)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(Encoding.UTF8.GetBytes(Resources.IKLib_SincpService_DefaultAuth))}");
                }
                else if (SecurityTokenHeader?.Token != null)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(SecurityTokenHeader.Token)}");
                }
                // The actor headers read SecurityTokenHeader directly, so that property must not
                // be null here even though the token check above tolerates null.
                if (UseDefaultActorIdentification)
                {
                    w.Headers.Add("User-BPI", "99915");
                    w.Headers.Add("User-Name", "Farmacevt Test");
                }
                else
                {
                    w.Headers.Add("User-BPI", SecurityTokenHeader.IdBPI);
                }
                w.Headers.Add("Organization-BPI", SecurityTokenHeader.IdBPIOrganization);
                w.Headers.Add("Organization-Name", SecurityTokenHeader.OrganizationName);

                // Must be set before the request: WebClient uses it to decode the response string
                // and, for UploadString, to encode the body.
                w.Encoding = Encoding.UTF8;

                // This first read only gives the variable a value. The value that gets restored is
                // the one read again inside the lock.
                SecurityProtocolType OldProtocol = ServicePointManager.SecurityProtocol;

                // ServicePointManager.SecurityProtocol is process-wide. The lock covers the whole
                // try/catch/finally, so other code taking SecurityProtocolGuard.Lock cannot change
                // or restore the setting while this request is using TLS 1.2.
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    // Read under the lock so that another thread's restore, finished before this
                    // one took the lock, is the value this call puts back.
                    OldProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    return w.DownloadString(URI);
                }
                catch (WebException e)
                {
                    // A WebException with a response means the server answered with an error
                    // status. Its body is returned as if it were a success, so callers cannot tell
                    // the two apart by the return value.
                    if (e.Response != null)
                    {
                        string responseText = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!String.IsNullOrWhiteSpace(responseText))
                        {
                            return responseText;
                        }
                    }
                    // A timeout, a failed connection or an error with an empty or whitespace-only
                    // body reaches the caller as the WebException.
                    throw e;
                }
                finally
                {
                    // Runs on success, on a returned error body and on a rethrow alike, before the
                    // lock is released.
                    ServicePointManager.SecurityProtocol = OldProtocol;
                }
            }
        }

        /// <summary>
        /// GET of the patient search mask for one country. The country code becomes a path segment
        /// between "countries" and "search-masks/patient".
        /// </summary>
        public string SincpGetSearchMaskPatient(string countryCode)
        {
            Uri URI = new Uri(Url);
            URI = URI.Append(ApiPath, "countries", countryCode, "search-masks/patient");

            using (WebClient w = new WebClient())
            {
                w.Headers.Add(HttpRequestHeader.UserAgent, base.UserAgent);
                if (UseDefaultAuth)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(Encoding.UTF8.GetBytes(Resources.IKLib_SincpService_DefaultAuth))}");
                }
                else if (SecurityTokenHeader?.Token != null)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(SecurityTokenHeader.Token)}");
                }
                if (UseDefaultActorIdentification)
                {
                    w.Headers.Add("User-BPI", "99915");
                    w.Headers.Add("User-Name", "Farmacevt Test");
                }
                else
                {
                    w.Headers.Add("User-BPI", SecurityTokenHeader.IdBPI);
                }
                w.Headers.Add("Organization-BPI", SecurityTokenHeader.IdBPIOrganization);
                w.Headers.Add("Organization-Name", SecurityTokenHeader.OrganizationName);

                w.Encoding = Encoding.UTF8;

                SecurityProtocolType OldProtocol = ServicePointManager.SecurityProtocol;

                lock (SecurityProtocolGuard.Lock)
                try
                {
                    OldProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    return w.DownloadString(URI);
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        string responseText = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!String.IsNullOrWhiteSpace(responseText))
                        {
                            return responseText;
                        }
                    }
                    throw e;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = OldProtocol;
                }
            }
        }

        /// <summary>
        /// POST (UploadString's default method) of the JSON text in patientIdentification to the
        /// patient search endpoint. The country goes in a header, not in the path.
        /// </summary>
        public string SincpPatientSearch(string countryCode, string patientIdentification)
        {
            Uri URI = new Uri(Url);
            URI = URI.Append(ApiPath, "patients", "_search");

            using (WebClient w = new WebClient())
            {
                // Declares the body as JSON. The body string itself is passed through unchanged.
                w.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                w.Headers.Add(HttpRequestHeader.UserAgent, base.UserAgent);
                if (UseDefaultAuth)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(Encoding.UTF8.GetBytes(Resources.IKLib_SincpService_DefaultAuth))}");
                }
                else if (SecurityTokenHeader?.Token != null)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(SecurityTokenHeader.Token)}");
                }
                if (UseDefaultActorIdentification)
                {
                    w.Headers.Add("User-BPI", "99915");
                    w.Headers.Add("User-Name", "Farmacevt Test");
                }
                else
                {
                    w.Headers.Add("User-BPI", SecurityTokenHeader.IdBPI);
                }
                w.Headers.Add("Organization-BPI", SecurityTokenHeader.IdBPIOrganization);
                w.Headers.Add("Organization-Name", SecurityTokenHeader.OrganizationName);
                w.Headers.Add("Country", countryCode);

                w.Encoding = Encoding.UTF8;

                SecurityProtocolType OldProtocol = ServicePointManager.SecurityProtocol;

                lock (SecurityProtocolGuard.Lock)
                try
                {
                    OldProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // The body is encoded with the UTF-8 Encoding set above.
                    return w.UploadString(URI, patientIdentification);
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        string responseText = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!String.IsNullOrWhiteSpace(responseText))
                        {
                            return responseText;
                        }
                    }
                    throw e;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = OldProtocol;
                }
            }
        }

        /// <summary>
        /// POST of the patient identification JSON to the e-prescription search endpoint. It adds a
        /// fixed Purpose-Of-Use header and, when given, the prescription id and dispensation PIN.
        /// </summary>
        public string SincpEPrescriptionsSearch(string countryCode, string patientIdentification, string prescriptionId, string dispensationPinCode)
        {
            Uri URI = new Uri(Url);
            URI = URI.Append(ApiPath, "patient-eprescriptions", "_search");

            using (WebClient w = new WebClient())
            {
                w.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                w.Headers.Add(HttpRequestHeader.UserAgent, base.UserAgent);
                if (UseDefaultAuth)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(Encoding.UTF8.GetBytes(Resources.IKLib_SincpService_DefaultAuth))}");
                }
                else if (SecurityTokenHeader?.Token != null)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(SecurityTokenHeader.Token)}");
                }
                if (UseDefaultActorIdentification)
                {
                    w.Headers.Add("User-BPI", "99915");
                    w.Headers.Add("User-Name", "Farmacevt Test");
                }
                else
                {
                    w.Headers.Add("User-BPI", SecurityTokenHeader.IdBPI);
                }
                w.Headers.Add("Organization-BPI", SecurityTokenHeader.IdBPIOrganization);
                w.Headers.Add("Organization-Name", SecurityTokenHeader.OrganizationName);
                w.Headers.Add("Country", countryCode);
                // Sent with the same fixed value by every e-prescription call in this class.
                w.Headers.Add("Purpose-Of-Use", "TREATMENT");
                // Both headers are left out entirely when blank. HtmlEncode rewrites markup
                // characters, so "A&B" is sent as "A&amp;B".
                if (!string.IsNullOrWhiteSpace(prescriptionId))
                {
                    w.Headers.Add("Prescription-ID", HttpUtility.HtmlEncode(prescriptionId));
                }
                if (!string.IsNullOrWhiteSpace(dispensationPinCode))
                {
                    w.Headers.Add("Dispensation-PIN-Code", HttpUtility.HtmlEncode(dispensationPinCode));
                }

                w.Encoding = Encoding.UTF8;

                SecurityProtocolType OldProtocol = ServicePointManager.SecurityProtocol;

                lock (SecurityProtocolGuard.Lock)
                try
                {
                    OldProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // Same body as the patient search. Only the endpoint and the extra headers
                    // differ.
                    return w.UploadString(URI, patientIdentification);
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        string responseText = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!String.IsNullOrWhiteSpace(responseText))
                        {
                            return responseText;
                        }
                    }
                    throw e;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = OldProtocol;
                }
            }
        }

        /// <summary>
        /// GET of a single e-prescription document. The patient goes in a header, and the
        /// document's hc_id, rep_id and id go in the query string.
        /// </summary>
        public string SincpGetEPrescriptionDocument(string countryCode, string patientIdentificationHeader, string prescriptionId, string dispensationPinCode, string documentHcId, string documentRepId, string documentId)
        {
            Uri URI = new Uri(Url);
            URI = URI.Append(ApiPath, "patient-eprescriptions");

            using (WebClient w = new WebClient())
            {
                w.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                w.Headers.Add(HttpRequestHeader.UserAgent, base.UserAgent);
                if (UseDefaultAuth)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(Encoding.UTF8.GetBytes(Resources.IKLib_SincpService_DefaultAuth))}");
                }
                else if (SecurityTokenHeader?.Token != null)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(SecurityTokenHeader.Token)}");
                }
                if (UseDefaultActorIdentification)
                {
                    w.Headers.Add("User-BPI", "99915");
                    w.Headers.Add("User-Name", "Farmacevt Test");
                }
                else
                {
                    w.Headers.Add("User-BPI", SecurityTokenHeader.IdBPI);
                }
                w.Headers.Add("Organization-BPI", SecurityTokenHeader.IdBPIOrganization);
                w.Headers.Add("Organization-Name", SecurityTokenHeader.OrganizationName);
                w.Headers.Add("Country", countryCode);
                w.Headers.Add("Purpose-Of-Use", "TREATMENT");
                // Unlike the optional headers, Patient-Id is always added, even when blank.
                w.Headers.Add("Patient-Id", HttpUtility.HtmlEncode(patientIdentificationHeader));
                if (!string.IsNullOrWhiteSpace(prescriptionId))
                {
                    w.Headers.Add("Prescription-ID", HttpUtility.HtmlEncode(prescriptionId));
                }
                if (!string.IsNullOrWhiteSpace(dispensationPinCode))
                {
                    w.Headers.Add("Dispensation-PIN-Code", HttpUtility.HtmlEncode(dispensationPinCode));
                }
                // Each value is URL-encoded before WebClient builds the query. For example, "a
                // b/c" becomes "a+b%2fc".
                w.QueryString.Add("hc_id", HttpUtility.UrlEncode(documentHcId));
                w.QueryString.Add("rep_id", HttpUtility.UrlEncode(documentRepId));
                w.QueryString.Add("id", HttpUtility.UrlEncode(documentId));
                w.QueryString.Add("lang", SincpHelper.slSI); //Zaenkrat samo slovenščina

                w.Encoding = Encoding.UTF8;

                SecurityProtocolType OldProtocol = ServicePointManager.SecurityProtocol;

                lock (SecurityProtocolGuard.Lock)
                try
                {
                    OldProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    return w.DownloadString(URI);
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        string responseText = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!String.IsNullOrWhiteSpace(responseText))
                        {
                            return responseText;
                        }
                    }
                    throw e;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = OldProtocol;
                }
            }
        }

        /// <summary>
        /// Submits a dispensation document that refers to a prescription document through the
        /// assoc_ query values.
        /// </summary>
        public string SincpSubmitEDispensation(string countryCode, string patientData, string prescriptionId, string dispensationPinCode, string dispensationDocument,
            string dispensationDocumentHcId, string dispensationDocumentRepId, string dispensationDocumentId,
            string prescriptionDocumentHcId, string prescriptionDocumentRepId, string prescriptionDocumentId)
        {
            return DoSincpSubmitEDispensation(countryCode, patientData, prescriptionId, dispensationPinCode, dispensationDocument,
                dispensationDocumentHcId, dispensationDocumentRepId, dispensationDocumentId,
                prescriptionDocumentHcId, prescriptionDocumentRepId, prescriptionDocumentId, false);
        }

        /// <summary>
        /// Discard variant. Here the discard document is submitted, and the referenced (assoc_)
        /// document is the earlier dispensation, not the prescription.
        /// </summary>
        public string SincpSubmitEDispensationDiscard(string countryCode, string patientData, string prescriptionId, string dispensationPinCode, string dispensationDiscardDocument,
            string dispensationDiscardDocumentHcId, string dispensationDiscardDocumentRepId, string dispensationDiscardDocumentId,
            string dispensationDocumentHcId, string dispensationDocumentRepId, string dispensationDocumentId)
        {
            return DoSincpSubmitEDispensation(countryCode, patientData, prescriptionId, dispensationPinCode, dispensationDiscardDocument,
                dispensationDiscardDocumentHcId, dispensationDiscardDocumentRepId, dispensationDiscardDocumentId,
                dispensationDocumentHcId, dispensationDocumentRepId, dispensationDocumentId, true);
        }

        /// <summary>
        /// Shared POST for both submits. The isDiscard flag selects only the doc_type query value.
        /// Everything else, including the endpoint, is the same.
        /// </summary>
        private string DoSincpSubmitEDispensation(string countryCode, string patientData, string prescriptionId, string dispensationPinCode, string dispensationDocument,
            string dispensationDocumentHcId, string dispensationDocumentRepId, string dispensationDocumentId,
            string prescriptionDocumentHcId, string prescriptionDocumentRepId, string prescriptionDocumentId, bool isDiscard)
        {
            Uri URI = new Uri(Url);
            URI = URI.Append(ApiPath, "patient-eprescriptions");


            using (WebClient w = new WebClient())
            {
                w.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                w.Headers.Add(HttpRequestHeader.UserAgent, base.UserAgent);
                if (UseDefaultAuth)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(Encoding.UTF8.GetBytes(Resources.IKLib_SincpService_DefaultAuth))}");
                }
                else if (SecurityTokenHeader?.Token != null)
                {
                    w.Headers.Add(HttpRequestHeader.Authorization, $"SAML {Convert.ToBase64String(SecurityTokenHeader.Token)}");
                }

                if (UseDefaultActorIdentification)
                {
                    w.Headers.Add("User-BPI", "99915");
                    w.Headers.Add("User-Name", "Farmacevt Test");
                }
                else
                {
                    w.Headers.Add("User-BPI", SecurityTokenHeader.IdBPI);
                }
                w.Headers.Add("Organization-BPI", SecurityTokenHeader.IdBPIOrganization);
                w.Headers.Add("Organization-Name", SecurityTokenHeader.OrganizationName);
                w.Headers.Add("Country", countryCode);
                w.Headers.Add("Purpose-Of-Use", "TREATMENT");
                // The patient data travels base64-encoded in a header rather than in the body. A
                // null patientData makes GetBytes throw ArgumentNullException before any request
                // is sent.
                w.Headers.Add("Patient", Convert.ToBase64String(Encoding.UTF8.GetBytes(patientData)));
                if (!string.IsNullOrWhiteSpace(prescriptionId))
                {
                    w.Headers.Add("Prescription-ID", HttpUtility.HtmlEncode(prescriptionId));
                }
                if (!string.IsNullOrWhiteSpace(dispensationPinCode))
                {
                    w.Headers.Add("Dispensation-PIN-Code", HttpUtility.HtmlEncode(dispensationPinCode));
                }
                // The discard flag affects only this value.
                w.QueryString.Add("doc_type", isDiscard ? SincpHelper.EDISPENSATION_DISCARD : SincpHelper.EDISPENSATION);
                w.QueryString.Add("hc_id", HttpUtility.UrlEncode(dispensationDocumentHcId));
                w.QueryString.Add("rep_id", HttpUtility.UrlEncode(dispensationDocumentRepId));
                w.QueryString.Add("id", HttpUtility.UrlEncode(dispensationDocumentId));
                // The assoc_ triple identifies the document this submission refers to. The id
                // triple above identifies the document being submitted.
                w.QueryString.Add("assoc_hc_id", HttpUtility.UrlEncode(prescriptionDocumentHcId));
                w.QueryString.Add("assoc_rep_id", HttpUtility.UrlEncode(prescriptionDocumentRepId));
                w.QueryString.Add("assoc_id", HttpUtility.UrlEncode(prescriptionDocumentId));
                w.QueryString.Add("lang", "sl-SI");


                // The body is the base64 of the document's UTF-8 bytes, not raw JSON. For example,
                // "AB" becomes "QUI=". A null document throws here, before the TLS switch.
                string documentComposed = Convert.ToBase64String(Encoding.UTF8.GetBytes(dispensationDocument));

                w.Encoding = Encoding.UTF8;

                SecurityProtocolType OldProtocol = ServicePointManager.SecurityProtocol;

                lock (SecurityProtocolGuard.Lock)
                try
                {
                    OldProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // UploadString posts the base64 text. Since base64 is plain ASCII, the UTF-8
                    // setting leaves it byte-for-byte unchanged.
                    return w.UploadString(URI, documentComposed);
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        string responseText = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                        if (!String.IsNullOrWhiteSpace(responseText))
                        {
                            return responseText;
                        }
                    }
                    throw e;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = OldProtocol;
                }
            }
        }

        /// <summary>
        /// Implements ISecurityHeader. Assigning a new object replaces the one the request methods
        /// read, and later authentication events then write into that new object.
        /// </summary>
        public SecurityToken SecurityTokenHeader
        {
            get
            {
                return securityTokenHeader;
            }
            set
            {
                securityTokenHeader = value;
            }
        }

        /// <summary>
        /// Clears the client certificates first, so repeated calls replace rather than accumulate.
        /// A null certificate leaves none attached. The cookie container is assigned as given,
        /// including null.
        /// </summary>
        public void InitConnection(X509Certificate2 certificate, CookieContainer cookieContainer)
        {
            Log.Debug("Entering method (SincpService)...");

            ClientCertificates.Clear();

            if (certificate != null)
            {
                ClientCertificates.Add(certificate);
            }

            CookieContainer = cookieContainer;
        }

        /// <summary>
        /// Applies to requests created through the base protocol's GetWebRequest. It logs the
        /// service point state and then changes keep-alive settings before handing the request
        /// back.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest w = base.GetWebRequest(uri);

            Log.Debug("URI = " + uri.AbsoluteUri);

            // Looked up only for logging. Its hash code can be compared with the request's own
            // ServicePoint on the next log line.
            var sp1 = ServicePointManager.FindServicePoint(uri);

            if (sp1 != null)
                Log.Debug("SP1.HC = " + sp1.GetHashCode());

            // The casts to HttpWebRequest assume an http or https URI. For any other request type,
            // "as" yields null and these lines throw.
            Log.Debug("SP1.HC = " + ((w as HttpWebRequest).ServicePoint.GetHashCode()));
            Log.Debug("SPM.MSPIT = " + ServicePointManager.MaxServicePointIdleTime);
            Log.Debug("SP.MIT = " + (w as HttpWebRequest).ServicePoint.MaxIdleTime);
            Log.Debug("SP.CLT = " + (w as HttpWebRequest).ServicePoint.ConnectionLeaseTimeout);
            Log.Debug("REQ.KA = " + (w as HttpWebRequest).KeepAlive);
            Log.Debug("SP.E1C = " + (w as HttpWebRequest).ServicePoint.Expect100Continue);

            (w as HttpWebRequest).ServicePoint.MaxIdleTime = 14400000;      //4 ure
            (w as HttpWebRequest).KeepAlive = true;
            (w as HttpWebRequest).ServicePoint.SetTcpKeepAlive(true, 180000, 180000);       //3 minute

            // The idle time of 14,400,000 ms (4 hours) and the TCP keep-alive time and interval of
            // 180,000 ms (3 minutes) are set on the ServicePoint, which is shared per host. They
            // therefore persist for later requests to the same host.
            return w;
        }

        /// <summary>
        /// Handler for the authentication event. It copies the SAML data and identities into the
        /// existing token object instead of replacing it.
        /// </summary>
        private void VarnostnaShema_OnAuthenticated(
            Model.Application application,
            SecureString samlTokenSignature,
            string samlTokenWOSignature,
            string idBPI,
            string idBPIOrganization,
            string organizationName,
            string connectionGroupName)
        {
            // Authentications for any other application are ignored, leaving the token as it was.
            if (application == Model.Application.ERecepti)
            {
                // Token, which the request methods base64-encode, is not assigned here. This
                // handler stores the signature and the unsigned token separately.
                securityTokenHeader.TokenSignature = samlTokenSignature;
                securityTokenHeader.TokenWithoutSignature = samlTokenWOSignature;
                securityTokenHeader.IdBPI = idBPI;
                securityTokenHeader.IdBPIOrganization = idBPIOrganization;
                securityTokenHeader.OrganizationName = organizationName;
                // Applies to connections the base protocol opens. The WebClient calls above do not
                // read this value.
                ConnectionGroupName = connectionGroupName;
            }
        }
    }
}
