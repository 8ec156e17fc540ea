/*
 * Implements IOperations by writing each call as a serialized request through a
 * FileSystemWatcherHelper and, where an answer is needed, waiting for a response file and
 * deserializing it. Most methods follow the same three steps: build a remote operation object
 * (often tagged with the ERecepti application value), serialize it, and pass it to a
 * RequestAndReply helper. Reference results go through the one-type helper, which on timeout
 * returns an error Odgovor when the result type is Odgovor and throws for any other type. Value
 * results (bool, DateTime) go through the two-type helper, which unboxes a Reply's Object and
 * always throws on timeout. Configure and SetReturnSignature only write a request, and the SiNCP
 * methods throw NotImplementedException.
 */
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
using TALRITIX.eHealth.IK.Model.Remote;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Konfiguracija;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Model.Recepti;
using Application = TALRITIX.eHealth.IK.Model.Application;

namespace TALRITIX.eHealth.IK.IKServer
{
    public class FileWatcher : IOperations
    {
        /// <summary>
        /// The single channel for every request and response. It is set once in the constructor and
        /// shared by all calls, so the folders and timing it uses come only from the settings given
        /// at construction.
        /// </summary>
        private readonly FileSystemWatcherHelper fsWatcherHelper;

        public FileWatcher(Konfiguracija.Konfiguracija settings)
        {
            // The settings are handed to the helper and not kept anywhere else in this class, so
            // changing them later means building a new FileWatcher.
            this.fsWatcherHelper = new FileSystemWatcherHelper(settings);
        }

