/*
 * Validates JSON responses from the zVEM Connect web service, converts their data part into typed
 * response objects, and copies those into the library's own model. It also builds the request
 * objects for adding, updating and deleting a patient contact point. The usual path starts with a
 * Parse method, which runs CheckZVemConnectServiceResponse (itself starting with CheckResponse),
 * reads the generic envelope, and reads its Data again as the specific type. The matching Map
 * method then copies that result into PodatkiOkz or KontaktniPodatki. Parse never returns null,
 * which suits the Map methods' rule that their input must not be null. Every member is static, and
 * the only shared state is the read-only logger.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External.Messages.ZVemConnect;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.ZVemConnect;
using System;
using System.Linq;
using System.Reflection;
using MedicationItem = TALRITIX.eHealth.IK.Model.ZVemConnect.MedicationItem;
using IdentifierName = TALRITIX.eHealth.IK.Model.ZVemConnect.IdentifierName;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Vsebuje metode, ki omogočajo obdelavo odgovora spletne storitve zVEM Connect.
    /// </summary>
    internal class ZVemConnectHelper
    {
        /// <summary>
        /// Static and read-only, so all calls share it. Logger.GetLogger is given the type that
        /// declares this field, which is ZVemConnectHelper. Only CheckZVemConnectServiceResponse
        /// writes to it.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Preveri, če je odgovor spletne storitve zVEM Connect veljaven.
        /// </summary>
        /// <param name="response">Odgovor spletne storitve zVEM Connect.</param>
        public static void CheckResponse(string response)
        {
            // Null, empty and whitespace-only text such as "   " is rejected here. Any other text
            // passes, even text that is not JSON, because this method inspects nothing beyond
            // emptiness.
            if (string.IsNullOrWhiteSpace(response))
            {
                // The second argument is the fixed code ZVEM_CONNECT_INTERNAL, which every failure
                // raised by this helper itself uses. Only a response whose Success is false is
                // reported with the service's own Errors instead.
                throw new ZVemConnectIzjema("Spletna storitev zVEM Connect ni vrnila pričakovanih podatkov.", "ZVEM_CONNECT_INTERNAL");
            }
        }

        /// <summary>
        /// Preveri, če je odgovor spletne storitve zVEM Connect veljaven in ne vsebuje napake.
        /// </summary>
        /// <param name="response">Odgovor spletne storitve zVEM Connect.</param>
        /// <exception cref="ZVemConnectIzjema">Izbruhne, če odgovor spletne storitve zVEM Connect ni bil veljaven ali če vsebuje napako.</exception>
        public static void CheckZVemConnectServiceResponse(string response)
        {
            // Runs the emptiness check first, so JToken.Parse below is never handed a null or
            // blank string.
            CheckResponse(response);

            // Stays null when parsing fails, and the type check below treats that the same way as
            // a response that is not an object.
            JToken responseJson = null;
            try
            {
                // JToken.Parse accepts any JSON value. An array or a bare string parses
                // successfully here and is only filtered out by the type check that follows.
                responseJson = JToken.Parse(response);
            }
            catch (Exception ex)
            {
                // A parse failure is logged as a warning together with the full response text and
                // is then swallowed; the exception is not rethrown.
                Log.Warn($"Error converting zVEM Connect response ({response}) to JSON", ex);
            }

            // Only a JSON object can carry the Success and Errors envelope, so anything else
            // leaves this method without throwing. That includes text that failed to parse; for
            // example, a body of [1,2] or plain words returns here as if it were valid.
            if (responseJson == null || responseJson.Type != JTokenType.Object) // Odgovor spletne storitve ni JSON objekt.
            {
                // Returning lets the caller continue. The Parse methods below then deserialize the
                // same text themselves, and whatever Json.NET raises there is not caught by them.
                return;
            }

            // Both catch blocks share this delegate, so their message and code stay identical.
            // Invoking it always throws, but the language cannot see that through a delegate call.
            // Flow after the catch blocks therefore still counts as reachable, which is why
            // jsonResponse must be checked for null afterwards.
            Action throwIzjema = () => throw new ZVemConnectIzjema("Napaka pri branju odgovora iz spletne storitve zVEM Connect.", "ZVEM_CONNECT_INTERNAL");

            ZVemConnectServiceResponseGeneric jsonResponse = null;
            try
            {
                // Maps the object onto the generic envelope type. Only JsonReaderException and
                // JsonSerializationException are translated below; any other exception type
                // propagates unchanged.
                jsonResponse = JsonConvert.DeserializeObject<ZVemConnectServiceResponseGeneric>(response);
            }
            catch (JsonReaderException ex)
            {
                // ex is not passed to the ZVemConnectIzjema thrown next, so this error-level log
                // entry is where the original exception's details remain.
                Log.Error("Error reading generic zVEM Connect response", ex);
                throwIzjema.Invoke();
            }
            catch (JsonSerializationException ex)
            {
                // Same handling as the reader case: log at error level, then throw the shared
                // ZVemConnectIzjema through the delegate.
                Log.Error("Error serializing generic zVEM Connect response", ex);
                throwIzjema.Invoke();
            }

            // Guards against DeserializeObject returning null, so Success is never read from a
            // null reference.
            if (jsonResponse == null)
            {
                // Its message differs from the reading-failure message above, so it shows whether
                // reading threw or simply produced nothing.
                throw new ZVemConnectIzjema("Napaka pri preverjanju odgovora iz spletne storitve zVEM Connect.", "ZVEM_CONNECT_INTERNAL");
            }

            // Success false is the service reporting its own failure. It becomes a
            // ZVemConnectIzjema built from jsonResponse.Errors, so callers receive the service's
            // errors rather than the internal code.
            if (!jsonResponse.Success) // Odgovor vsebuje napako.
            {
                throw new ZVemConnectIzjema("Napaka iz spletne storitve zVEM Connect", jsonResponse.Errors);
            }
        }

        /// <summary>
        /// Obdela JSON odgovor (objekt ZVemConnectServiceResponseGetMedicationOkzApproved) storitve zVEM Connect.
        /// </summary>
        /// <param name="response">Odgovor spletne storitve zVEM Connect.</param>
        /// <returns>Razčlenjen JSON odgovor (objekt ZVemConnectServiceResponseGetMedicationOkzApproved) spletne storitve zVEM Connect.</returns>
        /// <exception cref="ZVemConnectIzjema">Izbruhne, če odgovor spletne storitve zVEM Connect ni bil veljaven ali če vsebuje napako.</exception>
        public static ZVemConnectServiceResponseGetMedicationOkzApproved ParseZVemConnectServiceResponseGetMedicationOkzApproved(string response)
        {
            // Throws for blank text, unreadable envelopes and Success false. A response that is
            // not a JSON object passes through and is left to the deserialization on the next
            // line.
            CheckZVemConnectServiceResponse(response);

            // The envelope is read a second time because the check above keeps its result local.
            // Text that is not JSON reaches this call unchecked and throws Json.NET's own
            // JsonReaderException here. A JSON null body yields null and is rejected just below.
            var jsonResponse = JsonConvert.DeserializeObject<ZVemConnectServiceResponseGeneric>(response);
            // A successful envelope whose Data is null, or a body that deserialized to null, is
            // rejected here as missing the expected data.
            if (jsonResponse == null || jsonResponse.Data == null)
            {
                throw new ZVemConnectIzjema("Spletna storitev zVEM Connect ni vrnila pričakovanih podatkov.", "ZVEM_CONNECT_INTERNAL");
            }

            // Data is serialized back to JSON text and read again as
            // ZVemConnectServiceResponseGetMedicationOkzApproved. This turns whatever form the
            // generic envelope gave Data into the specific response type without needing a
            // separate envelope class per operation.
            var result = JsonConvert.DeserializeObject<ZVemConnectServiceResponseGetMedicationOkzApproved>(JsonConvert.SerializeObject(jsonResponse.Data));
            // Guards against the second read returning null, which would otherwise reach the Map
            // method that rejects null input.
            if (result == null)
            {
                // This message marks a Data part that was present but could not be read as the
                // typed response, as distinct from one that was absent.
                throw new ZVemConnectIzjema("Napaka pri branju podatkov iz spletne storitve zVEM Connect.", "ZVEM_CONNECT_INTERNAL");
            }

            // Never null at this point, so it can go straight into
            // MapZVemConnectServiceResponseGetMedicationOkzApproved.
            return result;
        }

        /// <summary>
        /// Mapira podatke JSON odgovora (objekt ZVemConnectServiceResponseGetMedicationOkzApproved) storitve zVEM Connect v objekt PodatkiOkz.
        /// </summary>
        /// <param name="medicationOkz">Vhodni podatki JSON odgovora (objekt ZVemConnectServiceResponseGetMedicationOkzApproved) storitve zVEM Connect.</param>
        /// <returns>Objekt, ki vsebuje podatke JSON odgovora</returns>
        /// <exception cref="ArgumentNullException">
        /// medicationOkz
        /// </exception>
        public static PodatkiOkz MapZVemConnectServiceResponseGetMedicationOkzApproved(ZVemConnectServiceResponseGetMedicationOkzApproved medicationOkz)
        {
            // A null input is a caller error and is reported as ArgumentNullException, not as the
            // ZVemConnectIzjema used for response failures above.
            if (medicationOkz == null)
            {
                throw new ArgumentNullException(nameof(medicationOkz), "Manjkajo vhodni podatki.");
            }

            // Copies field by field into a new tree. Each nested object property is created only
            // when its source is non-null, otherwise the target stays null. Item dates, booleans
            // and numbers are wrapped in NullableDateTime, NullableBoolean or NullableDecimal,
            // with Vrednost holding the value; numbers pass through Convert.ToDecimal, so a
            // morning amount of 0.5 gives Vrednost 0.5m. The top-level UpdatedAt is copied
            // unwrapped. MedicationList and Constituent become arrays: a null list gives null, an
            // empty list an empty array. The morning, noon and evening blocks share one shape and
            // change together.
            return new PodatkiOkz
            {
                Version = medicationOkz.Version,
                UpdatedAt = medicationOkz.UpdatedAt,

                PatientIdentifier = medicationOkz.PatientIdentifier == null ? null : new IdentifierSystemValue
                {
                    System = medicationOkz.PatientIdentifier.System,
                    Value = medicationOkz.PatientIdentifier.Value
                },

                Status = medicationOkz.Status,
                AdministrativeData = medicationOkz.AdministrativeDataOfIssuerOrganization == null ? null : new AdministrativeDataOfIssuerOrganization
                {
                    LevelOfService = medicationOkz.AdministrativeDataOfIssuerOrganization.LevelOfService,
                    OrganizationName = medicationOkz.AdministrativeDataOfIssuerOrganization.OrganizationName,
                    OrganizationIdentifier = medicationOkz.AdministrativeDataOfIssuerOrganization.OrganizationIdentifier == null ? null : new IdentifierSystemValue
                    {
                        System = medicationOkz.AdministrativeDataOfIssuerOrganization.OrganizationIdentifier.System,
                        Value = medicationOkz.AdministrativeDataOfIssuerOrganization.OrganizationIdentifier.Value
                    },
                    ApprovedDate = medicationOkz.AdministrativeDataOfIssuerOrganization.ApprovedDate == null ? null : new NullableDateTime { Vrednost = medicationOkz.AdministrativeDataOfIssuerOrganization.ApprovedDate.Value },
                    SeamlessCare = medicationOkz.AdministrativeDataOfIssuerOrganization.SeamlessCare == null ? null : new NullableBoolean { Vrednost = medicationOkz.AdministrativeDataOfIssuerOrganization.SeamlessCare.Value },
                    VzdTierOneCode = medicationOkz.AdministrativeDataOfIssuerOrganization.VzdTierOneCode,
                    Authorizer = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer == null ? null : new Authorizer
                    {
                        Name = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.Name,
                        PersonIdentifier = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.PersonIdentifier == null ? null : new IdentifierSystemValue
                        {
                            System = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.PersonIdentifier.System,
                            Value = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.PersonIdentifier.Value
                        },
                        MobileCommunication = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.MobileCommunication == null ? null : new IdentifierTypeValue
                        {
                            Type = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.MobileCommunication.Type,
                            Value = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.MobileCommunication.Value
                        },
                        TelephoneCommunication = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.TelephoneCommunication == null ? null : new IdentifierTypeValue
                        {
                            Type = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.TelephoneCommunication.Type,
                            Value = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.TelephoneCommunication.Value
                        },
                        EmailCommunication = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.EmailCommunication == null ? null : new IdentifierTypeValue
                        {
                            Type = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.EmailCommunication.Type,
                            Value = medicationOkz.AdministrativeDataOfIssuerOrganization.Authorizer.EmailCommunication.Value
                        }
                    },
                    CoordinationDoctor = medicationOkz.AdministrativeDataOfIssuerOrganization.CoordinationDoctor == null ? null : new CoordinationDoctor
                    {
                        Name = medicationOkz.AdministrativeDataOfIssuerOrganization.CoordinationDoctor.Name,
                        PersonIdentifier = medicationOkz.AdministrativeDataOfIssuerOrganization.CoordinationDoctor.PersonIdentifier == null ? null : new IdentifierSystemValue
                        {
                            System = medicationOkz.AdministrativeDataOfIssuerOrganization.CoordinationDoctor.PersonIdentifier.System,
                            Value = medicationOkz.AdministrativeDataOfIssuerOrganization.CoordinationDoctor.PersonIdentifier.Value
                        },
                        CoordinationComment = medicationOkz.AdministrativeDataOfIssuerOrganization.CoordinationDoctor.CoordinationComment
                    }
                },

                DocumentIdentifier = medicationOkz.DocumentIdentifier == null ? null : new DocumentIdentifier
                {
                    Id = medicationOkz.DocumentIdentifier.Id,
                    UniqueId = medicationOkz.DocumentIdentifier.UniqueId,
                    RepositoryUniqueId = medicationOkz.DocumentIdentifier.RepositoryUniqueId,
                    HomeCommunityId = medicationOkz.DocumentIdentifier.HomeCommunityId
                },

                MedicationManagement = medicationOkz.MedicationManagement == null ? null : new MedicationManagement
                {
                    AdditionalInstructions = medicationOkz.MedicationManagement.AdditionalInstructions,
                    OtherProducts = medicationOkz.MedicationManagement.OtherProducts,
                    PharmacistComment = medicationOkz.MedicationManagement.PharmacistComment,
                    Allergies = medicationOkz.MedicationManagement.Allergies
                },

                Medications = medicationOkz.MedicationList?.ConvertAll(m => new MedicationItem
                {
                    UpdatedAt = m.UpdatedAt == null ? null : new NullableDateTime { Vrednost = m.UpdatedAt.Value },
                    ItemId = m.ItemId,
                    Identifier = m.Identifier == null ? null : new IdentifierNameSystemValue
                    {
                        Name = m.Identifier.Name,
                        System = m.Identifier.System,
                        Value = m.Identifier.Value
                    },
                    Medication = m.Medication == null ? null : new Medication
                    {
                        Constituent = m.Medication.Constituent?.ConvertAll(c => new IdentifierName
                        {
                            Name = c.Name
                        })?.ToArray()
                    },
                    MethodOfUse = m.MethodOfUse,
                    UseAccordingToSchemeOrOther = m.UseAccordingToSchemeOrOther,
                    UseMorningNoonEvening = m.UseMorningNoonEvening == null ? null : new UseMorningNoonEvening
                    {
                        DosageMorning = m.UseMorningNoonEvening.DosageMorning == null ? null : new DosageTimeOfDay
                        {
                            Amount = m.UseMorningNoonEvening.DosageMorning.Amount == null ? null : new DosageAmount
                            {
                                Value = m.UseMorningNoonEvening.DosageMorning.Amount.Value == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageMorning.Amount.Value.Value) },
                                MinValue = m.UseMorningNoonEvening.DosageMorning.Amount.MinValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageMorning.Amount.MinValue.Value) },
                                MaxValue = m.UseMorningNoonEvening.DosageMorning.Amount.MaxValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageMorning.Amount.MaxValue.Value) }
                            },
                            DoseUnit = m.UseMorningNoonEvening.DosageMorning.DoseUnit == null ? null : new IdentifierCodeLabel
                            {
                                Code = m.UseMorningNoonEvening.DosageMorning.DoseUnit.Code,
                                Label = m.UseMorningNoonEvening.DosageMorning.DoseUnit.Label
                            },
                            AdditionalDescription = m.UseMorningNoonEvening.DosageMorning.AdditionalDescription,
                            Timing = m.UseMorningNoonEvening.DosageMorning.Timing == null ? null : new TimingTimeOfDay
                            {
                                TimeOfDay = m.UseMorningNoonEvening.DosageMorning.Timing.TimeOfDay
                            }
                        },
                        DosageNoon = m.UseMorningNoonEvening.DosageNoon == null ? null : new DosageTimeOfDay
                        {
                            Amount = m.UseMorningNoonEvening.DosageNoon.Amount == null ? null : new DosageAmount
                            {
                                Value = m.UseMorningNoonEvening.DosageNoon.Amount.Value == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageNoon.Amount.Value.Value) },
                                MinValue = m.UseMorningNoonEvening.DosageNoon.Amount.MinValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageNoon.Amount.MinValue.Value) },
                                MaxValue = m.UseMorningNoonEvening.DosageNoon.Amount.MaxValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageNoon.Amount.MaxValue.Value) }
                            },
                            DoseUnit = m.UseMorningNoonEvening.DosageNoon.DoseUnit == null ? null : new IdentifierCodeLabel
                            {
                                Code = m.UseMorningNoonEvening.DosageNoon.DoseUnit.Code,
                                Label = m.UseMorningNoonEvening.DosageNoon.DoseUnit.Label
                            },
                            AdditionalDescription = m.UseMorningNoonEvening.DosageNoon.AdditionalDescription,
                            Timing = m.UseMorningNoonEvening.DosageNoon.Timing == null ? null : new TimingTimeOfDay
                            {
                                TimeOfDay = m.UseMorningNoonEvening.DosageNoon.Timing.TimeOfDay
                            }
                        },
                        DosageEvening = m.UseMorningNoonEvening.DosageEvening == null ? null : new DosageTimeOfDay
                        {
                            Amount = m.UseMorningNoonEvening.DosageEvening.Amount == null ? null : new DosageAmount
                            {
                                Value = m.UseMorningNoonEvening.DosageEvening.Amount.Value == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageEvening.Amount.Value.Value) },
                                MinValue = m.UseMorningNoonEvening.DosageEvening.Amount.MinValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageEvening.Amount.MinValue.Value) },
                                MaxValue = m.UseMorningNoonEvening.DosageEvening.Amount.MaxValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseMorningNoonEvening.DosageEvening.Amount.MaxValue.Value) }
                            },
                            DoseUnit = m.UseMorningNoonEvening.DosageEvening.DoseUnit == null ? null : new IdentifierCodeLabel
                            {
                                Code = m.UseMorningNoonEvening.DosageEvening.DoseUnit.Code,
                                Label = m.UseMorningNoonEvening.DosageEvening.DoseUnit.Label
                            },
                            AdditionalDescription = m.UseMorningNoonEvening.DosageEvening.AdditionalDescription,
                            Timing = m.UseMorningNoonEvening.DosageEvening.Timing == null ? null : new TimingTimeOfDay
                            {
                                TimeOfDay = m.UseMorningNoonEvening.DosageEvening.Timing.TimeOfDay
                            }
                        }
                    },
                    UseFrequencyOrInterval = m.UseFrequencyOrInterval == null ? null : new UseFrequencyOrInterval
                    {
                        Dosage = m.UseFrequencyOrInterval.Dosage == null ? null : new DosageFrequencyOrInterval
                        {
                            Amount = m.UseFrequencyOrInterval.Dosage.Amount == null ? null : new DosageAmount
                            {
                                Value = m.UseFrequencyOrInterval.Dosage.Amount.Value == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Amount.Value.Value) },
                                MinValue = m.UseFrequencyOrInterval.Dosage.Amount.MinValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Amount.MinValue.Value) },
                                MaxValue = m.UseFrequencyOrInterval.Dosage.Amount.MaxValue == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Amount.MaxValue.Value) }
                            },
                            DoseUnit = m.UseFrequencyOrInterval.Dosage.DoseUnit == null ? null : new IdentifierCodeLabel
                            {
                                Code = m.UseFrequencyOrInterval.Dosage.DoseUnit.Code,
                                Label = m.UseFrequencyOrInterval.Dosage.DoseUnit.Label
                            },
                            AdditionalDescription = m.UseFrequencyOrInterval.Dosage.AdditionalDescription,
                            Timing = m.UseFrequencyOrInterval.Dosage.Timing == null ? null : new TimingDaily
                            {
                                DailyFrequency = m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency == null ? null : new FrequencyDaily
                                {
                                    Frequency = m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency.Frequency == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency.Frequency.Value) },
                                    MinFrequency = m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency.MinFrequency == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency.MinFrequency.Value) },
                                    MaxFrequency = m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency.MaxFrequency == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency.MaxFrequency.Value) },
                                    FrequencyUnit = m.UseFrequencyOrInterval.Dosage.Timing.DailyFrequency.FrequencyUnit
                                },
                                DailyInterval = m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval == null ? null : new IntervalData
                                {
                                    Interval = m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval.Interval == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval.Interval.Value) },
                                    MinInterval = m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval.MinInterval == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval.MinInterval.Value) },
                                    MaxInterval = m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval.MaxInterval == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval.MaxInterval.Value) },
                                    IntervalUnit = m.UseFrequencyOrInterval.Dosage.Timing.DailyInterval.IntervalUnit
                                }
                            }
                        },
                        NonDailyTiming = m.UseFrequencyOrInterval.NonDailyTiming == null ? null : new TimingNonDaily
                        {
                            Interval = m.UseFrequencyOrInterval.NonDailyTiming.Interval == null ? null : new IntervalData
                            {
                                Interval = m.UseFrequencyOrInterval.NonDailyTiming.Interval.Interval == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.NonDailyTiming.Interval.Interval.Value) },
                                MinInterval = m.UseFrequencyOrInterval.NonDailyTiming.Interval.MinInterval == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.NonDailyTiming.Interval.MinInterval.Value) },
                                MaxInterval = m.UseFrequencyOrInterval.NonDailyTiming.Interval.MaxInterval == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.NonDailyTiming.Interval.MaxInterval.Value) },
                                IntervalUnit = m.UseFrequencyOrInterval.NonDailyTiming.Interval.IntervalUnit
                            },
                            ActivitiesPerTimePeriod = m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod == null ? null : new ActivitiesPerTimePeriodData
                            {
                                ActivitiesPerTimePeriod = m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod.ActivitiesPerTimePeriod == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod.ActivitiesPerTimePeriod.Value) },
                                MinActivitiesPerTimePeriod = m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod.MinActivitiesPerTimePeriod == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod.MinActivitiesPerTimePeriod.Value) },
                                MaxActivitiesPerTimePeriod = m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod.MaxActivitiesPerTimePeriod == null ? null : new NullableDecimal { Vrednost = Convert.ToDecimal(m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod.MaxActivitiesPerTimePeriod.Value) },
                                TimePeriod = m.UseFrequencyOrInterval.NonDailyTiming.ActivitiesPerTimePeriod.TimePeriod
                            }
                        }
                    },
                    AdditionalWarnings = m.AdditionalWarnings,
                    PurposeOfUse = m.PurposeOfUse,
                    TypeOfChange = m.TypeOfChange,
                    CommentOfChange = m.CommentOfChange,
                    OrderDetails = m.OrderDetails == null ? null : new DateStartEnd
                    {
                        StartDate = m.OrderDetails.StartDate == null ? null : new NullableDateTime { Vrednost = m.OrderDetails.StartDate.Value },
                        EndDate = m.OrderDetails.EndDate == null ? null : new NullableDateTime { Vrednost = m.OrderDetails.EndDate.Value }
                    },
                    PharmacistNote = m.PharmacistNote
                })?.ToArray()
            };
        }

        /// <summary>
        /// Obdela JSON odgovor (objekt ZVemConnectServiceResponseGetPatientContacts) storitve zVEM Connect.
        /// </summary>
        /// <param name="response">Odgovor spletne storitve zVEM Connect.</param>
        /// <returns>Razčlenjen JSON odgovor (objekt ZVemConnectServiceResponseGetPatientContacts) spletne storitve zVEM Connect.</returns>
        /// <exception cref="ZVemConnectIzjema">Izbruhne, če odgovor spletne storitve zVEM Connect ni bil veljaven ali če vsebuje napako.</exception>
        public static ZVemConnectServiceResponseGetPatientContacts ParseZVemConnectServiceResponseGetPatientContacts(string response)
        {
            // Must run before the reads below, because it alone turns Success false into a
            // ZVemConnectIzjema carrying the service's errors. The envelope reads that follow
            // never look at Success.
            CheckZVemConnectServiceResponse(response);

            // Reads the envelope again to reach Data. Text that is not JSON, which the check above
            // lets through, throws JsonReaderException here.
            var jsonResponse = JsonConvert.DeserializeObject<ZVemConnectServiceResponseGeneric>(response);
            // Rejects a null envelope or a missing Data part, using the same message CheckResponse
            // uses for an empty response.
            if (jsonResponse == null || jsonResponse.Data == null)
            {
                throw new ZVemConnectIzjema("Spletna storitev zVEM Connect ni vrnila pričakovanih podatkov.", "ZVEM_CONNECT_INTERNAL");
            }

            // Round-trips Data through JSON text to obtain the typed contacts response, the same
            // way the medication parse does.
            var result = JsonConvert.DeserializeObject<ZVemConnectServiceResponseGetPatientContacts>(JsonConvert.SerializeObject(jsonResponse.Data));
            // Ensures a non-null return, which MapZVemConnectServiceResponseGetPatientContacts
            // requires.
            if (result == null)
            {
                throw new ZVemConnectIzjema("Napaka pri branju podatkov iz spletne storitve zVEM Connect.", "ZVEM_CONNECT_INTERNAL");
            }

            return result;
        }

        /// <summary>
        /// Mapira podatke JSON odgovora (objekt ZVemConnectServiceResponseGetPatientContacts) storitve zVEM Connect v objekt KontaktniPodatki.
        /// </summary>
        /// <param name="patientContacts">Vhodni podatki JSON odgovora (objekt ZVemConnectServiceResponseGetPatientContacts) storitve zVEM Connect.</param>
        /// <returns>Objekt, ki vsebuje kontaktne podatke.</returns>
        /// <exception cref="ArgumentNullException">
        /// patientContacts
        /// </exception>
        public static KontaktniPodatki MapZVemConnectServiceResponseGetPatientContacts(ZVemConnectServiceResponseGetPatientContacts patientContacts)
        {
            // Null input throws ArgumentNullException. An input whose ContactPoints list is null
            // is accepted and maps to a null KontaktneTocke.
            if (patientContacts == null)
            {
                throw new ArgumentNullException(nameof(patientContacts), "Manjkajo vhodni podatki.");
            }

            // Select is lazy, so MapContactPoint runs only while ToArray enumerates. A null
            // element in ContactPoints makes it throw ArgumentNullException at that moment, and no
            // KontaktniPodatki is returned. An empty list gives an empty array, and VersionId is
            // copied unchanged into KontaktneTockeVerzijaId.
            return new KontaktniPodatki
            {
                KontaktneTockeVerzijaId = patientContacts.VersionId,
                KontaktneTocke = patientContacts.ContactPoints?.Select(MapContactPoint)?.ToArray()
            };
        }

        /// <summary>
        /// Mapira JSON podatke kontaktne točke (objekt ContactPoint) storitve zVEM Connect v objekt KontaktnaTocka.
        /// </summary>
        /// <param name="cp">Vhodni podatki JSON odgovora (objekt ContactPoint) storitve zVEM Connect.</param>
        /// <returns>Objekt, ki vsebuje podatke kontaktne točke.</returns>
        /// <exception cref="ArgumentNullException">
        /// cp
        /// </exception>
        private static KontaktnaTocka MapContactPoint(ContactPoint cp)
        {
            // Reached only through the Select in MapZVemConnectServiceResponseGetPatientContacts,
            // so this throws when the service's contact list holds a null entry.
            if (cp == null)
            {
                throw new ArgumentNullException(nameof(cp));
            }

            // Type, Status and InstitutionTypeCode go through GetXmlValue, each given its own S70,
            // S71 or S72 Nedefinirano value as the argument. Every other field is copied as it is.
            return new KontaktnaTocka
            {
                Id = cp.Id,
                Vrsta = cp.Type.GetXmlValue(S70ZVemConnectKontaktniPodatkiVrsta.Nedefinirano),
                Status = cp.Status.GetXmlValue(S71ZVemConnectKontaktniPodatkiStatus.Nedefinirano),
                Vrednost = cp.Value,
                VrednostZaPrikaz = cp.DisplayValue,
                Aktivno = cp.Active,
                KontaktnaTockaZaInstitucijo = cp.InstitutionContact,
                InstitucijaNaziv = cp.InstitutionName,
                InstitucijaTip = cp.InstitutionTypeCode.GetXmlValue(S72ZVemConnectKontaktniPodatkiInstitucijaTip.Nedefinirano),
                InstitucijaTipNazivZaPrikaz = cp.InstitutionTypeDisplay
            };
        }

        /// <summary>
        /// Mapira objekt KontaktnaTockaDodajanje v objekt ZVemConnectServiceRequestAddPatientContact.
        /// </summary>
        /// <param name="kontaktnaTockaUrejanje">Objekt, ki vsebuje podatke za dodajanje kontaktne točke.</param>
        /// <returns>Objekt ZVemConnectServiceRequestAddPatientContact.</returns>
        /// <exception cref="ArgumentNullException">
        /// kontaktnaTockaUrejanje
        /// </exception>
        public static ZVemConnectServiceRequestAddPatientContact MapKontaktnaTockaDodajanje(KontaktnaTockaDodajanje kontaktnaTockaUrejanje)
        {
            // Null input throws ArgumentNullException before any field is read.
            if (kontaktnaTockaUrejanje == null)
            {
                throw new ArgumentNullException(nameof(kontaktnaTockaUrejanje));
            }

            // Type and InstitutionTypeCode take the GetXmlValue text of Vrsta and InstitucijaTip,
            // but blank text becomes null, so the request never carries an empty code. The
            // institution name and type are sent only when KontaktnaTockaZaInstitucijo is true.
            // For example, if it is false and InstitucijaNaziv is set, InstitutionName is still
            // null. InstitutionContact itself is always copied.
            return new ZVemConnectServiceRequestAddPatientContact
            {
                Type = string.IsNullOrWhiteSpace(kontaktnaTockaUrejanje.Vrsta.GetXmlValue()) ? null : kontaktnaTockaUrejanje.Vrsta.GetXmlValue(),
                Value = kontaktnaTockaUrejanje.Vrednost,
                VersionId = kontaktnaTockaUrejanje.KontaktneTockeVerzijaId,
                InstitutionContact = kontaktnaTockaUrejanje.KontaktnaTockaZaInstitucijo,
                InstitutionName = kontaktnaTockaUrejanje.KontaktnaTockaZaInstitucijo ? kontaktnaTockaUrejanje.InstitucijaNaziv : null,
                InstitutionTypeCode = kontaktnaTockaUrejanje.KontaktnaTockaZaInstitucijo ? string.IsNullOrWhiteSpace(kontaktnaTockaUrejanje.InstitucijaTip.GetXmlValue()) ? null : kontaktnaTockaUrejanje.InstitucijaTip.GetXmlValue() : null
            };
        }

        /// <summary>
        /// Mapira objekt KontaktnaTockaUrejanje v objekt ZVemConnectServiceRequestUpdatePatientContact.
        /// </summary>
        /// <param name="kontaktnaTockaUrejanje">Objekt, ki vsebuje podatke za urejanje kontaktne točke.</param>
        /// <returns>Objekt ZVemConnectServiceRequestUpdatePatientContact.</returns>
        /// <exception cref="ArgumentNullException">
        /// kontaktnaTockaUrejanje
        /// </exception>
        public static ZVemConnectServiceRequestUpdatePatientContact MapKontaktnaTockaUrejanje(KontaktnaTockaUrejanje kontaktnaTockaUrejanje)
        {
            // Null input throws ArgumentNullException before any field is read.
            if (kontaktnaTockaUrejanje == null)
            {
                throw new ArgumentNullException(nameof(kontaktnaTockaUrejanje));
            }

            // The body matches MapKontaktnaTockaDodajanje apart from ContactPointId, taken from
            // Id. It follows the same blank-to-null rule for codes and sends institution fields
            // only for institution contacts.
            return new ZVemConnectServiceRequestUpdatePatientContact
            {
                ContactPointId = kontaktnaTockaUrejanje.Id,
                Type = string.IsNullOrWhiteSpace(kontaktnaTockaUrejanje.Vrsta.GetXmlValue()) ? null : kontaktnaTockaUrejanje.Vrsta.GetXmlValue(),
                Value = kontaktnaTockaUrejanje.Vrednost,
                VersionId = kontaktnaTockaUrejanje.KontaktneTockeVerzijaId,
                InstitutionContact = kontaktnaTockaUrejanje.KontaktnaTockaZaInstitucijo,
                InstitutionName = kontaktnaTockaUrejanje.KontaktnaTockaZaInstitucijo ? kontaktnaTockaUrejanje.InstitucijaNaziv : null,
                InstitutionTypeCode = kontaktnaTockaUrejanje.KontaktnaTockaZaInstitucijo ? string.IsNullOrWhiteSpace(kontaktnaTockaUrejanje.InstitucijaTip.GetXmlValue()) ? null : kontaktnaTockaUrejanje.InstitucijaTip.GetXmlValue() : null
            };
        }

        /// <summary>
        /// Mapira objekt KontaktnaTockaBlokiranjeBrisanje v objekt ZVemConnectServiceRequestDeletePatientContact.
        /// </summary>
        /// <param name="kontaktnaTockaBlokiranjeBrisanje">Objekt, ki vsebuje podatke za brisanje kontaktne točke.</param>
        /// <returns>Objekt ZVemConnectServiceRequestDeletePatientContact.</returns>
        /// <exception cref="ArgumentNullException">
        /// kontaktnaTockaBlokiranjeBrisanje
        /// </exception>
        public static ZVemConnectServiceRequestDeletePatientContact MapKontaktnaTockaBlokiranjeBrisanje(KontaktnaTockaBlokiranjeBrisanje kontaktnaTockaBlokiranjeBrisanje)
        {
            // Null input throws ArgumentNullException.
            if (kontaktnaTockaBlokiranjeBrisanje == null)
            {
                throw new ArgumentNullException(nameof(kontaktnaTockaBlokiranjeBrisanje));
            }

            // Only the contact point Id and the contact list version id are sent; no other field
            // of the input is read.
            return new ZVemConnectServiceRequestDeletePatientContact
            {
                ContactPointId = kontaktnaTockaBlokiranjeBrisanje.Id,
                VersionId = kontaktnaTockaBlokiranjeBrisanje.KontaktneTockeVerzijaId
            };
        }
    }
}
