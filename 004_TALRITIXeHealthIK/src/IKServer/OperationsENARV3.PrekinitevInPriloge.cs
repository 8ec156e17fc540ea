/*
 * Implements the V3 referral operations: terminating a referral or only its warnings, two pings,
 * and submitting, updating, deleting, fetching and listing referral attachments. Except for the
 * two pings, each operation hands Execution.ExecuteAndHandleErrors three lambdas. The first builds
 * a COS V3 request from the configured API key, the institution's IdBPI taken from varnostnaShema
 * and the configured provider-specific index, then serializes it and sends it through
 * cosServiceAdapterV3 with RequestCreator.Version. The second deserializes the string reply,
 * throws ENarocanjeV3Izjema unless the status is Success, and copies the payload into the response
 * object. The third passes SecurityPrecondition(60). Attachment handles returned by submit, update
 * and list are the values that update, delete and fetch take back in.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.Diagnostics;

using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Model.Izjeme;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.External.Messages.V3;
using System.ServiceModel;

namespace TALRITIX.eHealth.IK.IKServer
{
    public partial class OperationsENARV3 : IOperationsENARv3
    {
        /// <summary>
        /// OperacijaS49 prožena z akcijo PrekiniNapotnicoOpozorila
        /// </summary>
        /// <param name="napotnicaId">Identifikacija enotne napotnice</param>
        /// <param name="terminId">Identifikacija termina v okviru napotnice</param>
        /// <param name="prekinitevNapotniceAkcija">Akcija za prekinitev napotnice</param>
        /// <returns>Odgovor na zahtevo za prekinitev napotnice/opozoril</returns>
        public PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, string terminId,
            S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
        {
            // Every operation writes the same entry marker, so the argument log that follows is
            // what tells concurrent calls apart.
            Log.Info($@"Entering method...");
            // Logs the raw identifiers and the chosen action before any validation, so a call
            // rejected by the check below still leaves its inputs in the log.
            Log.Info(new object[]
            {
                napotnicaId,
                terminId,
                prekinitevNapotniceAkcija
            });

            // This check runs before ExecuteAndHandleErrors is entered, so a missing action throws
            // SplosnaIzjema straight to the caller instead of going through that wrapper's
            // handling. It also means the NiDoloceno branch of the Action mapping below is never
            // taken.
            if (prekinitevNapotniceAkcija == S49PrekinitevNapotniceAkcija.NiDoloceno)
            {
                // Uses SplosnaIzjema, while the attachment methods report missing input with
                // ENarocanjeIzjema thrown inside the wrapper; callers of this method therefore see
                // a different exception type for bad input.
                throw new SplosnaIzjema("Akcija za prekinitev napotnice mora biti določena.");
            }

            // The first lambda returns the raw COS reply string. The second is written to take
            // that value as result, together with the response object odg that the wrapper
            // supplies and returns, typed PrekinitevNapotniceOdgovor.
            return Execution.ExecuteAndHandleErrors<PrekinitevNapotniceOdgovor>(
                () =>
                {
                    // Both the termination identifiers and the action go into one request. The
                    // action is translated in two steps: GetXmlValue gives the XML name of the S49
                    // value (null becomes an empty string), and GetXmlEnumAttribute resolves that
                    // name against TerminationActionType, with Item1 passed as the fallback value.
                    var cosRequest = new ReferralTerminationWarningRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = napotnicaId,
                        AppointmentUniqueIdentifier = terminId,
                        Action = prekinitevNapotniceAkcija != S49PrekinitevNapotniceAkcija.NiDoloceno
                        ? (prekinitevNapotniceAkcija.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute<TerminationActionType>(TerminationActionType.Item1)
                        : default(TerminationActionType)
                    };

                    // The request travels to the adapter as a serialized string rather than as an
                    // object, and the reply comes back as a string, so both directions go through
                    // SerializationHelper.
                    var stringResult = cosServiceAdapterV3.ReferralTerminationWarning(RequestCreator.Version, SerializationHelper.Serialize(cosRequest));
                    // Returning the string unchanged leaves all parsing to the result lambda,
                    // where a failure is raised inside the wrapper's error handling.
                    return stringResult;
                },
                (result, odg) =>
                {
                    // A null reply skips all mapping, so the wrapper returns odg with no info list
                    // and no exception.
                    if (result != null)
                    {
                        // result arrives untyped, so ToString is used before deserializing into
                        // the warning-termination response type. After a successful status, each
                        // InfoList entry becomes one InfoTerminNapotnica. Its referral and
                        // appointment id arrays are copied with null-conditional ToArray, so an
                        // entry without ids keeps null lists rather than empty ones.
                        var cosOdgovor = SerializationHelper.Deserialize<ReferralTerminationWarningResponse>(result.ToString());

                        // The status's XML value is parsed as an integer into SuccessStatusCode,
                        // with Unknown passed as the fallback. Any outcome other than Success is
                        // treated as failure, including a value that falls back to Unknown.
                        if (SuccessStatusCode.Success != cosOdgovor.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // The COS error list is converted by ParseCosV3Errors and attached to
                            // the exception. The message names the operation, so it is clear in
                            // logs which call failed.
                            throw new ENarocanjeV3Izjema("PrekinitevNapotniceOpozorila NAPAKA!",
                                cosOdgovor.ErrorList.ParseCosV3Errors());
                        }

                        //no Errors present
                        //infolist present -> reference all referrals otherwise not

                        if (cosOdgovor.InfoList != null && cosOdgovor.InfoList.Length > 0)
                        {
                            //V3 option of having multiple Atachments and Appoinments in one Info list with O<->N relationship 
                            odg.SeznamInfoTerminNapotnica = cosOdgovor.InfoList.Select(info => new InfoTerminNapotnica
                            {
                                Opis = info.Description,
                                SeznamNapotnicaId = info.ReferralUniqueIdentifier?.ToArray(),
                                SeznamTerminId = info.AppointmentUniqueIdentifier?.ToArray()
                            }).ToArray();
                        }
                    }
                },
                () => { SecurityPrecondition(60); }
                );
        }

        /// <summary>
        /// OperacijaS49 prožena z akcijo PrekiniNapotnico
        /// </summary>
        /// <param name="napotnicaId">Identifikacija enotne napotnice</param>
        /// <returns>Odgovor na zahtevo za prekinitev napotnice/opozoril</returns>
        public PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId)
        {
            // Same entry marker as the other operations; only the referral id is logged below
            // because it is the single input.
            Log.Info($@"Entering method...");
            // Logs the referral id before the wrapper runs, so an id the service rejects is still
            // recorded.
            Log.Info(new object[]
            {
                napotnicaId
            });

            // Follows the same three-lambda pattern as PrekinitevNapotniceOpozorila and fills the
            // same response type. The request carries no appointment and no action, so the whole
            // referral is the target.
            return Execution.ExecuteAndHandleErrors<PrekinitevNapotniceOdgovor>(
                () =>
                {
                    // Only the three provider fields and the referral id are sent. An empty or
                    // null napotnicaId is not checked here and goes to the service as given.
                    var cosRequest = new ReferralTerminationRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = napotnicaId
                    };

                    // Calls the plain termination endpoint of the adapter rather than the warning
                    // variant; the version and serialization handling are the same.
                    var stringResult = cosServiceAdapterV3.ReferralTermination(RequestCreator.Version, SerializationHelper.Serialize(cosRequest));
                    // Returned unparsed, so that deserialization and the status check happen in
                    // the result lambda under the wrapper's handling.
                    return stringResult;
                },
                (result, odg) =>
                {
                    // With a null reply, nothing is mapped and the returned response has no info
                    // list.
                    if (result != null)
                    {
                        // Deserializes into ReferralTerminationResponse. From here on the handling
                        // matches the warning variant, including the null-safe copy of each
                        // InfoList entry's id arrays.
                        var cosOdgovor = SerializationHelper.Deserialize<ReferralTerminationResponse>(result.ToString());

                        // Same status rule as above: only a value that parses to Success lets the
                        // info list be mapped; Unknown and every other status throw.
                        if (SuccessStatusCode.Success != cosOdgovor.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // Carries the parsed COS errors; the message text differs from the
                            // warning variant only in the operation name.
                            throw new ENarocanjeV3Izjema("PrekinitevNapotnice NAPAKA!",
                                cosOdgovor.ErrorList.ParseCosV3Errors());
                        }

                        //no Errors present
                        //infolist present -> reference all referrals otherwise not

                        if (cosOdgovor.InfoList != null && cosOdgovor.InfoList.Length > 0)
                        {
                            //V3 option of having multiple Atachments and Appoinments in one Info list with O<->N relationship 
                            odg.SeznamInfoTerminNapotnica = cosOdgovor.InfoList.Select(info => new InfoTerminNapotnica
                            {
                                Opis = info.Description,
                                SeznamNapotnicaId = info.ReferralUniqueIdentifier?.ToArray(),
                                SeznamTerminId = info.AppointmentUniqueIdentifier?.ToArray()
                            }).ToArray();
                        }
                    }
                },
                () => { SecurityPrecondition(60); }
                );
        }

        /// <summary>
        /// COS Webservice ping metoda.
        /// V3 schema ne vsebuje ping metode. 
        /// </summary>
        public Odgovor Ping()
        {
            // Logs the attempt and then throws ENarocanjeIzjema directly, outside any wrapper. The
            // method never returns an Odgovor and never contacts the service.
            Log.Info(new object[]
            {
                 "COS ping"
            });

            //COS V3 does not support PING method!
            throw new ENarocanjeIzjema("COS V3 nima ping metode!");
        }

        /// <summary>
        /// IKServer ping metoda
        /// </summary>
        public Odgovor PingIKServer()
        {
            // Unlike Ping, this one never reaches COS; it only reports this server's own file
            // version.
            Log.Info(new object[]
            {
                "IKServer ping"
            });

            // The third argument is null, so no security precondition is passed for this call,
            // unlike every COS operation in this class.
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                () =>
                {
                    // Reads the file version from the executing assembly's location.
                    // FileVersionInfo.FileVersion is null when the file has no version resource,
                    // and the cast below then yields a null description.
                    return FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
                },
                (returnObj, odg) =>
                {
                    // Wraps the version in a single message so that the caller reads it through
                    // the same SeznamSporocil list that the other Odgovor results use.
                    odg.SeznamSporocil = 
                    new Sporocilo[]
                    {
                        new Sporocilo()
                        {
                            // Status is always OK on this path, because any failure to read the
                            // version throws inside the wrapper instead of reaching this lambda.
                            Status = S11StatusOperacije.OK,
                            Opis = (string)returnObj
                        }
                    };
                },
                null);
        }

        /// <summary>
        /// S68 Oddaj prilogo
        /// </summary>
        /// <param name="idNapotnice">Identifikacija enotne napotnice</param>
        /// <param name="priloga">Priloga v obliki podatkov</param>
        /// <param name="datumNastanka">Datum nastanka</param>
        /// <param name="metadataClassCode">Metadata class code</param>
        /// <param name="metadataTypeCode">Metadata type code</param>
        /// <param name="naslov">Naslov priloge</param>
        /// <returns>Odgovor z identifikacijo oddane priloge</returns>
        public OddajaPrilogeOdgovor OddajPrilogoNapotnice(string idNapotnice,
            byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
        {
            // The attachment bytes are not logged; only the entry marker is written.
            Log.Info($@"Entering method...");

            // The wrapper returns an OddajaPrilogeOdgovor whose IhIdentifikacija is set only when
            // COS reports success.
            return Execution.ExecuteAndHandleErrors<OddajaPrilogeOdgovor>(
                () =>
                {
                    // Validation sits inside the work lambda, so a missing referral id is raised
                    // under the wrapper's error handling rather than straight to the caller.
                    if (string.IsNullOrEmpty(idNapotnice))
                    {
                        // Only the referral id is checked; the content, date, metadata codes and
                        // title are passed on as received.
                        throw new ENarocanjeIzjema("Identifikacija eNapotnice ni podana.");
                    }

                    // Maps the parameters one-to-one onto the COS create-attachment request,
                    // alongside the same three provider fields that every COS call here sends.
                    var cosRequest = new CreateReferralAttachmentRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = idNapotnice,
                        AttachmentContent = priloga,
                        CreationDateTime = datumNastanka,
                        MetadataClassCode = metadataClassCode,
                        MetadataTypeCode = metadataTypeCode,
                        DocumentTitle = naslov
                    };

                    // Sends the serialized request and returns the reply string for the result
                    // lambda to parse.
                    return cosServiceAdapterV3.CreateReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(cosRequest));
                },
                (result, odg) =>
                {
                    // A null reply leaves IhIdentifikacija unset, and the caller then has no
                    // handle for the new attachment.
                    if (result != null)
                    {
                        // Parses the reply as a create-attachment response before the status is
                        // checked.
                        var cosOdgovor = SerializationHelper.Deserialize<CreateReferralAttachmentResponse>(result.ToString());

                        // Same rule as the other COS calls: any status other than Success,
                        // including the Unknown fallback, throws.
                        if (SuccessStatusCode.Success != cosOdgovor.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // The thrown exception carries the COS errors, and no handle is set on
                            // the response.
                            throw new ENarocanjeV3Izjema("OddajPrilogoNapotnice NAPAKA!",
                                cosOdgovor.ErrorList.ParseCosV3Errors());
                        }

                        // The three XDS handle values make up the attachment's identity. This
                        // IHIdentifikacija is what PopraviPrilogoNapotnice, BrisiPrilogoNapotnice
                        // and VrniPrilogoNapotnice expect back.
                        odg.IhIdentifikacija = new IHIdentifikacija 
                        {
                            Id = cosOdgovor.XdsDocumentHandleId,
                            EnolicniId = cosOdgovor.XdsDocumentHandleUniqueId,
                            RepozitorijEnolicniId = cosOdgovor.XdsDocumentHandleRepositoryUniqueId
                        };
                    }
                },
                () => { SecurityPrecondition(60); }
                );
        }

        /// <summary>
        /// S70 Ažuriraj prilogo
        /// </summary>
        /// <param name="idNapotnice">Identifikacija enotne napotnice</param>
        /// <param name="priloga">Zamenjna priloga</param>
        /// <param name="datumNastanka">Datum nastanka nove priloge</param>
        /// <param name="metadataClassCode">Metadata class code nove priloge</param>
        /// <param name="metadataTypeCode">Metadata type code nove priloge</param>
        /// <param name="naslov">Naslov nove priloge</param>
        /// <param name="ihIdentifikacija">Identifikacija obstoječe priloge</param>
        /// <returns>Odgovor z identifikacijo nove oddane priloge</returns>
        public OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string idNapotnice,
            byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov,
            IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo)
        {
            // As with submission, content is not logged.
            Log.Info($@"Entering method...");

            // Returns the same response type as submission, because an update produces a new
            // attachment handle.
            return Execution.ExecuteAndHandleErrors<OddajaPrilogeOdgovor>(
                () =>
                {
                    // The attachment handle is checked before the referral id, so when both are
                    // missing the caller is told about the attachment.
                    if (ihIdentifikacija == null)
                    {
                        // Raised inside the wrapper; without this check, the reads of
                        // ihIdentifikacija.Id below would fail with a null reference instead.
                        throw new ENarocanjeIzjema("Identifikacija obstoječe priloge ni podana.");
                    }
                    // Second check, reached only when a handle is present.
                    if (string.IsNullOrEmpty(idNapotnice))
                    {
                        // Same message as in submission, so callers can match it across both
                        // operations.
                        throw new ENarocanjeIzjema("Identifikacija eNapotnice ni podana.");
                    }

                    // New content and metadata go in the New* fields, and the existing handle's
                    // three parts go in the Old* fields. razlogZaSpremembo is sent as Reason
                    // without a check.
                    var cosRequest = new UpdateReferralAttachmentRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = idNapotnice,
                        NewAttachmentContent = priloga,
                        NewCreationDateTime = datumNastanka,
                        NewMetadataClassCode = metadataClassCode,
                        NewMetadataTypeCode = metadataTypeCode,
                        NewDocumentTitle = naslov,
                        Reason = razlogZaSpremembo,
                        //old attachment
                        OldAttachmentHandleId = ihIdentifikacija.Id,
                        OldAttachmentHandleUniqueId = ihIdentifikacija.EnolicniId,
                        OldAttachmentHandleRepositoryUniqueId = ihIdentifikacija.RepozitorijEnolicniId
                    };

                    // Sends the update and returns the reply string unparsed.
                    return cosServiceAdapterV3.UpdateReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(cosRequest));
                },
                (result, odg) =>
                {
                    // A null reply leaves the response without a handle.
                    if (result != null)
                    {
                        // Deserializes into the update response, which carries its own XDS handle
                        // fields.
                        var cosOdgovor = SerializationHelper.Deserialize<UpdateReferralAttachmentResponse>(result.ToString());

                        // Same status rule: anything but Success throws.
                        if (SuccessStatusCode.Success != cosOdgovor.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // Carries the COS error list. The old handle given by the caller is
                            // not reflected in the exception.
                            throw new ENarocanjeV3Izjema("PopraviPrilogoNapotnice NAPAKA!",
                                cosOdgovor.ErrorList.ParseCosV3Errors());
                        }

                        // The handle set here is the one COS returned for the update, so callers
                        // should keep it in place of the handle they passed in.
                        odg.IhIdentifikacija = new IHIdentifikacija
                        {
                            Id = cosOdgovor.XdsDocumentHandleId,
                            EnolicniId = cosOdgovor.XdsDocumentHandleUniqueId,
                            RepozitorijEnolicniId = cosOdgovor.XdsDocumentHandleRepositoryUniqueId
                        };

                    }
                },
                () => { SecurityPrecondition(60); }
                );
        }

        /// <summary>
        /// S71 Briši prilogo
        /// </summary>
        /// <param name="idNapotnice">Identifikacija enotne napotnice</param>
        /// <param name="ihIdentifikacija">Identifikacija priloge</param>
        /// <returns>Odgovor na brisanje in dodelitev razloga za brisanje</returns>
        public Odgovor BrisiPrilogoNapotnice(string idNapotnice, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje)
        {
            // Only the entry marker is logged.
            Log.Info($@"Entering method...");

            // Returns a plain Odgovor; a deletion yields no payload, only success or an exception.
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                () =>
                {
                    // The handle is checked first, for the same reason as in the update: its three
                    // parts are read when the request is built.
                    if (ihIdentifikacija == null)
                    {
                        // Thrown inside the wrapper with the shorter message used by the fetch
                        // operation.
                        throw new ENarocanjeIzjema("Identifikacija priloge ni podana.");
                    }
                    // Checked only after a handle is present.
                    if (string.IsNullOrEmpty(idNapotnice))
                    {
                        // Same wording as the other referral-id checks.
                        throw new ENarocanjeIzjema("Identifikacija eNapotnice ni podana.");
                    }
                    // Sends the attachment's three handle parts along with the deletion reason,
                    // which is not checked.
                    var cosRequest = new DeleteReferralAttachmentRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = idNapotnice,
                        AttachmentHandleId = ihIdentifikacija.Id,
                        AttachmentHandleUniqueId = ihIdentifikacija.EnolicniId,
                        AttachmentHandleRepositoryUniqueId = ihIdentifikacija.RepozitorijEnolicniId,
                        Reason = razlogZaBrisanje
                    };

                    // Returns the delete reply string for the result lambda.
                    return cosServiceAdapterV3.DeleteReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(cosRequest));
                },
                (result, odg) =>
                {
                    // With a null reply there is nothing to check, and the call ends without an
                    // exception.
                    if (result != null)
                    {
                        // Deserialized only so that its status can be checked; no other field is
                        // read.
                        var cosOdgovor = SerializationHelper.Deserialize<DeleteReferralAttachmentResponse>(result.ToString());

                        // This status check is the only signal of success: passing it means the
                        // deletion was accepted.
                        if (SuccessStatusCode.Success != cosOdgovor.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // Carries the parsed COS errors back to the caller.
                            throw new ENarocanjeV3Izjema("BrisiPrilogoNapotnice NAPAKA!",
                                cosOdgovor.ErrorList.ParseCosV3Errors());
                        }

                    }
                },
                () => { SecurityPrecondition(60); }
                );
        }

        /// <summary>
        /// S72 Vrni prilogo
        /// </summary>
        /// <param name="napotnicaId">Identifikaicja napotnice</param>
        /// <param name="ihIdentifikacija">Identifikacija obstoječe priloge</param>
        /// <returns>Odgovor s prilogo</returns>
        public VrniPrilogoOdgovor VrniPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija)
        {
            // Only the entry marker is logged.
            Log.Info($@"Entering method...");

            // The response carries the attachment's bytes, type and title.
            return Execution.ExecuteAndHandleErrors<VrniPrilogoOdgovor>(
                () =>
                {
                    // Only the handle is validated here; napotnicaId is passed on as given.
                    if (ihIdentifikacija == null)
                    {
                        // Uses the same message as the delete operation's handle check.
                        throw new ENarocanjeIzjema("Identifikacija priloge ni podana.");
                    }

                    // The handle's three parts go into HandleId, HandleUniqueId and
                    // HandleRepositoryUniqueId, alongside the referral id.
                    var cosRequest = new GetReferralAttachmentRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = napotnicaId,
                        HandleId = ihIdentifikacija.Id,
                        HandleUniqueId = ihIdentifikacija.EnolicniId,
                        HandleRepositoryUniqueId = ihIdentifikacija.RepozitorijEnolicniId
                    };

                    // Returns the reply string; the content is extracted in the result lambda.
                    return cosServiceAdapterV3.GetReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(cosRequest));
                },
                (result, odg) =>
                {
                    // A null reply leaves content, type and title unset.
                    if (result != null)
                    {
                        // Parses the reply into the fetch response.
                        var cosOdgovor = SerializationHelper.Deserialize<GetReferralAttachmentResponse>(result.ToString());

                        // Same rule: anything other than Success throws before any field is
                        // copied.
                        if (SuccessStatusCode.Success != cosOdgovor.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // The message names this operation, and the COS errors are attached.
                            throw new ENarocanjeV3Izjema("VrniPrilogoNapotnice NAPAKA!",
                                cosOdgovor.ErrorList.ParseCosV3Errors());
                        }
                        
                        // The attachment content is copied over as the reply holds it.
                        odg.Priloga = cosOdgovor.Content;
                        // The type string is copied as COS returns it, with no mapping.
                        odg.Tip = cosOdgovor.Type;
                        // The title is copied as returned.
                        odg.Naslov = cosOdgovor.Title;

                    }
                },
                () => { SecurityPrecondition(60); }
                );
        }

        /// <summary>
        /// S73 Seznam prilog
        /// </summary>
        /// <param name="napotnicaId">Identifikacija enotne napotnice</param>
        /// <returns>Odgovor seznam prilog z identifikacijo novo oddane priloge</returns>
        public VrniVsePrilogeOdgovor VrniSeznamPrilogNapotnice(string napotnicaId)
        {
            // Only the entry marker is logged.
            Log.Info($@"Entering method...");

            // Returns a response whose Priloge array holds one summary per attachment.
            return Execution.ExecuteAndHandleErrors<VrniVsePrilogeOdgovor>(
                () =>
                {
                    // Empty and null referral ids are rejected together, inside the wrapper.
                    if (string.IsNullOrEmpty(napotnicaId))
                    {
                        // The wording differs slightly from the submission check.
                        throw new ENarocanjeIzjema("Identifikacija napotnice ni podana.");
                    }

                    // Sends only the provider fields and the referral id.
                    var cosRequest = new GetReferralAttachmentListRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        ReferralUniqueIdentifier = napotnicaId
                    };

                    // Returns the list reply string.
                    return cosServiceAdapterV3.GetReferralAttachmentList(RequestCreator.Version, SerializationHelper.Serialize(cosRequest));
                },
                (result, odg) =>
                {
                    // A null reply leaves Priloge unset.
                    if (result != null)
                    {
                        // Parses the reply into the attachment-list response.
                        var cosOdgovor = SerializationHelper.Deserialize<GetReferralAttachmentListResponse>(result.ToString());

                        // Same rule: anything but Success throws.
                        if (SuccessStatusCode.Success != cosOdgovor.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // Carries the parsed COS errors.
                            throw new ENarocanjeV3Izjema("VrniSeznamPrilogNapotnice NAPAKA!",
                                cosOdgovor.ErrorList.ParseCosV3Errors());
                        }

                        // A null or empty attachment list leaves Priloge null rather than an empty
                        // array, so callers must handle null.
                        if (cosOdgovor.Attachments != null && cosOdgovor.Attachments.Length > 0)
                        {
                            // Each attachment becomes a PovzetekPriloge carrying its metadata and
                            // an IHIdentifikacija built from its handle. That handle is exactly
                            // what VrniPrilogoNapotnice, PopraviPrilogoNapotnice and
                            // BrisiPrilogoNapotnice accept, so a listed attachment can be fetched,
                            // replaced or deleted directly.
                            odg.Priloge = cosOdgovor.Attachments.Select(attachment => new PovzetekPriloge
                            {
                                Naslov = attachment.Title,
                                DatumNastanka = attachment.CreationDateTime,
                                MetadataClassCode = attachment.MetadataClassCode,
                                MetadataTypeCode = attachment.MetadataTypeCode,
                                HealthcareFacilityTypeCode = attachment.HealthcareFaciliyTypeCode,
                                PracticeSettingCode = attachment.PracticeSettingCode,
                                IdNapotnice = attachment.ReferralUniqueIdentifier,
                                IHIdentifikacija = new IHIdentifikacija
                                {
                                    Id = attachment.HandleId,
                                    EnolicniId = attachment.HandleUniqueId,
                                    RepozitorijEnolicniId = attachment.HandleRepositoryUniqueId
                                }
                            }).ToArray();

                        }
                    }
                },
                () => { SecurityPrecondition(60); }
                );
        }
    }
}