        /// <summary>
        /// Sends the certificate public key, the certificate source as its enum value and the
        /// institution, then returns the server reply whatever the user answers in the dialog
        /// below.
        /// </summary>
        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
        {
            var remote = new Login
            {
                b64EncodedCertPublicKey = b64EncodedCertPublicKey,
                virCertifikata = virCertifikata.GetValue(),
                institucija = SerializationHelper.Serialize(institucija),
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            // On timeout this returns the error Odgovor with code RemoteFileTimeout instead of
            // throwing, so the AddNewRole check below does not match and that error is returned to
            // the caller.
            var response = RequestAndReply<Odgovor>(request);

            // If response is an error & the error is AddNewRole (rights on e-zdravje user are missing)
            if (response.Status == S11StatusOperacije.Napaka
                && response.SeznamSporocil != null && response.SeznamSporocil.Length == 1
                && response.SeznamSporocil[0].Sifra == "AddNewRole"
                // Show the link to get right on e-zdravje
                && MessageBox.Show(response.SeznamSporocil[0].Opis, "Nepooblaščen dostop", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // For AddNewRole the message's Id field carries the address to open, not an
                // identifier.
                var url = response.SeznamSporocil[0].Id;

                Uri uri;
                // Only absolute http or https addresses are opened. A null, relative or
                // other-scheme value is skipped silently and the response is still returned
                // unchanged.
                if (url != null && Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(url);
                }
            }
            return response;
        }

        /// <summary>
        /// Same request and reply pattern as Login. A timeout yields the RemoteFileTimeout error
        /// Odgovor rather than an exception.
        /// </summary>
        public Odgovor Logout()
        {
            var remote = new Logout
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Odgovor>(request);

            return response;
        }

        /// <summary>
        /// The configuration string is written as it is, without wrapping it in a remote object or
        /// serializing it again. No reply is awaited, so the call returns once the helper has
        /// written the request.
        /// </summary>
        public void Configure(string configuration)
        {
            Request(configuration);
        }

        /// <summary>
        /// Because the result type is Institucija and not Odgovor, a missing response file makes
        /// RemoteFileTimeout throw instead of returning a value.
        /// </summary>
        public Institucija VrniInstitucijo()
        {
            var remote = new VrniInstitucijo
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Institucija>(request);

            return response;
        }

        /// <summary>
        /// Returns the raw string from the response file. A timeout throws, as for every
        /// non-Odgovor reference result.
        /// </summary>
        public string VrniIdBPI()
        {
            var remote = new VrniIdBPI
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        public string VrniId()
        {
            var remote = new VrniId
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        public string VrniNaziv()
        {
            var remote = new VrniNaziv
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// bool is a value type, so the reply is read as a Reply and its Object is unboxed to bool.
        /// A timeout throws, and a null Object cannot be unboxed either.
        /// </summary>
        public Boolean IsFarmacevt()
        {
            var remote = new IsFarmacevt
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Reply, Boolean>(request);

            return response;
        }

        /// <summary>
        /// Same Reply unboxing as IsFarmacevt. The boolean has to be stored in Object as a boxed
        /// bool for the cast to succeed.
        /// </summary>
        public Boolean IsSestraAdministrator()
        {
            var remote = new IsSestraAdministrator
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Reply, Boolean>(request);

            return response;
        }

        /// <summary>
        /// The list is deserialized straight from the response file. A timeout throws instead of
        /// returning an empty list.
        /// </summary>
        public List<string> VrniVloge()
        {
            var remote = new VrniVloge
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<List<string>>(request);

            return response;
        }
        /// <summary>
        /// The reply carries the source as a string, not the enum. EnumHelper.ToEnum maps it back,
        /// with WindowsStore passed as the second argument.
        /// </summary>
        public S35VirCertifikata VrniVirCertifikata()
        {
            var remote = new VrniVirCertifikataOperation
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            var result = EnumHelper.ToEnum<S35VirCertifikata>(response, S35VirCertifikata.WindowsStore);

            return result;
        }
        /// <summary>
        /// Returns the key text exactly as the response file gives it, with no conversion on this
        /// side.
        /// </summary>
        public String GetClientCertificatePublicKey()
        {
            var remote = new GetClientCertificatePublicKey
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// Unlike the session calls, this request sets no application value. The caller's request
        /// string is passed through unchanged inside the wrapper.
        /// </summary>
        public CDAWrapper preparePrescriptionOperation(string preparePrescriptionRequest)
        {
            var remote = new preparePrescriptionOperation
            {
                preparePrescriptionRequest = preparePrescriptionRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<CDAWrapper>(request);

            return response;
        }

        /// <summary>
        /// Same shape as preparePrescriptionOperation. A timeout throws because CDAWrapper is not
        /// Odgovor.
        /// </summary>
        public CDAWrapper prepareDispenseOperation(string prepareDispenseRequest)
        {
            var remote = new prepareDispenseOperation
            {
                prepareDispenseRequest = prepareDispenseRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<CDAWrapper>(request);

            return response;
        }

        /// <summary>
        /// The parameter object is serialized into a string field and then serialized again as part
        /// of the wrapper, so the signed-document data is nested serialized text.
        /// </summary>
        public string prescribeWithSignatureOperation(DocWithSignatureParamsType prescribeWithSignatureRequest)
        {
            var remote = new prescribeWithSignatureOperation
            {
                prescribeWithSignatureRequest = SerializationHelper.Serialize(prescribeWithSignatureRequest)
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// Same double serialization as prescribeWithSignatureOperation, only with the dispense
        /// wrapper type.
        /// </summary>
        public string dispenseWithSignatureOperation(DocWithSignatureParamsType dispenseWithSignatureRequest)
        {
            var remote = new dispenseWithSignatureOperation
            {
                dispenseWithSignatureRequest = SerializationHelper.Serialize(dispenseWithSignatureRequest)
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// The query text is forwarded untouched and the reply is returned as a raw string. A
        /// timeout throws.
        /// </summary>
        public string customQuery(string queryRequest)
        {
            var remote = new customQuery
            {
                queryRequest = queryRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// Identical to customQuery apart from the remote operation type that is written.
        /// </summary>
        public string customQueryExtended(string queryRequest)
        {
            var remote = new customQueryExtended
            {
                queryRequest = queryRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// One of five query methods that differ only in the remote type. Each returns a
        /// deserialized PrescriptionInfo and throws on timeout.
        /// </summary>
        public QueryService.PrescriptionInfo queryDispenseById(string queryRequest)
        {
            var remote = new queryDispenseById
            {
                queryRequest = queryRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<QueryService.PrescriptionInfo>(request);

            return response;
        }

        public QueryService.PrescriptionInfo queryDispenseByItemId(string queryRequest)
        {
            var remote = new queryDispenseByItemId
            {
                queryRequest = queryRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<QueryService.PrescriptionInfo>(request);

            return response;
        }

        public QueryService.PrescriptionInfo queryPrescriptionByGeneratedId(string queryRequest)
        {
            var remote = new queryPrescriptionByGeneratedId
            {
                queryRequest = queryRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<QueryService.PrescriptionInfo>(request);

            return response;
        }

        public QueryService.PrescriptionInfo queryPrescriptionById(string queryRequest)
        {
            var remote = new queryPrescriptionById
            {
                queryRequest = queryRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<QueryService.PrescriptionInfo>(request);

            return response;
        }

        public QueryService.PrescriptionInfo queryPrescriptionByItemId(string queryRequest)
        {
            var remote = new queryPrescriptionByItemId
            {
                queryRequest = queryRequest
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<QueryService.PrescriptionInfo>(request);

            return response;
        }

        /// <summary>
        /// The reply type is Odgovor, so an unanswered request comes back as the RemoteFileTimeout
        /// error object instead of throwing. That lets a caller check reachability without catching
        /// exceptions.
        /// </summary>
        public Odgovor pingIKServer()
        {
            var remote = new pingIKServer
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Odgovor>(request);

            return response;
        }

        /// <summary>
        /// Unlike pingIKServer this returns a string, so a missing reply throws.
        /// </summary>
        public string ping()
        {
            var remote = new ping
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }


        /// <summary>
        /// Sends only the package. The certificate and source fields stay unset, unlike in the
        /// three-argument overload.
        /// </summary>
        public PodpisOdgovor PodpisPaketaReceptov(string paketReceptov)
        {
            var remote = new PodpisPaketaReceptov
            {
                paketReceptov = paketReceptov
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PodpisOdgovor>(request);

            return response;
        }

        /// <summary>
        /// The certificate is sent as Base64 of its RawData bytes, and the source as its enum
        /// value. For example, a null certificate with a set source sends a null key and only the
        /// source value.
        /// </summary>
        public PodpisOdgovor PodpisPaketaReceptov(string paketReceptov, X509Certificate2 digitalnoPotrdilo, S35VirCertifikata? virCertifikata)
        {
            var remote = new PodpisPaketaReceptov
            {
                paketReceptov = paketReceptov,
                b64JavniKljucCertifikata = digitalnoPotrdilo == null ? null : Convert.ToBase64String(digitalnoPotrdilo.RawData),
                virCertifikata = virCertifikata == null ? null : virCertifikata.Value.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PodpisOdgovor>(request);

            return response;            
        }

        /// <summary>
        /// Same request shape as the one-argument PodpisPaketaReceptov, only under the revocation
        /// operation type.
        /// </summary>
        public PodpisOdgovor PodpisRazveljavitvePaketaReceptov(string paketReceptov)
        {
            var remote = new PodpisRazveljavitvePaketaReceptov
            {
                paketReceptov = paketReceptov
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PodpisOdgovor>(request);

            return response;
        }

        /// <summary>
        /// Same request shape as the one-argument PodpisPaketaReceptov, only under the rejection
        /// operation type.
        /// </summary>
        public PodpisOdgovor PodpisZavrnitvePaketaReceptov(string paketReceptov)
        {
            var remote = new PodpisZavrnitvePaketaReceptov
            {
                paketReceptov = paketReceptov
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PodpisOdgovor>(request);

            return response;
        }

        /// <summary>
        /// The method name differs from the remote type it builds
        /// (cancelPrescriptionWithSignatureOperation). The argument is serialized twice, as in
        /// prescribeWithSignatureOperation.
        /// </summary>
        public string cancelPrescriptionOperation(DocWithSignatureParamsType cancelPrescriptionWithSignatureRequest)
        {
            var remote = new cancelPrescriptionWithSignatureOperation
            {
                cancelPrescriptionWithSignatureRequest = SerializationHelper.Serialize(cancelPrescriptionWithSignatureRequest)
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// Builds rejectPrescriptionWithSignatureOperation with the same double serialization of
        /// the parameter object.
        /// </summary>
        public string rejectPrescriptionOperation(DocWithSignatureParamsType rejectPrescriptionWithSignatureRequest)
        {
            var remote = new rejectPrescriptionWithSignatureOperation
            {
                rejectPrescriptionWithSignatureRequest = SerializationHelper.Serialize(rejectPrescriptionWithSignatureRequest)
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }

        /// <summary>
        /// Sends the dispense text for signing and returns the PodpisOdgovor reply. A timeout
        /// throws because the type is not Odgovor.
        /// </summary>
        public PodpisOdgovor PodpisIzdajeZdravila(string izdajaZdravila)
        {
            var remote = new PodpisIzdajeZdravila
            {
                izdajaZdravila = izdajaZdravila
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PodpisOdgovor>(request);

            return response;
        }

        /// <summary>
        /// Same as PodpisIzdajeZdravila but under the revocation operation type.
        /// </summary>
        public PodpisOdgovor PodpisRazveljavitveIzdajeZdravila(string izdajaZdravila)
        {
            var remote = new PodpisRazveljavitveIzdajeZdravila
            {
                izdajaZdravila = izdajaZdravila
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PodpisOdgovor>(request);

            return response;
        }

        /// <summary>
        /// Builds cancelDispenseWithSignatureOperation, nesting the serialized parameter object
        /// inside the wrapper.
        /// </summary>
        public string cancelDispenseOperation(DocWithSignatureParamsType cancelDispenseWithSignatureRequest)
        {
            var remote = new cancelDispenseWithSignatureOperation
            {
                cancelDispenseWithSignatureRequest = SerializationHelper.Serialize(cancelDispenseWithSignatureRequest)
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<string>(request);

            return response;
        }



        /// <summary>
        /// Writes the flag without waiting for confirmation, so the caller cannot tell from this
        /// call whether the other side applied it.
        /// </summary>
        public void SetReturnSignature(bool vrniPodpis)
        {
            var remote = new SetReturnSignature
            {
                vrniPodpis = vrniPodpis
            };
            
            var request = SerializationHelper.Serialize(remote);
            Request(request);
        }

        /// <summary>
        /// DateTime is a value type, so the reply's Object must hold a boxed DateTime. A timeout
        /// throws.
        /// </summary>
        public DateTime GetTokenExpirationDate()
        {
            var remote = new GetTokenExpirationDate
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Reply, DateTime>(request);

            return response;
        }

        /// <summary>
        /// The BPI identifier travels with the application value, and the answer is unboxed from
        /// Reply.Object as bool.
        /// </summary>
        public Boolean HasInstitutionAuthorization(string idBPI)
        {
            var remote = new HasInstitutionAuthorization
            {
                idBPI = idBPI,
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Reply, Boolean>(request);

            return response;
        }

        /// <summary>
        /// The permission string is sent as given, with no check here. The result is unboxed like
        /// the other bool calls.
        /// </summary>
        public Boolean IsAuthorized(String permission)
        {
            var remote = new IsAuthorized
            {
                permission = permission,
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Reply, Boolean>(request);

            return response;
        }

        /// <summary>
        /// Returns the deserialized login status. A timeout throws because the type is not Odgovor.
        /// </summary>
        public VrniStatusPrijaveOdgovor VrniStatusPrijave()
        {
            var remote = new VrniStatusPrijaveOperation
            {
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<VrniStatusPrijaveOdgovor>(request);

            return response;
        }

        /// <summary>
        /// The seconds value is sent under the field name bufferSeconds.
        /// </summary>
        public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
        {
            var remote = new ZagotoviSamlZetonOperation
            {
                bufferSeconds = varnostnaRezervaSekunde,
                application = Application.ERecepti.GetValue()
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<VrniStatusPrijaveSamlZetonOdgovor>(request);

            return response;
        }

        /// <summary>
        /// Copies the doctor's fields into a ZdravstveniDelavecRemote with IsZdravnik true and the
        /// doctor type as its enum value. A null doctor sends a null sender, but the message is
        /// still written.
        /// </summary>
        public Odgovor NovoSporociloZdravnika(string idPredpisa, string sporocilo, Zdravnik zdravnik)
        {
            var remote = new NovoSporociloZdravnika
            {
                idPredpisa = idPredpisa,
                sporocilo = sporocilo,
                posiljatelj = zdravnik == null ? null : new ZdravstveniDelavecRemote
                {
                    IsZdravnik = true,
                    Email = zdravnik.Email,
                    IdBPI = zdravnik.IdBPI,
                    Ime = zdravnik.Ime,
                    Predpona = zdravnik.Predpona,
                    Priimek = zdravnik.Priimek,
                    Pripona = zdravnik.Pripona,
                    Telefon = zdravnik.Telefon,
                    VrstaZdravnika = zdravnik.VrstaZdravnika.GetValue()
                }
            };
            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Odgovor>(request);

            return response;
        }

        /// <summary>
        /// Same mapping as for a doctor, but with IsZdravnik false and VrstaZdravnika null, since a
        /// pharmacist has no doctor type.
        /// </summary>
        public Odgovor NovoSporociloFarmacevta(string idPredpisa, string sporocilo, Farmacevt farmacevt)
        {
            var remote = new NovoSporociloFarmacevta
            {
                idPredpisa = idPredpisa,
                sporocilo = sporocilo,
                posiljatelj = farmacevt == null ? null : new ZdravstveniDelavecRemote
                {
                    IsZdravnik = false,
                    Email = farmacevt.Email,
                    IdBPI = farmacevt.IdBPI,
                    Ime = farmacevt.Ime,
                    Predpona = farmacevt.Predpona,
                    Priimek = farmacevt.Priimek,
                    Pripona = farmacevt.Pripona,
                    Telefon = farmacevt.Telefon,
                    VrstaZdravnika = null,
                }
            };
            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Odgovor>(request);

            return response;
            
        }

        /// <summary>
        /// Every argument is copied unchanged. datumOd and datumDo are always sent, with
        /// datumIzbran travelling alongside them as a separate flag.
        /// </summary>
        public IsciSporocilaOdgovor IsciSporocila(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI, DateTime datumOd, DateTime datumDo, bool datumIzbran, int tipKonzultacije)
        {
            var remote = new IsciSporocila
            {
                idPredpisa = idPredpisa,
                idPacienta = idPacienta,
                poizvedovalecBPI = poizvedovalecBPI,
                poizvedovalecInstitucijaBPI = poizvedovalecInstitucijaBPI,
                datumOd = datumOd,
                datumDo = datumDo,
                datumIzbran = datumIzbran,
                tipKonzultacije = tipKonzultacije
            };
            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<IsciSporocilaOdgovor>(request);

            return response;
        }

        /// <summary>
        /// The querier is mapped with IsZdravnik set to true and VrstaZdravnika left unset. A null
        /// querier sends null.
        /// </summary>
        public IsciSistemskaSporocilaOdgovor IsciSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec)
        {
            var remote = new IsciSistemskaSporocila
            {
                idPredpisa = idPredpisa,
                poizvedovalec = poizvedovalec == null ? null : new ZdravstveniDelavecRemote
                {
                    IsZdravnik = true,
                    Email = poizvedovalec.Email,
                    IdBPI = poizvedovalec.IdBPI,
                    Ime = poizvedovalec.Ime,
                    Predpona = poizvedovalec.Predpona,
                    Priimek = poizvedovalec.Priimek,
                    Pripona = poizvedovalec.Pripona,
                    Telefon = poizvedovalec.Telefon
                }
            };
            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<IsciSistemskaSporocilaOdgovor>(request);

            return response;
        }

        /// <summary>
        /// Uses the same querier mapping as IsciSistemskaSporocila. The reply is Odgovor, so a
        /// timeout returns the error object.
        /// </summary>
        public Odgovor PreberiSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec)
        {
            var remote = new PreberiSistemskaSporocila
            {
                idPredpisa = idPredpisa,
                poizvedovalec = poizvedovalec == null ? null : new ZdravstveniDelavecRemote
                {
                    IsZdravnik = true,
                    Email = poizvedovalec.Email,
                    IdBPI = poizvedovalec.IdBPI,
                    Ime = poizvedovalec.Ime,
                    Predpona = poizvedovalec.Predpona,
                    Priimek = poizvedovalec.Priimek,
                    Pripona = poizvedovalec.Pripona,
                    Telefon = poizvedovalec.Telefon
                }
            };
            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<Odgovor>(request);

            return response;
        }

        /// <summary>
        /// Sends only the patient identifier. A timeout throws.
        /// </summary>
        public PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaPacienta(string pacientZzzsId)
        {
            var remote = new PregledRevizijskeSlediZaPacientaOperation
            {
                pacientZzzsId = pacientZzzsId
            };
            
            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PregledRevizijskeSlediOdgovor>(request);

            return response;
        }

        /// <summary>
        /// Each NullableDateTime is serialized to its own string before being placed in the
        /// request, which is then serialized as a whole.
        /// </summary>
        public PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaBpi(string pacientZzzsId, string institucijaBpi, string izvajalecBpi, NullableDateTime datumOd, NullableDateTime datumDo)
        {
            var remote = new PregledRevizijskeSlediZaBpiOperation
            {
                pacientZzzsId = pacientZzzsId,
                institucijaBpi = institucijaBpi,
                izvajalecBpi = izvajalecBpi,
                datumOd = SerializationHelper.Serialize(datumOd),
                datumDo = SerializationHelper.Serialize(datumDo)
            };

            var request = SerializationHelper.Serialize(remote);
            var response = RequestAndReply<PregledRevizijskeSlediOdgovor>(request);
            return response;
        }

        #region SiNCP

        /// <summary>
        /// Every SiNCP method here throws NotImplementedException with the same message whatever
        /// its arguments, before any request is written.
        /// </summary>
        public Odgovor SincpEcho(string ping)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }

        public Odgovor SincpHello(string name)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }

        public PridobiFilterZaIskanjePacientaOdgovor SincpGetSearchMaskPatient(S91SiNCPCountry drzava)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }

        public IdentifikacijaPacientaOdgovor SincpPatientSearch(S91SiNCPCountry drzava, SiNCPPatient pacient)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }

        public PridobiSeznamReceptovOdgovor SincpEPrescriptionsSearch(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }

        public PridobiDokumentZaReceptOdgovor SincpGetEPrescriptionDocument(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki, SiNCPDocumentHandle dokumentIdentifikacija)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }

        public OddajIzdajoZdravilaOdgovor SincpSubmitEDispensation(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensation izdajaZdravila)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }

        public RazveljaviIzdajoZdravilaOdgovor SincpDiscardEDispensation(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensationDiscard razveljavitevIzdajeZdravila)
        {
            throw new NotImplementedException("IKServer SiNCP metode še niso na voljo!");
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The request path returned by WriteRequest is discarded, because nothing waits for a
        /// response.
        /// </summary>
        private void Request(string request)
        {
            fsWatcherHelper.WriteRequest(request);
        }

        /// <summary>
        /// WriteRequest returns the path of the written request, and WaitForResponse uses it to
        /// report the path of the matching reply file. That file's text is deserialized to T.
        /// </summary>
        private T RequestAndReply<T>(string request) where T : class
        {
            var destPath = fsWatcherHelper.WriteRequest(request);

            string srcPath;

            if (fsWatcherHelper.WaitForResponse(destPath, out srcPath))
            {
                return SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(srcPath));
            }

            // The cast only runs for Odgovor, since RemoteFileTimeout throws for every other T
            // before returning.
            return (T)RemoteFileTimeout<T>();
        }

        /// <summary>
        /// T2 is unboxed from Reply.Object, so the boxed type must match exactly. For example, a
        /// boxed bool cast to bool works, while a boxed int cast to long throws
        /// InvalidCastException.
        /// </summary>
        private T2 RequestAndReply<T, T2>(string request) where T : Reply where T2 : struct
        {
            var destPath = fsWatcherHelper.WriteRequest(request);

            string srcPath = null;

            if (fsWatcherHelper.WaitForResponse(destPath, out srcPath))
            {
                var pre = SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(srcPath));
                return (T2) pre.Object;
            }

            // A value type has no error object to return, so a timeout always ends in an exception
            // here.
            throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");
        }

        /// <summary>
        /// Returns object so that one method can serve any T. For example, with T Odgovor it gives
        /// Status Napaka and one Sporocilo with code RemoteFileTimeout, while with T string it
        /// throws.
        /// </summary>
        private static Object RemoteFileTimeout<T>() where T : class
        {
            if (typeof(T) == typeof(Odgovor))
            {
                return new Odgovor
                {
                    Status = S11StatusOperacije.Napaka,
                    SeznamSporocil = new[]
                        {
                            new Sporocilo
                                {
                                    // The fixed code RemoteFileTimeout lets callers tell a missing
                                    // reply apart from errors returned by the server.
                                    Sifra = "RemoteFileTimeout", Opis = "Datoteka odgovora ni bila prejeta v predvidenem času."
                                }
                        }
                };
            }

            throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");
        }
        #endregion


    }
}
