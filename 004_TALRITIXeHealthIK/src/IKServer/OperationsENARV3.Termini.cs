/*
 * Carries out the appointment operations of the V3 e-ordering service. These cover creating,
 * changing and cancelling appointments, admitting a patient and cancelling that admission,
 * recording or cancelling an appointment's realisation, and reading one appointment, a patient's
 * appointments or an appointment PDF. Every method hands Execution.ExecuteAndHandleErrors three
 * delegates: a call that builds a request and sends it through cosServiceAdapterV3, a handler that
 * deserializes the returned result and checks its success status, and a SecurityPrecondition check
 * at detail log level. Institution BPI comes from varnostnaShema, and ApiKey and the
 * provider-specific index come from IKConfig. A non-success status becomes an ENarocanjeV3Izjema
 * that carries the parsed service errors.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.ServiceModel;
using log4net;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Helpers;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External.Messages.V3;
using TALRITIX.eHealth.IK.Model;
using Entities = TALRITIX.eHealth.IK.Model.Napotnice;
using EHealthBase = TALRITIX.eHealth.IK.Model.EHealthBase;
using Izjeme = TALRITIX.eHealth.IK.Model.Izjeme;

using NamespaceEntities = TALRITIX.eHealth.IK.Model.External;

namespace TALRITIX.eHealth.IK.IKServer
{
    public partial class OperationsENARV3 : IOperationsENARv3
    {
        /// <summary>
        /// Ustvarimo rezervacijo termina v napotne liste.
        /// </summary>
        public Odgovor UstvariTermine(RezerviranTerminV3[] rezerviraniTermini, string zdravnikBpi)
        {
            // Only the method entry is logged here; unlike the admission and lookup methods, the
            // appointment array and doctor BPI are not written to the log.
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors(() =>
                {
                    // A null, empty or whitespace-only doctor BPI falls back to the BPI from the
                    // security scheme, so "  " becomes varnostnaShema.VrniIdBPI(). The parameter
                    // is reassigned inside the lambda, so the fallback is seen only by the message
                    // built on the next line.
                    zdravnikBpi = !string.IsNullOrWhiteSpace(zdravnikBpi) ? zdravnikBpi : varnostnaShema.VrniIdBPI();
                    // The message carries the reserved appointments, the institution's BPI and the
                    // chosen doctor BPI. The raw adapter result is what the handler delegate below
                    // receives as result.
                    return cosServiceAdapterV3.CreateAppointments(RequestCreator.Version, RequestCreator.CreateCreateAppointmentsV3Message(rezerviraniTermini, varnostnaShema.VrniInstitucijo().IdBPI, zdravnikBpi));
                },
             (result, odg) =>
                {
                    // With a null result the check is skipped and no exception is raised, so the
                    // response object is returned without anything set by this handler.
                    if (result != null)
                    {
                        // The result is turned into its string form and deserialized as XML into
                        // the typed response, so the status and error list can be read.
                        var serviceResponse = SerializationHelper.Deserialize<CreateAppointmentsResponse>(result.ToString());
                        // The status enum's XmlEnum attribute text is parsed as an integer string
                        // into SuccessStatusCode, with Unknown as the fallback. Anything other
                        // than Success throws, so a status that ends up as Unknown fails the call
                        // just like an explicit error status.
                        if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                            throw new Izjeme.ENarocanjeV3Izjema("UstvariTermine NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                    }
                },
             () => SecurityPrecondition((int)LogLevel.Detail)
            );
        }

        /// <summary>
        /// Spremenilo podatke termina v napotnici.
        /// </summary>
        public Odgovor SpremeniTermine(SpremenjenTerminV3[] spremenjeniTermini)
        {
            Log.Info("Entering method...");
            // The update message takes only the changed appointments and the institution BPI; no
            // doctor BPI is involved, unlike in UstvariTermine.
            return Execution.ExecuteAndHandleErrors(() => cosServiceAdapterV3.UpdateAppointments(RequestCreator.Version, RequestCreator.CreateUpdateAppointmentsV3Message(spremenjeniTermini, varnostnaShema.VrniInstitucijo().IdBPI)),
            (result, odg) =>
            {
                if (result != null)
                {
                    var serviceResponse = SerializationHelper.Deserialize<UpdateAppointmentsResponse>(result.ToString());
                    // Same success rule as in UstvariTermine: only a status that parses to Success
                    // lets the call complete, and the thrown exception carries the parsed
                    // ErrorList.
                    if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        throw new Izjeme.ENarocanjeV3Izjema("SpremeniTermine NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                }
            },
            () => SecurityPrecondition((int)LogLevel.Detail));
        }

        /// <summary>
        /// Razveljavimo termina v napotnici.
        /// </summary>
        public Odgovor RazveljaviTermine(RazveljavljenTerminV3[] razveljavljeniTermini)
        {
            Log.Info("Entering method...");
            // The cancellation message is built from the cancelled appointments and the
            // institution BPI and is sent through the adapter's CancelAppointments.
            return Execution.ExecuteAndHandleErrors(() => cosServiceAdapterV3.CancelAppointments(RequestCreator.Version, RequestCreator.CreateCancelAppointmentsV3Message(razveljavljeniTermini, varnostnaShema.VrniInstitucijo().IdBPI)),
            (result, odg) =>
            {
                if (result != null)
                {
                    var serviceResponse = SerializationHelper.Deserialize<CancelAppointmentsResponse>(result.ToString());
                    if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        throw new Izjeme.ENarocanjeV3Izjema("RazveljaviTermine NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                }
            },
            () => SecurityPrecondition((int)LogLevel.Detail));
        }

        /// <summary>
        /// Kreira potrditev sprejema pacienta pri pacientu.
        /// </summary>
        public Odgovor SprejemPacienta(string idNapotnice, string idTermina, Entities.Izvajalec izvajalec, DateTime datumSprejema)
        {
            Log.Info("Entering method...");
            // The parameters are logged as one object array, so the referral, appointment,
            // provider and admission date all land in a single log entry.
            Log.Info(new object[] { idNapotnice, idTermina, izvajalec, datumSprejema });
            // RequestCreator builds the admission message from the institution BPI, the referral
            // and appointment identifiers, the provider and the admission date.
            return Execution.ExecuteAndHandleErrors(() => cosServiceAdapterV3.CreateAdmission(RequestCreator.Version, RequestCreator.CreateCreateAdmissionMessage(varnostnaShema.VrniInstitucijo().IdBPI, idNapotnice, idTermina, izvajalec, datumSprejema)),
            (result, odg) =>
            {
                if (result != null)
                {
                    var serviceResponse = SerializationHelper.Deserialize<CreateAdmissionResponse>(result.ToString());
                    if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        throw new Izjeme.ENarocanjeV3Izjema("SprejemPacienta NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                }
            },
            () => SecurityPrecondition((int)LogLevel.Detail));
        }

        /// <summary>
        /// V primeru da se pacient ni odpovedal terminu se z uporabo te operacije omogoci razveljavitev sprejema pacienta.
        /// </summary>
        public Odgovor RazveljaviSprejemPacienta(string idNapotnice, string idTermina, string razveljavitelj)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { idNapotnice, idTermina, razveljavitelj });

            return Execution.ExecuteAndHandleErrors(() =>
                    {
                        // This request is filled in directly instead of through RequestCreator.
                        // ApiKey and HealthcareProviderSpecificIndex come from the referral
                        // configuration, HealthcareProviderIndex is the institution BPI, and
                        // CancelledBy is the caller-given canceller.
                        var podrobnosti = new CancelAdmissionRequest
                        {
                            ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                            HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                            HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                            ReferralUniqueIdentifier = idNapotnice,
                            AppointmentUniqueIdentifier = idTermina,
                            CancelledBy = razveljavitelj
                        };
                        // The request object is serialized to XML text before it is passed to the
                        // adapter, together with RequestCreator.Version.
                        return cosServiceAdapterV3.CancelAdmission(RequestCreator.Version, SerializationHelper.Serialize(podrobnosti));
                    },
            (result, odg) =>
            {
                if (result != null)
                {
                    var serviceResponse = SerializationHelper.Deserialize<CancelAdmissionResponse>(result.ToString());
                    if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        throw new Izjeme.ENarocanjeV3Izjema("RazveljaviSprejemPacienta NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                }
            },
            () => SecurityPrecondition((int)LogLevel.Detail));
        }

        /// <summary>
        /// Informacija pri ponudniku da je posamezna aktivnost iz termina bila izvedena.
        /// </summary>
        public TerminIzvedenOdgovor TerminIzveden(string idNapotnice, string idTermina, string izvajalecId, DateTime datumIzvedbe, string vzs, EHealthBase.NullableDateTime datumNaslKontrolnegaPregleda, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors(() =>
                {
                    // The realisation request adds the realising doctor, the realisation time, the
                    // procedure code and the follow-up flags to the shared referral and
                    // appointment identifiers.
                    var podrobnosti = new AppointmentRealisationRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = idNapotnice,
                        AppointmentUniqueIdentifier = idTermina,
                        RealisationDocIdentifier = izvajalecId,
                        RealisationDateTime = datumIzvedbe,
                        MedicalProcedureCode = vzs,
                        EarliestControlDate = datumNaslKontrolnegaPregleda == null ? new DateTime() : datumNaslKontrolnegaPregleda.Vrednost,
                        EarliestControlDateSpecified = datumNaslKontrolnegaPregleda != null,
                        ControlNotNeeded = brezNaslKontrolnegaPregleda,
                        StartTreatment = zacetekZdravljenja
                    };
                    // The realisation call uses the same RequestCreator.Version as the other write
                    // operations in this class.
                    return cosServiceAdapterV3.AppointmentRealisation(RequestCreator.Version, SerializationHelper.Serialize(podrobnosti));
                },
            (result, odg) =>
                {
                    if (result != null)
                    {
                        var serviceResponse = SerializationHelper.Deserialize<AppointmentRealisationResponse>(result.ToString());
                        // A failed realisation throws before any info is copied, so
                        // odg.SeznamInfoTerminNapotnica is filled only for successful calls.
                        if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                            throw new Izjeme.ENarocanjeV3Izjema("TerminIzveden NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));

                        // Info entries are copied only when the list exists and is non-empty;
                        // otherwise SeznamInfoTerminNapotnica keeps whatever the response object
                        // started with.
                        if (serviceResponse.InfoList != null && serviceResponse.InfoList.Any())
                        {
                            // Each service info becomes one InfoTerminNapotnica. The
                            // null-conditional ToArray keeps missing referral or appointment
                            // identifier lists as null instead of throwing.
                            odg.SeznamInfoTerminNapotnica = serviceResponse.InfoList.Select(info => new InfoTerminNapotnica
                            {
                                Opis = info.Description,
                                SeznamNapotnicaId = info.ReferralUniqueIdentifier?.ToArray(),
                                SeznamTerminId = info.AppointmentUniqueIdentifier?.ToArray()
                            }).ToArray();
                        }
                    }
                },
            () => SecurityPrecondition((int)LogLevel.Detail)
            );
        }

        /// <summary>
        /// Pacient se ni odzval na klic, ta operacija razveljavi izvedbo termina.
        /// </summary>
        public Odgovor RazveljaviIzvedboTermina(string idNapotnice, string idTermina, string razveljavitelj)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { idNapotnice, idTermina, razveljavitelj });
            return Execution.ExecuteAndHandleErrors(() =>
                {
                    // The request has the same shape as the admission cancellation, but it goes to
                    // CancelAppointmentRealisation, which undoes a recorded realisation instead of
                    // an admission.
                    var podrobnosti = new CancelAppointmentRealisationRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = idNapotnice,
                        AppointmentUniqueIdentifier = idTermina,
                        CancelledBy = razveljavitelj
                    };
                    return cosServiceAdapterV3.CancelAppointmentRealisation(RequestCreator.Version, SerializationHelper.Serialize(podrobnosti));
                },
            (result, odg) =>
            {
                if (result != null)
                {
                    var serviceResponse = SerializationHelper.Deserialize<CancelAppointmentRealisationResponse>(result.ToString());
                    // Failure handling matches the other write operations; a success leaves the
                    // Odgovor without extra data, because this response type carries nothing to
                    // copy.
                    if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        throw new Izjeme.ENarocanjeV3Izjema("RazveljaviIzvedboTermina NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                }
            },
            () => SecurityPrecondition((int)LogLevel.Detail));
        }

        /// <summary>
        /// Pridobitev informacije o rezerviranem terminu.
        /// </summary>
        public VrniRezerviranTerminV3Odgovor VrniRezerviranTermin(string pacientZzzsId, string idTermina)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { pacientZzzsId, idTermina });
            return Execution.ExecuteAndHandleErrors(() =>
            {
                // The lookup request needs only the ApiKey, the appointment identifier and the
                // patient insurance number; no institution BPI is sent.
                var podrobnosti = new GetAppointmentRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    AppointmentUniqueIdentifier = idTermina,
                    PatientInsuranceIdentifier = pacientZzzsId
                };
                // The version argument here is DocumentFactoryNapotnice.CreatorVersion rather than
                // RequestCreator.Version, and VrniRezerviraneTerminePacienta does the same.
                return cosServiceAdapterV3.GetAppointment(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(podrobnosti));
            },
            (result, odgovor) =>
            {
                if (result != null)
                {
                    var serviceResponse = SerializationHelper.Deserialize<GetAppointmentResponse>(result.ToString());
                    if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        throw new Izjeme.ENarocanjeV3Izjema("VrniRezerviranTermin NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                    // The appointment is built by RequestCreator from the raw result string, not
                    // from the deserialized serviceResponse; the deserialized form is used only
                    // for the status check.
                    odgovor.Termin = RequestCreator.ParseGetAppointmentV3Response(result.ToString());
                }
            },
            () => SecurityPrecondition((int)LogLevel.Detail));
        }

        /// <summary>
        /// Omogoča pridobitev informacije o rezerviranih terminih pacienta.
        /// </summary>
        public VrniRezerviraneTerminePacientaV3Odgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string vzs, string idNapotnice,
            S46RezerviranTerminStatus statusTermina, EHealthBase.NullableDateTime datumOd, EHealthBase.NullableDateTime datumDo)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { pacientZZZSId, vzs, idNapotnice, statusTermina, datumOd, datumDo });
            return Execution.ExecuteAndHandleErrors(() =>
                {
                    // A status of Null, or one without an XmlEnum attribute, is sent as
                    // unspecified with the default AppointmentStatusType. Otherwise the attribute
                    // text is parsed by name with Enum.Parse, which throws ArgumentException if no
                    // AppointmentStatusType member has that name. Each null date is sent as
                    // default(DateTime) with its Specified flag false, so the filter is omitted.
                    var podrobnosti = new GetAppointmentsForPatientRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        PatientInsuranceIdentifier = pacientZZZSId,
                        MedicalProcedureCode = vzs,
                        ReferralUniqueIdentifier = idNapotnice,
                        AppointmentStatus = statusTermina != S46RezerviranTerminStatus.Null && statusTermina.GetXmlEnumAttribute() != null ? (AppointmentStatusType)Enum.Parse(typeof(AppointmentStatusType), statusTermina.GetXmlEnumAttribute()) : new AppointmentStatusType(),
                        AppointmentStatusSpecified = statusTermina != S46RezerviranTerminStatus.Null && statusTermina.GetXmlEnumAttribute() != null,
                        DateFrom = datumOd == null ? new DateTime() : datumOd.Vrednost,
                        DateFromSpecified = datumOd != null,
                        DateTo = datumDo == null ? new DateTime() : datumDo.Vrednost,
                        DateToSpecified = datumDo != null
                    };
                    // The serialized filter request goes to GetAppointmentsForPatient; filters
                    // left unspecified are simply absent from the XML.
                    return cosServiceAdapterV3.GetAppointmentsForPatient(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(podrobnosti));
                },
            (result, odgovor) =>
                {
                    if (result != null)
                    {
                        var serviceResponse = SerializationHelper.Deserialize<GetAppointmentsForPatientResponse>(result.ToString());
                        if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                            throw new Izjeme.ENarocanjeV3Izjema("VrniRezerviraneTerminePacienta NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                        // The list of appointments is parsed from the raw result string by
                        // RequestCreator, after the status check has passed.
                        odgovor.Termini = RequestCreator.ParseGetAppointmentsForPatientV3Response(result.ToString());
                    }
                },
                () => SecurityPrecondition((int)LogLevel.Detail));
        }

        /// <summary>
        /// Pridobitev pdf rezerviranega termina.
        /// </summary>
        public VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost)
        {
            Log.Info("Entering method...");
            // The page size is logged through ToString, so the log shows the enum member name.
            Log.Info(new object[] { rezerviranTerminId, pdfStranVelikost.ToString() });
            return Execution.ExecuteAndHandleErrors(() =>
                {
                    // PageSize takes the XML value of the requested page size and parses it into
                    // PageSizeType by string value, with A4 used when parsing does not give a
                    // match.
                    var podrobnosti = new GetAppointmentPdfRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        AppointmentUniqueIdentifier = rezerviranTerminId,
                        PageSize = pdfStranVelikost.GetXmlValue().EnumTryParseByStringValue(PageSizeType.A4)
                    };
                    // The PDF request goes out with RequestCreator.Version, not the CreatorVersion
                    // used by the two lookup methods above.
                    return cosServiceAdapterV3.GetAppointmentPdf(RequestCreator.Version, SerializationHelper.Serialize(podrobnosti));
                },
             (result, odg) =>
                {
                    if (result != null)
                    {
                        var serviceResponse = SerializationHelper.Deserialize<GetAppointmentPdfResponse>(result.ToString());
                        if (SuccessStatusCode.Success != serviceResponse.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                            throw new Izjeme.ENarocanjeV3Izjema("VrniRezerviranTerminPdf NAPAKA!", ExceptionHelper.ParseCosV3Errors(serviceResponse.ErrorList));
                        // The response's PDF content and appointment identifier are copied
                        // unchanged into the result; they are set only when the status is Success.
                        odg.RezerviranTerminPdf = serviceResponse.Appointment;
                        odg.RezerviranTerminId = serviceResponse.AppointmentUniqueIdentifier;
                    }
                },
            () => SecurityPrecondition((int)LogLevel.Detail));
        }
    }
}
