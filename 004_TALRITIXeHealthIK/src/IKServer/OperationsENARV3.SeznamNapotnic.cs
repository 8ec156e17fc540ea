/*
 * Wraps calls to a remote referral service for the patient referral operations of
 * `OperationsENARV3`. Each operation builds a request object, serializes it and passes it to
 * `cosServiceAdapterV3`. The XML reply is deserialized and its `SuccessStatus` is checked, and any
 * status other than Success is raised as `ENarocanjeV3Izjema` with the parsed error list.
 * `VrniSeznamNapotnic` runs through `Execution.ExecuteAndHandleErrors` with separate request,
 * response and security delegates, while `queryReferralById` and `GetDocument` call the adapter
 * directly. `GetDocument` also changes the adapter's shared `SecurityTokenHeader` before calling
 * it.
 */
namespace TALRITIX.eHealth.IK.IKServer
{
    using log4net;
    using TALRITIX.eHealth.IK.Documents;
    using TALRITIX.eHealth.IK.Helpers;
    using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
    using TALRITIX.eHealth.IK.Model;
    using TALRITIX.eHealth.IK.Model.External;
    using TALRITIX.eHealth.IK.Model.External.Messages.V3;
    using TALRITIX.eHealth.IK.Model.Izjeme;
    using TALRITIX.eHealth.IK.Model.Napotnice;
    using TALRITIX.eHealth.IK.VarnostnaShema;
    using System;
    using System.Linq;
    using System.ServiceModel;
    using TALRITIX.eHealth.IK.Model.Enum;
    using EHealthBase = TALRITIX.eHealth.IK.Model.EHealthBase;

    public partial class OperationsENARV3 : IOperationsENARv3
    {
        /// <summary>
        /// Returns referral summaries for a patient and requesting doctor, optionally limited to a
        /// date window and a set of statuses. A null `datumOd` or `datumDo` means no bound on that
        /// side.
        /// </summary>
        public VrniSeznamNapotnicV3Odgovor VrniSeznamNapotnic(string pacientZzzsId, string zdravnikId, EHealthBase.NullableDateTime datumOd, EHealthBase.NullableDateTime datumDo, S26StatusNapotnice[] statusi)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { pacientZzzsId, zdravnikId, datumOd, datumDo, statusi });

