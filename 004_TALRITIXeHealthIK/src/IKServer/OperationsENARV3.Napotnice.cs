/*
 * Sends referral operations (cancel, change validity, change urgency, list changes, timeline,
 * fetch document, fetch PDF) to the central repository through cosServiceAdapterV3 and maps the
 * replies into this library's response types. Each public method passes three delegates to
 * Execution.ExecuteAndHandleErrors. The first builds a request, mostly from the configured API
 * key, the institution BPI from varnostnaShema and the caller's identifiers, serializes it and
 * calls the adapter. The second receives that result and the response object, deserializes the
 * reply, throws ENarocanjeV3Izjema unless the status is Success, and copies fields across. The
 * third is SecurityPrecondition(60).
 */
using System;
using log4net;
using System.ServiceModel;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Documents.Readers.eNarocanje;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Konfiguracija;
using static TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.External.Messages.V3;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Services;

namespace TALRITIX.eHealth.IK.IKServer
{
    public partial class OperationsENARV3 : IOperationsENARv3
    {
        #region Razveljavitev Napotnega dokumenta

        /// <summary>
        /// Metoda preko Centralnega Repozitorija (COS) omogoči oddajo zahteve o razveljavitvi napotnega dokumenta.
        /// </summary>
        /// <param name="id">Identifikator napotnega dokumenta.</param>
        /// <param name="razveljavitelj">Razveljavitelj napotnega dokumenta.</param>
        /// <param name="razlogSifra">Šifra razloga za razveljavitev.</param>
        /// <param name="razlogOpis">Opis razloga za preklic.</param>
        /// <param name="napotniDokumentXml">Napotni dokument XML</param>
        /// <param name="napotniDokumentTip">Tip napotnega dokumenta</param>
        public OddajaNapotnegaDokumentaV3Odgovor OddajRazveljavitevNapotnegaDokumenta(string id, string razveljavitelj, S36RazlogRazveljavitveNapotnice razlogSifra, string razlogOpis, string napotniDokumentXml, string podpis, S51NapotniDokumentTip napotniDokumentTip)
        {
            Log.Info("Entering method...");
            // Logs the identifiers, reason code and reason text only; the document XML and the
            // signature are left out of the log.
            Log.Info(new object[] { id, razveljavitelj, razlogSifra.ToString(), razlogOpis});

            return Execution.ExecuteAndHandleErrors(() =>
            {
                // A cancellation goes out as a submit-referral request with the fixed action
                // ReferralActionType.Item3. The reason code is sent only when razlogSifra is not
                // the enum's default. Otherwise the field keeps its default and
                // CancellationReasonCodeSpecified is false, so XmlSerializer leaves it out. A set
                // code is formatted with "d" as its number (a value of 2 becomes "2") and matched
                // against ReferralCancellationReasonType's XML names, with Item1 passed as the
                // fallback argument. DocumentType is always filled, but DocumentTypeSpecified is
                // true only for a non-default napotniDokumentTip.
                var request = new SubmitReferralRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = id,
                    Action = ReferralActionType.Item3,
                    CancelledBy = razveljavitelj,
                    CancellationReasonCode = (razlogSifra == default(S36RazlogRazveljavitveNapotnice))
                        ? default(ReferralCancellationReasonType)
                        : razlogSifra.ToString("d").GetXmlEnumAttribute<ReferralCancellationReasonType>(ReferralCancellationReasonType.Item1),
                    CancellationReasonCodeSpecified = (default(S36RazlogRazveljavitveNapotnice) != razlogSifra),
                    CancellationReasonDescription = razlogOpis,
                    DocumentType = (napotniDokumentTip.GetXmlValue("0")).GetXmlEnumAttribute<DocumentType>(DocumentType.Item0),                  
                    DocumentTypeSpecified = (napotniDokumentTip != default(S51NapotniDokumentTip))
                };
                // The signature string becomes UTF-8 bytes before it is handed to the adapter.
                // Encoding.GetBytes throws ArgumentNullException when podpis is null. The document
                // XML is passed through unchanged, next to the serialized request.
                return cosServiceAdapterV3.SubmitReferral(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(request), napotniDokumentXml,  System.Text.Encoding.UTF8.GetBytes(podpis));
            }, (object result, OddajaNapotnegaDokumentaV3Odgovor odgovor) =>
            {
                // A null result skips every check, and the response is returned as the helper
                // created it.
                if (result != null)
                {
                    var submitReferralResponse = SerializationHelper.Deserialize<SubmitReferralResponse>(result.ToString());

                    // The status's XML enum text is parsed as an integer into SuccessStatusCode.
                    // Anything that does not parse becomes Unknown, so it is treated as a failure,
                    // the same as an explicit error status. The exception carries the parsed COS
                    // error list.
                    if (SuccessStatusCode.Success !=
                        submitReferralResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                    {
                        throw new ENarocanjeV3Izjema("OddajRazveljavitevNapotnice NAPAKA!", ExceptionHelper.ParseCosV3Errors(submitReferralResponse.ErrorList));
                    }

                    // The identifier returned by the repository is preferred, with a fallback to
                    // the id the caller supplied when the reply has none.
                    odgovor.IdNapotnice = submitReferralResponse.ReferralUniqueIdentifier ?? id;
                    // The creation time is wrapped only when the reply marks it as specified;
                    // otherwise the field stays null, not DateTime.MinValue.
                    odgovor.DatumKreiranjaNapotnice = (submitReferralResponse.ReferralCreationDatetimeSpecified) ? new NullableDateTime { Vrednost = submitReferralResponse.ReferralCreationDatetime } : null;

                    // Copies the XDS document handle (id, unique id, repository unique id) so the
                    // caller can find the stored document later.
                    odgovor.IhIdentifikacija = new IHIdentifikacija
                    {
                        Id = submitReferralResponse.XdsDocumentHandleId,
                        EnolicniId = submitReferralResponse.XdsDocumentHandleUniqueId,
                        RepozitorijEnolicniId = submitReferralResponse.XdsDocumentHandleRepositoryUniqueId
                    };
                }
            }, () => SecurityPrecondition(60));
        }

