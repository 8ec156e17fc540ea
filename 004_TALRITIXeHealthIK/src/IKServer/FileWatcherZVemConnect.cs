/*
 * Implements IOperationsZVemConnect by exchanging files rather than calling a service directly.
 * Each public operation builds an operation object, serializes it to an XML string and hands it to
 * the one FileSystemWatcherHelper built from the settings. That helper is the only state and is
 * shared by every call. Configure only writes its request; every other operation then waits for a
 * reply file, reads it and deserializes it into its return type. A missing reply becomes an error
 * Odgovor for Odgovor-returning operations and an exception for all the others, and Login can also
 * open a URL taken from its reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Helpers;
using TALRITIX.eHealth.IK.Model.Remote;
using TALRITIX.eHealth.IK.Model.ZVemConnect;
using Application = TALRITIX.eHealth.IK.Model.Application;

namespace TALRITIX.eHealth.IK.IKServer
{
    public class FileWatcherZVemConnect : IOperationsZVemConnect
    {
        /// <summary>
        /// Created once in the constructor and used by every request; all writing of requests and
        /// reading of replies goes through it.
        /// </summary>
        private readonly FileSystemWatcherHelper fsWatcherHelper;

        public FileWatcherZVemConnect(Konfiguracija.Konfiguracija settings)
        {
            // The settings are only passed on to the helper; this class keeps no reference to them
            // itself.
            fsWatcherHelper = new FileSystemWatcherHelper(settings);
        }

        /// <summary>
        /// The value WriteRequest returns is discarded, so no reply is ever waited for or read.
        /// </summary>
        private void Request(string request)
        {
            fsWatcherHelper.WriteRequest(request);
        }

        /// <summary>
        /// Shortcut for the usual case: null overrides are passed through to Deserialize.
        /// </summary>
        private T RequestAndReply<T>(string request) where T : class
        {
            return RequestAndReply<T>(request, null);
        }

        /// <summary>
        /// Round trip for reference-type replies. The name returned by WriteRequest tells
        /// WaitForResponse which reply to wait for, and replyFilePath is read only when that wait
        /// reports true. The content is deserialized as T with the given attribute overrides. On
        /// timeout the result comes from RemoteFileTimeout, which yields a value only when T is
        /// Odgovor.
        /// </summary>
        private T RequestAndReply<T>(string request, XmlAttributeOverridesHelper serializationXmlAttributeOverrides) where T : class
        {
            var replyFileName = fsWatcherHelper.WriteRequest(request);

            string replyFilePath;
            if (fsWatcherHelper.WaitForResponse(replyFileName, out replyFilePath))
            {
                return SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(replyFilePath), serializationXmlAttributeOverrides);
            }

            // For T equal to Odgovor the cast succeeds on the object built there; for any other T
            // that method throws before the cast is reached.
            return (T)RemoteFileTimeout<T>();
        }

        private T2 RequestAndReply<T, T2>(string request) where T2 : struct where T : Reply
        {
            return RequestAndReply<T, T2>(request, null);
        }

        /// <summary>
        /// Round trip for value-type results. The reply is read as the Reply-derived wrapper T, and
        /// its Object is unboxed to T2. Unboxing needs Object to hold exactly a boxed T2: a null
        /// Object or one of another type throws, so a reply holding an int cannot become a bool.
        /// </summary>
        private T2 RequestAndReply<T, T2>(string request, XmlAttributeOverridesHelper serializationXmlAttributeOverrides) where T2 : struct where T : Reply
        {
            var replyFileName = fsWatcherHelper.WriteRequest(request);
            string replyFilePath = null;
            if (fsWatcherHelper.WaitForResponse(replyFileName, out replyFilePath))
                return (T2)SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(replyFilePath), serializationXmlAttributeOverrides).Object;

            // This overload has no error-value fallback, so a timeout reaches callers of
            // GetTokenExpirationDate, GetRefreshTokenExpirationDate and IsAuthorized as an
            // exception.
            throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");
        }

        /// <summary>
        /// Returning object lets one generic method produce a concrete Odgovor for any T; the
        /// caller casts it back.
        /// </summary>
        private static object RemoteFileTimeout<T>() where T : class
        {
            // The test is exact type equality, so even a type derived from Odgovor gets the
            // exception instead.
            if (typeof(T) == typeof(Odgovor))
            {
                // The single message with code RemoteFileTimeout lets Login, Logout, Ping and
                // PingIKServer report a failed status instead of throwing.
                return new Odgovor
                {
                    Status = S11StatusOperacije.Napaka,
                    SeznamSporocil = new []{new Sporocilo{ Sifra = "RemoteFileTimeout", Opis = "Datoteka odgovora ni bila prejeta v predvidenem času." }}
                };
            }

            // Any other T, such as Institucija from VrniInstitucijo, string from VrniId or
            // List<string> from VrniVloge, has no error form, so the timeout is thrown.
            throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");
        }

        #region IOperationsZVemConnect Members

        public void Configure(string configuration)
        {
            // The configuration string itself is the request, not wrapped in an operation object.
            Request(configuration);
        }

        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija, ZdravstveniDelavec zdravstveniDelavec)
        {
            // Institucija and ZdravstveniDelavec are serialized to XML strings first and carried
            // as string fields, so this request nests XML inside XML.
            var signOnRequestXml = SerializationHelper.Serialize(new Login
            {
                b64EncodedCertPublicKey = b64EncodedCertPublicKey,
                virCertifikata = virCertifikata.GetValue(),
                institucija = SerializationHelper.Serialize(institucija),
                zdravstveniDelavec = SerializationHelper.Serialize(zdravstveniDelavec),
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var odgovor = RequestAndReply<Odgovor>(signOnRequestXml);                        

            // Because && short-circuits, the dialog appears only after all the earlier checks
            // pass: a failed status, exactly one message, and code AddNewRole. A timeout reply
            // carries code RemoteFileTimeout, so it never prompts. The message's Opis becomes the
            // dialog text.
            if (odgovor.Status == S11StatusOperacije.Napaka && odgovor.SeznamSporocil != null && odgovor.SeznamSporocil.Length == 1 && odgovor.SeznamSporocil[0].Sifra == "AddNewRole"
                && MessageBox.Show(odgovor.SeznamSporocil[0].Opis, "Nepooblaščen dostop", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The message Id serves as the address; a null, relative or non-http(s) value is
                // ignored without notice.
                var url = odgovor.SeznamSporocil[0].Id;
                Uri uri;
                if (url != null && Uri.TryCreate(url, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp))
                {
                    // The same odgovor is returned below whether or not the address was opened or
                    // the user chose No.
                    Process.Start(uri.AbsoluteUri);
                }
            }

            return odgovor;
        }

        public Odgovor Logout()
        {
            // Like every operation object here, it carries the ZVemConnect application value and
            // applicationVersion 1; only the operation type and its extra fields differ between
            // methods.
            var request = SerializationHelper.Serialize(new Logout
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var reply = RequestAndReply<Odgovor>(request);

            return reply;
        }

        public Institucija VrniInstitucijo()
        {
            var request = SerializationHelper.Serialize(new VrniInstitucijo
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });

            // A timeout throws rather than returning null, because Institucija has no error form
            // in RemoteFileTimeout.
            return RequestAndReply<Institucija>(request);
        }

        public ZdravstveniDelavec VrniUporabnika()
        {
            var request = SerializationHelper.Serialize(new VrniUporabnika
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });

            return RequestAndReply<ZdravstveniDelavec>(request);
        }

        public string VrniIdBPI()
        {
            var request = SerializationHelper.Serialize(new VrniIdBPI
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });

            return RequestAndReply<string>(request);
        }

        public string VrniId()
        {
            var request = SerializationHelper.Serialize(new VrniId
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var reply = RequestAndReply<string>(request);

            return reply;
        }

        public string VrniNaziv()
        {
            var request = SerializationHelper.Serialize(new VrniNaziv
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var reply = RequestAndReply<string>(request);

            return reply;
        }

        public List<string> VrniVloge()
        {
            var request = SerializationHelper.Serialize(new VrniVloge
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var reply = RequestAndReply<List<string>>(request);

            return reply;
        }

        public S35VirCertifikata VrniVirCertifikata()
        {
            var request = SerializationHelper.Serialize(new VrniVirCertifikataOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var reply = RequestAndReply<string>(request);

            // The reply string is converted by the ToEnum extension, which is also given
            // S35VirCertifikata.WindowsStore.
            return reply.ToEnum(S35VirCertifikata.WindowsStore);
        }

        public string GetClientCertificatePublicKey()
        {
            var request = SerializationHelper.Serialize(new GetClientCertificatePublicKey
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var reply = RequestAndReply<string>(request);

            return reply;
        }

        public DateTime GetTokenExpirationDate()
        {
            var request = SerializationHelper.Serialize(new GetTokenExpirationDate
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            // DateTime is a struct, so the class overload cannot be used; the value comes through
            // the Reply wrapper's Object.
            var reply = RequestAndReply<Reply, DateTime>(request);

            return reply;
        }

        public DateTime GetRefreshTokenExpirationDate()
        {
            var request = SerializationHelper.Serialize(new GetRefreshTokenExpirationDate
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });
            var reply = RequestAndReply<Reply, DateTime>(request);

            return reply;
        }

        public bool IsAuthorized(string permission)
        {
            var request = SerializationHelper.Serialize(new IsAuthorized
            {
                permission = permission,
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });

            // The permission name is sent with the request, and the answer is the bool unboxed
            // from the reply.
            return RequestAndReply<Reply, bool>(request);
        }        

        public VrniStatusPrijaveJwtZetonOdgovor ZagotoviJwtZeton(int varnostnaRezervaSekunde)
        {
            // varnostnaRezervaSekunde is sent unchanged as bufferSeconds. The reply type is not
            // Odgovor, so a timeout throws.
            var request = SerializationHelper.Serialize(new ZagotoviJwtZetonOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1,
                bufferSeconds = varnostnaRezervaSekunde
            });

            return RequestAndReply<VrniStatusPrijaveJwtZetonOdgovor>(request);
        }

        public Odgovor Ping()
        {
            var request = SerializationHelper.Serialize(new ping
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });

            var reply = RequestAndReply<Odgovor>(request);
            return reply;
        }

        /// <summary>
        /// Same shape as Ping but with the pingIKServer operation; it also returns an error Odgovor
        /// on timeout.
        /// </summary>
        public Odgovor PingIKServer()
        {
            var request = SerializationHelper.Serialize(new pingIKServer
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1
            });

            var reply = RequestAndReply<Odgovor>(request);
            return reply;
        }

        public ZVemConnectVrniPotrjenOkzOdgovor VrniPotrjenOkz(string pacientZzzsId)
        {
            var request = SerializationHelper.Serialize(new VrniPotrjenOkzOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1,
                pacientZzzsId = pacientZzzsId
            });

            var reply = RequestAndReply<ZVemConnectVrniPotrjenOkzOdgovor>(request);
            return reply;
        }

        public ZVemConnectKontaktniPodatkiOdgovor VrniVseKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta, S71ZVemConnectKontaktniPodatkiStatus kontaktniPodatkiStatus)
        {
            // Both filters are sent in their GetValue form alongside the patient id.
            var request = SerializationHelper.Serialize(new VrniVseKontaktnePodatkeOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1,
                pacientZzzsId = pacientZzzsId,
                kontaktniPodatkiVrsta = kontaktniPodatkiVrsta.GetValue(),
                kontaktniPodatkiStatus = kontaktniPodatkiStatus.GetValue()
            });

            var reply = RequestAndReply<ZVemConnectKontaktniPodatkiOdgovor>(request);
            return reply;
        }

        public ZVemConnectKontaktniPodatkiOdgovor VrniAktivneKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta)
        {
            // This request sends only the kind filter, not a status.
            var request = SerializationHelper.Serialize(new VrniAktivneKontaktnePodatkeOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1,
                pacientZzzsId = pacientZzzsId,
                kontaktniPodatkiVrsta = kontaktniPodatkiVrsta.GetValue()
            });

            var reply = RequestAndReply<ZVemConnectKontaktniPodatkiOdgovor>(request);
            return reply;
        }

        public ZVemConnectKontaktniPodatkiOdgovor DodajKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaDodajanje kontaktnaTockaDodajanje)
        {
            // The contact point is serialized to XML and carried in a string field, as in the two
            // methods below.
            var request = SerializationHelper.Serialize(new DodajKontaktnoTockoZaPacientaOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1,
                pacientZzzsId = pacientZzzsId,
                kontaktnaTockaDodajanjeXml = SerializationHelper.Serialize(kontaktnaTockaDodajanje)
            });

            var reply = RequestAndReply<ZVemConnectKontaktniPodatkiOdgovor>(request);
            return reply;
        }

        public ZVemConnectKontaktniPodatkiOdgovor SpremeniKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaUrejanje kontaktnaTockaUrejanje)
        {
            var request = SerializationHelper.Serialize(new SpremeniKontaktnoTockoZaPacientaOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1,
                pacientZzzsId = pacientZzzsId,
                kontaktnaTockaUrejanjeXml = SerializationHelper.Serialize(kontaktnaTockaUrejanje)
            });

            var reply = RequestAndReply<ZVemConnectKontaktniPodatkiOdgovor>(request);
            return reply;
        }

        public ZVemConnectKontaktniPodatkiOdgovor BlokirajAliIzbrisiKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaBlokiranjeBrisanje kontaktnaTockaBlokiranjeBrisanje)
        {
            var request = SerializationHelper.Serialize(new BlokirajAliIzbrisiKontaktnoTockoZaPacientaOperation
            {
                application = Application.ZVemConnect.GetValue(),
                applicationVersion = 1,
                pacientZzzsId = pacientZzzsId,
                kontaktnaTockaBlokiranjeBrisanjeXml = SerializationHelper.Serialize(kontaktnaTockaBlokiranjeBrisanje)
            });

            var reply = RequestAndReply<ZVemConnectKontaktniPodatkiOdgovor>(request);
            return reply;
        }
        
        #endregion
    }
}