            // The first delegate builds and sends the request, and its return value reaches the
            // second delegate as `result`. The second fills `odgovor`, and the third runs the
            // security check.
            return Execution.ExecuteAndHandleErrors<VrniSeznamNapotnicV3Odgovor>(
                // REQUEST -----------------
                () =>
                    {
                        // For each null date, the value is set to `default(DateTime)` and its
                        // `*Specified` flag to false, so the serializer leaves that element out. A
                        // null or empty `statusi` array becomes a null `Statuses`, which puts no
                        // status filter in the request.
                        var request = new GetReferralListRequest
                        {
                            DatetimeFrom = datumOd == null ? default(DateTime) : datumOd.Vrednost,
                            DatetimeFromSpecified = datumOd != null,
                            DatetimeTo = datumDo == null ? default(DateTime) : datumDo.Vrednost,
                            DatetimeToSpecified = datumDo != null,
                            PatientInsuranceIdentifier = pacientZzzsId,
                            RequestorDocIdentifier = zdravnikId,
                            Statuses = statusi != null && statusi.Length > 0
                                ? statusi
                                    .Where(status =>
                                    {
                                        // Each local status is turned into its numeric string with
                                        // `ToString("d")`. For example, a member with value 3
                                        // becomes "3". It is kept only if that string matches the
                                        // `XmlEnum` attribute of some `ReferralStatusType` member.
                                        // Statuses with no match are dropped from the filter and
                                        // raise no error.
                                        ReferralStatusType referralStatusCode;
                                        return status.ToString("d").TryGetXmlEnumAttribute(out referralStatusCode);
                                    })
                                    .Select(
                                        status =>
                                        status.ToString("d").GetXmlEnumAttribute(ReferralStatusType.Item1))
                                    .ToArray()
                                : null
                        };

                        // Sends the serialized request tagged with the document factory's creator
                        // version. The returned payload is what the response delegate receives as
                        // `result`.
                        return cosServiceAdapterV3.GetReferralList(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(request));
                    }, 
                // RESPONSE -----------------
                (result, odgovor) =>
                    {
                        // When the service returns null, nothing is parsed and `odgovor.Napotnice`
                        // is left as it was.
                        if (result != null)
                        {
                            var response = SerializationHelper.Deserialize<GetReferralListResponse>(result.ToString());
                            // The status's `XmlEnum` string is parsed as an integer string into
                            // `SuccessStatusCode`, with `Unknown` as the fallback. An unparseable
                            // status therefore also counts as failure and throws.
                            if (SuccessStatusCode.Success != response.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                            {
                                throw new ENarocanjeV3Izjema("VrniSeznamNapotnic NAPAKA!", response.ErrorList.ParseCosV3Errors());
                            }

                            // Maps each remote summary to a `PovzetekNapotniceV3`. Optional remote
                            // fields whose `*Specified` flag is false become null wrappers. Enum
                            // fields that are not specified are cast from 0. `Status` uses
                            // `Enum.Parse` on the `XmlEnum` string, so a value that is neither a
                            // member name nor a number of `S26StatusNapotnice` throws. The
                            // last-admission facility takes the code first, then the facility
                            // name, and null when both are blank.
                            odgovor.Napotnice =
                                response.Referrals.Select(
                                    summary =>
                                    new PovzetekNapotniceV3
                                    {
                                        Id = summary.ReferralUniqueIdentifier,
                                        PrejsnjiId = summary.OldReferralUniqueIdentifier,
                                        PacientId = summary.PatientUniqueIdentifier,
                                        PacientZzzsId = summary.PatientInsuranceIdentifier,
                                        ZdravnikId = summary.RequestorDocIdentifier,
                                        ZdravnikIme = summary.RequestorDocName,
                                        ZdravnikPriimek = summary.RequestorDocSurname,
                                        DatumNastanka = summary.ReferralCreationDatetime,
                                        Status = (S26StatusNapotnice)Enum.Parse(typeof(S26StatusNapotnice), summary.ReferralStatusCode.GetXmlEnumAttribute()),
                                        Diagnoza = summary.MedicalDiagnosis,
                                        Vzs = summary.MedicalProcedure,
                                        UstanovaZadnjegaSprejemaBpi = !string.IsNullOrWhiteSpace(summary.LastAdmissionFacilityCode) ? summary.LastAdmissionFacilityCode : (!string.IsNullOrWhiteSpace(summary.LastAdmissionFacility) ? summary.LastAdmissionFacility : null),
                                        UstanovaZadnjegaSprejemaSpecificenBpi = summary.LastAdmissionFacilitySpecificCode,
                                        DatumNaslKontrolnegaPregleda = !summary.EarliestControlDateSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = summary.EarliestControlDate },
                                        DatumVeljavnostiOd = !summary.DateValidFromSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = summary.DateValidFrom },
                                        DatumVeljavnostiDo = !summary.DateValidToSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = summary.DateValidTo },
                                        RazlogPreklica = (S36RazlogRazveljavitveNapotnice)(summary.CancelReferralCodeSpecified ? summary.CancelReferralCode.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S36RazlogRazveljavitveNapotnice.NiDoloceno) : 0),
                                        OpombaPreklica = summary.CancelReferralDescription,
                                        PreklicalBpi = summary.CancelledBy,
                                        BrezKontrolnegaPregleda = !summary.ControlNotNeededSpecified ? null : new EHealthBase.NullableBoolean { Vrednost = (bool)summary.ControlNotNeeded },
                                        UstanovaZadnjegaTerminaBpi = summary.LastAppointmentFacilityCode,
                                        UstanovaZadnjegaTerminaSpecificenBpi = summary.LastAppointmentFacilitySpecificCode,
                                        UstanovaZadnjegaTermina = summary.LastAppointmentFacilityName,
                                        NarocanjeDovoljenoPacient = !summary.AllowOrderingPatientSpecified ? null : new EHealthBase.NullableBoolean { Vrednost = summary.AllowOrderingPatient },
                                        NarocanjeDovoljenoUstanova = !summary.AllowOrderingFacilitySpecified ? null : new EHealthBase.NullableBoolean { Vrednost = summary.AllowOrderingFacility },
                                        RokZaNarocanjePacient = !summary.DateOrderingDeadlinePatientSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = summary.DateOrderingDeadlinePatient },
                                        RokZaNarocanjeUstanova = !summary.DateOrderingDeadlineFacilitySpecified ? null : new EHealthBase.NullableDateTime { Vrednost = summary.DateOrderingDeadlineFacility },
                                        DatumPreklica = !summary.CancellationDateTimeSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = summary.CancellationDateTime },
                                        NapotniDokumentTip = (S51NapotniDokumentTip)(summary.DocumentTypeCodeSpecified && summary.DocumentTypeCode.HasValue ? summary.DocumentTypeCode.Value.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S51NapotniDokumentTip.Napotitev) : 0),
                                        Nujnost = (S22StopnjaNujnosti)(summary.UrgencyTypeSpecified && !string.IsNullOrWhiteSpace(summary.UrgencyType.GetXmlEnumAttribute()) ? summary.UrgencyType.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno) : 0),
                                        RazlogZaSprememboStopnjeNujnosti = summary.ReasonForChangingUrgencyType
                                    })
                                    .ToArray();
                        }
                    },
                // SECURITY PRECONDITION -----------------
                () =>
                {
                    // Runs as the third delegate of `ExecuteAndHandleErrors`.
                    SecurityPrecondition(60);
                });
        }        

        /// <summary>
        /// Fetches one referral by its identifier and the patient's insurance identifier, and
        /// returns only the string the adapter gives back through its out parameter. The
        /// deserialized response is used solely to check success. Exceptions from the adapter,
        /// deserialization or a failed status reach the caller directly.
        /// </summary>
        public string queryReferralById(string referralId, string patientInsuranceId)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { referralId, patientInsuranceId });

            // Create REQUEST
            var request = new GetReferralRequest
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                ReferralUniqueIdentifier = referralId,
                PatientInsuranceIdentifier = patientInsuranceId
            };

            // Filled by `GetReferral` as an out value. It becomes this method's return value once
            // the status check passes.
            string documentSignature;
            // Call COSWebService
            var result = cosServiceAdapterV3.GetReferral(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(request), out documentSignature);
            // Writes the whole raw reply at debug level before it is parsed.
            Log.Debug("GetReferral returned: " + result);

            // Create RESPONSE
            var response = SerializationHelper.Deserialize<GetReferralResponse>(result);

            // Check status
            if (SuccessStatusCode.Success != response.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
            {
                throw new ENarocanjeV3Izjema("QueryReferralById NAPAKA!", response.ErrorList.ParseCosV3Errors());
            }

            // Reached only when the parsed status is Success.
            return documentSignature;
        }        

        /// <summary>
        /// Loads a document of the given type and maps the remote referral response into
        /// `VrniNapotnicoV3Odgovor`. `returnSignature` is passed on to the adapter's header and not
        /// checked locally.
        /// </summary>
        protected internal VrniNapotnicoV3Odgovor GetDocument(S01TipDokumenta documentType, string documentId, string patientInsuranceId, bool returnSignature)
        {
            try
            {
                Log.Info(new object[] { documentId, patientInsuranceId, returnSignature });

                // Sets the flag on the adapter's shared security header, so it must happen before
                // `GetReferral` below. The value set here stays on that header object after the
                // call.
                cosServiceAdapterV3.SecurityTokenHeader.ReturnSignature = returnSignature;

                // Only `S01TipDokumenta.Napotnica` is handled. Every other type falls to the
                // default branch and throws.
                switch (documentType)
                {
                    case S01TipDokumenta.Napotnica:
                        {
                            var request = new GetReferralRequest
                            {
                                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                                HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                                ReferralUniqueIdentifier = documentId,
                                PatientInsuranceIdentifier = patientInsuranceId
                            };
                            
                            // Receives the adapter's out value, which is returned below as
                            // `Dokument`.
                            string documentSignature;
                            var result = cosServiceAdapterV3.GetReferral(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(request), out documentSignature);
                            Log.Debug("GetReferral returned: " + result);

                            var response = SerializationHelper.Deserialize<GetReferralResponse>(result);

                            // Check status
                            if (SuccessStatusCode.Success != response.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                            {
                                throw new ENarocanjeV3Izjema("GetDocument NAPAKA!", response.ErrorList.ParseCosV3Errors());
                            }

                            // The adapter's out string goes into `Dokument`, and `Podpis` is set
                            // to null. `StatusNapotnice` falls back to `Neznan` when the code is
                            // specified but unparseable, and is cast from 0 when not specified.
                            // `RazlogPreklica`, `NapotniDokumentTip` and `Nujnost` follow the same
                            // pattern with their own fallbacks. `Nujnost` also needs a non-blank
                            // `XmlEnum` string, or it is cast from 0.
                            return new VrniNapotnicoV3Odgovor
                            {
                                Podpis = null,
                                Dokument = documentSignature,
                                DatumPrvegaSprejema = !response.FirstAdmissionDateSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = response.FirstAdmissionDate },
                                DatumVeljavnostiDo = !response.DateValidToSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = response.DateValidTo },
                                Vzs = response.LatestMedicalProcedure,
                                StatusNapotnice = (S26StatusNapotnice)(response.ReferralStatusCodeSpecified ? response.ReferralStatusCode.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S26StatusNapotnice.Neznan) : 0),
                                RazlogPreklica = (S36RazlogRazveljavitveNapotnice)(response.CancelReferralCodeSpecified ? response.CancelReferralCode.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S36RazlogRazveljavitveNapotnice.NiDoloceno) : 0),
                                OpombaPreklica = response.CancelReferralDescription,
                                PreklicalBpi = response.CancelledBy,
                                BrezKontrolnegaPregleda = !response.ControlNotNeededSpecified ? null : new EHealthBase.NullableBoolean { Vrednost = (bool)response.ControlNotNeeded },
                                PrejsnjiId = response.OldReferralUniqueIdentifier,
                                NarocanjeDovoljenoPacient = !response.AllowOrderingPatientSpecified ? null : new EHealthBase.NullableBoolean { Vrednost = response.AllowOrderingPatient },
                                NarocanjeDovoljenoUstanova = !response.AllowOrderingFacilitySpecified ? null : new EHealthBase.NullableBoolean { Vrednost = response.AllowOrderingFacility },
                                RokZaNarocanjePacient = !response.DateOrderingDeadlinePatientSpecified ? null : new EHealthBase.NullableDateTime { Vrednost = response.DateOrderingDeadlinePatient },
                                RokZaNarocanjeUstanova = !response.DateOrderingDeadlineFacilitySpecified ? null : new EHealthBase.NullableDateTime { Vrednost = response.DateOrderingDeadlineFacility },
                                NapotniDokumentTip = (S51NapotniDokumentTip)(response.DocumentTypeCodeSpecified && response.DocumentTypeCode.HasValue ? response.DocumentTypeCode.Value.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S51NapotniDokumentTip.Napotitev) : 0),
                                Nujnost = (S22StopnjaNujnosti)(response.UrgencyTypeSpecified && !string.IsNullOrWhiteSpace(response.UrgencyType.GetXmlEnumAttribute()) ? response.UrgencyType.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno) : 0),
                                RazlogZaSprememboStopnjeNujnosti = response.ReasonForChangingUrgencyType
                            };
                        }

                    // Rejects any document type not handled above. The exception is caught by the
                    // surrounding handler, logged and rethrown.
                    default:
                        throw new Exception("Neznan tip dokumenta.");
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace. The bare `throw` then rethrows
                // the same exception with its original stack trace.
                Log.Error(ex.Message);
                throw;
            }
        }
    }
}