        #endregion Razveljavitev Napotnega dokumenta

        #region Popravi veljavnost napotnice

        /// <summary>
        /// Changes how long a referral stays valid. veljavnost is sent unchanged as
        /// ReferralValidityDuration, with no range check here, so any limit is up to the
        /// repository.
        /// </summary>
        public Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZzzsId, int veljavnost)
        {
            Log.Info("Entering method...");

            Log.Info(new object[] { napotnicaId, pacientZzzsId, veljavnost });

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {               
                var request = new UpdateReferralValidityRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = napotnicaId,
                    PatientInsuranceIdentifier = pacientZzzsId,
                    ReferralValidityDuration = veljavnost
                };
                // This call passes RequestCreator.Version, while the cancellation and change-list
                // calls pass DocumentFactoryNapotnice.CreatorVersion.
                return cosServiceAdapterV3.UpdateReferralValidity(RequestCreator.Version, SerializationHelper.Serialize(request));
            }, (object result, Odgovor odg) =>
            {
                // Only the status is checked; the returned Odgovor gets no data from the reply.
                if (result != null)
                {
                    var updateReferralResponse = SerializationHelper.Deserialize<UpdateReferralValidityResponse>(result.ToString());

                    if (SuccessStatusCode.Success !=
                        updateReferralResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                    {
                        throw new ENarocanjeV3Izjema("PopraviVeljavnostNapotnice NAPAKA!", ExceptionHelper.ParseCosV3Errors(updateReferralResponse.ErrorList));
                    }
                }
            }, () => SecurityPrecondition(60));
        }

        #endregion popravi veljavnost napotnice

        #region PopraviStopnjoNujnostiNapotnice

        /// <summary>
        /// Changes a referral's urgency level and, optionally, the stated reason for the change.
        /// </summary>
        public Odgovor PopraviStopnjoNujnostiNapotnice(string napotnicaId, string pacientZzzsId, S22StopnjaNujnosti stopnjaNujnosti, string razlogZaSprememboStopnjeNujnosti)
        {
            Log.Info("Entering method...");
            
            // The reason text is not logged.
            Log.Info(new object[] { napotnicaId, pacientZzzsId, stopnjaNujnosti });

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                // The enum's integer value is turned into a string and matched against
                // UrgencyTypeForRefType's XML names; for example, a value of 3 looks for a member
                // named "3". If nothing matches, SplosnaIzjema is thrown before any request is
                // built or sent.
                var novaStopnjaNujnosti = (int)stopnjaNujnosti;

                UrgencyTypeForRefType urgencyTypeEnum;
                if (!novaStopnjaNujnosti.ToString().TryGetXmlEnumAttribute(out urgencyTypeEnum))
                {
                    throw new SplosnaIzjema("Napačno podana nova stopnja nujnosti.");
                }

                var request = new UpdateUrgencyTypeCodeRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = napotnicaId,
                    PatientInsuranceIdentifier = pacientZzzsId,
                    NewUrgencyType = urgencyTypeEnum,
                    ReasonForChangingUrgencyType = string.IsNullOrWhiteSpace(razlogZaSprememboStopnjeNujnosti) ? null : razlogZaSprememboStopnjeNujnosti
                };
                // As with the validity change, RequestCreator.Version is passed and only the
                // success status is checked afterwards.
                return cosServiceAdapterV3.UpdateUrgencyTypeCode(RequestCreator.Version, SerializationHelper.Serialize(request));
            }, (object result, Odgovor odg) =>
            {
                if (result != null)
                {
                    var updateResponse = SerializationHelper.Deserialize<UpdateUrgencyTypeCodeResponse>(result.ToString());

                    if (SuccessStatusCode.Success !=
                        updateResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                    {
                        throw new ENarocanjeV3Izjema("PopraviStopnjoNujnostiNapotnice NAPAKA!", ExceptionHelper.ParseCosV3Errors(updateResponse.ErrorList));
                    }
                }
            }, () => SecurityPrecondition(60));
        }

        #endregion PopraviStopnjoNujnostiNapotnice

        #region VrniSpremembeNaNapotnici

        /// <summary>
        /// Lists changes made to referrals, filtered by patient, referral id, optional change type
        /// and optional date range.
        /// </summary>
        public VrniSpremembeNaNapotniciV3Odgovor VrniSpremembeNaNapotnici(string pacientZZZSId, string idNapotnice, S42TipOpravila opraviloTip, NullableDateTime datumOd, NullableDateTime datumDo)
        {
            Log.Info("Entering method...");

            Log.Info(new object[] { pacientZZZSId, idNapotnice, opraviloTip, datumOd, datumDo });

            return Execution.ExecuteAndHandleErrors<VrniSpremembeNaNapotniciV3Odgovor>(() =>
            {
                // This request sets the API key and the filters only; no provider index fields are
                // filled in.
                var request = new GetReferralChangesRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    PatientInsuranceIdentifier = pacientZZZSId,
                    ReferralUniqueIdentifier = idNapotnice,
                    ChangeType = (opraviloTip != default(S42TipOpravila)) ?
                        (opraviloTip.GetXmlValue(null) ?? string.Empty).GetXmlEnumAttribute<TaskType>(TaskType.Item1) :
                        default(TaskType),
                    ChangeTypeSpecified = (opraviloTip != default(S42TipOpravila)),
                    DateFrom = datumOd == null ? default(DateTime) : datumOd.Vrednost,
                    DateFromSpecified = (datumOd != null),
                    DateTo = datumDo == null ? default(DateTime) : datumDo.Vrednost,
                    DateToSpecified = (datumDo != null),
                };
                return cosServiceAdapterV3.GetReferralChanges(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(request));
            }, (object result, VrniSpremembeNaNapotniciV3Odgovor odgovor) =>
            {
                if (result != null)
                {
                    var referralChange = SerializationHelper.Deserialize<GetReferralChangesResponse>(result.ToString());
                    // The deserialized object is used only for the status check.
                    if (SuccessStatusCode.Success !=
                        referralChange.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                    {
                        throw new ENarocanjeV3Izjema("VrniSpremembeNaNapotnici NAPAKA!", ExceptionHelper.ParseCosV3Errors(referralChange.ErrorList));
                    }
                    // The list of changes is built by parsing the raw reply string again with
                    // RequestCreator.ParseGetReferralChangesV3Response, not from the object
                    // deserialized above.
                    odgovor.SpremembeNaNapotnici = RequestCreator.ParseGetReferralChangesV3Response(result.ToString());
                }
            }, () => SecurityPrecondition(60));
        }

        #endregion VrniSpremembeNaNapotnici

        #region Vrni casovnico napotnice

        /// <summary>
        /// Metoda omogoča pregled časovnice posamezne napotnice / delovnega naloga.
        /// </summary>
        /// <param name="napotnicaId">ID napotnice / delovnega naloga.</param>
        /// <param name="pacientZzzsId">Številka zavarovane osebe ZZZS.</param>
        public VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZzzsId)
        {
            // Unlike the methods above, this one does not log its arguments.
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniCasovnicoNapotniceOdgovor>(() =>
            {
                var request = new GetReferralTimelineRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    PatientInsuranceIdentifier = pacientZzzsId,
                    ReferralUniqueIdentifier = napotnicaId,
                };
                // GetReferralTimeline takes only the serialized request, with no version argument.
                return cosServiceAdapterV3.GetReferralTimeline(SerializationHelper.Serialize(request));
            }, (object result, VrniCasovnicoNapotniceOdgovor odgovor) =>
            {
                if (result != null)
                {
                    var timelineResponse = SerializationHelper.Deserialize<GetReferralTimelineResponse>(result.ToString());

                    if (SuccessStatusCode.Success !=
                        timelineResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                    {
                        throw new ENarocanjeV3Izjema("VrniCasovnicoNapotnice NAPAKA!", ExceptionHelper.ParseCosV3Errors(timelineResponse.ErrorList));
                    }   

                    // The timeline object from the reply is assigned as is, and the id comes from
                    // the reply, not from napotnicaId.
                    odgovor.NapotnicaCasovnica = timelineResponse.ReferralTimeline;
                    odgovor.NapotnicaId = timelineResponse.ReferralUniqueIdentifier;
                }
            }, () => SecurityPrecondition(60));
        }

        #endregion Vrni casovnico napotnice

        #region VrniNapotnico

        /// <summary>
        /// Metoda omogoča pridobitev napotnega dokumenta.
        /// </summary>
        public VrniNapotnicoV3Odgovor VrniNapotnico(string napotnicaId, string pacientZzzsId, bool vrniPodpis)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniNapotnicoV3Odgovor>(() =>
            {
                // Fetching goes through GetDocument with document type Napotnica. Its return value
                // is expected to already be a VrniNapotnicoV3Odgovor that holds the raw document
                // and its metadata.
                return GetDocument(S01TipDokumenta.Napotnica, napotnicaId, pacientZzzsId, vrniPodpis);

             }, (object result, VrniNapotnicoV3Odgovor odgovor) =>
            {
                // A null result or one of any other type is rejected with SplosnaIzjema, so the
                // cast below cannot fail.
                if (result == null || !(result is VrniNapotnicoV3Odgovor))
                {
                    throw new SplosnaIzjema("Neznan rezultat pri pridobivanju dokumenta.");
                }

                var r = (VrniNapotnicoV3Odgovor) result;
                // A result with an empty document is reported as a missing document, and the
                // requested id is attached to the exception.
                if (r == null || string.IsNullOrEmpty(r.Dokument))
                {
                    throw new SplosnaIzjema("Dokument ne obstaja.", napotnicaId);
                }

                // Both parsed views are cleared first, so after the switch only the one that
                // matches the document type is set.
                odgovor.Napotnica = null;
                odgovor.DelovniNalog = null;

                // Napotitev is parsed with the referral reader into Napotnica. The listed DN types
                // are parsed with the work-order reader into DelovniNalog. Any other value,
                // including the enum default, throws a plain Exception, which is not a
                // SplosnaIzjema.
                switch (r.NapotniDokumentTip)
                {
                    case S51NapotniDokumentTip.Napotitev:
                        XmlReaderBase readerNapotnicaV3 = DocumentFactoryNapotnice.CreateReader(r.Dokument, null);
                        odgovor.Napotnica = readerNapotnicaV3.GetNapotnica();

                        break;
                    case S51NapotniDokumentTip.DNDelovnaTerapija:
                    case S51NapotniDokumentTip.DNNegaNaDomu:
                    case S51NapotniDokumentTip.DNPsihologLogopedDefektolog:
                    case S51NapotniDokumentTip.DNRentgenskoSlikanje:
                    case S51NapotniDokumentTip.DNLabInDrugo:
                    case S51NapotniDokumentTip.DNFarmacevtskoSvetovanje:
                    case S51NapotniDokumentTip.DNFizioterapija:

                        XmlReaderDelovniNalogBase readerEnadesetka = DocumentFactoryDelovniNalogi.CreateReader(r.Dokument, null);
                        odgovor.DelovniNalog = readerEnadesetka.GetDelovniNalog();
                        break;
                    default:
                        throw new Exception("Neznan tip napotnega dokumenta.");
                }

                // The signature, the raw XML and the metadata returned by GetDocument are copied
                // unchanged onto the response.
                odgovor.Podpis = r.Podpis;
                odgovor.Dokument = r.Dokument;

                odgovor.DatumPrvegaSprejema = r.DatumPrvegaSprejema;
                odgovor.DatumVeljavnostiDo = r.DatumVeljavnostiDo;
                odgovor.Vzs = r.Vzs;
                odgovor.StatusNapotnice = r.StatusNapotnice;
                odgovor.RazlogPreklica = r.RazlogPreklica;
                odgovor.OpombaPreklica = r.OpombaPreklica;
                odgovor.PreklicalBpi = r.PreklicalBpi;
                odgovor.BrezKontrolnegaPregleda = r.BrezKontrolnegaPregleda;
                odgovor.PrejsnjiId = r.PrejsnjiId;
                odgovor.NarocanjeDovoljenoPacient = r.NarocanjeDovoljenoPacient;
                odgovor.NarocanjeDovoljenoUstanova = r.NarocanjeDovoljenoUstanova;
                odgovor.RokZaNarocanjePacient = r.RokZaNarocanjePacient;
                odgovor.RokZaNarocanjeUstanova = r.RokZaNarocanjeUstanova;
                odgovor.NapotniDokumentTip = r.NapotniDokumentTip;
                odgovor.Nujnost = r.Nujnost;
                odgovor.RazlogZaSprememboStopnjeNujnosti = r.RazlogZaSprememboStopnjeNujnosti;

                // Reconciles the status between the metadata and the parsed referral, one
                // direction per block. A default status on one side is filled from a non-default
                // status on the other. For example, if the parsed referral has the default status
                // and the metadata has a set status, the referral takes that status. When both are
                // set, neither is changed, even if they differ.
                if (odgovor.Napotnica != null && odgovor.Napotnica.Status == default(S26StatusNapotnice) && odgovor.StatusNapotnice != default(S26StatusNapotnice))
                {
                    odgovor.Napotnica.Status = odgovor.StatusNapotnice;
                }

                if (odgovor.Napotnica != null && odgovor.StatusNapotnice == default(S26StatusNapotnice) && odgovor.Napotnica.Status != default(S26StatusNapotnice))
                {
                    odgovor.StatusNapotnice = odgovor.Napotnica.Status;
                }

                if (odgovor.Napotnica != null)
                {
                    // At debug level the service code is logged, and when it is blank the whole
                    // document XML is logged as well.
                    Log.DebugFormat("odgovor.Napotnica.SifraStoritve = {0}", odgovor.Napotnica.SifraStoritve);

                    if (String.IsNullOrWhiteSpace(odgovor.Napotnica.SifraStoritve))
                    {
                        Log.DebugFormat("odgovor.Dokument = {0}", odgovor.Dokument);
                    }
                }

                // The same two-way status fill as above, for a work order instead of a referral.
                if (odgovor.DelovniNalog != null && odgovor.DelovniNalog.Status == default(S26StatusNapotnice) && odgovor.StatusNapotnice != default(S26StatusNapotnice))
                {
                    odgovor.DelovniNalog.Status = odgovor.StatusNapotnice;
                }

                if (odgovor.DelovniNalog != null && odgovor.StatusNapotnice == default(S26StatusNapotnice) && odgovor.DelovniNalog.Status != default(S26StatusNapotnice))
                {
                    odgovor.StatusNapotnice = odgovor.DelovniNalog.Status;
                }
            }, () => SecurityPrecondition(60));
        }

        #endregion VrniNapotnico

        #region Vrni napotnico pdf

        /// <summary>
        /// Metoda omogoča pridobitev napotnice v PDF verziji
        /// </summary>
        public VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId)
        {
            Log.Info("Entering method...");
            // The request carries the same provider fields as the other calls plus the referral
            // and patient identifiers, and is sent with RequestCreator.Version.
            return Execution.ExecuteAndHandleErrors<VrniNapotnicoPdfOdgovor>(() =>
            {
                var request = new GetReferralPdfRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = napotnicaId,
                    PatientInsuranceIdentifier = pacientZZZSId,
                };
                return cosServiceAdapterV3.GetReferralPdf(RequestCreator.Version, SerializationHelper.Serialize(request));

            }, (object result, VrniNapotnicoPdfOdgovor odg) =>
            {
                // With a null result the PDF and id stay unset and no error is raised.
                if (result != null)
                {  
                    var resultNapotnica = SerializationHelper.Deserialize<GetReferralPdfResponse>(result.ToString());

                    if (SuccessStatusCode.Success !=
                        resultNapotnica.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                    {
                        throw new ENarocanjeV3Izjema("VrniNapotnicoPdf NAPAKA!", ExceptionHelper.ParseCosV3Errors(resultNapotnica.ErrorList));
                    }

                    // The PDF content is assigned exactly as the reply returns it, with no
                    // conversion, and the id is taken from the reply.
                    odg.NapotnicaPdf = resultNapotnica.Referral;
                    odg.NapotnicaId = resultNapotnica.ReferralUniqueIdentifier;
                }
            }, () => SecurityPrecondition(60));
        }
        #endregion Vrni napotnico pdf
    }
}
