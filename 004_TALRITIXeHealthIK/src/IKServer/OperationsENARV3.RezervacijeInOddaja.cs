/*
 * Wraps the remote booking and referral service for OperationsENARV3: searching, booking and
 * cancelling appointments, getting a new referral id, looking up a procedure guideline, and
 * submitting or correcting a referral document. Each method passes
 * Execution.ExecuteAndHandleErrors three delegates. The first builds a request and sends it
 * through cosServiceAdapterV3, the second reads the raw result into the typed response, and the
 * third is the shared SecurityPrecondition check. Every result handler deserializes the reply,
 * throws ENarocanjeV3Izjema unless its status maps to SuccessStatusCode.Success, and leaves the
 * response unfilled when the result is null. The institution's identifiers come from
 * varnostnaShema; the API key and provider-specific index come from IKConfig.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Diagnostics;
using System.Text;
using log4net;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Helpers;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External.Messages.V3;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.VarnostnaShema;
using CancelReservationResponseCOS = TALRITIX.eHealth.IK.Model.External.Messages.V3.CancelReservationResponseCOS;
using RezervirajTerminV3Odgovor = TALRITIX.eHealth.IK.Model.RezervirajTerminV3Odgovor;
using PriklicTerminaV3Odgovor = TALRITIX.eHealth.IK.Model.PriklicTerminaV3Odgovor;
using Odgovor = TALRITIX.eHealth.IK.Model.Odgovor;
using PridobiNoviIdNapotniceV3Odgovor = TALRITIX.eHealth.IK.Model.PridobiNoviIdNapotniceV3Odgovor;
using PreveriSmerniceZaStoritevOdgovor = TALRITIX.eHealth.IK.Model.PreveriSmerniceZaStoritevOdgovor;
using OddajaNapotnegaDokumentaV3Odgovor = TALRITIX.eHealth.IK.Model.OddajaNapotnegaDokumentaV3Odgovor;
using GetPrereservationsForProcedureResponseCOS = TALRITIX.eHealth.IK.Model.External.Messages.V3.GetPrereservationsForProcedureResponseCOS;
using BookReservationResponseCOS = TALRITIX.eHealth.IK.Model.External.Messages.V3.BookReservationResponseCOS;
using BookReservationRequestCOS = TALRITIX.eHealth.IK.Model.External.Messages.V3.BookReservationRequestCOS;

namespace TALRITIX.eHealth.IK.IKServer
{
    public partial class OperationsENARV3 : IOperationsENARv3
    {
        /// <summary>
        /// Asks for free appointment slots for a procedure at an institution. The request carries
        /// the caller's id from varnostnaShema.VrniIdBPI() together with the referral, urgency,
        /// start date, patient, diagnosis and time filters.
        /// </summary>
        public PriklicTerminaV3Odgovor PriklicTermina(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum,
                                            Pacient pacient, string diagnoza, string cas, NullableBoolean zaNavedenimCasom)
        {
            Log.Info("Entering method...");

            // The request closure's return value reaches the success action as result, together
            // with the PriklicTerminaV3Odgovor instance (odg) that this call returns.
            return Execution.ExecuteAndHandleErrors<PriklicTerminaV3Odgovor>(
                // closure with request
                () => cosServiceAdapterV3.GetPrereservationForProcedureCOS(RequestCreator.Version, RequestCreator.CreateGetPrereservationForProcedureV3Message(
                    sifraInstitucije, sifraStoritve, varnostnaShema.VrniIdBPI(), idNapotnice, nujnost, zacetniDatum, pacient, diagnoza, cas, zaNavedenimCasom)),
                // success action
                (result, odg) =>
                {
                    // When the adapter returns null, no exception is raised here and the response
                    // goes back with ProstiTermini left unset.
                    if (result != null)
                    {
                        var cosResponse = result.ToString().Deserialize<GetPrereservationsForProcedureResponseCOS>();
                        // The status enum is turned into its XML attribute text and parsed as an
                        // integer-valued SuccessStatusCode, with Unknown passed as the fallback.
                        // Any value that does not end up as Success, including text that cannot be
                        // parsed, takes the error branch.
                        if (SuccessStatusCode.Success != cosResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // The service's error list is converted by
                            // ExceptionHelper.ParseCosV3Errors and thrown inside the success
                            // action, so the failure travels through ExecuteAndHandleErrors
                            // instead of filling the response.
                            throw new ENarocanjeV3Izjema("PriklicTermina NAPAKA!", ExceptionHelper.ParseCosV3Errors(cosResponse.ErrorList));
                        }
                        // The slots are read by parsing the raw result string a second time with
                        // RequestCreator, not from cosResponse, which is used only for the status
                        // check.
                        odg.ProstiTermini = RequestCreator.ParsePrereservationForProcedureV3Response(result.ToString());
                    }
                },
                () => SecurityPrecondition() // security pre-condition
                );
        }

        /// <summary>
        /// Books an appointment. Unlike PriklicTermina, it sends two separate identifiers: the
        /// institution's IdBPI from VrniInstitucijo() and the caller's id from VrniIdBPI().
        /// </summary>
        public RezervirajTerminV3Odgovor RezervirajTermin(RezerviranTerminV3 rezerviranTermin)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<RezervirajTerminV3Odgovor>(
                // closure with request
                () => cosServiceAdapterV3.BookReservationCOS(RequestCreator.Version, RequestCreator.CreateBookReservationV3Message(
                    rezerviranTermin, varnostnaShema.VrniInstitucijo().IdBPI, varnostnaShema.VrniIdBPI())),
                // success action
                (result, odg) =>
                {
                    if (result != null)
                    {
                        var cosResponse = result.ToString().Deserialize<BookReservationResponseCOS>();
                        // Uses the same status mapping as the slot search, so any non-Success
                        // outcome throws before the booking details are read.
                        if (SuccessStatusCode.Success != cosResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            throw new ENarocanjeV3Izjema("RezervirajTermin NAPAKA!", ExceptionHelper.ParseCosV3Errors(cosResponse.ErrorList));
                        }
                        // The parsed booking supplies only the four fields copied onto the
                        // response below.
                        var rez = RequestCreator.ParseBookReservationV3Response(result.ToString());

                        // Serializing and deserializing the input yields a separate
                        // RezerviranTerminV3 instance. Setting the service-assigned fields
                        // afterwards therefore changes the returned copy and leaves the caller's
                        // rezerviranTermin untouched.
                        var serRez = SerializationHelper.Serialize(rezerviranTermin);
                        odg.RezerviranTermin = SerializationHelper.Deserialize<RezerviranTerminV3>(serRez);
                        // Every field except TerminId, HosId, Opombe and LokacijaOpis echoes what
                        // the caller sent.
                        odg.RezerviranTermin.TerminId = rez.TerminId;
                        odg.RezerviranTermin.HosId = rez.HosId;
                        odg.RezerviranTermin.Opombe = rez.Opombe;
                        odg.RezerviranTermin.LokacijaOpis = rez.LokacijaOpis;
                    }
                },
                () => SecurityPrecondition() // security pre-condition
                );
        }

        /// <summary>
        /// Cancels a booking on behalf of the institution's IdBPI. Success only means no exception
        /// was thrown: the plain Odgovor gets no data from the reply.
        /// </summary>
        public Odgovor RazveljaviTermin(RazveljavljenTerminV3 razveljavljenTermin)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(
                // closure with request
                () => cosServiceAdapterV3.CancelReservationCOS(RequestCreator.Version, RequestCreator.CreateCancelReservationV3Message(
                    razveljavljenTermin, varnostnaShema.VrniInstitucijo().IdBPI)),
                // success action
                (result, odg) =>
                {
                    if (result != null)
                    {
                        var cosResponse = result.ToString().Deserialize<CancelReservationResponseCOS>();
                        // A non-Success status becomes ENarocanjeV3Izjema with the parsed error
                        // list. Otherwise nothing is read from cosResponse.
                        if (SuccessStatusCode.Success != cosResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            throw new ENarocanjeV3Izjema("RazveljaviTermin NAPAKA!", ExceptionHelper.ParseCosV3Errors(cosResponse.ErrorList));
                        }
                    }
                },
                () => SecurityPrecondition() // security pre-condition
                );
        }

        /// <summary>
        /// Asks the service for a referral identifier, passing napotnicaId as
        /// ReferralUniqueIdentifier. The request object is built here rather than through
        /// RequestCreator, and it is serialized to a string before being handed to the adapter.
        /// </summary>
        public PridobiNoviIdNapotniceV3Odgovor PridobiNoviIdNapotnice(string napotnicaId)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { napotnicaId });

            return Execution.ExecuteAndHandleErrors<PridobiNoviIdNapotniceV3Odgovor>(
                // closure with request
                () =>
                {
                    // The API key and provider-specific index come from the referral section of
                    // the configuration. The provider index is the current institution's IdBPI.
                    var request = new GetNewReferralIdRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = napotnicaId
                    };

                    // RequestCreator.Version is used here, while the guideline and submit calls
                    // below use DocumentFactoryNapotnice.CreatorVersion.
                    return cosServiceAdapterV3.GetNewReferralId(RequestCreator.Version, request.Serialize());
                },
                // success action
                (result, odgovor) =>
                {
                    if (result != null)
                    {
                        var cosResponse = result.ToString().Deserialize<GetNewReferralIdResponse>();
                        if (SuccessStatusCode.Success != cosResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            throw new ENarocanjeV3Izjema("PridobiNoviIdNapotnice NAPAKA!", ExceptionHelper.ParseCosV3Errors(cosResponse.ErrorList));
                        }

                        // Both values are copied as returned. If the service leaves them empty,
                        // the response carries nulls with no fallback to napotnicaId.
                        odgovor.IdNapotnice = cosResponse.ReferralUniqueIdentifier;
                        // XdsDocumentHandleUniqueId goes to IhEnolicniId, the same mapping that
                        // EnolicniId gets in the submit methods.
                        odgovor.IhEnolicniId = cosResponse.XdsDocumentHandleUniqueId;
                    }
                },
                () => SecurityPrecondition() // security pre-condition
                );
        }

        /// <summary>
        /// Looks up the referral guideline for a procedure code. The request carries only the API
        /// key and the code, with no institution identifier.
        /// </summary>
        public PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaVzs(string vzsCode)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { vzsCode });

            return Execution.ExecuteAndHandleErrors<PreveriSmerniceZaStoritevOdgovor>(
                // closure with request
                () =>
                {
                    var request = new GetGuidelineForProcedureRequest()
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        MedicalProcedureCode = vzsCode
                    };

                    // Sent with DocumentFactoryNapotnice.CreatorVersion, the same version value
                    // the referral submissions use.
                    return cosServiceAdapterV3.GetGuidelineForProcedure(DocumentFactoryNapotnice.CreatorVersion, request.Serialize());
                },
                // success action
                (result, odgovor) =>
                {
                    if (result != null)
                    {
                        var cosResponse = result.ToString().Deserialize<GetGuidelineForProcedureResponse>();
                        if (SuccessStatusCode.Success != cosResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            throw new ENarocanjeV3Izjema("PreveriSmerniceZaVzs NAPAKA!", ExceptionHelper.ParseCosV3Errors(cosResponse.ErrorList));
                        }

                        // The debug line is written only when a guideline id came back. The two
                        // fields below are assigned either way, so a procedure without a guideline
                        // yields a null or empty SmernicaId and Opis.
                        if (!string.IsNullOrEmpty(cosResponse.GuidelineId))
                            Log.Debug($"Got referral guideline for medical procedure code {vzsCode} : {cosResponse.GuidelineId} - {cosResponse.GuidelineText}");
                        odgovor.SmernicaId = cosResponse.GuidelineId;
                        odgovor.Opis = cosResponse.GuidelineText;
                    }
                },
                () => SecurityPrecondition() // security pre-condition
                );
        }

        /// <summary>
        /// Submits a new referral document. It sends a SubmitReferralRequest header with action
        /// Item1, the referral XML and the signature, then maps the returned ids and XDS document
        /// handles onto the response.
        /// </summary>
        public OddajaNapotnegaDokumentaV3Odgovor OddajNovNapotniDokument(
            string id,
            string razlogZaDuplikat,
            string smernicaId,
            string adminSestraBpi,
            string napotniDokumentPapirniId,
            string napotniDokumentXml,
            string podpis,
            S45KronicnoStanje trajnaNapotnicaKronicnoStanje,
            NullableBoolean starostPacientaPotrjena,
            S51NapotniDokumentTip napotniDokumentTip,
            NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            Log.Info("Entering method...");
            // The referral XML and the signature are left out of this log line. The chronic
            // condition is logged through GetValue().
            Log.Info(new object[] { id, razlogZaDuplikat, smernicaId, adminSestraBpi, napotniDokumentPapirniId, trajnaNapotnicaKronicnoStanje.GetValue(), starostPacientaPotrjena });

            return Execution.ExecuteAndHandleErrors<OddajaNapotnegaDokumentaV3Odgovor>(
                // closure with request
                () =>
                {
                    // Optional inputs follow the XmlSerializer *Specified pattern: when a flag is
                    // false, the paired value is not written. For example, a null
                    // starostPacientaPotrjena sends AwareOfPatientAge=false with
                    // AwareOfPatientAgeSpecified=false, so the element is omitted. A null receipt
                    // date likewise leaves default(DateTime) unsent.
                    var request = new SubmitReferralRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = id,
                        Action = ReferralActionType.Item1,
                        ReasonForDuplicateProcedure = razlogZaDuplikat,
                        GuidelineIdentifier = smernicaId,
                        AdminNurseIdentifier = adminSestraBpi,
                        PaperReferralIdentifier = napotniDokumentPapirniId,
                        ChronicConditionCode = trajnaNapotnicaKronicnoStanje == S45KronicnoStanje.NiDoloceno ? null : trajnaNapotnicaKronicnoStanje.GetXmlValue(),
                        AwareOfPatientAge = starostPacientaPotrjena != null ? starostPacientaPotrjena.Vrednost : false,
                        AwareOfPatientAgeSpecified = starostPacientaPotrjena != null,
                        DocumentType = napotniDokumentTip.GetXmlValue("0").GetXmlEnumAttribute<DocumentType>(DocumentType.Item0),
                        DocumentTypeSpecified = napotniDokumentTip != S51NapotniDokumentTip.Napotitev,
                        PaperReferralSubmitionDateTime = datumPrejemaPapirnegaNapotnegaDokumenta == null ? default(DateTime) : datumPrejemaPapirnegaNapotnegaDokumenta.Vrednost,
                        PaperReferralSubmitionDateTimeSpecified = datumPrejemaPapirnegaNapotnegaDokumenta != null
                    };

                    // The signature string is sent as its UTF-8 bytes. Encoding.UTF8.GetBytes
                    // throws ArgumentNullException for a null podpis, and that happens inside the
                    // request closure.
                    return cosServiceAdapterV3.SubmitReferral(DocumentFactoryNapotnice.CreatorVersion, request.Serialize(), napotniDokumentXml, Encoding.UTF8.GetBytes(podpis));
                },
                // success action
                (result, odgovor) =>
                {
                    if (result != null)
                    {
                        var cosResponse = result.ToString().Deserialize<SubmitReferralResponse>();
                        if (SuccessStatusCode.Success != cosResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            throw new ENarocanjeV3Izjema("OddajNovoNapotnico NAPAKA!", ExceptionHelper.ParseCosV3Errors(cosResponse.ErrorList));
                        }

                        // When the service returns no referral identifier, the response falls back
                        // to the id the caller submitted.
                        odgovor.IdNapotnice = cosResponse.ReferralUniqueIdentifier ?? id;
                        // The creation time is set only when the reply flags it as specified;
                        // otherwise DatumKreiranjaNapotnice is null.
                        odgovor.DatumKreiranjaNapotnice = cosResponse.ReferralCreationDatetimeSpecified ? new NullableDateTime
                        {
                            Vrednost = cosResponse.ReferralCreationDatetime
                        } : null;
                        // An IHIdentifikacija is always created after a successful status, even if
                        // all three XDS handle values came back null.
                        odgovor.IhIdentifikacija = new IHIdentifikacija
                        {
                            Id = cosResponse.XdsDocumentHandleId,
                            EnolicniId = cosResponse.XdsDocumentHandleUniqueId,
                            RepozitorijEnolicniId = cosResponse.XdsDocumentHandleRepositoryUniqueId
                        };
                    }
                },
                () => SecurityPrecondition() // security pre-condition
                );

        }

        /// <summary>
        /// Submits a correction to an existing referral. It mirrors OddajNovNapotniDokument but
        /// uses action Item2 and adds UpdateReason and an optional urgency-change reason. It sets
        /// no AwareOfPatientAge fields, so patient-age confirmation is never sent with a
        /// correction.
        /// </summary>
        public OddajaNapotnegaDokumentaV3Odgovor OddajPopravekNapotnegaDokumenta(
            string id,
            string razlogZaDuplikat,
            string smernicaId,
            string adminSestraBpi,
            string napotniDokumentPapirniId,
            string razlog,
            string napotniDokumentXml,
            string podpis,
            S45KronicnoStanje trajnaNapotnicaKronicnoStanje,
            S51NapotniDokumentTip napotniDokumentTip,
            string razlogZaSprememboStopnjeNujnosti,
            NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            Log.Info("Entering method...");
            // As with a new submission, the XML and signature are kept out of the log; the update
            // reason razlog is included.
            Log.Info(new object[] { id, razlogZaDuplikat, smernicaId, adminSestraBpi, napotniDokumentPapirniId, razlog, trajnaNapotnicaKronicnoStanje.GetValue() });

            return Execution.ExecuteAndHandleErrors<OddajaNapotnegaDokumentaV3Odgovor>(
                // closure with request
                () =>
                {
                    var submitReferalRequest = new SubmitReferralRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = id,
                        Action = ReferralActionType.Item2,
                        ReasonForDuplicateProcedure = razlogZaDuplikat,
                        GuidelineIdentifier = smernicaId,
                        AdminNurseIdentifier = adminSestraBpi,
                        PaperReferralIdentifier = napotniDokumentPapirniId,
                        UpdateReason = razlog,
                        ChronicConditionCode = trajnaNapotnicaKronicnoStanje == S45KronicnoStanje.NiDoloceno ? null : trajnaNapotnicaKronicnoStanje.GetXmlValue(),
                        DocumentType = napotniDokumentTip.GetXmlValue("0").GetXmlEnumAttribute<DocumentType>(DocumentType.Item0),
                        DocumentTypeSpecified = napotniDokumentTip != S51NapotniDokumentTip.Napotitev,
                        ReasonForChangingUrgencyType = !string.IsNullOrWhiteSpace(razlogZaSprememboStopnjeNujnosti) ? razlogZaSprememboStopnjeNujnosti : null,
                        PaperReferralSubmitionDateTime = datumPrejemaPapirnegaNapotnegaDokumenta == null ? default(DateTime) : datumPrejemaPapirnegaNapotnegaDokumenta.Vrednost,
                        PaperReferralSubmitionDateTimeSpecified = datumPrejemaPapirnegaNapotnegaDokumenta != null
                };

                    // Goes to the same adapter call as a new submission, with the correction
                    // header, the document XML and the UTF-8 signature bytes.
                    return cosServiceAdapterV3.SubmitReferral(DocumentFactoryNapotnice.CreatorVersion, submitReferalRequest.Serialize(), napotniDokumentXml, Encoding.UTF8.GetBytes(podpis));
                },
                // success action
                (result, odgovor) =>
                {
                    if (result != null)
                    {
                        var cosResponse = result.ToString().Deserialize<SubmitReferralResponse>();
                        if (SuccessStatusCode.Success != cosResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            throw new ENarocanjeV3Izjema("OddajPopravekNapotnice NAPAKA!", ExceptionHelper.ParseCosV3Errors(cosResponse.ErrorList));
                        }

                        // Falls back to the submitted id when the reply has no identifier, exactly
                        // as for a new referral.
                        odgovor.IdNapotnice = cosResponse.ReferralUniqueIdentifier ?? id;
                        odgovor.DatumKreiranjaNapotnice = cosResponse.ReferralCreationDatetimeSpecified ? new NullableDateTime
                        {
                            Vrednost = cosResponse.ReferralCreationDatetime
                        } : null;
                        // Built unconditionally on success, so callers always get an
                        // IHIdentifikacija object whose fields may be null.
                        odgovor.IhIdentifikacija = new IHIdentifikacija
                        {
                            Id = cosResponse.XdsDocumentHandleId,
                            EnolicniId = cosResponse.XdsDocumentHandleUniqueId,
                            RepozitorijEnolicniId = cosResponse.XdsDocumentHandleRepositoryUniqueId
                        };
                    }
                },
                () => SecurityPrecondition() // security pre-condition
                );

        }
    }
}
