/*
 * Runs a user's login session against a security token service (STS). Authenticate sends a
 * WS-Trust SOAP request over HTTPS with a client certificate, checks the XML signature on the
 * returned SAML token against fixed STS certificates, and stores the user identity, roles and
 * organisation IDs from the token in instance fields. The static constructor sets process-wide
 * ServicePointManager behaviour and subscribes to configuration changes, which set the shared
 * static STS URL, the fixed certificates and the announcements URL; the request builders and
 * parsers read that URL to pick the SOAP version and the environment. The Vrni*, Get* and Is*
 * accessors return cached session values; if a value is missing while remote work is enabled and
 * the process runs remotely, they fetch it through an operations proxy chosen by application and
 * version. Logout clears the session and closes its connection group, and OnAuthenticated hands
 * the token to subscribers at login and nulls at logout.
 */
using log4net;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.MessagesService;
using TALRITIX.eHealth.IK.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace TALRITIX.eHealth.IK.VarnostnaShema
{
	/// <summary>
	/// For COM interop no class interface is generated, so COM callers reach this class through
	/// IVarnostnaShema. The Guid fixes its class ID.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2078C3E4-3B96-47B2-95E1-81ED2AA6591C")]
	public class VarnostnaShema : IVarnostnaShema
	{
		private static readonly ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Fixed STS signing certificates, static and so shared by every instance.
		/// IKConfig_OnConfigurationChanged loads them from embedded resources by which environment
		/// list the STS URL matches, and sets all three to null for an unrecognised URL. Until that
		/// event fires they stay null. In that state Authenticate can only verify against the
		/// server's TLS certificate.
		/// </summary>
		private static X509Certificate2 vsSTSCert = null;

		private static X509Certificate2 vsSTSCert2020 = null;
		private static X509Certificate2 vsSTSCert2024 = null;

		/// <summary>
		/// Shared STS endpoint. The static constructor first reads it from settings, and each
		/// configuration change that supplies a non-empty URL replaces it. Its lowercased text
		/// decides the SOAP version, the environment and whether the newer service is in use.
		/// </summary>
		private static string vsSTSUrl;

		/// <summary>
		/// Roles for the login organisation only, as filled by ParseUserRolesFromSamlAssertion. It
		/// is null before login and after Logout, and that null is what lets GetUserRoles fetch the
		/// roles remotely.
		/// </summary>
		private List<string> userRoles;
		/// <summary>
		/// BPI identifikatorji organizacij, za katere ima uporabnik vloge.
		/// </summary>
		public List<string> IDsBPI { get; private set; }

		/// <summary>
		/// Identifier read from the token's IdBPI or IdRizddz attribute. It is an empty string, not
		/// null, when the attribute is absent, so a remote fetch is then not attempted.
		/// </summary>
		private string userIdBPI;

		/// <summary>
		/// One proxy shared by all instances. Its connection group name is a constant, so
		/// CloseUserMessagesConnections can close the announcement connections without touching the
		/// STS session groups.
		/// </summary>
		private static AnnouncementServiceService announcementServiceProxy = null;
		private const string AnnouncementServiceConnectionGroupName = "conn_Announcements";

		/// <summary>
		/// Set in Authenticate to "conn_" plus the login certificate's serial number, so serial
		/// 0A1B gives "conn_0A1B". This keeps that certificate's connections in their own pool.
		/// Logout closes the group and sets the name to null.
		/// </summary>
		public string ConnectionGroupName
		{
			get;
			private set;
		}

		/// <summary>
		/// A new container is made on every Authenticate and on every Ping, so a Ping replaces the
		/// container the session got at login. Logout sets it to null.
		/// </summary>
		public CookieContainer CookieContainer
		{
			get;
			private set;
		}

		/// <summary>
		/// Base64 DER text of the login certificate, as passed to Authenticate. When it is empty,
		/// GetClientCertificate tries a remote fetch and otherwise throws UserNotLoggedIn.
		/// </summary>
		public string B64EncodedClientCert
		{
			get;
			private set;
		}

		private string userId;
		private string userName;
		private X509Certificate2 clientCertificate;
		private Institucija institucija;
		/// <summary>
		/// DateTime.MinValue means no expiry is known yet. In that state the expiry accessors fetch
		/// it remotely when possible, and IsSamlTokenValid reports the token as not valid.
		/// </summary>
		private DateTime tokenExpirationDate;
		private Application application;
		private int applicationVersion;

		/// <summary>
		/// Null means not known, and VrniVirCertifikata then returns WindowsStore. Logout sets it
		/// to WindowsStore rather than null, so after a logout that accessor no longer tries a
		/// remote fetch.
		/// </summary>
		private S35VirCertifikata? virCertifikata;
		private bool? farmacevt = null; // Preberemo ob začetku seje.
		/// <summary>
		/// The nullable field tells whether the value is known: null lets IsFarmacevt fetch it
		/// remotely, and this getter reads null as false. The setter always leaves the field
		/// non-null, so Logout and ParseUserRolesFromSamlAssertion set the field back to null after
		/// using the setter to mark the value unknown again.
		/// </summary>
		private bool Farmacevt
		{
			get
			{
				return farmacevt ?? false;
			}
			set
			{
				farmacevt = value;
			}
		}
		private bool? sestraAdministrator = null; // Preberemo ob začetku seje.
		/// <summary>
		/// Same scheme as Farmacevt: the null field means unknown and allows a remote fetch in
		/// IsSestraAdministrator, and the getter reports false until the value is set.
		/// </summary>
		private bool SestraAdministrator
		{
			get
			{
				return sestraAdministrator ?? false;
			}
			set
			{
				sestraAdministrator = value;
			}
		}

		#region Announcements service endpoint URL configuration

		/// <summary>
		/// Production environment strings for service endpoint URLs.
		/// </summary>
		public static readonly string[] ProductionUrls = new string[] { "portal.health.example", "services.health.example" };

		/// <summary>
		/// Test environment strings for service endpoint URLs.
		/// </summary>
		public static readonly string[] TestUrls = new string[] { "portal-test.health.example", "services-test.health.example" };

		/// <summary>
		/// Development environment strings for service endpoint URLs.
		/// </summary>
		public static readonly string[] DevelopmentUrls = new string[] { "portal-test.health.example", "services-test.health.example" };

		#endregion Announcements service endpoint URL configuration

		public delegate void Authenticated(
			Application application,
			SecureString samlTokenSignature,
			string samlTokenWOSignature,
			string idBPI,
			string idBPIOrganization,
			string organizationName,
			string connectionGroupName
			);

		/// <summary>
		/// Raised from Authenticate after a signature check passes, and from Logout, which also
		/// runs from the finalizer.
		/// </summary>
		public event Authenticated OnAuthenticated;

		/// <summary>
		/// Runs once per process before the class is first used. The ServicePointManager settings
		/// and the validation callback apply to every HttpWebRequest in the process, not only to
		/// STS calls.
		/// </summary>
		static VarnostnaShema()
		{
			ServicePointManager.MaxServicePointIdleTime = 14400000; // 4 hours
			// TCP keep-alive probes start after 180000 ms (3 minutes) of idle time and repeat
			// every 180000 ms, for service points created after this call.
			ServicePointManager.SetTcpKeepAlive(true, 180000, 180000);
			// The OR adds TLS 1.1 and 1.2 to the protocols already enabled, so none of those are
			// turned off.
			ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
			// Server certificate callback added to the process-wide chain. It accepts a connection
			// only when no chain element reports a status other than NoError, except the single
			// tolerated untrusted-root case, and when sslPolicyErrors is None.
			ServicePointManager.ServerCertificateValidationCallback += delegate (object s, X509Certificate certificate,
																				  X509Chain chain, SslPolicyErrors sslPolicyErrors)
			{
				Log.Info("Validating server certificate: " + certificate.Subject);
				bool hasGoDaddyRootError = false;
				bool hasOtherSslErrors = false;

				foreach (var chainElement in chain.ChainElements)
				{
					Log.Info("Chain element: " + chainElement.Certificate.Subject);

					if (chainElement.ChainElementStatus != null)
					{
						foreach (var chainStatus in chainElement.ChainElementStatus)
						{
							Log.Info("Chain element status: " + chainStatus.StatusInformation + "(" + chainStatus.Status.ToString() + ")");

							// An untrusted root whose subject contains both checked substrings is
							// recorded as hasGoDaddyRootError instead of as an error. Any other
							// status that is not NoError rejects the connection.
							if (chainStatus.Status == X509ChainStatusFlags.UntrustedRoot
								&& chainElement.Certificate.Subject.Contains("Go Daddy")
								&& chainElement.Certificate.Subject.Contains("G2"))
							{
								hasGoDaddyRootError = true;
							}
							else if (chainStatus.Status != X509ChainStatusFlags.NoError)
							{
								hasOtherSslErrors = true;
							}
						}
					}
				}

				// Any policy error reported by the framework rejects the connection, even when the
				// chain loop found only the tolerated root case.
				if (sslPolicyErrors != SslPolicyErrors.None)
				{
					Log.Warn("SSL policy errors: " + sslPolicyErrors.ToString());
					hasOtherSslErrors = true;
				}

				// Try installing load balancer entry point Go Daddy root certificates.
				if (hasGoDaddyRootError && IKConfig.Konfiguracija.NamestiVTKorenskaPotrdila)
				{
					// Installing the root certificates does not change this call's result; it can
					// only affect later validations. A failure is logged and not thrown, so the
					// handshake decision still stands.
					try
					{
						DigSigHelper.InstallGoDaddyG2RootCertificates(false);
					}
					catch (Exception e)
					{
						Log.Error("Unable to install load balancer entry point server root certificates: " + e.Message);
					}
				}

				return !hasOtherSslErrors;
			};

			// The proxy is created once here; SetupAnnouncementServiceUrl later sets its Url when
			// the configuration changes.
			announcementServiceProxy = new AnnouncementServiceService();
			announcementServiceProxy.ConnectionGroupName = AnnouncementServiceConnectionGroupName;

			// The handler is static, so subscribing does not keep any instance alive.
			IKConfig.OnConfigurationChanged += IKConfig_OnConfigurationChanged;
			// Until the first configuration change this settings value is the STS URL, and the
			// fixed certificates are still null.
			vsSTSUrl = Settings.Default.IKLib_EUeZVSSTSUrl;
		}

		/// <summary>
		/// Uses application version 1.
		/// </summary>
		public VarnostnaShema(Application application) : this(application, 1)
		{
		}

		public VarnostnaShema(Application application, int applicationVersion)
		{
			this.application = application;
			this.applicationVersion = applicationVersion;
		}

		/// <summary>
		/// Runs on the finalizer thread when the object is collected. It clears the session through
		/// Logout, which raises OnAuthenticated with nulls and closes this session's connection
		/// group.
		/// </summary>
		~VarnostnaShema()
		{
			Logout();
		}

		/// <summary>
		/// Returns true when the verified token grants at least one role for institucija. Any
		/// failure clears the session through Logout and rethrows. The steps run in a fixed order:
		/// install card roots, pick the certificate, build and post the request, check for a fault,
		/// verify the signature, then store the session. Because of that order, session fields
		/// change only after a valid signature.
		/// </summary>
		public bool Authenticate(string b64EncodedClientCert, X509Certificate2 pkCertificate, S35VirCertifikata virCertifikata, Institucija institucija, Application application, int applicationVersion)
		{
			try
			{
				// A null institucija already fails here with a NullReferenceException, which the
				// outer catch turns into logout and rethrow.
				Log.Info(string.Format("Sending authentication request for organization {0} to VS {1}", institucija.IdBPI, vsSTSUrl));

				X509Certificate2 cert;

				// Get the root certificate for pkCertificate (if it has one) and install it if it isn't already.
				if (pkCertificate != null && IKConfig.Konfiguracija.NamestiPKKorenskaPotrdila)
				{
					Log.Debug("Checking ZZZS professional card root certificate");
					try
					{
						// The four install calls run in turn, each only when the card certificate
						// needs that chain. Each call takes this flag and returns the value passed
						// to the next one. Any failure is logged and login continues without the
						// roots.
						bool retStoreOpened = false;
						if (DigSigHelper.NeedsZZZSCARootCertificates(pkCertificate))
							retStoreOpened = DigSigHelper.InstallZZZSCARootCertificates(retStoreOpened);

						if (DigSigHelper.NeedsPOSTArCARootCertificates(pkCertificate))
							retStoreOpened = DigSigHelper.InstallPOSTArCARootCertificates(retStoreOpened);

						if (DigSigHelper.NeedsRekonoQCCCRRootCertificates(pkCertificate))
							retStoreOpened = DigSigHelper.InstallRekonoQCCCRootCertificates(retStoreOpened);

						if (DigSigHelper.NeedsRekonoCARootCertificates(pkCertificate))
							retStoreOpened = DigSigHelper.InstallRekonoCARootCertificates(retStoreOpened);
					}
					catch (Exception e)
					{
						Log.Error("Unable to install ZZZS professional card root certificates: " + e.Message);
					}
				}

				// A card certificate takes priority. Otherwise the certificate is decoded from the
				// base64 text, and invalid base64 throws a FormatException into the outer catch.
				if (pkCertificate != null)
					cert = pkCertificate;
				else
					cert = new X509Certificate2(Convert.FromBase64String(b64EncodedClientCert));

				// The request carries the client certificate and, for the newer service, the
				// token-version and organisation headers.
				HttpWebRequest request = CreateAuthenticationRequest(vsSTSUrl, cert, application, applicationVersion, institucija);
				// Group name and cookie container are set on both this instance and the request.
				// Later service calls can then reuse the same pooled connection and cookies
				// through ConnectionGroupName and CookieContainer.
				ConnectionGroupName = "conn_" + cert.SerialNumber;
				CookieContainer = new CookieContainer();
				request.ConnectionGroupName = ConnectionGroupName;
				request.CookieContainer = CookieContainer;

				// The service point is shared by every request to this URI. The Debug lines only
				// log its current settings before the values below override them for it.
				var sp = request.ServicePoint;
				if (sp != null)
				{
					var uri = new Uri(vsSTSUrl);
					Log.Debug("URI = " + uri.AbsoluteUri);
					var sp1 = ServicePointManager.FindServicePoint(uri);
					if (sp1 != null) Log.Debug("SP1.HC = " + sp1.GetHashCode());
					Log.Debug("SP1.HC = " + sp.GetHashCode());
					Log.Debug("SPM.MSPIT = " + ServicePointManager.MaxServicePointIdleTime);
					Log.Debug("SP.MIT = " + sp.MaxIdleTime);
					Log.Debug("SP.CLT = " + sp.ConnectionLeaseTimeout);
					Log.Debug("REQ.KA = " + request.KeepAlive);
					Log.Debug("SP.E1C = " + sp.Expect100Continue);

					// Four-hour idle time (14400000 ms), request keep-alive, and 3-minute TCP
					// probes keep the authenticated connection open between calls.
					sp.MaxIdleTime = 14400000; // 4 ure
					request.KeepAlive = true;
					sp.SetTcpKeepAlive(true, 180000, 180000);
				}

				// Built after the request because the envelope's To and AppliesTo values read the
				// shared URL and the deployment table.
				var xEnvelope = CreateSoapEnvelope(application, applicationVersion);

				// Saving to the request stream sends the body; disposing the stream completes it
				// before GetResponse is called.
				using (Stream rstr = request.GetRequestStream())
				{
					xEnvelope.Save(rstr);
				}

				var xResult = new XmlDocument();

				// GetResponse throws a WebException for error HTTP statuses. The WebException
				// catch below reads that response body to find a SOAP fault.
				using (var webResponse = request.GetResponse())
				{
					using (var sr = new StreamReader(webResponse.GetResponseStream()))
					{
						var responseString = sr.ReadToEnd();
						xResult.LoadXml(responseString);
					}
				}

				Log.Info("Received response from VS, verifying digital signature... ");

				var namespaceManager = PrepareNamespaceManager(xResult);
				// A SOAP fault in a successful response is thrown as a plain Exception with the
				// fault text. The outer catch then logs out.
				var xmlFaultMessage = HandleFault(xResult, namespaceManager);

				if (!string.IsNullOrEmpty(xmlFaultMessage))
				{
					throw new Exception(xmlFaultMessage);
				}

				// Preverimo veljavnost digitalnega podpisa SAML žetona v odgovoru VS.
				Boolean validSignature = false;
				XmlDocument xSamlTokenDoc = new XmlDocument();
				// Returns the RequestSecurityTokenResponseCollection element, not the assertion
				// itself. The copy made next is verified, and RemoveSignatureValue later edits
				// this original node.
				var xSamlTokenNode = GetSamlTokenForEER(xResult);
				xSamlTokenDoc.LoadXml(xSamlTokenNode.OuterXml); // Make xml independent of the soap envelope.
				// Tries the newest fixed certificate first and stops at the first that verifies;
				// each attempt is logged as succeeded or failed. Null certificates for an
				// unrecognised environment are skipped.
				if (!validSignature && vsSTSCert2024 != null)
				{
					validSignature = SignatureVerification.VerifyXmlSignature(xSamlTokenDoc, vsSTSCert2024, namespaceManager);
					Log.Debug(string.Format(
						"Preverjanje SAML žetona s STS potrdilom ({0}) je {1}.",
						vsSTSCert2024.Subject,
						validSignature ? "uspelo" : "spodletelo"
					));
				}
				if (!validSignature && vsSTSCert2020 != null)
				{
					validSignature = SignatureVerification.VerifyXmlSignature(xSamlTokenDoc, vsSTSCert2020, namespaceManager);
					Log.Debug(string.Format(
						"Preverjanje SAML žetona s STS potrdilom ({0}) je {1}.",
						vsSTSCert2020.Subject,
						validSignature ? "uspelo" : "spodletelo"
					));
				}
				if (!validSignature && vsSTSCert != null)
				{
					validSignature = SignatureVerification.VerifyXmlSignature(xSamlTokenDoc, vsSTSCert, namespaceManager);
					Log.Debug(string.Format(
						"Preverjanje SAML žetona s STS potrdilom ({0}) je {1}.",
						vsSTSCert.Subject,
						validSignature ? "uspelo" : "spodletelo"
					));
				}
				// Last resort: verify with the certificate the STS presented on the TLS
				// connection, as recorded on the service point. This is the only option when no
				// fixed certificates are loaded.
				if (!validSignature && request.ServicePoint != null)
				{
					var serverCertificate = request.ServicePoint.Certificate;
					if (serverCertificate != null)
					{
						validSignature = SignatureVerification.VerifyXmlSignature(xSamlTokenDoc, new X509Certificate2(serverCertificate), namespaceManager);
						Log.Debug(string.Format(
							"Preverjanje SAML žetona s strežniškim potrdilom ({0}) je {1}.",
							serverCertificate.Subject,
							validSignature ? "uspelo" : "spodletelo"
						));
					}
				}

				Log.Info(string.Format("SAML token digital signature is {0}.", validSignature ? "valid" : "NOT valid"));

				// An invalid signature throws before any session field is set; the outer catch
				// then clears the session and rethrows.
				if (!validSignature)
				{
					throw new SplosnaIzjema("Digitalni podpis varnostnega žetona ni veljaven.");
				}

				// Session state is written only here, after verification; the virCertifikata
				// stored here is what VrniVirCertifikata later returns.
				B64EncodedClientCert = b64EncodedClientCert;
				this.institucija = institucija;
				clientCertificate = pkCertificate; // This could be NULL
				this.application = application;
				this.applicationVersion = applicationVersion;
				this.virCertifikata = virCertifikata;

				// All attributes are read from a standalone copy of the assertion.
				// ParseUserRolesFromSamlAssertion also resets and sets the Farmacevt and
				// SestraAdministrator flags. It throws InstitutionNotAuthorized when no role
				// matches institucija, which goes to the outer catch.
				var samlTokenDocument = ExtractSamlAssertionNode(xResult, namespaceManager);
				userIdBPI = ParseUserBPIFromSamlAssertion(samlTokenDocument, namespaceManager);
				userId = ParseUserIDFromSamlAssertion(samlTokenDocument, namespaceManager);
				userName = ParseUserNameFromSamlAssertion(samlTokenDocument, namespaceManager);
				userRoles = ParseUserRolesFromSamlAssertion(samlTokenDocument, namespaceManager, institucija);
				IDsBPI = ParseUserInstitutionsIdBPISamlAssertion(samlTokenDocument, namespaceManager);

				// The expiry comes from the full response by absolute envelope path, so it depends
				// on the SOAP-ENV prefix matching the endpoint's SOAP version.
				tokenExpirationDate = ParseExpirationDateFromSamlToken(xResult, namespaceManager);

				// The signature value must be read before RemoveSignatureValue overwrites it in
				// place, because both work on the same node of xResult. The verified copy
				// xSamlTokenDoc is not affected.
				if (OnAuthenticated != null)
				{
					SecureString samlTokenSignature = SecureStringHelper.ToSecureString(GetSignatureValueFromSamlToken(xSamlTokenNode, namespaceManager));
					string samlToken = RemoveSignatureValue(xSamlTokenNode, namespaceManager);
					Log.Debug(string.Format("SAML token (without signature): {0}", samlToken.Replace("@SignatureValue", "")));

					OnAuthenticated(this.application, samlTokenSignature, samlToken, userIdBPI, this.institucija.IdBPI, this.institucija.Naziv, ConnectionGroupName);
				}

				// Without roles the certificate is dropped and Logout runs, so subscribers who
				// just got the token get a second event with nulls. The method then returns false
				// instead of throwing.
				var authenticated = userRoles != null && userRoles.Count > 0;
				if (!authenticated)
				{
					// Logout() clears the @SignatureValue element and logs out FHIR if it was setup.
					try
					{
						B64EncodedClientCert = null;
						clientCertificate = null;
						Logout();
					}
					catch (Exception e)
					{
						Log.Warn("Napaka!", e);
					}
				}

				return authenticated;
			}
			catch (WebException we)
			{
				// Reads the error body as XML. A SOAP fault there becomes a SplosnaIzjema with
				// code "VS_AuthenticateError" that wraps the WebException; otherwise the original
				// exception is rethrown. Either way the catch below clears the session and
				// rethrows. Exceptions thrown inside this catch are not caught again by the
				// catch(Exception) that follows the WebException catch.
				try
				{
					we.LogExceptionDetails(Log);

					using (var webResponse = we.Response)
					{
						if (webResponse != null)
						{
							var httpResponse = (HttpWebResponse)webResponse;
							using (var stream = webResponse.GetResponseStream())
							{
								using (var sr = new StreamReader(stream))
								{
									var responseString = sr.ReadToEnd();

									var xResult = new XmlDocument();
									// A body that is not XML throws an XmlException here. The
									// inner catch then rethrows that instead of the WebException.
									xResult.LoadXml(responseString);
									var namespaceManager = PrepareNamespaceManager(xResult);
									var xmlFaultMessage = HandleFault(xResult, namespaceManager);
									if (!string.IsNullOrEmpty(xmlFaultMessage))
									{
										throw new SplosnaIzjema("Napaka ob prijavi: " + xmlFaultMessage, we, "VS_AuthenticateError");
									}
								}
							}
						}
					}

					throw;
				}
				catch (Exception)
				{
					// Logout() clears the @SignatureValue element and logs out FHIR if it was setup.
					try
					{
						// The same clean-up as the other failure paths: clear the certificate
						// fields before Logout so nothing of the failed login remains.
						B64EncodedClientCert = null;
						clientCertificate = null;
						Logout();
					}
					catch (Exception e)
					{
						Log.Warn("Napaka!", e);
					}

					throw;
				}
			}
			catch (Exception e)
			{
				// Reached for every failure that is not a WebException, including a bad signature,
				// a SOAP fault and InstitutionNotAuthorized.
				e.LogExceptionDetails();

				// Logout() clears the @SignatureValue element and logs out FHIR if it was setup.
				try
				{
					B64EncodedClientCert = null;
					clientCertificate = null;
					Logout();
				}
				catch (Exception ea)
				{
					Log.Warn("Napaka!", ea);
				}

				throw;
			}
		}


		/// <summary>
		/// Uses the applicationVersion set by the constructor or by the last Authenticate.
		/// </summary>
		public bool Authenticate(string b64EncodedClientCert, X509Certificate2 pkCertificate, S35VirCertifikata virCertifikata, Institucija institucija, Application application)
		{
			return Authenticate(b64EncodedClientCert, pkCertificate, virCertifikata, institucija, application, applicationVersion);
		}

		/// <summary>
		/// Returns true only when the response holds exactly one return element whose text is "2".
		/// Errors are logged and rethrown. Ping sends no client certificate, application or
		/// organisation, so no extra headers are added.
		/// </summary>
		public bool Ping()
		{
			try
			{
				string url = vsSTSUrl;

				// It seems the ping method actually is a part of the new vsAdmin API so let's remove the old picket link endpoint part in order to use the ping method
				url = Regex.Replace(url, "/PicketLinkSTS12", "/vsAdmin", RegexOptions.IgnoreCase);
				url = Regex.Replace(url, "/PicketLinkSTS", "/vsAdmin", RegexOptions.IgnoreCase);

				Log.Info(string.Format("Sending ping request to VS {0}", url));
				HttpWebRequest request = CreateAuthenticationRequest(url, null, null, 0, null);

				// Keep-alive is off, so the ping does not leave a pooled connection behind.
				request.KeepAlive = false;
				CookieContainer = new CookieContainer();
				request.CookieContainer = CookieContainer;

				var xEnvelope = CreatePingSoapEnvelope();

				using (Stream rstr = request.GetRequestStream())
				{
					xEnvelope.Save(rstr);
				}

				var xResult = new XmlDocument();

				using (var webResponse = request.GetResponse())
				{
					using (var sr = new StreamReader(webResponse.GetResponseStream()))
					{
						var responseString = sr.ReadToEnd();
						xResult.LoadXml(responseString);
					}
				}

				Log.Info("Received response from VS... ");

				var namespaceManager = PrepareNamespaceManager(xResult);
				var xmlFaultMessage = HandleFault(xResult, namespaceManager);

				if (!string.IsNullOrEmpty(xmlFaultMessage))
				{
					throw new Exception(xmlFaultMessage);
				}

				// Zero or several return elements count as a parse error.
				var xmlPingNode = xResult.SelectNodes(@"//ns2:pingResponse/return", namespaceManager);

				if (xmlPingNode.Count <= 0 || xmlPingNode.Count >= 2)
				{
					throw new Exception("Ping failed: response parse error");
				}

				return ((XmlElement)xmlPingNode[0]).InnerText == "2";
			}
			catch (Exception e)
			{
				Log.Error(e.Message);
				throw;
			}
		}

		/// <summary>
		/// Overwrites the signature value in place with a placeholder and returns the whole
		/// collection's XML. The node is changed for all later readers, which is why
		/// GetSignatureValueFromSamlToken must run first.
		/// </summary>
		private string RemoveSignatureValue(XmlNode samlTokenNode, XmlNamespaceManager xmlNamespaceManager)
		{
			var signatureValueNode = samlTokenNode.SelectSingleNode(@"wst:RequestSecurityTokenResponse/wst:RequestedSecurityToken/saml:Assertion/dsig:Signature/dsig:SignatureValue", xmlNamespaceManager);

			if (signatureValueNode == null)
			{
				Log.Error(string.Format("Could not find SAML token signature."));
				throw new SplosnaIzjema("Notranja napaka pri preverjanju podpisa varnostnega žetona.");
			}

			signatureValueNode.InnerText = "@SignatureValue"; // Replace with "@SignatureValue";

			return samlTokenNode.OuterXml;
		}

		/// <summary>
		/// The path is relative to the collection node from GetSamlTokenForEER. A missing or blank
		/// value is reported as an internal error.
		/// </summary>
		private string GetSignatureValueFromSamlToken(XmlNode samlTokenNode, XmlNamespaceManager xmlNamespaceManager)
		{
			var signatureValueNode = samlTokenNode.SelectSingleNode(@"wst:RequestSecurityTokenResponse/wst:RequestedSecurityToken/saml:Assertion/dsig:Signature/dsig:SignatureValue", xmlNamespaceManager);

			if (signatureValueNode == null || string.IsNullOrWhiteSpace(signatureValueNode.InnerText))
			{
				Log.Error(string.Format("Could not find SAML token signature."));
				throw new SplosnaIzjema("Notranja napaka pri preverjanju podpisa varnostnega žetona.");
			}

			return signatureValueNode.InnerText;
		}

		/// <summary>
		/// DateTime.TryParse uses the current culture. A value ending in Z is converted to local
		/// time, which matches the DateTime.Now comparison in IsSamlTokenValid.
		/// </summary>
		private DateTime ParseExpirationDateFromSamlToken(XmlDocument samlToken, XmlNamespaceManager xmlNamespaceManager)
		{
			XmlNode expirationTimeNode = samlToken.SelectSingleNode(@"/SOAP-ENV:Envelope/SOAP-ENV:Body/wst:RequestSecurityTokenResponseCollection/wst:RequestSecurityTokenResponse/wst:RequestedSecurityToken/saml:Assertion/saml:Conditions/@NotOnOrAfter", xmlNamespaceManager);
			if (expirationTimeNode == null)
				throw new Exception("Cannot find expiration node in the SAML token.");

			DateTime expiresDate;
			if (DateTime.TryParse(expirationTimeNode.InnerText, out expiresDate) == false)
				throw new Exception("Unable to parse expiration date in the SAML token.");

			Log.Info(string.Format("Expiration date in SAML assertion: {0}", expiresDate));

			return expiresDate;
		}

		/// <summary>
		/// Returns the cached certificate, creating it on first use. The base64 text must be
		/// present, or must be fetchable remotely; otherwise UserNotLoggedIn is thrown.
		/// </summary>
		public X509Certificate2 GetClientCertificate()
		{
			if (String.IsNullOrEmpty(B64EncodedClientCert))
			{
				if (IKConfig.Konfiguracija.OmogociOddaljenoDelo
					&& OperationsHelper.RunningRemote())
				{
					// The proxy pattern used throughout: any application other than ENarocanje
					// uses IOperations; ENarocanje below version 3 uses IOperationsENAR, and
					// version 3 and up uses IOperationsENARv3. For example, ENarocanje version 2
					// goes through IOperationsENAR.
					if (this.application != Application.ENarocanje)
					{
						IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
						B64EncodedClientCert = operationsProxy.GetClientCertificatePublicKey();
					}
					else // Managing ENAR or ENARv3
					{
						if (this.applicationVersion < 3)
						{
							IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
							B64EncodedClientCert = operationsProxy.GetClientCertificatePublicKey();
						}
						else
						{
							IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
							B64EncodedClientCert = operationsProxy.GetClientCertificatePublicKey();
						}
					}

				}

				// Still empty after a possible remote fetch means nobody is logged in.
				if (String.IsNullOrEmpty(B64EncodedClientCert))
				{
					throw new SplosnaIzjema("Za izvedbo zahtevane operacije je potrebno izvesti prijavo.",
						"UserNotLoggedIn",
						String.Empty);
				}
			}

			// Če certifikat še ni ustvarjen, ga ustvarimo.
			if (clientCertificate == null)
			{
				// Remotely the certificate is rebuilt from its public bytes; locally FindCert
				// looks it up in the store and requires a private key. The result is cached until
				// Logout clears it.
				if (IKConfig.Konfiguracija.OmogociOddaljenoDelo
					&& OperationsHelper.RunningRemote())
				{
					// If the communication is happening via .NET remoting, the certificate does not arrive here in the client application
					// so we need to recreate it from the public key which was transfered to us and since we don't send the private key,
					// we can't verify it here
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
			return CookieContainer;
		}

		/// <summary>
		/// Fetches remotely only while the field is null; Logout sets it to null again.
		/// </summary>
		public Institucija VrniInstitucijo()
		{
			if (institucija == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					institucija = operationsProxy.VrniInstitucijo();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						institucija = operationsProxy.VrniInstitucijo();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						institucija = operationsProxy.VrniInstitucijo();
					}
				}
			}

			return institucija;
		}

		/// <summary>
		/// Fetches remotely only while the field is null. After a local login that lacked the
		/// attribute it is an empty string, so no fetch happens.
		/// </summary>
		public string VrniIdBPI()
		{
			if (userIdBPI == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					userIdBPI = operationsProxy.VrniIdBPI();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						userIdBPI = operationsProxy.VrniIdBPI();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						userIdBPI = operationsProxy.VrniIdBPI();
					}
				}
			}

			return userIdBPI;
		}

		/// <summary>
		/// Same lazy remote fetch as VrniIdBPI, keyed on a null userId.
		/// </summary>
		public string VrniId()
		{
			if (userId == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					userId = operationsProxy.VrniId();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						userId = operationsProxy.VrniId();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						userId = operationsProxy.VrniId();
					}
				}
			}

			return userId;
		}

		/// <summary>
		/// Prefers the BPI identifier and falls back to the user ID when it is null or empty; both
		/// go through their own remote fetch.
		/// </summary>
		public string VrniVSId()
		{
			string vsid = VrniIdBPI();
			if (string.IsNullOrEmpty(vsid)) {
				vsid = VrniId();
			}
			return vsid;
		}

		/// <summary>
		/// Same lazy remote fetch, keyed on a null userName.
		/// </summary>
		public string VrniNaziv()
		{
			if (userName == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					userName = operationsProxy.VrniNaziv();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						userName = operationsProxy.VrniNaziv();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						userName = operationsProxy.VrniNaziv();
					}
				}
			}

			return userName;
		}

		/// <summary>
		/// Checks the nullable field, not the property, so a value already fetched or parsed is
		/// never fetched again. Until one is known the answer is false.
		/// </summary>
		public bool IsFarmacevt()
		{
			if (farmacevt == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					Farmacevt = operationsProxy.IsFarmacevt();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						Farmacevt = operationsProxy.IsFarmacevt();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						Farmacevt = operationsProxy.IsFarmacevt();
					}
				}
			}

			return Farmacevt;
		}

		/// <summary>
		/// Same scheme as IsFarmacevt for the administrator flag.
		/// </summary>
		public bool IsSestraAdministrator()
		{
			if (sestraAdministrator == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					SestraAdministrator = operationsProxy.IsSestraAdministrator();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						SestraAdministrator = operationsProxy.IsSestraAdministrator();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						SestraAdministrator = operationsProxy.IsSestraAdministrator();
					}
				}
			}

			return SestraAdministrator;
		}

		/// <summary>
		/// Returns the field itself, not a copy. Logout calls Clear on it, so a list a caller kept
		/// becomes empty after logout.
		/// </summary>
		public List<string> GetUserRoles()
		{
			if (userRoles == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					userRoles = operationsProxy.VrniVloge();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						userRoles = operationsProxy.VrniVloge();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						userRoles = operationsProxy.VrniVloge();
					}
				}
			}
			return userRoles;
		}

		/// <summary>
		/// Null falls back to WindowsStore.
		/// </summary>
		public S35VirCertifikata VrniVirCertifikata()
		{
			if (virCertifikata == null
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					virCertifikata = operationsProxy.VrniVirCertifikata();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						virCertifikata = operationsProxy.VrniVirCertifikata();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						virCertifikata = operationsProxy.VrniVirCertifikata();
					}
				}
			}

			// A remote value that is still null also falls back to WindowsStore.
			return virCertifikata ?? S35VirCertifikata.WindowsStore;
		}

		/// <summary>
		/// DateTime.MinValue is the "not known" marker that allows the remote fetch.
		/// </summary>
		public DateTime GetTokenExpirationDate()
		{
			if (tokenExpirationDate == DateTime.MinValue
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					tokenExpirationDate = operationsProxy.GetTokenExpirationDate();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						tokenExpirationDate = operationsProxy.GetTokenExpirationDate();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						tokenExpirationDate = operationsProxy.GetTokenExpirationDate();
					}
				}
			}

			return tokenExpirationDate;
		}

		/// <summary>
		/// Clears every session field, closes this session's connection group and tells
		/// subscribers. It returns true in every case where it finishes.
		/// </summary>
		public bool Logout()
		{
			// Izbrišemo varnostne podatke
			B64EncodedClientCert = null;

			// The certificate is disposed before the reference is dropped. A card certificate
			// passed to Authenticate is disposed too, since it is stored in the same field.
			DigSigHelper.DisposeCertificate(clientCertificate);
			if (clientCertificate != null)
				clientCertificate = null;

			institucija = null;
			// Set to WindowsStore rather than null, so VrniVirCertifikata does not fetch remotely
			// after logout.
			virCertifikata = S35VirCertifikata.WindowsStore;

			if (userRoles != null)
			{
				userRoles.Clear();
				userRoles = null;
			}

			userIdBPI = null;
			userId = null;
			userName = null;

			// Looks up the STS service point by the current shared URL, which has to be a valid
			// URI here.
			ServicePoint sp1 = ServicePointManager.FindServicePoint(new Uri(vsSTSUrl));
			if (sp1 != null)
			{
				// Only this session's group (named at Authenticate); without a session there is none to
				// close, and the unnamed default group belongs to other requests.
				if (ConnectionGroupName != null)
					sp1.CloseConnectionGroup(ConnectionGroupName);
				try
				{
					// Calls a non-public framework method by reflection. If it is missing,
					// GetMethod returns null and the call throws; that is caught and only logged,
					// so Logout still finishes.
					sp1.GetType().GetMethod("ReleaseAllConnectionGroups", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sp1, null);
				}
				catch (Exception e)
				{
					Log.Error("Service point ReleaseAllConnectionGroups() call failed!", e);
				}
			}

			ConnectionGroupName = null;
			CookieContainer = null;

			// The setters leave the fields non-null, so the fields are set to null afterwards to
			// mark the values unknown again.
			Farmacevt = false;
			farmacevt = null;
			SestraAdministrator = false;
			sestraAdministrator = null;

			// Subscribers get nulls for the token, the identifiers and the group so they drop the
			// session.
			if (OnAuthenticated != null)
			{
				OnAuthenticated(this.application, null, null, null, null, null, null);
			}

			return true;
		}

		/// <summary>
		/// An exact, case-sensitive match against the login organisation's roles; no roles gives
		/// false.
		/// </summary>
		public bool IsAuthorized(string permission)
		{
			// Preverimo pooblastilo v trenutnem SAML tokenu.
			var roles = GetUserRoles();
			if (roles == null)
				return false;

			return roles.Contains(permission);
		}

		/// <summary>
		/// Remotely, every call is passed to the proxy without caching. Locally it checks IDsBPI,
		/// which lists every organisation in the token, not only the login one.
		/// </summary>
		public bool HasInstitutionAuthorization(string idBPI)
		{
			// Preverimo pooblastilo v trenutnem SAML tokenu.

			if (IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				// Preberem
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					return operationsProxy.HasInstitutionAuthorization(idBPI);
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						return operationsProxy.HasInstitutionAuthorization(idBPI);
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						return operationsProxy.HasInstitutionAuthorization(idBPI);
					}
				}
			}


			return IDsBPI != null && IDsBPI.Contains(idBPI);
		}



		/// <summary>
		/// Fetches the expiry remotely in the same way as GetTokenExpirationDate before comparing.
		/// </summary>
		public bool IsSamlTokenValid(int bufferSeconds = 60)
		{
			if (tokenExpirationDate == DateTime.MinValue
				&& IKConfig.Konfiguracija.OmogociOddaljenoDelo
				&& OperationsHelper.RunningRemote())
			{
				if (this.application != Application.ENarocanje)
				{
					IOperations operationsProxy = OperationsFactory.GetOperationsProxy(this, null, null, null, null, null);
					tokenExpirationDate = operationsProxy.GetTokenExpirationDate();
				}
				else // Managing ENAR or ENARv3
				{
					if (this.applicationVersion < 3)
					{
						IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebService)null);
						tokenExpirationDate = operationsProxy.GetTokenExpirationDate();
					}
					else
					{
						IOperationsENARv3 operationsProxy = OperationsFactory.GetOperationsProxy(this, (ICOSWebServiceV3)null);
						tokenExpirationDate = operationsProxy.GetTokenExpirationDate();
					}
				}
			}

			// Example: expiry 12:00:00 with the default 60 s buffer is valid while Now <=
			// 11:59:00. A negative buffer extends validity past expiry. While the expiry is still
			// DateTime.MinValue, the token counts as not valid.
			if (tokenExpirationDate == DateTime.MinValue)
				return false;
			// With bufferSeconds 0 the token is valid up to and including the expiry instant.
			DateTime cutoff = tokenExpirationDate.AddSeconds(-bufferSeconds);

			return DateTime.Now <= cutoff;
		}

		/// <summary>
		/// Returns null for the newer service and when the service returns no announcements.
		/// Otherwise it sends the certificate bytes and the service provider address, and maps each
		/// announcement to a VSMessage with its body decoded as HTML text.
		/// </summary>
		public List<VSMessage> GetUserMessages(string b64EncodedCertPublicKey, Application application, int applicationVersion)
		{
			// NOTE: returning null if new euez config
			if (IsNewEuezVs())
				return null;

			try
			{
				// Invalid base64 throws a FormatException, which the general catch logs and
				// rethrows.
				var announcements = announcementServiceProxy.GetAnnouncements(Convert.FromBase64String(b64EncodedCertPublicKey), GetServiceProviderAddress(application, applicationVersion));

				if (announcements != null)
				{
					return announcements.Select(message => new VSMessage()
					{
						Id = message.announcementId,
						RequireSignature = message.sigRequired,
						ValidFrom = message.validFrom,
						ValidFromSpecified = message.validFromSpecified,
						ValidTo = message.validTo,
						ValidToSpecified = message.validToSpecified,
						HTML = GetHTML(message.announcement1)
					}).ToList();
				}

				return null;
			}
			catch (System.Web.Services.Protocols.SoapException e)
			{
				Log.Error("Error retrieving list of announcements for user: " + e.Message);
				// Known server messages are matched exactly, including case, and turned into
				// user-facing errors. Any other SOAP fault gets the generic message.
				if (e.Message == "User does not exist")
					throw new SplosnaIzjema("Napaka ob pridobivanju novih sporočil za uporabnika. Uporabnik s tem certifikatom ne obstaja.");
				if (e.Message == "User certificate unknown CA")
					throw new SplosnaIzjema("Napaka ob pridobivanju novih sporočil za uporabnika. Neznan izdajatelj certifikata.");
				else
					throw new SplosnaIzjema("Napaka ob pridobivanju novih sporočil za uporabnika.");
			}
			catch (Exception e)
			{
				Log.Error("Error retrieving list of announcements for user: " + e.Message);
				throw;
			}
		}

		public List<VSMessage> GetUserMessages(string b64EncodedCertPublicKey, Application application)
		{
			return GetUserMessages(b64EncodedCertPublicKey, application, applicationVersion);
		}

		/// <summary>
		/// Decodes the announcement body as UTF-8; a null array throws ArgumentNullException.
		/// </summary>
		private string GetHTML(byte[] announcement)
		{
			return Encoding.UTF8.GetString(announcement);
		}

		/// <summary>
		/// An empty signature is accepted only for a message explicitly marked not required
		/// (RequiredSpecified set and Required false); that case logs and returns without a call.
		/// </summary>
		public void SubmitSignedMessage(string b64EncodedCertPublicKey, VSMessage message)
		{
			try
			{
				if (string.IsNullOrEmpty(message.Signature))
				{
					if (message.RequiredSpecified && !message.Required)
					{
						Log.Warn("Signature for non-required message not supplied. Skipping.");
						return;
					}
					Log.Error("Empty signature supplied to user message submit method.");
					throw new Exception(string.Format("Napaka pri podpisovanju izjave (podpis je prazen)."));
				}

				// The signature text is sent as UTF-8 bytes with the message ID as a string.
				announcementServiceProxy.SubmitSignedAnnouncement(Convert.FromBase64String(b64EncodedCertPublicKey), message.Id.ToString(), Encoding.UTF8.GetBytes(message.Signature), out bool success, out bool unknownError);

				// An error is raised only when the service reports unknownError and not success;
				// every other flag combination returns normally.
				if (unknownError && !success)
					throw new SplosnaIzjema("Neznana napaka pri oddaji podpisanega dokumenta.");
			}
			catch (Exception e)
			{
				Log.Error($"Error while submitting user message signature for message {message.Id}: " + e.Message);
				throw;
			}
		}

		/// <summary>
		/// Closes the connection group that we use in announcements service calls.
		/// </summary>
		public void CloseUserMessagesConnections(string b64EncodedCertPublicKey)
		{
			// Closes only the announcement proxy's named group on its service point, then tries
			// the same reflective release as Logout, whose failure is only logged.
			var uri = new Uri(announcementServiceProxy.Url);
			ServicePoint sp1 = ServicePointManager.FindServicePoint(uri);
			if (sp1 != null)
			{
				Log.Info("Announcements URI = " + uri.AbsoluteUri);
				Log.Info("Announcements SP1 = " + sp1.GetHashCode());
				sp1.CloseConnectionGroup(announcementServiceProxy.ConnectionGroupName);
				try
				{
					sp1.GetType().GetMethod("ReleaseAllConnectionGroups", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sp1, null);
				}
				catch (Exception e)
				{
					Log.Error("Service point ReleaseAllConnectionGroups() call failed!", e);
				}
			}
		}

		/// <summary>
		/// Builds its own namespace manager, so it can be called on any response document.
		/// </summary>
		internal XmlNode GetSamlTokenForEER(XmlDocument samlToken)
		{
			var xmlNamespaceManager = PrepareNamespaceManager(samlToken);

			XmlNode assertion = samlToken.SelectSingleNode(@"/SOAP-ENV:Envelope/SOAP-ENV:Body/wst:RequestSecurityTokenResponseCollection", xmlNamespaceManager);
			if (assertion == null)
				throw new Exception("Cannot find SAML assertion in VS response.");

			return assertion;
		}

		/// <summary>
		/// Looks up the certificate by its base64 text. It throws distinct errors for an empty
		/// argument, a certificate that is not installed and a missing private key.
		/// </summary>
		private X509Certificate2 FindCert(string b64encodedString)
		{
			if (String.IsNullOrEmpty(b64encodedString))
			{
				throw new SplosnaIzjema("Za izvedbo zahtevane operacije je potrebno izvesti prijavo.");
			}

			X509Certificate2 foundCert = DigSigHelper.FindCertificate(b64encodedString);

			try
			{
				if (foundCert == null)
					throw new SplosnaIzjema("Certifikat, naveden ob prijavi, ni nameščen na sistemu.");

				if (!DigSigHelper.HasPrivateKey(foundCert, true))
					throw new SplosnaIzjema("Certifikat nima nameščenega zasebnega ključa ali zasebnega ključa ni bilo možno najti.");
			}
			catch (Exception)
			{
				// The found certificate is disposed before rethrowing, so a failed check does not
				// keep it.
				DigSigHelper.DisposeCertificate(foundCert);
				throw;
			}

			return foundCert;
		}

		/// <summary>
		/// Copies the assertion into its own document, so the parsers' XPaths that start at
		/// /saml:Assertion match its root.
		/// </summary>
		private XmlDocument ExtractSamlAssertionNode(XmlDocument xResult, XmlNamespaceManager xmlNamespaceManager)
		{
			XmlNode assertion = xResult.SelectSingleNode(@"/SOAP-ENV:Envelope/SOAP-ENV:Body/wst:RequestSecurityTokenResponseCollection/wst:RequestSecurityTokenResponse/wst:RequestedSecurityToken/saml:Assertion", xmlNamespaceManager);
			if (assertion == null)
				throw new Exception("Cannot find SAML assertion in VS response.");

			XmlDocument samlToken = new XmlDocument();
			samlToken.LoadXml(assertion.OuterXml); // Make xml independent of the soap envelope.

			return samlToken;
		}

		/// <summary>
		/// Returns the fault text, or null when there is no fault. An unqualified faultstring
		/// child, as in SOAP 1.1, is preferred. SOAP 1.2 faults have none, so the whole fault's
		/// inner text is used.
		/// </summary>
		private string HandleFault(XmlDocument xResult, XmlNamespaceManager xmlNamespaceManager)
		{

			XmlNode xFault = xResult.SelectSingleNode(@"/SOAP-ENV:Envelope/SOAP-ENV:Body/SOAP-ENV:Fault", xmlNamespaceManager);

			if (xFault != null)
			{
				// The XPath has no prefix, so it matches only a faultstring child in no namespace.
				var xmlFaultStringNode = xFault.SelectSingleNode("faultstring");
				if (xmlFaultStringNode == null)
				{
					return xFault.InnerText;
				}

				return xmlFaultStringNode.InnerText;
			}

			return null;
		}

		/// <summary>
		/// Runs on every configuration change. It reads IKConfig.Konfiguracija rather than the
		/// passed object, which only serves as the null check.
		/// </summary>
		private static void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
		{
			Log.Debug("Configuring VS...");

			if (konfiguracija != null)
			{
				// A URL set for the security scheme wins, with the EUeZ SAML URL as the fallback.
				// When both are empty the URL stays as it was, but certificates are still chosen
				// again from it below.
				var cUrlVS = !string.IsNullOrEmpty(IKConfig.Konfiguracija.UrlVarnostnaShema) ? IKConfig.Konfiguracija.UrlVarnostnaShema : IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlSaml;
				if (!string.IsNullOrEmpty(cUrlVS))
				{
					Log.Info("Setting VS URL to: " + cUrlVS);

					vsSTSUrl = cUrlVS;

					// We have the two announcements configurations for logon and onwards depending on the new EUeZ config
					SetupAnnouncementServiceUrl(konfiguracija);
				}

				// Production loads two certificates with no 2024 one, test loads all three, and
				// any other URL clears them all. Authenticate then depends on the server
				// certificate fallback.
				if (ProductionUrls.Any(s => vsSTSUrl.ToLower().Contains(s)))
				{
					vsSTSCert = new X509Certificate2(Resources.vs_cs_ezdrav_si);
					vsSTSCert2020 = new X509Certificate2(Resources.vs_cs_ezdrav_si_2020);
					vsSTSCert2024 = null;
				}
				else if (TestUrls.Any(s => vsSTSUrl.ToLower().Contains(s)))
				{
					vsSTSCert = new X509Certificate2(Resources.vs_test_cs_ezdrav_si);
					vsSTSCert2020 = new X509Certificate2(Resources.vs_test_cs_ezdrav_si_2020);
					vsSTSCert2024 = new X509Certificate2(Resources.euez_test_cs_ezdrav_si_2024);
				}
				else
				{
					vsSTSCert = null;
					vsSTSCert2020 = null;
					vsSTSCert2024 = null;
				}
			}
		}

		/// <summary>
		/// The announcement host is the first production entry found in the STS URL, else the first
		/// test entry, else the first development entry. When nothing matches, the proxy URL stays
		/// as before but is still logged.
		/// </summary>
		private static void SetupAnnouncementServiceUrl(Konfiguracija.Konfiguracija konfiguracija)
		{
			var vsEuezUrl = ProductionUrls.FirstOrDefault(s => vsSTSUrl.ToLower().Contains(s));
			var vsTestEuezUrl = TestUrls.FirstOrDefault(s => vsSTSUrl.ToLower().Contains(s));
			var vsDevelopmentEuezUrl = DevelopmentUrls.FirstOrDefault(s => vsSTSUrl.ToLower().Contains(s));

			if (vsEuezUrl != null)
			{
				announcementServiceProxy.Url = string.Format("https://{0}/VS.webservices/services/announcements", vsEuezUrl);
			}
			else if (vsTestEuezUrl != null)
			{
				announcementServiceProxy.Url = string.Format("https://{0}/VS.webservices/services/announcements", vsTestEuezUrl);
			}
			else if (vsDevelopmentEuezUrl != null)
			{
				announcementServiceProxy.Url = string.Format("https://{0}/VS.webservices/services/announcements", vsDevelopmentEuezUrl);
			}

			Log.Info("Setting VS announcement URL to: " + announcementServiceProxy.Url);
		}

		/// <summary>
		/// The vsSTSUrl parameter hides the static field for the request target only.
		/// IsSoap12Endpoint and IsNewEuezVs still read the static field.
		/// </summary>
		private HttpWebRequest CreateAuthenticationRequest(string vsSTSUrl, X509Certificate2 clientCert, Application? application, int applicationVersion, Institucija institucija)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(vsSTSUrl);
			string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

			// The SOAP 1.1 and 1.2 content types both carry the WS-Trust Issue action; only the
			// media type differs.
			if (!IsSoap12Endpoint())
			{
				request.ContentType = "text/xml;charset=utf-8;action=\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue\"";
			}
			else
			{
				request.ContentType = "application/soap+xml;charset=utf-8;action=\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue\"";
			}

			// The extra headers are only sent to the newer service. A null application (as from
			// Ping) adds no version header, and an organisation without IdBPI adds no organisation
			// header.
			if (IsNewEuezVs())
			{
				if (application != null)
				{
					var authTokenVersion = GetAuthTokenVersion((Application)application, applicationVersion);
					if (authTokenVersion != null)
						request.Headers.Add("AuthTokenVersion", authTokenVersion);
				}

				if (institucija != null && !string.IsNullOrEmpty(institucija.IdBPI))
					request.Headers.Add("X_ORG_REG_NUMBER", institucija.IdBPI);
			}

			request.Accept = "text/xml";
			request.Method = "POST";
			// The user agent is "IK/" followed by this assembly's four-part version.
			request.UserAgent = string.Format("IK/{0}", version);

			// The certificate is offered for TLS client authentication on this request.
			if (clientCert != null)
			{
				request.ClientCertificates.Add(clientCert);
			}
			return request;
		}

		/// <summary>
		/// Builds a WS-Trust Issue request. The envelope namespace follows the endpoint's SOAP
		/// version, the MessageID is a new GUID per call, and AppliesTo is the deployment address,
		/// which is empty for an unrecognised STS URL.
		/// </summary>
		private XmlDocument CreateSoapEnvelope(Application application, int applicationVersion)
		{
			XmlDocument soapEnvelopeXml = new XmlDocument();

			soapEnvelopeXml.LoadXml(
			$@"{(!IsSoap12Endpoint() ?
						@"<soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
" : @"<soap:Envelope xmlns:soap=""http://www.w3.org/2003/05/soap-envelope"">
")}  <soap:Header>
    <Action xmlns=""http://www.w3.org/2005/08/addressing"">http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue</Action>
    <MessageID xmlns=""http://www.w3.org/2005/08/addressing"">urn:uuid:{Guid.NewGuid()}</MessageID>
    <To xmlns=""http://www.w3.org/2005/08/addressing"">{vsSTSUrl}</To>
    <ReplyTo xmlns=""http://www.w3.org/2005/08/addressing"">
      <Address>http://www.w3.org/2005/08/addressing/anonymous</Address>
    </ReplyTo>
  </soap:Header>
  <soap:Body>
    <wst:RequestSecurityToken xmlns:wst=""http://docs.oasis-open.org/ws-sx/ws-trust/200512"">
      <wst:SecondaryParameters>
        <t:TokenType xmlns:t=""http://docs.oasis-open.org/ws-sx/ws-trust/200512"">http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV2.0</t:TokenType>
        <t:KeyType xmlns:t=""http://docs.oasis-open.org/ws-sx/ws-trust/200512"">http://docs.oasis-open.org/ws-sx/ws-trust/200512/PublicKey</t:KeyType>
        <t:KeySize xmlns:t=""http://docs.oasis-open.org/ws-sx/ws-trust/200512"">256</t:KeySize>
      </wst:SecondaryParameters>
      <wst:RequestType>http://docs.oasis-open.org/ws-sx/ws-trust/200512/Issue</wst:RequestType>
      <wsp:AppliesTo xmlns:wsp=""http://schemas.xmlsoap.org/ws/2004/09/policy"">
        <wsa:EndpointReference xmlns:wsa=""http://www.w3.org/2005/08/addressing"">
          <wsa:Address>{GetServiceProviderAddress(application, applicationVersion)}</wsa:Address>
        </wsa:EndpointReference>
      </wsp:AppliesTo>
      <wst:Renewing/>
    </wst:RequestSecurityToken>
  </soap:Body>
</soap:Envelope>
");

			return soapEnvelopeXml;
		}

		/// <summary>
		/// Fixed SOAP 1.1 ping request whose ping element carries the value 1.
		/// </summary>
		private XmlDocument CreatePingSoapEnvelope()
		{
			XmlDocument soapEnvelopeXml = new XmlDocument();

			soapEnvelopeXml.LoadXml(
			$@"<soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:vs=""http://vs.mju.si/"">
   <soap:Header />
   <soap:Body>
      <vs:ping>
         <value>1</value>
      </vs:ping>
   </soap:Body>
</soap:Envelope>
");
			return soapEnvelopeXml;
		}

		/// <summary>
		/// Looks up the deployment address by application, version and the environment matched from
		/// the STS URL. It returns an empty string when the URL is null or matches no list, and
		/// logs an error in that case.
		/// </summary>
		private static string GetServiceProviderAddress(Application application, int applicationVersion)
		{
			string address = string.Empty;

			// Production is checked first, then test, then development, so the first list that
			// matches decides.
			if (vsSTSUrl != null)
			{
				if (ProductionUrls.Any(s => vsSTSUrl.ToLower().Contains(s)))
				{
					address = IKConfig.Deployments[new AppEnvironment { Application = application, ApplicationVersion = applicationVersion, Environment = Model.Environment.Production }];
				}
				else if (TestUrls.Any(s => vsSTSUrl.ToLower().Contains(s)))
				{
					address = IKConfig.Deployments[new AppEnvironment { Application = application, ApplicationVersion = applicationVersion, Environment = Model.Environment.Test }];
				}
				else if (DevelopmentUrls.Any(s => vsSTSUrl.ToLower().Contains(s)))
				{
					address = IKConfig.Deployments[new AppEnvironment { Application = application, ApplicationVersion = applicationVersion, Environment = Model.Environment.Development }];
				}
			}

			if (address != string.Empty)
			{
				Log.Info("Querying VS for service: " + address);
			}
			else
			{
				Log.Error(string.Format("Unrecognized VS URL in configuration while generating VS request."));
			}

			return address;
		}

		/// <summary>
		/// Only ENarocanje and ERecepti have a configured version. Any other application, or a
		/// version that is not set, returns null, and no header is added then.
		/// </summary>
		private static string GetAuthTokenVersion(Application application, int applicationVersion)
		{
			string version = null;

			if (application == Application.ENarocanje)
			{
				version = IKConfig.Konfiguracija?.KonfiguracijaNapotnice?.SamlAvtZetonRazlicica;
			}
			else if (application == Application.ERecepti)
			{
				version = IKConfig.Konfiguracija?.KonfiguracijaRecepti?.SamlAvtZetonRazlicica;
			}

			if (!string.IsNullOrEmpty(version))
			{
				Log.Info(string.Format("Retrieved AuthTokenVersion '{0}' for application: {1}", version, application));
			}
			else
			{
				Log.Warn(string.Format("AuthTokenVersion not configured for application: {0}", application));
			}

			return version;
		} // GetAuthTokenVersion

		/// <summary>
		/// Prefixes shared by every XPath in this class. SOAP-ENV is bound to the namespace of the
		/// endpoint's SOAP version, so envelope paths match only responses of that version.
		/// </summary>
		private XmlNamespaceManager PrepareNamespaceManager(XmlDocument xmlDoc)
		{
			XmlNamespaceManager xmlNamespaceManager = new
			XmlNamespaceManager(xmlDoc.NameTable);
			if (!IsSoap12Endpoint())
			{
				xmlNamespaceManager.AddNamespace("SOAP-ENV", "http://schemas.xmlsoap.org/soap/envelope/");
			}
			else
			{
				xmlNamespaceManager.AddNamespace("SOAP-ENV", "http://www.w3.org/2003/05/soap-envelope");
			}
			xmlNamespaceManager.AddNamespace("wst", "http://docs.oasis-open.org/ws-sx/ws-trust/200512");
			xmlNamespaceManager.AddNamespace("wsu", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
			xmlNamespaceManager.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
			xmlNamespaceManager.AddNamespace("dsig", "http://www.w3.org/2000/09/xmldsig#");
			xmlNamespaceManager.AddNamespace("ns2", "http://vs.mju.si/");
			return xmlNamespaceManager;
		}

		/// <summary>
		/// Collects the roles that the token grants for institucija and sets the two role flags on
		/// the way. The attribute format version picks the attribute name, and the role format
		/// version picks how each value is split. It throws when no role belongs to institucija.
		/// </summary>
		private List<string> ParseUserRolesFromSamlAssertion(XmlDocument saml, XmlNamespaceManager namespaceManager, Institucija institucija)
		{
			if (saml == null)
			{
				throw new Exception("Empty SAML token.");
			}

			// The login organisation's IdBPI is needed to pick its roles, so a missing one fails
			// before parsing.
			if (institucija == null || string.IsNullOrEmpty(institucija.IdBPI))
			{
				throw new Exception("Login institution is null or institution BPI is empty.");
			}

			List<string> roles = new List<string>();
			// Flags are reset to unknown first, so roles from an earlier login cannot carry over.
			Farmacevt = false;
			farmacevt = null;
			SestraAdministrator = false;
			sestraAdministrator = null;

			// A missing or blank version attribute counts as "1.0"; any other unlisted value
			// throws.
			var attributesFormatVersion = GetSamlAttributesFormatVersion(saml, namespaceManager);

			XmlNodeList rolesWithBpi;
			switch (attributesFormatVersion)
			{
				case "1.0":
				case "2.0":
					rolesWithBpi = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""roleWithBPI""]/saml:AttributeValue", namespaceManager);
					break;
				case "3.0":
					rolesWithBpi = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""permissionWithRizddz""]/saml:AttributeValue", namespaceManager);
					break;
				default:
					throw new SplosnaIzjema("Napačna verzija atributov varnostnega žetona.");
			}

			// Format 1.0 or 3.0 means one organisation per value; 2.0 means one role with a list
			// of organisations.
			var bpiRoleFormatVersion = GetSamlRoleFormatVersion(saml, namespaceManager);

			switch (bpiRoleFormatVersion)
			{
				case "1.0":
				case "3.0":
					foreach (XmlNode roleWithBpi in rolesWithBpi)
					{
						// each value should have this format: <BPI1>|<VLOGA1>
						string[] roleWithBpiTokens = roleWithBpi.InnerText.Split(new char[] { '|' }, 2);

						// The Split keeps at most two parts, so "12345|ROLE_A|X" gives role
						// "ROLE_A|X". A value with no '|' has no index 1 and throws
						// IndexOutOfRangeException. The pharmacist flag is set for a matching role
						// in any organisation.
						if (roleWithBpiTokens[1] == VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString())
							Farmacevt = true;

						// Roles and the administrator flag count only for the login organisation;
						// roles of other organisations are only logged.
						if (roleWithBpiTokens[0] == institucija.IdBPI)
						{
							if (roleWithBpiTokens[1] == VSPraviceEnum.SESTRA_ADMINISTRATOR_ZDRAVSTVENE_USTANOVE.ToString())
								SestraAdministrator = true;

							roles.Add(roleWithBpiTokens[1]);
							Log.Info(string.Format("User role (for LOGIN organization {0}): {1}", institucija.IdBPI, roleWithBpiTokens[1]));
						}
						else
						{
							Log.Info(string.Format("User role (for organization {0}): {1}", roleWithBpiTokens[0], roleWithBpiTokens[1]));
						}
					}

					Log.Info("User roles count (all organizations): " + rolesWithBpi.Count);
					break;
				case "2.0":
					int numberOfRolesInAllOrgs = 0;
					foreach (XmlNode roleWithBpi in rolesWithBpi)
					{
						// Each value now has a format: <ROLE_NAME>|<id-BPI-1>|<id-BPI-2>|...
						string[] roleWithBpiTokens = roleWithBpi.InnerText.Split(new char[] { '|' });

						// Example: "ROLE_A|111|222" splits into three tokens, so the upper bound
						// is 2 and two organisations are counted. With login IdBPI 222, ROLE_A is
						// added once, at i = 2.
						if (roleWithBpiTokens[0] == VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString())
							Farmacevt = true;

						numberOfRolesInAllOrgs += roleWithBpiTokens.GetUpperBound(0);
						for (int i = 1; i <= roleWithBpiTokens.GetUpperBound(0); i++)
						{
							if (roleWithBpiTokens[i] == institucija.IdBPI)
							{
								if (roleWithBpiTokens[0] == VSPraviceEnum.SESTRA_ADMINISTRATOR_ZDRAVSTVENE_USTANOVE.ToString())
									SestraAdministrator = true;

								// Found match for institution with selected BPI
								roles.Add(roleWithBpiTokens[0]);
								Log.Info(string.Format("User role (for LOGIN organization {0}): {1}", institucija.IdBPI, roleWithBpiTokens[0]));
							}
							else
							{
								Log.Info(string.Format("User role (for organization {0}): {1}", roleWithBpiTokens[i], roleWithBpiTokens[0]));
							}
						}
					}

					Log.Info("User roles count (all organizations): " + numberOfRolesInAllOrgs);
					break;
				default:
					throw new Exception(string.Format("Unknown SAML token BPI role format version: {0}.", bpiRoleFormatVersion));
			}

			Log.Info("User roles count (login organization only): " + roles.Count);
			// No role for the login organisation gives InstitutionNotAuthorized, which
			// Authenticate turns into logout and rethrow.
			if (roles.Count == 0)
			{
				throw new SplosnaIzjema(string.Format("Za organizacijo BPI = '{0}' niste pooblaščeni.", institucija.IdBPI), "InstitutionNotAuthorized", null);
			}

			return roles;
		}

		/// <summary>
		/// Reads the VersionAttr attribute; a missing or blank value counts as "1.0".
		/// </summary>
		private string GetSamlAttributesFormatVersion(XmlDocument saml, XmlNamespaceManager namespaceManager)
		{
			var formatNode = saml.SelectSingleNode(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""VersionAttr""]/saml:AttributeValue", namespaceManager);
			if (!string.IsNullOrWhiteSpace(formatNode?.InnerText))
				return formatNode.InnerText;
			else
				return "1.0";
		}

		/// <summary>
		/// Reads the bpiRoleFormat attribute; a missing or blank value counts as "1.0".
		/// </summary>
		private string GetSamlRoleFormatVersion(XmlDocument saml, XmlNamespaceManager namespaceManager)
		{
			var formatNode = saml.SelectSingleNode(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""bpiRoleFormat""]/saml:AttributeValue", namespaceManager);
			if (!string.IsNullOrWhiteSpace(formatNode?.InnerText))
				return formatNode.InnerText;
			else
				return "1.0";
		}

		private string ParseUserBPIFromSamlAssertion(XmlDocument saml, XmlNamespaceManager namespaceManager)
		{
			if (saml == null)
			{
				throw new Exception("Empty SAML token.");
			}

			var attributesFormatVersion = GetSamlAttributesFormatVersion(saml, namespaceManager);
			XmlNodeList roles;
			switch (attributesFormatVersion)
			{
				case "1.0":
				case "2.0":
					roles = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""IdBPI""]/saml:AttributeValue", namespaceManager);
					break;
				case "3.0":
					roles = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""IdRizddz""]/saml:AttributeValue", namespaceManager);
					break;
				default:
					throw new SplosnaIzjema("Napačna verzija atributov varnostnega žetona.");
			}

			// Only the first value is used; without one the result is an empty string.
			string userIdBPI = roles.Count > 0 ? roles[0].InnerText : string.Empty;

			Log.Info("User BPI in SAML assertion: " + userIdBPI);

			return userIdBPI;
		}

		private string ParseUserIDFromSamlAssertion(XmlDocument saml, XmlNamespaceManager namespaceManager)
		{
			if (saml == null)
			{
				throw new Exception("Empty SAML token.");
			}

			var attributesFormatVersion = GetSamlAttributesFormatVersion(saml, namespaceManager);
			XmlNodeList roles;
			switch (attributesFormatVersion)
			{
				case "1.0":
				case "2.0":
					roles = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""id""]/saml:AttributeValue", namespaceManager);
					break;
				case "3.0":
					// Format 3.0 reads the attribute spelled "Id"; formats 1.0 and 2.0 read "id".
					roles = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""Id""]/saml:AttributeValue", namespaceManager);
					break;
				default:
					throw new SplosnaIzjema("Napačna verzija atributov varnostnega žetona.");
			}

			string userId = roles.Count > 0 ? roles[0].InnerText : string.Empty;

			Log.Info("User ID in SAML assertion: " + userId);

			return userId;
		}

		private string ParseUserNameFromSamlAssertion(XmlDocument saml, XmlNamespaceManager namespaceManager)
		{
			if (saml == null)
			{
				throw new Exception("Empty SAML token.");
			}

			// The "name" attribute is read the same way for every format version.
			XmlNodeList roles = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""name""]/saml:AttributeValue", namespaceManager);

			string userName = roles.Count > 0 ? roles[0].InnerText : string.Empty;

			Log.Info("User name in SAML assertion: " + userName);

			return userName;
		}

		/// <summary>
		/// Collects every distinct organisation identifier named in the role values. Empty values
		/// and the text "null" in any case are left out, and the first-seen order is kept.
		/// </summary>
		private List<string> ParseUserInstitutionsIdBPISamlAssertion(XmlDocument saml, XmlNamespaceManager namespaceManager)
		{
			List<string> idBPIs = new List<string>();
			if (saml == null)
			{
				throw new Exception("Empty SAML token.");
			}

			var attributesFormatVersion = GetSamlAttributesFormatVersion(saml, namespaceManager);

			XmlNodeList rolesWithBpi;
			switch (attributesFormatVersion)
			{
				case "1.0":
				case "2.0":
					rolesWithBpi = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""roleWithBPI""]/saml:AttributeValue", namespaceManager);
					break;
				case "3.0":
					rolesWithBpi = saml.SelectNodes(@"/saml:Assertion/saml:AttributeStatement/saml:Attribute[@Name = ""permissionWithRizddz""]/saml:AttributeValue", namespaceManager);
					break;
				default:
					throw new SplosnaIzjema("Napačna verzija atributov varnostnega žetona.");
			}

			var bpiRoleFormatVersion = GetSamlRoleFormatVersion(saml, namespaceManager);

			// Unknown role formats match no case here, so the list stays empty
			// without throwing, unlike in ParseUserRolesFromSamlAssertion.
			switch (bpiRoleFormatVersion)
			{
				case "1.0":
				case "3.0":
					foreach (XmlNode roleWithBpi in rolesWithBpi)
					{
						// each value should have this format: <BPI1>|<VLOGA1>
						string[] roleWithBpiTokens = roleWithBpi.InnerText.Split(new char[] { '|' }, 2);

						// Only the first token is used here, so a value without '|' is still read,
						// as its whole text.
						if (!string.IsNullOrEmpty(roleWithBpiTokens[0]) && !roleWithBpiTokens[0].ToLower().Equals("null") && !idBPIs.Contains(roleWithBpiTokens[0]))
						{
							idBPIs.Add(roleWithBpiTokens[0]);
						}
					}
					break;
				case "2.0":
					foreach (XmlNode roleWithBpi in rolesWithBpi)
					{
						// each value should have this format: <ROLE_NAME>|<id-BPI-1>|<id-BPI-2>|...
						string[] roleWithBpiTokens = roleWithBpi.InnerText.Split(new char[] { '|' });

						// Now taking all of them
						string[] tmp = new string[roleWithBpiTokens.Length - 1];
						// Copies every token after the role name. Example: "ROLE|111|NULL|111"
						// adds only 111, since "NULL" is skipped and the duplicate is ignored.
						Array.Copy(roleWithBpiTokens, 1, tmp, 0, tmp.Length);
						foreach (string s in tmp)
						{
							if (!string.IsNullOrEmpty(s) && !s.ToLower().Equals("null") && !idBPIs.Contains(s))
							{
								idBPIs.Add(s);
							}
						}
					}
					break;
			}

			return idBPIs;
		}

		/// <summary>
		/// Compares only the first entry of each environment list, case-insensitively, against the
		/// shared STS URL.
		/// </summary>
		internal static bool IsNewEuezVs()
		{
			return vsSTSUrl.ToLower().Contains(ProductionUrls[0]) || vsSTSUrl.ToLower().Contains(TestUrls[0]) || vsSTSUrl.ToLower().Contains(DevelopmentUrls[0]);
		}

		/// <summary>
		/// The URL is treated as SOAP 1.2 when it contains "picketlinksts12" in any case; any other
		/// URL is treated as SOAP 1.1.
		/// </summary>
		private static bool IsSoap12Endpoint()
		{
			return vsSTSUrl.ToLower().Contains("picketlinksts12");
		}
	}
}
