/*
 * Calls zVEM Connect REST endpoints for a patient's approved medication and for reading, adding,
 * updating and deleting patient contacts, using a JWT delivered by an authentication event. The
 * constructor subscribes to the security scheme's OnAuthenticated event, whose handler copies
 * token, organization and user data into the shared SecurityTokenJwt object. Every request method
 * then builds its Bearer and context headers from that object. Each request uses a fresh
 * WebClient, forces TLS 1.2 on the process-wide ServicePointManager under
 * SecurityProtocolGuard.Lock, and restores the prior setting in finally. A WebException with a
 * non-empty response body is logged, and that body is returned as the result; other failures are
 * rethrown.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Services.Protocols;
using log4net;
using TALRITIX.eHealth.IK.Helpers;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK.Services.REST
{
    public class ZVemConnectService: HttpGetClientProtocol, IConnectionInitializer
    {
        #region Implementation
        private const string AuthHeaderPrefix = "Bearer";
        private const string ApplicationJsonContentType = "application/json";
        private const string XOperationContextHeaderKey = "X-Operation-Context";
        private const string XHealthcareOrganizationHeaderKey = "X-Healthcare-Organization";
        private const string XInformationSystemHeaderKey = "X-Information-System";
        /// <summary>
        /// Only the brace-wrapped placeholders are replaced, and the leading key names without
        /// braces stay literal. Example: IdBPIOrganization 123 and IdBPI 456 give
        /// practitioner:rizddzorgid|rizddzpractitionerid|vzd:123|456|000.
        /// </summary>
        private const string XOperationContextHeaderValueTemplate = "practitioner:rizddzorgid|rizddzpractitionerid|vzd:{rizddzorgid}|{rizddzpractitionerid}|{vzd}";
        /// <summary>
        /// Identifier type placed in contact paths just before the patient id.
        /// </summary>
        private const string PatientContactsIdentifierType = "zzzsid";

        /// <summary>
        /// One logger for the class, named after the declaring type.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()
            .DeclaringType);

        /// <summary>
        /// Filled by VarnostnaShema_OnAuthenticated and read by every request method for the Bearer
        /// token and the organization and practitioner header values. It can be swapped through
        /// SecurityTokenHeader.
        /// </summary>
        private SecurityTokenJwt securityTokenHeader;

        /// <summary>
        ///     Constructor
        /// </summary>
        public ZVemConnectService(IVarnostnaShemaJwt varnostnaShemaJwt)
        {
            Url = IKConfig.Konfiguracija.KonfiguracijaZVemConnect.BaseUrlZVemConnect;
            securityTokenHeader = new SecurityTokenJwt();
            // From here on, each OnAuthenticated event updates securityTokenHeader in place.
            varnostnaShemaJwt.OnAuthenticated += VarnostnaShema_OnAuthenticated;
        }

        /// <summary>
        ///     Echo ping web method
        /// </summary>
        /// <param name="ping">Ping</param>
        /// <returns>Ping</returns>
        public string Echo(string ping)
        {
            return ping;
        }

        /// <summary>
        /// Sends a GET to the v2 approved-medication resource, with the given id placed in the path
        /// as passed.
        /// </summary>
        public string GetMedicationOkzApproved(string patientZzzsId)
        {
            Uri uri = new Uri(Url);
            // NOTE: API zVEM Connect uses API versioning!
            string apiPath = $"/medication/api/v2/okz/{patientZzzsId}/approved";
            uri = uri.Append(apiPath);

            using (WebClient client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Accept, ApplicationJsonContentType);
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);
                client.Headers.Add(HttpRequestHeader.ContentType, ApplicationJsonContentType);
                // NOTE: This service uses JWT token in header, not cookie!
                client.Headers.Add(HttpRequestHeader.Authorization, $"{AuthHeaderPrefix} {securityTokenHeader?.Token}");
                
                // The vzd part is fixed to 000 in this method.
                string operationContextHeaderValue = XOperationContextHeaderValueTemplate
                    .Replace("{rizddzorgid}", securityTokenHeader.IdBPIOrganization)
                    .Replace("{rizddzpractitionerid}", securityTokenHeader.IdBPI)
                    .Replace("{vzd}", "000");
                client.Headers.Add(XOperationContextHeaderKey, operationContextHeaderValue);
                
                client.Encoding = Encoding.UTF8;
                Log.Debug($"[zVEM Connect API REQUEST] GET {uri}");
                // The token is masked as *** in the log, while the operation context value is
                // logged in full.
                Log.Debug("Headers: " + HttpRequestHeader.Authorization.GetValue() + ": " + $"{AuthHeaderPrefix} ***, " +
                          XOperationContextHeaderKey + ": " + operationContextHeaderValue + ", " + "Accept: " + ApplicationJsonContentType);

                // The lock covers the whole try/catch/finally, so concurrent callers using
                // SecurityProtocolGuard.Lock cannot interleave between forcing TLS 1.2 and
                // restoring the earlier value.
                SecurityProtocolType tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    // Read again inside the lock so that finally restores the value current when
                    // this caller got the lock.
                    tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    string response = client.DownloadString(uri);
                    Log.Info($"[zVEM Connect API RESPONSE]\n{response}");
                    return response;
                }
                catch (WebException we)
                {
                    // Error bodies are returned just like success bodies, so callers must inspect
                    // the content. An error with an empty body, or a failure with no response at
                    // all, rethrows the WebException.
                    if (we.Response != null)
                    {
                        using (var reader = new StreamReader(we.Response.GetResponseStream()))
                        {
                            string res = reader.ReadToEnd();
                            if (!string.IsNullOrWhiteSpace(res))
                            {
                                Log.Error($"[zVEM Connect API RESPONSE ERROR]\n{res}");
                                return res;
                            }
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
        /// Builds .../patient/zzzsid/{id}/contacts-all when allContacts is true, and .../contacts
        /// otherwise. WebClient adds QueryString to the request address. Example: id 12345,
        /// allContacts false and type email give
        /// /coordinator/api/v1/patient/zzzsid/12345/contacts?type=email.
        /// </summary>
        private string GetPatientContacts(string patientZzzsId, bool allContacts, string contactPointType, string contactPointStatus)
        {
            Uri uri = new Uri(Url);
            // NOTE: API zVEM Connect uses API versioning!
            string apiPath = $"/coordinator/api/v1/patient/{PatientContactsIdentifierType}/{patientZzzsId}/{(allContacts ? "contacts-all" : "contacts")}";
            uri = uri.Append(apiPath);

            using (WebClient client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Accept, ApplicationJsonContentType);
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);
                client.Headers.Add(HttpRequestHeader.ContentType, ApplicationJsonContentType);
                client.Headers.Add(HttpRequestHeader.Authorization, $"{AuthHeaderPrefix} {securityTokenHeader?.Token}");

                // Contact endpoints take the organization and information-system headers instead
                // of the X-Operation-Context header used for medication.
                string organizationId = securityTokenHeader.IdBPIOrganization;
                client.Headers.Add(XHealthcareOrganizationHeaderKey, organizationId);
                string informationSystem = IKConfig.Konfiguracija.KonfiguracijaZVemConnect.InformacijskiSistem;
                client.Headers.Add(XInformationSystemHeaderKey, informationSystem);

                // A blank type adds no filter.
                if (!string.IsNullOrWhiteSpace(contactPointType))
                {
                    client.QueryString.Add("type", contactPointType);
                }
                // The status filter is sent only on the all-contacts path and is ignored when
                // allContacts is false.
                if (allContacts && !string.IsNullOrWhiteSpace(contactPointStatus))
                {
                    client.QueryString.Add("status", contactPointStatus);
                }

                client.Encoding = Encoding.UTF8;
                Log.Debug($"[zVEM Connect API REQUEST] GET {uri}");
                // The information-system value is masked in the log; the organization id is logged
                // in full.
                Log.Debug("Headers: " + HttpRequestHeader.Authorization.GetValue() + ": " + $"{AuthHeaderPrefix} ***, " +
                          XHealthcareOrganizationHeaderKey + ": " + organizationId + ", " + XInformationSystemHeaderKey + ": " + "***" + ", " +
                          "Accept: " + ApplicationJsonContentType);

                SecurityProtocolType tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    string response = client.DownloadString(uri);
                    Log.Info($"[zVEM Connect API RESPONSE]\n{response}");
                    return response;
                }
                catch (WebException we)
                {
                    if (we.Response != null)
                    {
                        using (var reader = new StreamReader(we.Response.GetResponseStream()))
                        {
                            string res = reader.ReadToEnd();
                            if (!string.IsNullOrWhiteSpace(res))
                            {
                                Log.Error($"[zVEM Connect API RESPONSE ERROR]\n{res}");
                                return res;
                            }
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
        /// Logs the arguments at Debug level and requests all contacts, with optional type and
        /// status filters.
        /// </summary>
        public string GetAllPatientContacts(string patientZzzsId, string contactPointType, string contactPointStatus)
        {
            Log.Info("Calling zVem Connect service operation...");
            Log.Debug(new object[] {patientZzzsId, contactPointType, contactPointStatus});

            return GetPatientContacts(patientZzzsId, true, contactPointType, contactPointStatus);
        }

        /// <summary>
        /// Active contacts only, so no status filter is possible on this path.
        /// </summary>
        public string GetActivePatientContacts(string patientZzzsId, string contactPointType)
        {
            Log.Info("Calling zVem Connect service operation...");
            Log.Debug(new object[] { patientZzzsId, contactPointType });

            return GetPatientContacts(patientZzzsId, false, contactPointType, null);
        }

        /// <summary>
        /// Shared by add, update and delete. Each argument must be non-blank, or an
        /// ArgumentException is thrown before any request. The method is upper-cased, so put works,
        /// and anything other than POST or PUT throws ArgumentOutOfRangeException. Example:
        /// operation update gives .../patient/zzzsid/{id}/contacts/update.
        /// </summary>
        private string SendPatientContactCommand(string patientZzzsId, string httpMethod, string operation, string jsonBody)
        {
            if (string.IsNullOrWhiteSpace(patientZzzsId))
            {
                throw new ArgumentException("Missing patientZzzsId.", nameof(patientZzzsId));
            }
            if (string.IsNullOrWhiteSpace(httpMethod))
            {
                throw new ArgumentException("Missing httpMethod.", nameof(httpMethod));
            }
            if (string.IsNullOrWhiteSpace(operation))
            {
                throw new ArgumentException("Missing operation.", nameof(operation));
            }
            if (string.IsNullOrWhiteSpace(jsonBody))
            {
                throw new ArgumentException("Missing JSON request body.", nameof(jsonBody));
            }

            string method = httpMethod.ToUpperInvariant();
            if (method != "POST" && method != "PUT")
            {
                throw new ArgumentOutOfRangeException(nameof(httpMethod), "Unsupported method: " + httpMethod);
            }

            Uri uri = new Uri(Url);
            // NOTE: API zVEM Connect uses API versioning!
            string apiPath = $"/coordinator/api/v1/patient/{PatientContactsIdentifierType}/{patientZzzsId}/contacts/{operation}";
            uri = uri.Append(apiPath);

            using (WebClient client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Accept, ApplicationJsonContentType);
                client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);
                client.Headers.Add(HttpRequestHeader.ContentType, ApplicationJsonContentType);
                client.Headers.Add(HttpRequestHeader.Authorization, $"{AuthHeaderPrefix} {securityTokenHeader?.Token}");

                string organizationId = securityTokenHeader.IdBPIOrganization;
                client.Headers.Add(XHealthcareOrganizationHeaderKey, organizationId);
                string informationSystem = IKConfig.Konfiguracija.KonfiguracijaZVemConnect.InformacijskiSistem;
                client.Headers.Add(XInformationSystemHeaderKey, informationSystem);

                client.Encoding = Encoding.UTF8;
                Log.Debug($"[zVEM Connect API REQUEST] {method} {uri}");
                Log.Debug("Headers: " + HttpRequestHeader.Authorization.GetValue() + ": " + $"{AuthHeaderPrefix} ***, " +
                          XHealthcareOrganizationHeaderKey + ": " + organizationId + ", " + XInformationSystemHeaderKey + ": " + "***" + ", " +
                          "Accept: " + ApplicationJsonContentType);
                // The full request body is logged at Debug level.
                Log.Debug("Body: " + jsonBody);

                SecurityProtocolType tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                lock (SecurityProtocolGuard.Lock)
                try
                {
                    tmpSecurityProtocol = ServicePointManager.SecurityProtocol;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // Sends jsonBody with the chosen method and returns the response body as a
                    // string.
                    string response = client.UploadString(uri, method, jsonBody);
                    Log.Info($"[zVEM Connect API RESPONSE]\n{response}");
                    return response;
                }
                catch (WebException we)
                {
                    if (we.Response != null)
                    {
                        using (var reader = new StreamReader(we.Response.GetResponseStream()))
                        {
                            string res = reader.ReadToEnd();
                            if (!string.IsNullOrWhiteSpace(res))
                            {
                                Log.Error($"[zVEM Connect API RESPONSE ERROR]\n{res}");
                                return res;
                            }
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

        public string AddPatientContact(string patientZzzsId, string addPatientContactRequest)
        {
            Log.Info("Calling zVem Connect service operation...");
            Log.Debug(new object[] { patientZzzsId, addPatientContactRequest });

            // Adding is a POST to contacts/add.
            return SendPatientContactCommand(patientZzzsId, "POST", "add", addPatientContactRequest);
        }

        public string UpdatePatientContact(string patientZzzsId, string updatePatientContactRequest)
        {
            Log.Info("Calling zVem Connect service operation...");
            Log.Debug(new object[] { patientZzzsId, updatePatientContactRequest });

            // Updating is a PUT to contacts/update.
            return SendPatientContactCommand(patientZzzsId, "PUT", "update", updatePatientContactRequest);
        }

        public string DeletePatientContact(string patientZzzsId, string deletePatientContactRequest)
        {
            Log.Info("Calling zVem Connect service operation...");
            Log.Debug(new object[] { patientZzzsId, deletePatientContactRequest });

            // Deleting is a POST to contacts/delete rather than an HTTP DELETE, with the request
            // JSON as body.
            return SendPatientContactCommand(patientZzzsId, "POST", "delete", deletePatientContactRequest);
        }

        /// <summary>
        /// Setting this replaces the object that the OnAuthenticated handler writes into, so later
        /// authentication events fill the new object. A null value makes request methods throw
        /// NullReferenceException when they read IdBPIOrganization or IdBPI.
        /// </summary>
        public SecurityTokenJwt SecurityTokenHeader
        {
            get { return securityTokenHeader; }
            set { securityTokenHeader = value; }
        }

        /// <inheritdoc />
        public void InitConnection(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate,
            CookieContainer cookieContainer)
        {
            // Any previous client certificate is removed first, so a null certificate leaves none.
            // The cookie container is replaced as given, null included.
            Log.Debug("Entering method (ZVemConnectService)...");

            ClientCertificates.Clear();
            if (certificate != null)
            {
                ClientCertificates.Add(certificate);
            }
            CookieContainer = cookieContainer;
        }

        /// <inheritdoc />
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Logs the service point settings before changing them. It then sets an idle time of 4
            // hours (4*60*60*1000 = 14,400,000 ms), turns keep-alive on, and sends TCP keep-alive
            // probes after 180,000 ms of idleness and every 180,000 ms after that.
            // ServicePointManager shares the ServicePoint among requests to the same endpoint, so
            // these settings outlast this request.
            HttpWebRequest webReq = (HttpWebRequest) base.GetWebRequest(uri);
            Log.Debug("URI = " + uri.AbsoluteUri);
            ServicePoint sp1 = ServicePointManager.FindServicePoint(uri);
            if (sp1 != null)
            {
                Log.Debug("SP1.HC = " + sp1.GetHashCode());
            }
            Log.Debug("SP1.HC = " + webReq.ServicePoint.GetHashCode());
            Log.Debug("SPM.MSPIT = " + ServicePointManager.MaxServicePointIdleTime);
            Log.Debug("SP.MIT = " + webReq.ServicePoint.MaxIdleTime);
            Log.Debug("SP.CLT = " + webReq.ServicePoint.ConnectionLeaseTimeout);
            Log.Debug("REQ.KA = " + webReq.KeepAlive);
            Log.Debug("SP.E1C = " + webReq.ServicePoint.Expect100Continue);

            webReq.ServicePoint.MaxIdleTime = 4 * 60 * 60 * 1000;
            webReq.KeepAlive = true;
            webReq.ServicePoint.SetTcpKeepAlive(true, 180000, 180000);

            return webReq;
        }

        /// <summary>
        /// Events for other applications are ignored. Values are written into the existing object
        /// rather than a new one, so every holder of this SecurityTokenJwt sees them.
        /// ConnectionGroupName is set on this service.
        /// </summary>
        private void VarnostnaShema_OnAuthenticated(Model.Application application, System.Security.SecureString jwtTokenSignature, string jwtTokenWOSignature, System.Security.SecureString jwtRefreshTokenSignature, string jwtRefreshTokenWOSignature, string organizationIdBpi, string organizationName, string userIdBpi, string userName, string connectionGroupName)
        {
            if (application == Model.Application.ZVemConnect)
            {
                securityTokenHeader.TokenSignature = jwtTokenSignature;
                securityTokenHeader.TokenWithoutSignature = jwtTokenWOSignature;
                securityTokenHeader.RefreshTokenSignature = jwtRefreshTokenSignature;
                securityTokenHeader.RefreshTokenWithoutSignature = jwtRefreshTokenWOSignature;
                securityTokenHeader.IdBPIOrganization = organizationIdBpi;
                securityTokenHeader.OrganizationName = organizationName;
                securityTokenHeader.IdBPI = userIdBpi;
                securityTokenHeader.UserName = userName;
                ConnectionGroupName = connectionGroupName;
            }
        }
        #endregion
    }
}
