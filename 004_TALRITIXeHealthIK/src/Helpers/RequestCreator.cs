/*
 * Builds the XML request strings for the appointment and referral web service and turns its XML
 * replies back into the library's own objects, such as ProstiTermin, RezerviranTermin and
 * DetajliTerminaV3. Each Create method checks its inputs first, throwing SplosnaIzjema at the
 * first missing piece, then fills a request object and passes it to SerializationHelper.Serialize.
 * Each Parse method runs the reply through SerializationHelper.Deserialize and copies fields
 * across, falling back to empty arrays or default values when parts are missing. Two message
 * families sit side by side: the older request types, and the V3 types, which wrap optional values
 * in NullableBoolean or NullableDateTime and pair optional wire fields with Specified flags. The
 * class keeps no state of its own; the ApiKey and the specific provider index are read from
 * IKConfig configuration on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.External.Messages;
using TALRITIX.eHealth.IK.Model.External.Messages.V3;
using WCFServiceAPIEPS;
using AppointmentSummary = TALRITIX.eHealth.IK.Model.External.Messages.AppointmentSummary;
using GetAppointmentResponse = TALRITIX.eHealth.IK.Model.External.Messages.GetAppointmentResponse;
using GetAppointmentsForPatientResponse = TALRITIX.eHealth.IK.Model.External.Messages.GetAppointmentsForPatientResponse;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Napotnice;


namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// All members are static, so an instance carries nothing. Each Parse...Response deserializes
    /// one fixed reply type, so the string passed in has to come from the same operation and
    /// version as the request built by the matching Create...Message; a V3 reply handed to an older
    /// parser would not map.
    /// </summary>
    public class RequestCreator
    {
        /// <summary>
        /// Service version read from configuration with a floor: zero or any negative value falls
        /// back to 2, and any positive value passes through unchanged. So 0 gives 2, -1 gives 2 and
        /// 3 gives 3. The getter reads configuration afresh each time and caches nothing.
        /// </summary>
        public static int Version
        {
            get
            {
                // Comes from the same KonfiguracijaNapotnice section that supplies the ApiKey and
                // HealthcareProviderSpecificIndex used by the message builders below.
                int verzija = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion;
                return verzija <= 0 ? 2 : verzija;
            }
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="regija">regija, za katero se tiče storitev</param>
        /// <param name="sifraStoritve">šifra(NIO) zahtevane storitve</param>
        /// <param name="stopnjaNujnosti">stopnja nujnosti, želena za izdelavo napotnice</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateGetFreeSlotForProcedureMessage(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
        {
            // Builds the older free-slot query, which carries no API key; the three inputs go
            // straight into the request. RegionCode is the region's value from GetXmlValue.
            // UrgencyTypeCode is the enum's underlying integer as text, so a member whose value is
            // 1 is sent as "1". No input is checked, so a null sifraStoritve just leaves
            // MedicalProcedureCode null.
            var request = new FreeSlotForProcedureRequest
            {
                MedicalProcedureCode = sifraStoritve,
                RegionCode = regija.GetXmlValue(),
                UrgencyTypeCode = ((int)stopnjaNujnosti).ToString()
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="regija">regija, za katero se tiče storitev</param>
        /// <param name="sifraStoritve">šifra(NIO) zahtevane storitve</param>
        /// <param name="stopnjaNujnosti">stopnja nujnosti, želena za izdelavo napotnice</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateGetFreeSlotForProcedureV3Message(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
        {
            // Takes the same inputs as the older free-slot builder but uses the V3 request type,
            // which adds the configured ApiKey. Urgency takes a different path: ToString("d")
            // gives the enum's underlying number as text (a member with value 2 gives "2"), and
            // GetXmlEnumAttribute turns that text into a UrgencyTypeForAppType, with
            // UrgencyTypeForAppType.Item2 as the second argument.
            var request = new GetFreeSlotsForProcedureRequestCOS
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                MedicalProcedureCode = sifraStoritve,
                RegionCode = regija.GetXmlValue(),
                UrgencyTypeCode = stopnjaNujnosti.ToString("d").GetXmlEnumAttribute<UrgencyTypeForAppType>(UrgencyTypeForAppType.Item2)
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>prosti termin, NULL če ni prostega termina</returns>
        internal static ProstiTermin[] ParseFreeSlotForProcedureResponse(string result)
        {
            // Results are gathered in a list and returned as an array, so callers always get an
            // array back, possibly empty, never null.
            var termini = new List<ProstiTermin>();
            var response = SerializationHelper.Deserialize<ArrayOfFreeSlotForProcedureResponse>(result);
            // A null deserialized reply, or one whose FreeSlotForProcedureResponse array is null,
            // skips the loop and yields an empty array.
            if (response != null && response.FreeSlotForProcedureResponse != null)
            {
                foreach (var freeSlot in response.FreeSlotForProcedureResponse)
                {
                    // Each reply entry becomes one ProstiTermin. Facility fields go to
                    // Institucija, whose address keeps only Ulica, and office contact fields go to
                    // Pisarna. DatumDolocen and DatumBlokTerminaDolocen are set to true
                    // unconditionally, so both dates count as given even if the reply left them at
                    // their default. Nujnost is parsed from the urgency code string with Redno as
                    // the second argument, and Status comes from the ResponseCode string through
                    // GetXmlValue<S23StatusTermina>.
                    var prostiTermin = new ProstiTermin
                    {
                        Institucija = new Institucija
                        {
                            Id = freeSlot.MedicalFacilityId,
                            IdBPI = freeSlot.MedicalFacilityCode,
                            Naziv = freeSlot.MedicalFacilityName,
                            Naslov = new Naslov
                            {
                                Ulica = freeSlot.MedicalFacilityAddress
                            }
                        },
                        Pisarna = new Pisarna
                        {
                            SpletniNaslov = freeSlot.OfficeWebAddress,
                            DelovniCas = freeSlot.OfficeBussinessHours,
                            EMail = freeSlot.OfficeEMail,
                            Fax = freeSlot.OfficeFax,
                            Kraj = freeSlot.OfficeCity,
                            Naslov = freeSlot.OfficeAddress,
                            Phone = freeSlot.OfficePhone,
                            PostnaStevilka = freeSlot.OfficePostalCode
                        },
                        Datum = freeSlot.FirstSlotDate,
                        DatumDolocen = true,
                        DatumBlokTermina = freeSlot.BlockSlotDate,
                        DatumBlokTerminaDolocen = true,
                        NazivStoritve = freeSlot.MedicalProcedureName,
                        Nujnost = ((string)freeSlot.UrgencyTypeCode).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno),
                        Opombe = freeSlot.AdditionalNotes,
                        Regija = freeSlot.RegionCode,
                        SifraStoritve = freeSlot.MedicalProcedureCode,
                        Status = ((string)freeSlot.ResponseCode).GetXmlValue<S23StatusTermina>()
                        
                    };

                    // Entries keep the order in which the reply lists them.
                    termini.Add(prostiTermin);
                }
            }

            return termini.ToArray();
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>prosti termin, NULL če ni prostega termina</returns>
        internal static ProstiTerminV3[] ParseFreeSlotForProcedureV3Response(string result)
        {
            // Flattens the V3 reply into one ProstiTerminV3 per urgency entry; the result is an
            // empty array when there is nothing to read.
            var termini = new List<ProstiTerminV3>();
            var response = SerializationHelper.Deserialize<GetFreeSlotsForProcedureResponseCOS>(result);
            // FreeSlotsForProcedureList is an array of arrays. The Length check keeps the [0]
            // index below from throwing on an empty outer array, and only that first inner array
            // is read, so any later inner arrays are ignored.
            if (response?.FreeSlotsForProcedureList != null && response.FreeSlotsForProcedureList.Length > 0)
            {
                // Each element of the first inner array holds one facility's procedure and office
                // data; its slots, split by urgency, sit in UrgencyCodeList.
                foreach (var freeSlot in response.FreeSlotsForProcedureList[0])
                {
                    // A facility whose UrgencyCodeList is null or empty adds nothing to the
                    // result, even though its facility and office data are present.
                    if (freeSlot.UrgencyCodeList != null && freeSlot.UrgencyCodeList.Length >= 1)
                    {
                        // Each urgency entry becomes its own result and repeats the facility,
                        // office and procedure data. A facility with three entries gives three
                        // ProstiTerminV3 objects that differ only in date, block data, block size,
                        // urgency and status.
                        foreach (var slot in freeSlot.UrgencyCodeList)
                        {
                            // DatumBlokTermina is wrapped in a NullableDateTime only when
                            // BlockSlotDateSpecified is true and stays null otherwise. The ??
                            // string.Empty guards hand the parse helpers a non-null string when
                            // GetXmlEnumAttribute returns null or RegionCode is null. Urgency then
                            // uses Redno, status S23StatusTermina.Null and region S34Regija.Null
                            // as the second argument. Institucija keeps both BPI codes and the
                            // name, but no address.
                            termini.Add(new ProstiTerminV3
                            {
                                Institucija = new Institucija
                                {
                                    IdBPI = freeSlot.MedicalFacilityCode,
                                    IdSpecificenBPI = freeSlot.MedicalFacilitySpecificCode,
                                    Naziv = freeSlot.MedicalFacilityName
                                },
                                Pisarna = new Pisarna
                                {
                                    SpletniNaslov = freeSlot.OfficeWebAddress,
                                    DelovniCas = freeSlot.OfficeBussinessHours,
                                    Naslov = freeSlot.OfficeAddress,
                                    Kraj = freeSlot.OfficeCity,
                                    PostnaStevilka = freeSlot.OfficePostalCode,
                                    EMail = freeSlot.OfficeEMail,
                                    Phone = freeSlot.OfficePhone,
                                    Fax = freeSlot.OfficeFax
                                },
                                SifraStoritve = freeSlot.MedicalProcedureCode,
                                Datum = slot.FirstSlotDate,
                                DatumBlokTermina = slot.BlockSlotDateSpecified ? new NullableDateTime
                                {
                                    Vrednost = slot.BlockSlotDate
                                } : null,
                                VelikostBloka = slot.BlockSlotSize,
                                Nujnost = ((string)slot.Urgency.GetXmlEnumAttribute() ?? string.Empty).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno),
                                Status = ((string)slot.ResponseCode.GetXmlEnumAttribute() ?? string.Empty).GetXmlValue(S23StatusTermina.Null),
                                Opombe = freeSlot.AdditionalNotes,
                                Regija = ((String)freeSlot.RegionCode ?? string.Empty).GetXmlValue(S34Regija.Null),
                            });
                        }
                    }
                }
            }
            // Returns an empty array, not null, when the reply, its outer list or every
            // UrgencyCodeList is empty.
            return termini.ToArray();
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="sifraInstitucije">BPI institucije</param>
        /// <param name="sifraStoritve">šifra(NIO) zahtevane storitve</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <param name="idNapotnice">unikatni ID napotnice v ciljni organizaciji</param>
        /// <param name="nujnost">stopnja nujnosti, želena za izdelavo napotnice</param>
        /// <param name="zacetniDatum">datum od katerega naj se začne iskanje predrezervacije</param>
        /// <param name="pacient">objekt pacienta</param>
        /// <param name="diagnoza">diagnoza iz napotnice</param>
        /// <param name="cas">čas, za katerega naj se pridobi predrezervacija. rezultat bo vrnjen za celo uro</param>
        /// <param name="izvenDelovnegaCasa">true, če je predrezervacija izven delovnega časa</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateGetPrereservationForProcedureMessage(string sifraInstitucije, string sifraStoritve, string bookerId, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, NullableBoolean izvenDelovnegaCasa)
        {
            // A patient is needed because sex, birth date, EMSO and ZZZSId are read from it; none
            // of the other arguments is checked.
            if (pacient == null)
            {
                throw new SplosnaIzjema("Za izvedbo predrezervacije je potrebno navesti podatke o pacientu.");
            }

            // BeforeAfterTime and its Specified flag come from the three-state izvenDelovnegaCasa:
            // null gives false with Specified false, true gives true with Specified true, and
            // false gives false with Specified true, so an explicit false stays distinct from a
            // missing value. PatientSex maps Moski to "M", Zenski to "F" and every other S08Spol
            // value to "N". UrgencyTypeCode is the underlying integer as text.
            // MedicalFacilitySpecificCode comes from configuration, not from the arguments.
            var request = new PrereservationRequest
            {
                MedicalProcedureCode = sifraStoritve,
                BeforeAfterTime = (izvenDelovnegaCasa != null) && izvenDelovnegaCasa.Vrednost,
                BeforeAfterTimeSpecified = (izvenDelovnegaCasa != null),
                BookerIdentifier = bookerId,
                MedicalFacilityCode = sifraInstitucije,
                PatientBirthDate = pacient.DatumRojstva,
                PatientSex = pacient.Spol == S08Spol.Moski ? "M" : pacient.Spol == S08Spol.Zenski ? "F" : "N",
                PatientUniqueIdentifier = pacient.EMSO,
                PatientInsuranceIdentifier = pacient.ZZZSId,
                ReferralDiagnosis = diagnoza,
                ReferralUniqueIdentifier = idNapotnice,
                UrgencyTypeCode = ((int)nujnost).ToString(),
                StartDate = zacetniDatum,
                Time = cas,
                MedicalFacilitySpecificCode = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="sifraInstitucije">BPI institucije</param>
        /// <param name="sifraStoritve">šifra(NIO) zahtevane storitve</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <param name="idNapotnice">unikatni ID napotnice v ciljni organizaciji</param>
        /// <param name="nujnost">stopnja nujnosti, želena za izdelavo napotnice</param>
        /// <param name="zacetniDatum">datum od katerega naj se začne iskanje predrezervacije</param>
        /// <param name="pacient">objekt pacienta</param>
        /// <param name="diagnoza">diagnoza iz napotnice</param>
        /// <param name="cas">čas, za katerega naj se pridobi predrezervacija. rezultat bo vrnjen za celo uro</param>
        /// <param name="izvenDelovnegaCasa">true, če je predrezervacija izven delovnega časa</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateGetPrereservationForProcedureV3Message(string sifraInstitucije, string sifraStoritve, string bookerId, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, NullableBoolean izvenDelovnegaCasa)
        {
            // Has the same patient precondition as the older prereservation builder. The V3
            // request adds the configured ApiKey and carries birth date and gender as optional
            // values with Specified flags.
            if (pacient == null)
            {
                throw new SplosnaIzjema("Za izvedbo predrezervacije je potrebno navesti podatke o pacientu.");
            }

            // PatientBirthDateSpecified is false when DatumRojstva still holds default(DateTime),
            // that is DateTime.MinValue, so an unset birth date is marked as not specified. When
            // Spol is S08Spol.Null, gender is PatientGenderType.Item3 with PatientGenderSpecified
            // false. Otherwise the underlying number of Spol is converted with
            // GetXmlEnumAttribute, with Item3 as the second argument, and the flag is true.
            // BeforeAfterTime follows the same null, true and false rule as the older builder.
            var request = new GetPrereservationsForProcedureRequestCOS
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                MedicalFacilityCode = sifraInstitucije,
                MedicalFacilitySpecificCode = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                MedicalProcedureCode = sifraStoritve,
                BookerIdentifier = bookerId,
                ReferralUniqueIdentifier = idNapotnice,
                UrgencyType = nujnost.ToString("d").GetXmlEnumAttribute<UrgencyTypeForAppType>(UrgencyTypeForAppType.Item2),
                StartDate = zacetniDatum,
                PatientUniqueIdentifier = pacient.EMSO,
                PatientInsuranceIdentifier = pacient.ZZZSId,
                PatientBirthDate = pacient.DatumRojstva,
                PatientBirthDateSpecified = (pacient.DatumRojstva != default(DateTime)),
                PatientGender = pacient.Spol != S08Spol.Null ? pacient.Spol.ToString("d").GetXmlEnumAttribute(PatientGenderType.Item3) : PatientGenderType.Item3,
                PatientGenderSpecified = pacient.Spol != S08Spol.Null,
                ReferralDiagnosis = diagnoza,
                BeforeAfterTime = (izvenDelovnegaCasa != null) && izvenDelovnegaCasa.Vrednost,
                BeforeAfterTimeSpecified = (izvenDelovnegaCasa != null),
                Time = cas
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>prosti termin</returns>
        internal static ProstiTermin[] ParsePrereservationForProcedureResponse(string result)
        {
            var termini = new List<ProstiTermin>();
            var response = SerializationHelper.Deserialize<ArrayOfPrereservationResponse>(result);
            // A null reply, or one whose PrereservationResponse array is null, yields an empty
            // array.
            if (response != null && response.PrereservationResponse != null)
            {
                foreach (var prereservation in response.PrereservationResponse)
                {
                    // Each prereservation becomes one ProstiTermin. Only the facility code is kept
                    // in Institucija. HOSId is carried over, and CreateBookReservationMessage
                    // later reads prostiTermin.HOSId back into HOSIdentifier. DatumDolocen is
                    // always true here. Nujnost is parsed from the urgency code string with Redno
                    // as the second argument.
                    var prostiTermin = new ProstiTermin
                    {
                        Datum = prereservation.DateTime,
                        DatumDolocen = true,
                        HOSId = prereservation.HOSIdentifier,
                        SifraStoritve = prereservation.MedicalProcedureCode,
                        NazivStoritve = prereservation.Name,
                        Institucija = new Institucija
                        {
                            IdBPI = prereservation.MedicalFacilityCode
                        },
                        Nujnost = ((string)prereservation.UrgencyTypeCode).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno),
                        Opis = prereservation.Description,
                        Status = ((string)prereservation.ResponseCode).GetXmlValue<S23StatusTermina>()
                    };

                    // Order follows the reply, so a caller choosing the first element gets the
                    // first prereservation the service listed.
                    termini.Add(prostiTermin);
                }
            }

            return termini.ToArray();
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>prosti termin</returns>
        internal static ProstiTerminV3[] ParsePrereservationForProcedureV3Response(string result)
        {
            // Maps V3 prereservations into ProstiTerminV3 objects and returns an empty array when
            // nothing is present.
            var termini = new List<ProstiTerminV3>();
            var response = SerializationHelper.Deserialize<GetPrereservationsForProcedureResponseCOS>(result);
            // As in the V3 free-slot parser, only the first inner array of PrereservationsList is
            // read, and the Length check guards the [0] index.
            if (response?.PrereservationsList != null && response.PrereservationsList.Length > 0)
            {
                foreach (var prereservation in response.PrereservationsList[0])
                {
                    // HosId, urgency and date are set for every entry. Nujnost uses the XML enum
                    // attribute of UrgencyType, guarded by ?? string.Empty, with Redno as the
                    // second argument.
                    var prostiTermin = new ProstiTerminV3
                    {
                        HosId = prereservation.HOSIdentifier,
                        Nujnost = ((string)prereservation.UrgencyType.GetXmlEnumAttribute() ?? string.Empty).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno),
                        Datum = prereservation.DateTime
                    };

                    // An Institucija is created only when the reply has a non-blank Name, and Name
                    // is its only field. A null, empty or whitespace Name leaves Institucija
                    // unassigned by this method, so readers of the result must allow for that.
                    if (!string.IsNullOrWhiteSpace(prereservation.Name))
                    {
                        prostiTermin.Institucija = new Institucija
                        {
                            Naziv = prereservation.Name
                        };
                    }

                    prostiTermin.Opis = prereservation.Description;
                    // Status goes through the same path as in the V3 free-slot parser: the
                    // ResponseCode's XML enum attribute, guarded by ?? string.Empty, then
                    // GetXmlValue with S23StatusTermina.Null as the second argument.
                    prostiTermin.Status = ((string)prereservation.ResponseCode.GetXmlEnumAttribute() ?? string.Empty)
                        .GetXmlValue(S23StatusTermina.Null);

                    termini.Add(prostiTermin);
                }
            }

            return termini.ToArray();
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="prostiTermin">prosti termin iz metode CreateGetFreeSlotForProcedureMessage</param>
        /// <param name="pacient">objekt pacienta</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <param name="idNapotnice">unikatni ID nepotnice v ciljni organizaciji</param>
        /// <param name="diagnoza">diagnoza iz napotnice</param>
        /// <param name="kontrolniPregled">true če napotnica za kontrolni pregled, false če ne</param>
        /// <param name="zahtevaPacienta">true, če je mednarodni termin, ki ga želi pacient sam poračunati, sicer false</param>
        /// <param name="medicinskoPogojeno">true, če je sprejem in terminiranje odvisen od presoje zdravnika</param>
        /// <param name="datumRezervacije">datum in ura predrezervacije</param>
        /// <param name="healthcareProviderIndex">ID poslovne enote za katerega se dela rezervacija. Trenutno se uporablja BPI šifra izvajalca - vir: moj eZdravje seznami (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateBookReservationMessage(ProstiTermin prostiTermin, Pacient pacient, string bookerId, string idNapotnice, string diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno, DateTime datumRezervacije, string healthcareProviderIndex)
        {
            // Three preconditions run in order: patient, free slot, then a non-empty facility BPI
            // code on the slot. The first one that fails throws SplosnaIzjema, so a call missing
            // both patient and slot reports only the patient.
            if (pacient == null)
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti podatke o pacientu.");
            }

            if (prostiTermin == null)
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti podatke o prostem terminu.");
            }

            // IdBPI has to be non-empty because it becomes MedicalFacilityCode, the facility where
            // the reservation is made. IsNullOrEmpty lets a value of only spaces through.
            if (prostiTermin.Institucija == null || string.IsNullOrEmpty(prostiTermin.Institucija.IdBPI))
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti šifro institucije, pri kateri želite opraviti rezervacijo.");
            }

            // The slot supplies procedure, facility, urgency, HOSId and status; the patient
            // supplies identity, address and contact data. Without Naslov all five address fields
            // are null; with Naslov but no Posta only city name and postal code are null. First
            // and second name parts are joined with a space only when the second is non-empty: Ime
            // "X" with Ime2 "Y" gives "X Y", and with Ime2 null gives "X". Casting Status to
            // S23StatusTermina? makes the call bind to the nullable form of GetXmlValue.
            var request = new BookReservationRequest
            {
                MedicalProcedureCode = prostiTermin.SifraStoritve,
                BookerIdentifier = bookerId,
                MedicalFacilityCode = prostiTermin.Institucija.IdBPI,
                PatientBirthDate = pacient.DatumRojstva,
                PatientSex = pacient.Spol == S08Spol.Moski ? "M" : pacient.Spol == S08Spol.Zenski ? "F" : "N",
                PatientUniqueIdentifier = pacient.EMSO,
                PatientInsuranceIdentifier = pacient.ZZZSId,
                PatientName = pacient.Ime + (!string.IsNullOrEmpty(pacient.Ime2) ? " " + pacient.Ime2 : ""),
                PatientSurname = pacient.Priimek + (!string.IsNullOrEmpty(pacient.Priimek2) ? " " + pacient.Priimek2 : ""),
                StreetName = pacient.Naslov != null ? pacient.Naslov.Ulica : null,
                StreetNumber = pacient.Naslov != null ? pacient.Naslov.HisnaStevilka : null,
                CityName = ((pacient.Naslov != null) && (pacient.Naslov.Posta != null)) ? pacient.Naslov.Posta.Naziv : null,
                CityPostalCode = ((pacient.Naslov != null) && (pacient.Naslov.Posta != null)) ? pacient.Naslov.Posta.Sifra: null,
                DistrictCode = pacient.Naslov != null ? pacient.Naslov.SifraObcine : null,
                PatientEMail = pacient.Email,
                PatientPhone = pacient.GetPhoneNumber(),
                PatientMobile = pacient.GetMobilePhoneNumber(),
                OfficePhone = pacient.PisarnaTelefon,
                OfficeNotes = pacient.PisarnaOpombe,
                RequestedByPatient = zahtevaPacienta,
                ReferralDiagnosis = diagnoza,
                ReferralUniqueIdentifier = idNapotnice,
                UrgencyTypeCode = ((int)prostiTermin.Nujnost).ToString(),
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HOSIdentifier = prostiTermin.HOSId,
                HealthcareProviderIndex = healthcareProviderIndex,
                ControlExam = kontrolniPregled,
                MedicallyConditioned = medicinskoPogojeno,
                BookedDate = datumRezervacije,
                ResponseCode = ((S23StatusTermina?)prostiTermin.Status).GetXmlValue(),
                MedicalFacilitySpecificCode = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="prostiTermin">prosti termin iz metode CreateGetFreeSlotForProcedureMessage</param>
        /// <param name="pacient">objekt pacienta</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <param name="idNapotnice">unikatni ID nepotnice v ciljni organizaciji</param>
        /// <param name="diagnoza">diagnoza iz napotnice</param>
        /// <param name="kontrolniPregled">true če napotnica za kontrolni pregled, false če ne</param>
        /// <param name="zahtevaPacienta">true, če je mednarodni termin, ki ga želi pacient sam poračunati, sicer false</param>
        /// <param name="medicinskoPogojeno">true, če je sprejem in terminiranje odvisen od presoje zdravnika</param>
        /// <param name="datumRezervacije">datum in ura predrezervacije</param>
        /// <param name="healthcareProviderIndex">ID poslovne enote za katerega se dela rezervacija. Trenutno se uporablja BPI šifra izvajalca - vir: moj eZdravje seznami (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <param name="specificDoctor">true, če želite terminirati pri specifičnem zdravniku, ki ga navedete v zahtevanZdravnikIdBpi, sicer false</param>
        /// <param name="informedOfOthers">true, če je bil pacient informiran, da mora vzeti prvi termin, ki ga ponudi vpoklicni center, sicer false</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateBookReservationV2Message(ProstiTermin prostiTermin, Pacient pacient, string bookerId, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, DateTime datumRezervacije, string healthcareProviderIndex, bool specificDoctor, bool informedOfOthers)
        {
            // Same three preconditions, in the same order, as the older booking builder.
            if (pacient == null)
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti podatke o pacientu.");
            }

            if (prostiTermin == null)
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti podatke o prostem terminu.");
            }

            if (prostiTermin.Institucija == null || string.IsNullOrEmpty(prostiTermin.Institucija.IdBPI))
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti šifro institucije, pri kateri želite opraviti rezervacijo.");
            }

            // Differs from the older booking request in how the patient's wishes are carried.
            // RequestedByPatient and MedicallyConditioned are strings: null when the enum is
            // NiDoloceno and the enum's XML value otherwise, where the older request took plain
            // booleans. WantsSpecificDoctor and WasInformedOfOthers are added from specificDoctor
            // and informedOfOthers. Patient mapping, name joining, sex mapping and address null
            // guards match the older builder.
            var request = new BookReservationV2Request
            {
                MedicalProcedureCode = prostiTermin.SifraStoritve,
                BookerIdentifier = bookerId,
                MedicalFacilityCode = prostiTermin.Institucija.IdBPI,
                PatientBirthDate = pacient.DatumRojstva,
                PatientSex = pacient.Spol == S08Spol.Moski ? "M" : pacient.Spol == S08Spol.Zenski ? "F" : "N",
                PatientUniqueIdentifier = pacient.EMSO,
                PatientInsuranceIdentifier = pacient.ZZZSId,
                PatientName = pacient.Ime + (!string.IsNullOrEmpty(pacient.Ime2) ? " " + pacient.Ime2 : ""),
                PatientSurname = pacient.Priimek + (!string.IsNullOrEmpty(pacient.Priimek2) ? " " + pacient.Priimek2 : ""),
                StreetName = pacient.Naslov != null ? pacient.Naslov.Ulica : null,
                StreetNumber = pacient.Naslov != null ? pacient.Naslov.HisnaStevilka : null,
                CityName = pacient.Naslov != null && pacient.Naslov.Posta!=null ? pacient.Naslov.Posta.Naziv : null,
                CityPostalCode = pacient.Naslov != null  && pacient.Naslov.Posta!=null ? pacient.Naslov.Posta.Sifra : null,
                DistrictCode = pacient.Naslov != null ? pacient.Naslov.SifraObcine : null,
                PatientEMail = pacient.Email,
                PatientPhone = pacient.GetPhoneNumber(),
                PatientMobile = pacient.GetMobilePhoneNumber(),
                OfficePhone = pacient.PisarnaTelefon,
                OfficeNotes = pacient.PisarnaOpombe,
                RequestedByPatient = (zahtevaPacienta == S38ZeljePacienta.NiDoloceno)  ? (string)null : zahtevaPacienta.GetXmlValue(),
                ReferralDiagnosis = diagnoza,
                ReferralUniqueIdentifier = idNapotnice,
                UrgencyTypeCode = ((int)prostiTermin.Nujnost).ToString(),
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HOSIdentifier = prostiTermin.HOSId,
                HealthcareProviderIndex = healthcareProviderIndex,
                ControlExam = kontrolniPregled,
                MedicallyConditioned = (medicinskoPogojeno == S39MedicinskoPogojeno.NiDoloceno) ? (string)null : medicinskoPogojeno.GetXmlValue(),
                BookedDate = datumRezervacije,
                ResponseCode = ((S23StatusTermina?)prostiTermin.Status).GetXmlValue(),
                MedicalFacilitySpecificCode = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                WantsSpecificDoctor = specificDoctor,
                WasInformedOfOthers = informedOfOthers
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="rezerviranTermin">Prosti termin iz metode <see cref="CreateGetFreeSlotForProcedureV3Message"/></param>
        /// <param name="healthcareProviderIndex">Zaporedna številka unikatnega ID-ja zdravstvenega izvajalca in kode odgovora prostega termina</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateBookReservationV3Message(RezerviranTerminV3 rezerviranTermin, string healthcareProviderIndex, string bookerId)
        {
            // Four checks run in order: the slot itself, its Pacient, a non-blank NapotnicaId, and
            // an Institucija with a non-blank IdBPI. Unlike the older booking builders, the
            // referral ID is part of the slot and must be present.
            if (rezerviranTermin == null)
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti podatke o prostem terminu.");
            }

            if (rezerviranTermin.Pacient == null)
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti podatke o pacientu.");
            }

            if (string.IsNullOrWhiteSpace(rezerviranTermin.NapotnicaId))
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti ID napotnice.");
            }

            // IsNullOrWhiteSpace is used here, while the older builders use IsNullOrEmpty, so an
            // IdBPI of only spaces passes there but fails here.
            if (rezerviranTermin.Institucija == null || string.IsNullOrWhiteSpace(rezerviranTermin.Institucija.IdBPI))
            {
                throw new SplosnaIzjema("Za izvedbo rezervacije je potrebno navesti šifro institucije, pri kateri želite opraviti rezervacijo.");
            }

            // Everything comes from rezerviranTermin except the provider index and booker
            // arguments and the configured ApiKey and specific index. Urgency is cast to int,
            // written as text and converted to UrgencyTypeForAppType with Item2 as the second
            // argument. A name is null, not empty, when its first part is blank: Ime "  " gives
            // PatientName null, while Ime "X" with Ime2 "Y" gives "X Y". Birth date and gender
            // follow the V3 prereservation rule: DateTime.MinValue or S08Spol.Null mark the value
            // as not specified, and gender falls back to Item3.
            var request = new BookReservationRequestCOS
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = healthcareProviderIndex,
                MedicalFacilityCode = rezerviranTermin.Institucija.IdBPI,
                MedicalFacilitySpecificCode = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                MedicalProcedureCode = rezerviranTermin.SifraStoritve,
                HOSIdentifier = rezerviranTermin.HosId,
                BookerIdentifier = bookerId,
                UrgencyType = ((int)rezerviranTermin.Nujnost).ToString("d").GetXmlEnumAttribute<UrgencyTypeForAppType>(UrgencyTypeForAppType.Item2),
                ReferralUniqueIdentifier = rezerviranTermin.NapotnicaId,
                ReferralDiagnosis = rezerviranTermin.NapotnicaDiagnoza,
                PatientUniqueIdentifier = rezerviranTermin.Pacient.EMSO,
                PatientInsuranceIdentifier = rezerviranTermin.Pacient.ZZZSId,
                PatientName = !string.IsNullOrWhiteSpace(rezerviranTermin.Pacient.Ime) ? rezerviranTermin.Pacient.Ime + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Ime2) ? " " + rezerviranTermin.Pacient.Ime2 : "") : null,
                PatientSurname = !string.IsNullOrWhiteSpace(rezerviranTermin.Pacient.Priimek) ? rezerviranTermin.Pacient.Priimek + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Priimek2) ? " " + rezerviranTermin.Pacient.Priimek2 : "") : null,
                PatientBirthDate = rezerviranTermin.Pacient.DatumRojstva,
                PatientBirthDateSpecified = (rezerviranTermin.Pacient.DatumRojstva != default(DateTime)),
                PatientGender = rezerviranTermin.Pacient.Spol != S08Spol.Null ? rezerviranTermin.Pacient.Spol.ToString("d").GetXmlEnumAttribute(PatientGenderType.Item3) : PatientGenderType.Item3,
                PatientGenderSpecified = rezerviranTermin.Pacient.Spol != S08Spol.Null,
                StreetName = rezerviranTermin.Pacient.Naslov?.Ulica,
                StreetNumber = rezerviranTermin.Pacient.Naslov?.HisnaStevilka,
                CityName = ((rezerviranTermin.Pacient.Naslov != null) && (rezerviranTermin.Pacient.Naslov.Posta != null)) ? rezerviranTermin.Pacient.Naslov.Posta.Naziv : null,
                CityPostalCode = ((rezerviranTermin.Pacient.Naslov != null) && (rezerviranTermin.Pacient.Naslov.Posta != null)) ? rezerviranTermin.Pacient.Naslov.Posta.Sifra : null,
                DistrictCode = rezerviranTermin.Pacient.Naslov?.SifraObcine,
                PatientEMail = rezerviranTermin.Pacient.Email,
                PatientPhone = rezerviranTermin.Pacient.GetPhoneNumber(),
                PatientMobile = rezerviranTermin.Pacient.GetMobilePhoneNumber(),
                OfficePhone = !string.IsNullOrWhiteSpace(rezerviranTermin.Pisarna?.Phone) ? rezerviranTermin.Pisarna.Phone : rezerviranTermin.Pacient.PisarnaTelefon,
                OfficeNotes = !string.IsNullOrWhiteSpace(rezerviranTermin.PisarnaOpombe) ? rezerviranTermin.PisarnaOpombe : rezerviranTermin.Pacient.PisarnaOpombe,
                ControlExam = rezerviranTermin.KontrolniPregled,
                ControlExamSpecified = true,
                RequestedByPatient = rezerviranTermin.ZahtevaPacienta != S38ZeljePacienta.NiDoloceno ? ((string)rezerviranTermin.ZahtevaPacienta.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(RequestedByPatientType.Item1) : default(RequestedByPatientType),
                RequestedByPatientSpecified = rezerviranTermin.ZahtevaPacienta != S38ZeljePacienta.NiDoloceno,
                MedicallyConditioned = rezerviranTermin.MedicinskoPogojeno != S39MedicinskoPogojeno.NiDoloceno ? ((string)rezerviranTermin.MedicinskoPogojeno.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(MedicallyConditionedType.Item1) : default(MedicallyConditionedType),
                MedicallyConditionedSpecified = rezerviranTermin.MedicinskoPogojeno != S39MedicinskoPogojeno.NiDoloceno,
                BookedDate = rezerviranTermin.Datum,
                ResponseCode = ((string)rezerviranTermin.Status.GetXmlValue(string.Empty) ?? string.Empty).GetXmlEnumAttribute(ResponseCodeType.Item01),
                WantsSpecificDoctor = rezerviranTermin.ZahtevanZdravnik,
                WantsSpecificDoctorSpecified = true,
                WasInformedOfOthers = rezerviranTermin.SeznanjenZDrugimiTermini,
                WasInformedOfOthersSpecified = true
            };

            // The serialized request reflects several fallbacks. OfficePhone uses Pisarna.Phone
            // when it is non-blank, otherwise Pacient.PisarnaTelefon; OfficeNotes prefers the
            // slot's PisarnaOpombe over the patient's. ControlExam, WantsSpecificDoctor and
            // WasInformedOfOthers are always marked specified, so a false is still marked as
            // given, while RequestedByPatient and MedicallyConditioned are marked only when not
            // NiDoloceno. ResponseCode starts from Status's XML value, with string.Empty as the
            // second argument, and is converted to ResponseCodeType with Item01 as the second
            // argument.
            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>rezerviran termin</returns>
        internal static RezerviranTermin ParseBookReservationResponse(string result)
        {
            // The result is created before deserialization, so a null reply still returns an empty
            // RezerviranTermin rather than null. A caller cannot tell a failed parse from an empty
            // reply by checking for null.
            var rezerviranTermin = new RezerviranTermin();
            var response = SerializationHelper.Deserialize<BookReservationResponse>(result);
            if (response != null)
            {
                // Institucija is rebuilt from the reply with only IdBPI set, so facility name and
                // address from the booked slot are not carried into the result.
                rezerviranTermin.Institucija = new Institucija
                {
                    IdBPI = response.MedicalFacilityCode
                };
                rezerviranTermin.SifraStoritve = response.MedicalProcedureCode;
                // IdTermina and HOSId are the values that
                // CreateAppointmentCreatedForReferralMessage and CreateCancelReservationMessage
                // later send back as the appointment identifier and HOSIdentifier.
                rezerviranTermin.IdTermina = response.ApointmentUniqueIdentifier;
                rezerviranTermin.HOSId = response.HOSIdentifier;
                rezerviranTermin.Opombe = response.MedicalFacilityNotes;
                rezerviranTermin.Opis = response.SiteDescription;
                // Urgency is not read from the reply; Nujnost is set to Redno every time.
                rezerviranTermin.Nujnost = S22StopnjaNujnosti.Redno;
            }

            return rezerviranTermin;
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>rezerviran termin</returns>
        internal static RezerviranTermin ParseBookReservationV2Response(string result)
        {
            // Mirrors ParseBookReservationResponse field for field but reads
            // BookReservationV2Response. The result is likewise never null, and urgency is
            // likewise fixed to Redno.
            var rezerviranTermin = new RezerviranTermin();
            var response = SerializationHelper.Deserialize<BookReservationV2Response>(result);
            if (response != null)
            {
                rezerviranTermin.Institucija = new Institucija
                {
                    IdBPI = response.MedicalFacilityCode
                };
                rezerviranTermin.SifraStoritve = response.MedicalProcedureCode;
                rezerviranTermin.IdTermina = response.ApointmentUniqueIdentifier;
                rezerviranTermin.HOSId = response.HOSIdentifier;
                rezerviranTermin.Opombe = response.MedicalFacilityNotes;
                rezerviranTermin.Opis = response.SiteDescription;
                rezerviranTermin.Nujnost = S22StopnjaNujnosti.Redno;
            }

            return rezerviranTermin;
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>rezerviran termin</returns>
        internal static RezerviranTerminV3 ParseBookReservationV3Response(string result)
        {
            // Returns a non-null RezerviranTerminV3 even for a null reply. Only four fields are
            // read: appointment identifier, HOS identifier, notes and location description.
            // Facility, procedure, urgency and patient are not assigned here.
            var rezerviranTermin = new RezerviranTerminV3();
            var response = SerializationHelper.Deserialize<BookReservationResponseCOS>(result);
            if (response != null)
            {
                rezerviranTermin.TerminId = response.AppointmentUniqueIdentifier;
                rezerviranTermin.HosId = response.HOSIdentifier;
                rezerviranTermin.Opombe = response.AdditionalNotes;
                rezerviranTermin.LokacijaOpis = response.LocationDescription;
            }

            return rezerviranTermin;
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="rezerviranTermin">Objekt z izbranim terminom iz metode CreateBookReservationMessage</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <param name="idNapotnice">Unikatni ID napotnice v ciljni organizaciji</param>
        /// <param name="diagnoza">Diagnoza iz napotnice</param>
        /// <param name="kontrolniPregled">True če napotnica za kontrolni pregled, false v ostalih primerih</param>
        /// <param name="zahtevaPacienta">true, če je mednarodni termin, ki ga želi pacient sam poračunati, sicer false</param>
        /// <param name="medicinskoPogojeno">true, če je sprejem in terminiranje odvisen od presoje zdravnika</param>
        /// <param name="healthcareProviderIndex">ID poslovne enote za katerega se dela rezervacija. Trenutno se uporablja BPI šifra izvajalca - vir: moj eZdravje seznami (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateAppointmentCreatedForReferralMessage(RezerviranTermin rezerviranTermin, string bookerId, string idNapotnice, string diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno, string healthcareProviderIndex)
        {
            // Three preconditions run in order: the reserved slot, its Pacient, and a non-empty
            // facility BPI code. The patient is read from rezerviranTermin.Pacient rather than
            // passed separately, so it has to be attached to the slot before this call.
            if (rezerviranTermin == null)
            {
                throw new SplosnaIzjema("Za označitev obiska je potrebno navesti podatke o uporabljenem rezerviranem terminu.");
            }

            if (rezerviranTermin.Pacient == null)
            {
                throw new SplosnaIzjema("Za označitev obiska je potrebno navesti podatke o pacientu.");
            }

            if (rezerviranTermin.Institucija == null || string.IsNullOrEmpty(rezerviranTermin.Institucija.IdBPI))
            {
                throw new SplosnaIzjema("Za označitev obiska je potrebno navesti šifro ciljne organizacije.");
            }

            // AppointmentDate is DateTime.MinValue when DatumDolocen is false, so an unfixed date
            // is sent as that default whatever Datum holds. SiteDescription comes from the
            // patient's LokacijaOpis, not from the slot. RequestedByPatient and
            // MedicallyConditioned are the plain booleans passed in, and the referral ID and
            // diagnosis come from the arguments rather than from rezerviranTermin. Both
            // HealthcareProviderIndex, from the argument, and HealthcareProviderSpecificIndex,
            // from configuration, are set.
            var request = new AppointmentCreatedForReferralRequest
            {
                BookerIdentifier = bookerId,
                AppointmentUniqueIdentifier = rezerviranTermin.IdTermina,
                AppointmentDate = !rezerviranTermin.DatumDolocen ? default(DateTime) : rezerviranTermin.Datum,
                ResponseCode = ((S23StatusTermina?)rezerviranTermin.Status).GetXmlValue(),
                MedicalProcedureCode = rezerviranTermin.SifraStoritve,
                MedicalFacilityCode = rezerviranTermin.Institucija.IdBPI,
                MedicalFacilityNotes = rezerviranTermin.Opombe,
                PatientBirthDate = rezerviranTermin.Pacient.DatumRojstva,
                PatientSex = rezerviranTermin.Pacient.Spol == S08Spol.Moski ? "M" : rezerviranTermin.Pacient.Spol == S08Spol.Zenski ? "F" : "N",
                PatientUniqueIdentifier = rezerviranTermin.Pacient.EMSO,
                PatientInsuranceIdentifier = rezerviranTermin.Pacient.ZZZSId,
                PatientName = rezerviranTermin.Pacient.Ime + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Ime2) ? " " + rezerviranTermin.Pacient.Ime2 : ""),
                PatientSurname = rezerviranTermin.Pacient.Priimek + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Priimek2) ? " " + rezerviranTermin.Pacient.Priimek2 : ""),
                StreetName = rezerviranTermin.Pacient.Naslov != null ? rezerviranTermin.Pacient.Naslov.Ulica : null,
                StreetNumber = rezerviranTermin.Pacient.Naslov != null ? rezerviranTermin.Pacient.Naslov.HisnaStevilka : null,
                CityName = ((rezerviranTermin.Pacient.Naslov != null) && (rezerviranTermin.Pacient.Naslov.Posta != null)) ? rezerviranTermin.Pacient.Naslov.Posta.Naziv : null,
                CityPostalCode = ((rezerviranTermin.Pacient.Naslov != null) && (rezerviranTermin.Pacient.Naslov.Posta != null)) ? rezerviranTermin.Pacient.Naslov.Posta.Sifra : null,
                DistrictCode = rezerviranTermin.Pacient.Naslov != null ? rezerviranTermin.Pacient.Naslov.SifraObcine : null,
                PatientEMail = rezerviranTermin.Pacient.Email,
                PatientPhone = rezerviranTermin.Pacient.GetPhoneNumber(),
                PatientMobile = rezerviranTermin.Pacient.GetMobilePhoneNumber(),
                OfficePhone = rezerviranTermin.Pacient.PisarnaTelefon,
                OfficeNotes = rezerviranTermin.Pacient.PisarnaOpombe,
                SiteDescription = rezerviranTermin.Pacient.LokacijaOpis,
                RequestedByPatient = zahtevaPacienta,
                ReferralDiagnosis = diagnoza,
                ReferralUniqueIdentifier = idNapotnice,
                UrgencyTypeCode = ((int)rezerviranTermin.Nujnost).ToString(),
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HOSIdentifier = rezerviranTermin.HOSId,
                HealthcareProviderIndex = healthcareProviderIndex,
                ControlExam = kontrolniPregled,
                MedicallyConditioned = medicinskoPogojeno,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="rezerviranTermin">Objekt z izbranim terminom iz metode CreateBookReservationMessage</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <param name="idNapotnice">Unikatni ID napotnice v ciljni organizaciji</param>
        /// <param name="diagnoza">Diagnoza iz napotnice</param>
        /// <param name="kontrolniPregled">True če napotnica za kontrolni pregled, false v ostalih primerih</param>
        /// <param name="zahtevaPacienta">true, če je mednarodni termin, ki ga želi pacient sam poračunati, sicer false</param>
        /// <param name="medicinskoPogojeno">true, če je sprejem in terminiranje odvisen od presoje zdravnika</param>
        /// <param name="healthcareProviderIndex">ID poslovne enote za katerega se dela rezervacija. Trenutno se uporablja BPI šifra izvajalca - vir: moj eZdravje seznami (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <param name="specificDoctor">true, če ste termin želeli pri specifičnem zdravniku, ki ste ga navedli v prijavi v zahtevanZdravnikIdBpi, sicer false</param>
        /// <param name="informedOfOthers">true, če ste bili pacient informiran, da morate vzeti prvi termin, ki ga ponudi vpoklicni center, sicer false</param>
        /// <param name="terminPoPotekuZakonskihRokov">true, če je pacient seznanjen, da termin ne bo izveden znotraj zakonskih rokov, sicer false</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateAppointmentCreatedForReferralV2Message(RezerviranTermin rezerviranTermin, string bookerId, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, string healthcareProviderIndex, bool specificDoctor, bool informedOfOthers, bool? terminPoPotekuZakonskihRokov)
        {
            // Same three preconditions, in the same order, as the older appointment-created
            // builder.
            if (rezerviranTermin == null)
            {
                throw new SplosnaIzjema("Za označitev obiska je potrebno navesti podatke o uporabljenem rezerviranem terminu.");
            }

            if (rezerviranTermin.Pacient == null)
            {
                throw new SplosnaIzjema("Za označitev obiska je potrebno navesti podatke o pacientu.");
            }

            if (rezerviranTermin.Institucija == null || string.IsNullOrEmpty(rezerviranTermin.Institucija.IdBPI))
            {
                throw new SplosnaIzjema("Za označitev obiska je potrebno navesti šifro ciljne organizacije.");
            }

            // Built like the older appointment-created request, with three changes.
            // RequestedByPatient and MedicallyConditioned become null for NiDoloceno and the
            // enum's XML value otherwise. WantsSpecificDoctor and WasInformedOfOthers are added.
            // AwareOfExpiration takes the nullable terminPoPotekuZakonskihRokov as it is, with
            // AwareOfExpirationSpecified true only when it has a value, so null means no answer
            // while false is a given answer.
            var request = new AppointmentCreatedForReferralV2Request
            {
                BookerIdentifier = bookerId,
                AppointmentUniqueIdentifier = rezerviranTermin.IdTermina,
                AppointmentDate = !rezerviranTermin.DatumDolocen ? default(DateTime) : rezerviranTermin.Datum,
                ResponseCode = ((S23StatusTermina?)rezerviranTermin.Status).GetXmlValue(),
                MedicalProcedureCode = rezerviranTermin.SifraStoritve,
                MedicalFacilityCode = rezerviranTermin.Institucija.IdBPI,
                MedicalFacilityNotes = rezerviranTermin.Opombe,
                PatientBirthDate = rezerviranTermin.Pacient.DatumRojstva,
                PatientSex = rezerviranTermin.Pacient.Spol == S08Spol.Moski ? "M" : rezerviranTermin.Pacient.Spol == S08Spol.Zenski ? "F" : "N",
                PatientUniqueIdentifier = rezerviranTermin.Pacient.EMSO,
                PatientInsuranceIdentifier = rezerviranTermin.Pacient.ZZZSId,
                PatientName = rezerviranTermin.Pacient.Ime + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Ime2) ? " " + rezerviranTermin.Pacient.Ime2 : ""),
                PatientSurname = rezerviranTermin.Pacient.Priimek + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Priimek2) ? " " + rezerviranTermin.Pacient.Priimek2 : ""),
                StreetName = rezerviranTermin.Pacient.Naslov != null ? rezerviranTermin.Pacient.Naslov.Ulica : null,
                StreetNumber = rezerviranTermin.Pacient.Naslov != null ? rezerviranTermin.Pacient.Naslov.HisnaStevilka : null,
                CityName = (rezerviranTermin.Pacient.Naslov != null && rezerviranTermin.Pacient.Naslov.Posta!=null) ? rezerviranTermin.Pacient.Naslov.Posta.Naziv : null,
                CityPostalCode = (rezerviranTermin.Pacient.Naslov != null && rezerviranTermin.Pacient.Naslov.Posta != null) ? rezerviranTermin.Pacient.Naslov.Posta.Sifra : null,
                DistrictCode = rezerviranTermin.Pacient.Naslov != null ? rezerviranTermin.Pacient.Naslov.SifraObcine : null,
                PatientEMail = rezerviranTermin.Pacient.Email,
                PatientPhone = rezerviranTermin.Pacient.GetPhoneNumber(),
                PatientMobile = rezerviranTermin.Pacient.GetMobilePhoneNumber(),
                OfficePhone = rezerviranTermin.Pacient.PisarnaTelefon,
                OfficeNotes = rezerviranTermin.Pacient.PisarnaOpombe,
                SiteDescription = rezerviranTermin.Pacient.LokacijaOpis,
                RequestedByPatient = (zahtevaPacienta == S38ZeljePacienta.NiDoloceno) ? (string)null : zahtevaPacienta.GetXmlValue(),
                ReferralDiagnosis = diagnoza,
                ReferralUniqueIdentifier = idNapotnice,
                UrgencyTypeCode = ((int)rezerviranTermin.Nujnost).ToString(),
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HOSIdentifier = rezerviranTermin.HOSId,
                HealthcareProviderIndex = healthcareProviderIndex,
                ControlExam = kontrolniPregled,
                MedicallyConditioned = (medicinskoPogojeno == S39MedicinskoPogojeno.NiDoloceno) ? (string)null : medicinskoPogojeno.GetXmlValue(),
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                WantsSpecificDoctor = specificDoctor,
                WasInformedOfOthers = informedOfOthers,
                AwareOfExpiration = terminPoPotekuZakonskihRokov,
                AwareOfExpirationSpecified = terminPoPotekuZakonskihRokov.HasValue
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="rezerviranTermin">Objekt z izbranim terminom iz metode CreateBookReservationMessage</param>
        /// <param name="healthcareProviderIndex">ID poslovne enote za katerega se dela rezervacija. Trenutno se uporablja BPI šifra izvajalca - vir: moj eZdravje seznami (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <param name="razlogSifra">šifra razloga za preklic rezervacije</param>
        /// <param name="razlogOpis">opis razloga za preklic rezervacije</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateCancelReservationMessage(RezerviranTermin rezerviranTermin, string healthcareProviderIndex, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis)
        {
            // Requires the slot and its Institucija. Unlike booking, an empty IdBPI is not
            // rejected and goes through as MedicalFacilityCode.
            if (rezerviranTermin == null)
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti podatke o rezerviranem terminu.");
            }

            if (rezerviranTermin.Institucija == null)
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti podatke o ustanovi, v kateri je termin rezerviran.");
            }

            // The appointment is identified by IdTermina and HOSId, the values
            // ParseBookReservationResponse filled in. The free-text razlogOpis is written to both
            // CancellationReason and CancellationReasonDescription. The reason code is cast to the
            // nullable enum so that the nullable form of GetXmlValue is used.
            var request = new CancelReservationRequest
            {
                MedicalFacilityCode = rezerviranTermin.Institucija.IdBPI,
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HOSIdentifier = rezerviranTermin.HOSId,
                HealthcareProviderIndex = healthcareProviderIndex,
                ApointmentUniqueIdentifier = rezerviranTermin.IdTermina,
                CancellationReason = razlogOpis,
                CancellationReasonCode = ((S37RazlogRazveljavitveNarocila?)razlogSifra).GetXmlValue(),
                CancellationReasonDescription = razlogOpis,
                MedicalFacilitySpecificCode = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="razveljavljenTermin">Objekt z razveljavljenim terminom iz metode CreateCancelReservationMessage</param>
        /// <param name="healthcareProviderIndex">Zaporedna številka unikatnega ID-ja zdravstvenega izvajalca in kode odgovora prostega termina</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateCancelReservationV3Message(RazveljavljenTerminV3 razveljavljenTermin, string healthcareProviderIndex)
        {
            // Checks the slot and its Institucija before building the request.
            if (razveljavljenTermin == null)
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti podatke o rezerviranem terminu.");
            }

            if (razveljavljenTermin.Institucija == null)
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti podatke o ustanovi, v kateri je termin rezerviran.");
            }

            // CancellationReasonCode is the default AppointmentCancellationReasonType when
            // RazlogRazveljavitveSifra is NiDoloceno. Otherwise the enum's XML value, guarded by
            // ?? string.Empty, is converted with Item1 as the second argument. The insurance
            // number is read from razveljavljenTermin.Pacient, and the appointment is named by
            // TerminId.
            var request = new CancelReservationRequestCOS
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = healthcareProviderIndex,
                MedicalFacilityCode = razveljavljenTermin.Institucija.IdBPI,
                MedicalFacilitySpecificCode = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                MedicalProcedureCode = razveljavljenTermin.SifraStoritve,
                AppointmentUniqueIdentifier = razveljavljenTermin.TerminId,
                PatientInsuranceIdentifier = razveljavljenTermin.Pacient.ZZZSId,
                CancellationReasonCode = razveljavljenTermin.RazlogRazveljavitveSifra != S37RazlogRazveljavitveNarocila.NiDoloceno ? (((string)razveljavljenTermin.RazlogRazveljavitveSifra.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(AppointmentCancellationReasonType.Item1)) : default(AppointmentCancellationReasonType),
                CancellationReasonDescription = razveljavljenTermin.RazlogRazveljavitve
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>status operacije</returns>
        internal static S11StatusOperacije ParseCancelReservationResponse(string result)
        {
            // Success needs a non-null reply whose CancellationStatus equals bool.TrueString,
            // which is "True". String == is ordinal and case-sensitive, so "True" gives OK, while
            // "true", "1", null or a null reply all give Napaka.
            var response = SerializationHelper.Deserialize<CancelReservationResponse>(result);
            return (response != null) && (response.CancellationStatus == bool.TrueString) ? S11StatusOperacije.OK : S11StatusOperacije.Napaka;
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="razveljavljeniTermini">Objekt ali objekti z razveljavljenimi termini iz metode CreateCancelReservationMessage</param>
        /// <param name="healthcareProviderIndex">Zaporedna številka unikatnega ID-ja zdravstvenega izvajalca in kode odgovora prostega termina</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateCancelAppointmentsV3Message(RazveljavljenTerminV3[] razveljavljeniTermini, string healthcareProviderIndex)
        {
            // The array must hold at least one entry. The checks below then scan every entry for a
            // missing TerminId, NapotnicaId and RazveljaviteljBpi, and for a NiDoloceno reason, in
            // that order. With several bad entries, the message reflects the first rule that any
            // entry breaks, not the first bad entry.
            if (razveljavljeniTermini == null || razveljavljeniTermini.Length < 1)
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti podatke o rezerviranem terminu.");
            }

            if (razveljavljeniTermini.Where(razveljavljenTermin => string.IsNullOrEmpty(razveljavljenTermin.TerminId)).Any())
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti ID termina.");
            }

            if (razveljavljeniTermini.Where(razveljavljenTermin => string.IsNullOrEmpty(razveljavljenTermin.NapotnicaId)).Any())
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti ID napotnice.");
            }

            if (razveljavljeniTermini.Where(razveljavljenTermin => string.IsNullOrEmpty(razveljavljenTermin.RazveljaviteljBpi)).Any())
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti razveljavitelja.");
            }

            if (razveljavljeniTermini.Where(razveljavljenTermin => razveljavljenTermin.RazlogRazveljavitveSifra == S37RazlogRazveljavitveNarocila.NiDoloceno).Any())
            {
                throw new SplosnaIzjema("Ob preklicu rezervacije je potrebno navesti razlog razveljavitve.");
            }

            // The batch header carries the configured ApiKey, the provider index argument and the
            // configured specific index; per-appointment data go into CancelAppoitmentDetailsList
            // below.
            var request = new CancelAppointmentsRequest
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = healthcareProviderIndex,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            // The list is created on the first non-null entry, and the loop skips null entries.
            List<CancelAppoitmentDetails> appoitmentDetails = null;
            foreach (var razveljavljenTermin in razveljavljeniTermini)
            {
                if (razveljavljenTermin != null)
                {
                    if (appoitmentDetails == null)
                    {
                        appoitmentDetails = new List<CancelAppoitmentDetails>();
                    }

                    // Each detail uses the same reason-code conversion as
                    // CreateCancelReservationV3Message. NiDoloceno was rejected above, so the
                    // conversion branch is the one taken for every entry that reaches here.
                    appoitmentDetails.Add(new CancelAppoitmentDetails
                    {
                        AppointmentUniqueIdentifier = razveljavljenTermin.TerminId,
                        ReferralUniqueIdentifier = razveljavljenTermin.NapotnicaId,
                        CancelledBy = razveljavljenTermin.RazveljaviteljBpi,
                        CancellationReasonCode = razveljavljenTermin.RazlogRazveljavitveSifra != S37RazlogRazveljavitveNarocila.NiDoloceno ? (((string)razveljavljenTermin.RazlogRazveljavitveSifra.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(AppointmentCancellationReasonType.Item1)) : default(AppointmentCancellationReasonType),
                        CancellationReasonDescription = razveljavljenTermin.RazlogRazveljavitve
                    });
                }
            }

            // Details are attached after the loop, as an array in input order.
            request.CancelAppoitmentDetailsList = appoitmentDetails.ToArray();

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="rezerviraniTermini">Objekt ali objekti z rezerviranimi termini iz metode CreateBookReservationV3Message. Največja dovoljena količina je 15</param>
        /// <param name="healthcareProviderIndex">Unikaten ID poslovne enote (izvajalca), ki je podatke posredovala (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <param name="bookerId">ID osebja oz. organizacije, ki kliče ta API</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateCreateAppointmentsV3Message(RezerviranTerminV3[] rezerviraniTermini, string healthcareProviderIndex, string bookerId)
        {
            // Validates the batch the same way the cancel builder does: at least one entry, then
            // TerminId, NapotnicaId and Pacient across all entries, in that order.
            if (rezerviraniTermini == null || rezerviraniTermini.Length < 1)
            {
                throw new SplosnaIzjema("Za izvedbo rezervacij je potrebno navesti podatke o terminu.");
            }

            if (rezerviraniTermini.Where(rezerviranTermin => string.IsNullOrEmpty(rezerviranTermin.TerminId)).Any())
            {
                throw new SplosnaIzjema("Za izvedbo rezervacij je potrebno navesti ID termina.");
            }

            if (rezerviraniTermini.Where(rezerviranTermin => string.IsNullOrEmpty(rezerviranTermin.NapotnicaId)).Any())
            {
                throw new SplosnaIzjema("Za izvedbo rezervacij je potrebno navesti ID napotnice.");
            }

            if (rezerviraniTermini.Where(rezerviranTermin => rezerviranTermin.Pacient == null).Any())
            {
                throw new SplosnaIzjema("Za izvedbo rezervacij je potrebno navesti podatke o pacientu.");
            }

            // Header values apply to every appointment in the batch, and BookerIdentifier is set
            // once here rather than on each appointment.
            var request = new CreateAppointmentsRequest
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = healthcareProviderIndex,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                BookerIdentifier = bookerId
            };

            // Created on the first non-null entry; null entries are skipped by the loop.
            List<NewAppointment> newAppointments = null;
            foreach (var rezerviranTermin in rezerviraniTermini)
            {
                if (rezerviranTermin != null)
                {
                    if (newAppointments == null)
                    {
                        newAppointments = new List<NewAppointment>();
                    }

                    // AppointmentRequestedDate falls back to Datum when ZahtevanDatum is null, so
                    // both fields then hold the booked date. OfficePhone, OfficeNotes and
                    // SiteDescription each prefer the slot's own non-blank value and fall back to
                    // the patient's. RequestedByPatient and MedicallyConditioned take default
                    // values with their Specified flags false when NiDoloceno. AwareOfExpiration
                    // is false with Specified false when TerminPoPotekuZakonskihRokov is null. A
                    // blank ZahtevanZdravnikIdBpi gives SpecificDoctor null. Unlike
                    // CreateBookReservationV3Message, gender gets no Null check or Specified flag
                    // here.
                    NewAppointment newAppointment = new NewAppointment
                    {
                        AppointmentUniqueIdentifier = rezerviranTermin.TerminId,
                        AppointmentDate = rezerviranTermin.Datum,
                        AppointmentRequestedDate = rezerviranTermin.ZahtevanDatum != null ? rezerviranTermin.ZahtevanDatum.Vrednost : rezerviranTermin.Datum,
                        MedicalFacilityNotes = rezerviranTermin.Opombe,
                        MedicalProcedureCode = rezerviranTermin.SifraStoritve,
                        HOSIdentifier = rezerviranTermin.HosId,
                        OfficePhone = !string.IsNullOrWhiteSpace(rezerviranTermin.Pisarna?.Phone) ? rezerviranTermin.Pisarna.Phone : rezerviranTermin.Pacient.PisarnaTelefon,
                        OfficeNotes = !string.IsNullOrWhiteSpace(rezerviranTermin.PisarnaOpombe) ? rezerviranTermin.PisarnaOpombe : rezerviranTermin.Pacient.PisarnaOpombe,
                        ControlExam = rezerviranTermin.KontrolniPregled,
                        RequestedByPatient = rezerviranTermin.ZahtevaPacienta != S38ZeljePacienta.NiDoloceno ? (((string)rezerviranTermin.ZahtevaPacienta.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(RequestedByPatientType.Item1)) : default(RequestedByPatientType),
                        RequestedByPatientSpecified = rezerviranTermin.ZahtevaPacienta != S38ZeljePacienta.NiDoloceno,
                        MedicallyConditioned = rezerviranTermin.MedicinskoPogojeno != S39MedicinskoPogojeno.NiDoloceno ? (((string)rezerviranTermin.MedicinskoPogojeno.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(MedicallyConditionedType.Item1)) : default(MedicallyConditionedType),
                        MedicallyConditionedSpecified = rezerviranTermin.MedicinskoPogojeno != S39MedicinskoPogojeno.NiDoloceno,
                        SiteDescription = !string.IsNullOrWhiteSpace(rezerviranTermin.LokacijaOpis) ? rezerviranTermin.LokacijaOpis : rezerviranTermin.Pacient.LokacijaOpis,
                        ResponseCode = (((string)rezerviranTermin.Status.GetXmlValue(string.Empty) ?? string.Empty).GetXmlEnumAttribute(ResponseCodeType.Item01)),
                        WantsSpecificDoctor = rezerviranTermin.ZahtevanZdravnik,
                        WasInformedOfOthers = rezerviranTermin.SeznanjenZDrugimiTermini,
                        UrgencyType = rezerviranTermin.Nujnost.ToString("d").GetXmlEnumAttribute<UrgencyTypeForAppType>(UrgencyTypeForAppType.Item2),
                        ReferralUniqueIdentifier = rezerviranTermin.NapotnicaId,
                        ReferralDiagnosis = rezerviranTermin.NapotnicaDiagnoza,
                        PatientUniqueIdentifier = rezerviranTermin.Pacient.EMSO,
                        PatientInsuranceIdentifier = rezerviranTermin.Pacient.ZZZSId,
                        PatientName = rezerviranTermin.Pacient.Ime + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Ime2) ? " " + rezerviranTermin.Pacient.Ime2 : ""),
                        PatientSurname = rezerviranTermin.Pacient.Priimek + (!string.IsNullOrEmpty(rezerviranTermin.Pacient.Priimek2) ? " " + rezerviranTermin.Pacient.Priimek2 : ""),
                        PatientBirthDate = rezerviranTermin.Pacient.DatumRojstva,
                        PatientGender = rezerviranTermin.Pacient.Spol.ToString("d").GetXmlEnumAttribute<PatientGenderType>(PatientGenderType.Item3),
                        StreetName = rezerviranTermin.Pacient.Naslov?.Ulica,
                        StreetNumber = rezerviranTermin.Pacient.Naslov?.HisnaStevilka,
                        CityName = ((rezerviranTermin.Pacient.Naslov != null) && (rezerviranTermin.Pacient.Naslov.Posta != null)) ? rezerviranTermin.Pacient.Naslov.Posta.Naziv : null,
                        CityPostalCode = ((rezerviranTermin.Pacient.Naslov != null) && (rezerviranTermin.Pacient.Naslov.Posta != null)) ? rezerviranTermin.Pacient.Naslov.Posta.Sifra : null,
                        DistrictCode = rezerviranTermin.Pacient.Naslov?.SifraObcine,
                        PatientEMail = rezerviranTermin.Pacient.Email,
                        PatientPhone = rezerviranTermin.Pacient.GetPhoneNumber(),
                        PatientMobile = rezerviranTermin.Pacient.GetMobilePhoneNumber(),
                        AwareOfExpiration = ((rezerviranTermin.TerminPoPotekuZakonskihRokov != null) && (rezerviranTermin.TerminPoPotekuZakonskihRokov.Vrednost)),
                        AwareOfExpirationSpecified = rezerviranTermin.TerminPoPotekuZakonskihRokov != null,
                        OfficeAddress = rezerviranTermin.Pisarna?.Naslov,
                        SpecificDoctor = !string.IsNullOrWhiteSpace(rezerviranTermin.ZahtevanZdravnikIdBpi) ? rezerviranTermin.ZahtevanZdravnikIdBpi : null,
                        CareTeamIdentifier = rezerviranTermin.ZdravstveniTimId
                    };

                    // MedicalActivityList is set only when ZdravstveneDejavnosti is non-null. An
                    // empty source gives an empty array, while a null one leaves the list unset.
                    // Each activity keeps its two codes in order.
                    if (rezerviranTermin.ZdravstveneDejavnosti != null)
                    {
                        List<MedicalActivityType> medicalActivityList = new List<MedicalActivityType>();

                        foreach (ZdravstvenaDejavnost zdravstvenaDejavnost in rezerviranTermin.ZdravstveneDejavnosti)
                        {
                            MedicalActivityType medicalActivityType = new MedicalActivityType
                            {
                                Code = zdravstvenaDejavnost.SifraZdravstveneDejavnosti1,
                                CodeSecond = zdravstvenaDejavnost.SifraZdravstveneDejavnosti2
                            };

                            medicalActivityList.Add(medicalActivityType);
                        }

                        newAppointment.MedicalActivityList = medicalActivityList.ToArray();
                    }

                    newAppointments.Add(newAppointment);
                }
            }

            // New appointments are attached after the loop in input order.
            request.NewAppointmentsList = newAppointments.ToArray();

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="spremenjeniTermini">Objekt ali objekti s spremenjenimi termini iz metode CreateBookReservationV3Message. Največja dovoljena količina je 15</param>
        /// <param name="healthcareProviderIndex">Unikaten ID poslovne enote (izvajalca), ki je podatke posredovala (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateUpdateAppointmentsV3Message(SpremenjenTerminV3[] spremenjeniTermini, string healthcareProviderIndex)
        {
            // Requires at least one entry, then a TerminId and a Pacient on every entry, in that
            // order. NapotnicaId is not checked; NapotnicaNovId is passed through as
            // NewReferralUniqueIdentifier.
            if (spremenjeniTermini == null || spremenjeniTermini.Length < 1)
            {
                throw new SplosnaIzjema("Ob spremembi rezervacij je potrebno navesti podatke o rezerviranem terminu.");
            }

            if (spremenjeniTermini.Where(spremenjenTermin => string.IsNullOrEmpty(spremenjenTermin.TerminId)).Any())
            {
                throw new SplosnaIzjema("Ob spremembi rezervacij je potrebno navesti ID termina.");
            }

            if (spremenjeniTermini.Where(spremenjenTermin => spremenjenTermin.Pacient == null).Any())
            {
                throw new SplosnaIzjema("Ob spremembi rezervacij je potrebno navesti podatke o pacientu");
            }

            // Like the other V3 batches, the header carries only the key and provider indices;
            // each change goes into its own AppointmentUpdate.
            var request = new UpdateAppointmentsRequest
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = healthcareProviderIndex,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            List<AppointmentUpdate> updatedAppointments = null;
            foreach (var spremenjenTermin in spremenjeniTermini)
            {
                // Null entries are skipped. RequestedByPatientCode and MedicallyConditionedCode
                // are strings: the enum's XML value is converted to the typed enum, with Item1 as
                // the second argument, and then back to its XML attribute text. Both are null when
                // the enum is NiDoloceno.
                if (spremenjenTermin != null)
                {
                    if (updatedAppointments == null)
                    {
                        updatedAppointments = new List<AppointmentUpdate>();
                    }

                    updatedAppointments.Add(new AppointmentUpdate
                    {
                        AppointmentUniqueIdentifier = spremenjenTermin.TerminId,
                        NewAppointmentDate = spremenjenTermin.DatumNov == null ? default(DateTime) : spremenjenTermin.DatumNov.Vrednost,
                        NewAppointmentDateSpecified = spremenjenTermin.DatumNov != null,
                        NewReferralUniqueIdentifier = spremenjenTermin.NapotnicaNovId,
                        PatientEMail = spremenjenTermin.Pacient.Email,
                        PatientMobile = spremenjenTermin.Pacient.GetMobilePhoneNumber(),
                        RequestedByPatientCode = spremenjenTermin.ZahtevaPacienta != S38ZeljePacienta.NiDoloceno ? (((string)spremenjenTermin.ZahtevaPacienta.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(RequestedByPatientType.Item1)).GetXmlEnumAttribute() : null,
                        MedicallyConditionedCode = spremenjenTermin.MedicinskoPogojeno != S39MedicinskoPogojeno.NiDoloceno ? (((string)spremenjenTermin.MedicinskoPogojeno.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(MedicallyConditionedType.Item1)).GetXmlEnumAttribute() : null,
                        SiteDescription = !string.IsNullOrWhiteSpace(spremenjenTermin.LokacijaOpis) ? spremenjenTermin.LokacijaOpis : spremenjenTermin.Pacient.LokacijaOpis,
                        OfficeNotes = !string.IsNullOrWhiteSpace(spremenjenTermin.PisarnaOpombe) ? spremenjenTermin.PisarnaOpombe : spremenjenTermin.Pacient.PisarnaOpombe,
                        MedicalFacilityNotes = spremenjenTermin.Opombe,
                        ResponseCode = (((string)spremenjenTermin.Status.GetXmlValue(string.Empty) ?? string.Empty).GetXmlEnumAttribute(ResponseCodeType.Item01)),
                        ResponseCodeSpecified = spremenjenTermin.Status != S23StatusTermina.Null,
                        ControlExam = spremenjenTermin.KontrolniPregled != null && spremenjenTermin.KontrolniPregled.Vrednost,
                        ControlExamSpecified = spremenjenTermin.KontrolniPregled != null,
                        WantsSpecificDoctor = spremenjenTermin.ZahtevanZdravnik != null && spremenjenTermin.ZahtevanZdravnik.Vrednost,
                        WantsSpecificDoctorSpecified = spremenjenTermin.ZahtevanZdravnik != null,
                        WasInformedOfOthers = spremenjenTermin.SeznanjenZDrugimiTermini != null && spremenjenTermin.SeznanjenZDrugimiTermini.Vrednost,
                        WasInformedOfOthersSpecified = spremenjenTermin.SeznanjenZDrugimiTermini != null,
                        MedicalProcedureCode = spremenjenTermin.SifraStoritve,
                        ReorderingCoefficient = spremenjenTermin.KoeficientZaPrenarocanje != null ? Convert.ToDouble(spremenjenTermin.KoeficientZaPrenarocanje.Vrednost) : 0,
                        ReorderingCoefficientSpecified = spremenjenTermin.KoeficientZaPrenarocanje != null,
                        ReorderingReasonCode = spremenjenTermin.RazlogZaPrenarocanje != S48RazlogZaPrenarocanje.NiDoloceno ? ((string)spremenjenTermin.RazlogZaPrenarocanje.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute(ReorderingReasonTypeCode.Item1) : default(ReorderingReasonTypeCode),
                        ReorderingReasonCodeSpecified = spremenjenTermin.RazlogZaPrenarocanje != S48RazlogZaPrenarocanje.NiDoloceno,
                        UrgencyType = spremenjenTermin.Nujnost != S22StopnjaNujnosti.NiDoloceno ? spremenjenTermin.Nujnost.ToString("d").GetXmlEnumAttribute<UrgencyTypeForAppType>(UrgencyTypeForAppType.Item2) : default(UrgencyTypeForAppType),
                        UrgencyTypeSpecified = spremenjenTermin.Nujnost != S22StopnjaNujnosti.NiDoloceno,
                        SpecificDoctor = !string.IsNullOrWhiteSpace(spremenjenTermin.ZahtevanZdravnikIdBpi) ? spremenjenTermin.ZahtevanZdravnikIdBpi : null,
                        ReasonForChangingUrgencyType = !string.IsNullOrWhiteSpace(spremenjenTermin.RazlogZaSprememboStopnjeNujnosti) ? spremenjenTermin.RazlogZaSprememboStopnjeNujnosti : null,
                        CareTeamIdentifier = spremenjenTermin.ZdravstveniTimId
                    });
                }
            }

            // Updates are attached after the loop in input order.
            request.UpdatedAppointmentsList = updatedAppointments.ToArray();

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="healthcareProviderIndex">Zaporedna številka unikatnega ID-ja zdravstvenega izvajalca in kode odgovora prostega termina</param>
        /// <param name="idNapotnice">Unikatni ID napotnice v ciljni organizaciji</param>>
        /// <param name="izvajalec">Podatki o izvajalcu</param>>
        /// <param name="datumSprejema">Datum in čas sprejema pacienta</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateReferralAdmissionMessage(string healthcareProviderIndex, string idNapotnice, Izvajalec izvajalec, DateTime datumSprejema)
        {
            // Needs an izvajalec with both Institucija and Zdravnik, checked in that order; the
            // other arguments pass through unchecked.
            if (izvajalec == null)
            {
                throw new SplosnaIzjema("Za sprejem na napotnico je potrebno navesti podatke o izvajalcu.");
            }

            if (izvajalec.Institucija == null)
            {
                throw new SplosnaIzjema("Za sprejem na napotnico je potrebno navesti podatke o instituciji izvajalca.");
            }

            if (izvajalec.Zdravnik == null)
            {
                throw new SplosnaIzjema("Za sprejem na napotnico je potrebno navesti podatke o zdravniku izvajalcu.");
            }

            // Doctor name and BPI come from Zdravnik. Organisation code, name and both activity
            // codes come from Institucija, and AdmissionOrgInPublicHealth comes from JavnaMreza.
            // AdmissionReferralTypeCode is null when VrstaNapotitve is NiDoloceno, otherwise the
            // underlying integer as text, so a member with value 2 is sent as "2".
            var request = new ReferralAdmissionRequest
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = healthcareProviderIndex,
                ReferralUniqueIdentifier = idNapotnice,
                AdmissionDatetime = datumSprejema,
                AdmissionDocFamilyName = izvajalec.Zdravnik.Priimek,
                AdmissionDocGivenName = izvajalec.Zdravnik.Ime,
                AdmissionDocIdentifier = izvajalec.Zdravnik.IdBPI,
                AdmissionOrgIdentifier = izvajalec.Institucija.IdBPI,
                AdmissionOrgDepartmentIden1 = izvajalec.Institucija.SifraDejavnosti1,
                AdmissionOrgDepartmentIden2 = izvajalec.Institucija.SifraDejavnosti2,
                AdmissionOrgInPublicHealth = izvajalec.JavnaMreza,
                AdmissionOrgName = izvajalec.Institucija.Naziv,
                AdmissionReferralTypeCode = izvajalec.VrstaNapotitve != S32VrstaNapotitve.NiDoloceno ? ((int)izvajalec.VrstaNapotitve).ToString() : null,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>rezerviran termin</returns>
        internal static RezerviranTermin ParseGetAppointmentResponse(string result)
        {
            // Stays null unless all three conditions below hold.
            RezerviranTermin rezerviranTermin = null;
            GetAppointmentResponse response = SerializationHelper.Deserialize<GetAppointmentResponse>(result);
            // Requires a deserialized reply, IsSuccessful true and a non-null Appointment. If any
            // of these fails the method returns null, so callers have to check for null rather
            // than for an empty object.
            if ((response != null) && (response.IsSuccessful) && (response.Appointment != null))
            {
                // Institucija.Telefon and Pisarna.Phone both take MedicalFacilityPhone. The
                // combined name-and-surname field goes into Pacient.Ime only, so Priimek stays
                // unset. Naslov and Posta are always created, even when every address field is
                // null. TelefonskeStevilke always holds two entries, phone then mobile, and either
                // Stevilka may be null. Datum is DateTime.MinValue unless the date is both
                // specified and present, while DatumDolocen copies the flag alone. Nujnost is
                // NiDoloceno for a blank UrgencyType.
                rezerviranTermin = new RezerviranTermin
                {
                    Institucija = new Institucija
                    {
                        Naziv = response.Appointment.MedicalFacilityName,
                        Naslov = new Naslov
                        {
                            Ulica = response.Appointment.MedicalFacilityAddress
                        },
                        SpletnaStranURL = response.Appointment.MedicalFacilityWebAddress,
                        Telefon = response.Appointment.MedicalFacilityPhone
                    },
                    Pisarna = new Pisarna
                    {
                        EMail = response.Appointment.MedicalFacilityEMail,
                        Fax = response.Appointment.MedicalFacilityFax,
                        Phone = response.Appointment.MedicalFacilityPhone,
                        Naslov = response.Appointment.OfficeAddress
                    },
                    Pacient = new Pacient
                    {
                        EMSO = response.Appointment.PatientUniqueIdentifier,
                        ZZZSId = response.Appointment.PatientInsuranceIdentifier,
                        Naslov = new Naslov
                        {
                            Ulica = response.Appointment.StreetName,
                            HisnaStevilka = response.Appointment.StreetNumber,
                            Posta = new Posta()
                            {
                                Naziv = response.Appointment.CityName,
                                Sifra = response.Appointment.CityPostalCode,
                            },
                            SifraObcine = response.Appointment.DistrictCode,
                        },
                        Email = response.Appointment.PatientEmail,
                        TelefonskeStevilke = new TelefonskaStevilka[]
                        {
                            new TelefonskaStevilka() {Stevilka = response.Appointment.PatientPhone, TipTelefona=S24TipTelefona.Telefon},
                            new TelefonskaStevilka() {Stevilka = response.Appointment.PatientMobile, TipTelefona=S24TipTelefona.MobilniTelefon}
                        },
                        Ime = response.Appointment.PatientNameAndSurname
                    },
                    Datum = !response.Appointment.AppointmentDateTimeSpecified ? default(DateTime) : response.Appointment.AppointmentDateTime.HasValue ? response.Appointment.AppointmentDateTime.Value : default(DateTime),
                    DatumDolocen = response.Appointment.AppointmentDateTimeSpecified,
                    NazivStoritve = response.Appointment.MedicalProcedureName,
                    Opombe = response.Appointment.MedicalFacilityNotes,
                    Status = response.Appointment.ResponseCode.GetXmlValue<S23StatusTermina>(),
                    IdTermina = response.Appointment.AppointmentUniqueIdentifier,
                    napotnicaId = response.Appointment.ReferralUniqueIdentifier,
                    Nujnost = string.IsNullOrWhiteSpace(response.Appointment.UrgencyType) ? S22StopnjaNujnosti.NiDoloceno : ((string)response.Appointment.UrgencyType).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.NiDoloceno),
                };

                // Activity codes are copied only when the reply has a MedicalActivityList;
                // otherwise ZdravstveneDejavnosti is not assigned here.
                if (response.Appointment.MedicalActivityList != null)
                {
                    List<ZdravstvenaDejavnost> medicalActivityList = new List<ZdravstvenaDejavnost>();

                    foreach (MedicalActivity medicalActivity in response.Appointment.MedicalActivityList)
                    {
                        var newMedicalActivity = new ZdravstvenaDejavnost
                        {
                            SifraZdravstveneDejavnosti1 = medicalActivity.Code,
                            SifraZdravstveneDejavnosti2 = medicalActivity.CodeSecond
                        };

                        medicalActivityList.Add(newMedicalActivity);
                    }

                    rezerviranTermin.ZdravstveneDejavnosti = medicalActivityList.ToArray();
                }
            }

            return rezerviranTermin;
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>rezervirani termini</returns>
        internal static RezerviranTermin[] ParseGetAppointmentsForPatientResponse(string result)
        {
            // Builds one RezerviranTermin per appointment summary. The result is an empty array
            // when the reply is null, not successful, or has no Appointments.
            List<RezerviranTermin> rezerviraniTermini = new List<RezerviranTermin>();
            GetAppointmentsForPatientResponse response = SerializationHelper.Deserialize<GetAppointmentsForPatientResponse>(result);
            if ((response != null) && (response.IsSuccessful) && (response.Appointments != null))
            {
                foreach (AppointmentSummary appointment in response.Appointments)
                {
                    // Same mapping as ParseGetAppointmentResponse, applied to each
                    // AppointmentSummary. Datum is MinValue unless AppointmentDateTimeSpecified is
                    // true and the value is present, and DatumDolocen can be true while Datum is
                    // MinValue. Nujnost is NiDoloceno for a blank UrgencyType and is otherwise
                    // parsed with NiDoloceno as the second argument, not Redno as in the free-slot
                    // parsers. napotnicaId receives the referral identifier.
                    var rezerviranTermin = new RezerviranTermin
                    {
                        Institucija = new Institucija
                        {
                            Naziv = appointment.MedicalFacilityName,
                            Naslov = new Naslov
                            {
                                Ulica = appointment.MedicalFacilityAddress
                            },
                            SpletnaStranURL = appointment.MedicalFacilityWebAddress,
                            Telefon = appointment.MedicalFacilityPhone
                        },
                        Pisarna = new Pisarna
                        {
                            EMail = appointment.MedicalFacilityEMail,
                            Fax = appointment.MedicalFacilityFax,
                            Phone = appointment.MedicalFacilityPhone,
                            Naslov = appointment.OfficeAddress
                        },
                        Pacient = new Pacient
                        {
                            EMSO = appointment.PatientUniqueIdentifier,
                            ZZZSId = appointment.PatientInsuranceIdentifier,
                            Naslov = new Naslov
                            {
                                Ulica = appointment.StreetName,
                                HisnaStevilka = appointment.StreetNumber,
                                Posta = new Posta()
                                {
                                    Naziv = appointment.CityName,
                                    Sifra = appointment.CityPostalCode,
                                },
                                SifraObcine = appointment.DistrictCode,
                            },
                            Email = appointment.PatientEmail,
                            TelefonskeStevilke = new TelefonskaStevilka[]
                            {
                                new TelefonskaStevilka() {Stevilka = appointment.PatientPhone, TipTelefona=S24TipTelefona.Telefon},
                                new TelefonskaStevilka() {Stevilka = appointment.PatientMobile, TipTelefona=S24TipTelefona.MobilniTelefon}
                            },
                            Ime = appointment.PatientNameAndSurname
                        },
                        Datum = !appointment.AppointmentDateTimeSpecified ? default(DateTime) : appointment.AppointmentDateTime.HasValue ? appointment.AppointmentDateTime.Value : default(DateTime),
                        DatumDolocen = appointment.AppointmentDateTimeSpecified,
                        NazivStoritve = appointment.MedicalProcedureName,
                        Opombe = appointment.MedicalFacilityNotes,
                        Status = appointment.ResponseCode.GetXmlValue<S23StatusTermina>(),
                        IdTermina = appointment.AppointmentUniqueIdentifier,
                        napotnicaId = appointment.ReferralUniqueIdentifier,
                        Nujnost = string.IsNullOrWhiteSpace(appointment.UrgencyType) ? S22StopnjaNujnosti.NiDoloceno : ((string)appointment.UrgencyType).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.NiDoloceno)
                    };

                    // Activities are mapped only when the summary has a list.
                    if (appointment.MedicalActivityList != null)
                    {
                        List<ZdravstvenaDejavnost> medicalActivityList = new List<ZdravstvenaDejavnost>();

                        foreach (MedicalActivity medicalActivity in appointment.MedicalActivityList)
                        {
                            var newMedicalActivity = new ZdravstvenaDejavnost
                            {
                                SifraZdravstveneDejavnosti1 = medicalActivity.Code,
                                SifraZdravstveneDejavnosti2 = medicalActivity.CodeSecond
                            };

                            medicalActivityList.Add(newMedicalActivity);
                        }

                        rezerviranTermin.ZdravstveneDejavnosti = medicalActivityList.ToArray();
                    }

                    // Results keep the order of the reply.
                    rezerviraniTermini.Add(rezerviranTermin);
                }
            }

            return rezerviraniTermini.ToArray();
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>detajli termina</returns>
        internal static DetajliTerminaV3 ParseGetAppointmentV3Response(string result)
        {
            // Returns null when the reply or its Appointment is null. IsSuccessful is not
            // consulted for V3 replies.
            DetajliTerminaV3 detajliTermina = null;
            Model.External.Messages.V3.GetAppointmentResponse response = SerializationHelper.Deserialize<Model.External.Messages.V3.GetAppointmentResponse>(result);
            if ((response != null) && (response.Appointment != null))
            {
                // ZahtevaPacienta needs both RequestedByPatientSpecified and
                // RequestedByPatientCodeSpecified; otherwise it is NiDoloceno. MedicinskoPogojeno
                // and RazlogRazveljavitveSifra use their single Specified flag and fall back to
                // NiDoloceno. NapotniDokumentTip is default(S51NapotniDokumentTip) unless the code
                // is specified and has a value, in which case it is parsed with Napotitev as the
                // second argument. Nujnost is NiDoloceno for a blank UrgencyType. Status takes
                // ResponseCode's XML enum attribute with S23StatusTermina.Null as the second
                // argument.
                var appointment = response.Appointment;
                // Institucija gets both provider indices, as IdBPI and IdSpecificenBPI.
                // MedicalFacilityNotes is copied to Opombe, PisarnaOpombe and
                // Pacient.PisarnaOpombe, and MedicalFacilityPhone to Institucija, Pisarna and
                // Pacient, so code reading either the slot or its Pacient finds the same value.
                // Pacient.Naslov is built only when street, number, city, postal code or district
                // is non-blank, and is null otherwise. Datum, DatumRazveljavitve, DatumIzvedbe and
                // StoritevNr are wrappers that stay null when their Specified flag is false.
                detajliTermina = new DetajliTerminaV3
                {
                    Institucija = new Institucija
                    {
                        IdBPI = appointment.HealthcareProviderIndex,
                        IdSpecificenBPI = appointment.HealthcareProviderSpecificIndex,
                        Naziv = appointment.MedicalFacilityName,
                        Naslov = new Naslov
                        {
                            Ulica = appointment.MedicalFacilityAddress
                        },
                        SpletnaStranURL = appointment.MedicalFacilityWebAddress,
                        Telefon = appointment.MedicalFacilityPhone
                    },
                    Pisarna = new Pisarna
                    {
                        EMail = appointment.MedicalFacilityEMail,
                        Fax = appointment.MedicalFacilityFax,
                        Phone = appointment.MedicalFacilityPhone,
                        SpletniNaslov = appointment.MedicalFacilityWebAddress,
                        Naslov = appointment.OfficeAddress
                    },
                    Pacient = new Pacient
                    {
                        EMSO = appointment.PatientUniqueIdentifier,
                        ZZZSId = appointment.PatientInsuranceIdentifier,
                        Naslov = (!string.IsNullOrWhiteSpace(appointment.StreetName)
                            || !string.IsNullOrWhiteSpace(appointment.StreetNumber)
                            || !string.IsNullOrWhiteSpace(appointment.CityName)
                            || !string.IsNullOrWhiteSpace(appointment.CityPostalCode)
                            || !string.IsNullOrWhiteSpace(appointment.DistrictCode)) ? new Naslov
                            {
                                Ulica = appointment.StreetName,
                                HisnaStevilka = appointment.StreetNumber,
                                Posta = new Posta()
                                {
                                    Naziv = appointment.CityName,
                                    Sifra = appointment.CityPostalCode,
                                },
                                SifraObcine = appointment.DistrictCode,
                            } : null,
                        Email = appointment.PatientEmail,
                        TelefonskeStevilke = new TelefonskaStevilka[]
                        {
                            new TelefonskaStevilka() {Stevilka = appointment.PatientPhone, TipTelefona=S24TipTelefona.Telefon},
                            new TelefonskaStevilka() {Stevilka = appointment.PatientMobile, TipTelefona=S24TipTelefona.MobilniTelefon}
                        },
                        Ime = appointment.PatientNameAndSurname,
                        PisarnaTelefon = appointment.MedicalFacilityPhone,
                        PisarnaOpombe = appointment.MedicalFacilityNotes,
                        LokacijaOpis = appointment.SiteDescription
                    },
                    TerminId = appointment.AppointmentUniqueIdentifier,
                    NapotnicaId = appointment.ReferralUniqueIdentifier,
                    NapotnicaStarId = appointment.OldReferralUniqueIdentifier,
                    HosId = appointment.HOSIdentifier,
                    Status = ((string)appointment.ResponseCode.GetXmlEnumAttribute() ?? string.Empty).GetXmlValue(S23StatusTermina.Null),
                    StatusTermina = appointment.AppointmentStatus.ToString().GetXmlEnumAttribute<S46RezerviranTerminStatus>(S46RezerviranTerminStatus.Null),
                    Datum = !appointment.AppointmentDateTimeSpecified ? null : new NullableDateTime
                    {
                        Vrednost = appointment.AppointmentDateTime
                    },
                    SifraStoritve = appointment.MedicalProcedureCode,
                    NazivStoritve = appointment.MedicalProcedureName,
                    Opombe = appointment.MedicalFacilityNotes,
                    RazveljaviteljBpi = appointment.CancelledBy,
                    RazlogRazveljavitveSifra = appointment.CancellationReasonCodeSpecified ? ((string)appointment.CancellationReasonCode.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S37RazlogRazveljavitveNarocila.NiDoloceno) : S37RazlogRazveljavitveNarocila.NiDoloceno,
                    RazlogRazveljavitve = appointment.CancellationReasonDescription,
                    RazveljaviteljInstitucijaBpi = appointment.CancelReferralFacilityCode,
                    RazveljaviteljInstitucijaSpecificenBpi = appointment.CancelReferralFacilitySpecificCode,
                    PisarnaOpombe = appointment.MedicalFacilityNotes,
                    LokacijaOpis = appointment.SiteDescription,
                    KontrolniPregled = appointment.ControlExam,
                    ZahtevanZdravnik = appointment.WantsSpecificDoctor,
                    SeznanjenZDrugimiTermini = appointment.WasInformedOfOthers,
                    MedicinskoPogojeno = appointment.MedicallyConditionedSpecified ? ((string)appointment.MedicallyConditioned.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S39MedicinskoPogojeno.NiDoloceno) : S39MedicinskoPogojeno.NiDoloceno,
                    ZahtevaPacienta = appointment.RequestedByPatientSpecified && appointment.RequestedByPatientCodeSpecified ? ((string)appointment.RequestedByPatientCode.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S38ZeljePacienta.NiDoloceno) : S38ZeljePacienta.NiDoloceno,
                    StoritevNr = appointment.MedicalProcedureIsNRSpecified ? new NullableBoolean
                    {
                        Vrednost = appointment.MedicalProcedureIsNR
                    } : null,
                    DatumRazveljavitve = appointment.CancellationDateTimeSpecified ? new NullableDateTime
                    {
                        Vrednost = appointment.CancellationDateTime
                    } : null,
                    DatumIzvedbe = appointment.RealisationDateTimeSpecified ? new NullableDateTime
                    {
                        Vrednost = appointment.RealisationDateTime
                    } : null,
                    Nujnost = string.IsNullOrWhiteSpace(appointment.UrgencyType) ? S22StopnjaNujnosti.NiDoloceno : ((string)appointment.UrgencyType).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.NiDoloceno),
                    NapotniDokumentTip = appointment.DocumentTypeCodeSpecified && appointment.DocumentTypeCode.HasValue ? ((string)appointment.DocumentTypeCode.Value.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S51NapotniDokumentTip.Napotitev) : default(S51NapotniDokumentTip),
                    RazlogZaSprememboStopnjeNujnosti = appointment.ReasonForChangingUrgencyType
                };

                // GetMedicalActivityType entries are copied into ZdravstvenaDejavnost pairs only
                // when the list exists.
                if (appointment.MedicalActivityList != null)
                {
                    List<ZdravstvenaDejavnost> medicalActivityList = new List<ZdravstvenaDejavnost>();

                    foreach (GetMedicalActivityType medicalActivity in appointment.MedicalActivityList)
                    {
                        var newMedicalActivity = new ZdravstvenaDejavnost
                        {
                            SifraZdravstveneDejavnosti1 = medicalActivity.Code,
                            SifraZdravstveneDejavnosti2 = medicalActivity.CodeSecond
                        };

                        medicalActivityList.Add(newMedicalActivity);
                    }

                    detajliTermina.ZdravstveneDejavnosti = medicalActivityList.ToArray();
                }
            }

            return detajliTermina;
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>rezervirani termini</returns>
        internal static DetajliTerminaV3[] ParseGetAppointmentsForPatientV3Response(string result)
        {
            // Applies the ParseGetAppointmentV3Response mapping to every summary, so the two
            // parsers need matching changes to keep single and list lookups consistent. The result
            // is an empty array when the reply or Appointments is null.
            List<DetajliTerminaV3> detajlitermina = new List<DetajliTerminaV3>();
            Model.External.Messages.V3.GetAppointmentsForPatientResponse response = SerializationHelper.Deserialize<Model.External.Messages.V3.GetAppointmentsForPatientResponse>(result);
            if ((response != null) && (response.Appointments != null))
            {
                foreach (Model.External.Messages.V3.AppointmentSummary appointment in response.Appointments)
                {
                    // Address, note, phone and coded-value rules are the same as in the
                    // single-appointment V3 parser. Naslov is built only when any address part is
                    // non-blank, and each optional date or flag is wrapped only when its Specified
                    // flag is set.
                    var detajliTermina1 = new DetajliTerminaV3
                    {
                        Institucija = new Institucija
                        {
                            IdBPI = appointment.HealthcareProviderIndex,
                            IdSpecificenBPI = appointment.HealthcareProviderSpecificIndex,
                            Naziv = appointment.MedicalFacilityName,
                            Naslov = new Naslov
                            {
                                Ulica = appointment.MedicalFacilityAddress
                            },
                            SpletnaStranURL = appointment.MedicalFacilityWebAddress,
                            Telefon = appointment.MedicalFacilityPhone
                        },
                        Pisarna = new Pisarna
                        {
                            EMail = appointment.MedicalFacilityEMail,
                            Fax = appointment.MedicalFacilityFax,
                            Phone = appointment.MedicalFacilityPhone,
                            SpletniNaslov = appointment.MedicalFacilityWebAddress,
                            Naslov = appointment.OfficeAddress
                        },
                        Pacient = new Pacient
                        {
                            EMSO = appointment.PatientUniqueIdentifier,
                            ZZZSId = appointment.PatientInsuranceIdentifier,
                            Naslov = (!string.IsNullOrWhiteSpace(appointment.StreetName)
                            || !string.IsNullOrWhiteSpace(appointment.StreetNumber)
                            || !string.IsNullOrWhiteSpace(appointment.CityName)
                            || !string.IsNullOrWhiteSpace(appointment.CityPostalCode)
                            || !string.IsNullOrWhiteSpace(appointment.DistrictCode)) ? new Naslov
                            {
                                Ulica = appointment.StreetName,
                                HisnaStevilka = appointment.StreetNumber,
                                Posta = new Posta()
                                {
                                    Naziv = appointment.CityName,
                                    Sifra = appointment.CityPostalCode,
                                },
                                SifraObcine = appointment.DistrictCode,
                            } : null,
                            Email = appointment.PatientEmail,
                            TelefonskeStevilke = new TelefonskaStevilka[]
                            {
                                new TelefonskaStevilka() {Stevilka = appointment.PatientPhone, TipTelefona=S24TipTelefona.Telefon},
                                new TelefonskaStevilka() {Stevilka = appointment.PatientMobile, TipTelefona=S24TipTelefona.MobilniTelefon}
                            },
                            Ime = appointment.PatientNameAndSurname,
                            PisarnaTelefon = appointment.MedicalFacilityPhone,
                            PisarnaOpombe = appointment.MedicalFacilityNotes,
                            LokacijaOpis = appointment.SiteDescription
                        },
                        TerminId = appointment.AppointmentUniqueIdentifier,
                        NapotnicaId = appointment.ReferralUniqueIdentifier,
                        NapotnicaStarId = appointment.OldReferralUniqueIdentifier,
                        HosId = appointment.HOSIdentifier,
                        Status = ((string)appointment.ResponseCode.GetXmlEnumAttribute() ?? string.Empty).GetXmlValue(S23StatusTermina.Null),
                        StatusTermina = appointment.AppointmentStatus.ToString().GetXmlEnumAttribute<S46RezerviranTerminStatus>(S46RezerviranTerminStatus.Null),
                        Datum = appointment.AppointmentDateTimeSpecified ? new NullableDateTime
                        {
                            Vrednost = appointment.AppointmentDateTime
                        } : null,
                        SifraStoritve = appointment.MedicalProcedureCode,
                        NazivStoritve = appointment.MedicalProcedureName,
                        Opombe = appointment.MedicalFacilityNotes,
                        RazveljaviteljBpi = appointment.CancelledBy,
                        RazlogRazveljavitveSifra = appointment.CancellationReasonCodeSpecified ? ((string)appointment.CancellationReasonCode.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S37RazlogRazveljavitveNarocila.NiDoloceno) : S37RazlogRazveljavitveNarocila.NiDoloceno,
                        RazlogRazveljavitve = appointment.CancellationReasonDescription,
                        RazveljaviteljInstitucijaBpi = appointment.CancelReferralFacilityCode,
                        RazveljaviteljInstitucijaSpecificenBpi = appointment.CancelReferralFacilitySpecificCode,
                        PisarnaOpombe = appointment.MedicalFacilityNotes,
                        LokacijaOpis = appointment.SiteDescription,
                        KontrolniPregled = appointment.ControlExam,
                        ZahtevanZdravnik = appointment.WantsSpecificDoctor,
                        SeznanjenZDrugimiTermini = appointment.WasInformedOfOthers,
                        MedicinskoPogojeno = appointment.MedicallyConditionedSpecified ? ((string)appointment.MedicallyConditioned.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S39MedicinskoPogojeno.NiDoloceno) : S39MedicinskoPogojeno.NiDoloceno,
                        ZahtevaPacienta = appointment.RequestedByPatientSpecified && appointment.RequestedByPatientCodeSpecified ? ((string)appointment.RequestedByPatientCode.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S38ZeljePacienta.NiDoloceno) : S38ZeljePacienta.NiDoloceno,
                        StoritevNr = appointment.MedicalProcedureIsNRSpecified ? new NullableBoolean
                        {
                            Vrednost = appointment.MedicalProcedureIsNR
                        } : null,
                        DatumRazveljavitve = appointment.CancellationDateTimeSpecified ? new NullableDateTime
                        {
                            Vrednost = appointment.CancellationDateTime
                        } : null,
                        DatumIzvedbe = appointment.RealisationDateTimeSpecified ? new NullableDateTime
                        {
                            Vrednost = appointment.RealisationDateTime
                        } : null,
                        Nujnost = string.IsNullOrWhiteSpace(appointment.UrgencyType) ? S22StopnjaNujnosti.NiDoloceno : ((string)appointment.UrgencyType).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.NiDoloceno),
                        NapotniDokumentTip = appointment.DocumentTypeCodeSpecified && appointment.DocumentTypeCode.HasValue ? ((string)appointment.DocumentTypeCode.Value.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S51NapotniDokumentTip.Napotitev) : default(S51NapotniDokumentTip),
                        RazlogZaSprememboStopnjeNujnosti = appointment.ReasonForChangingUrgencyType
                    };

                    // Activities are copied only when the summary carries a list.
                    if (appointment.MedicalActivityList != null)
                    {
                        List<ZdravstvenaDejavnost> medicalActivityList = new List<ZdravstvenaDejavnost>();

                        foreach (GetMedicalActivityType medicalActivity in appointment.MedicalActivityList)
                        {
                            var newMedicalActivity = new ZdravstvenaDejavnost
                            {
                                SifraZdravstveneDejavnosti1 = medicalActivity.Code,
                                SifraZdravstveneDejavnosti2 = medicalActivity.CodeSecond
                            };

                            medicalActivityList.Add(newMedicalActivity);
                        }

                        detajliTermina1.ZdravstveneDejavnosti = medicalActivityList.ToArray();
                    }

                    // Results keep the order of the reply.
                    detajlitermina.Add(detajliTermina1);
                }
            }

            return detajlitermina.ToArray();
        }

        /// <summary>
        /// obdela rezultat klica
        /// </summary>
        /// <param name="result">rezultat klica akcije</param>
        /// <returns>rezervirani termini</returns>
        internal static SpremembaNaNapotniciV3[] ParseGetReferralChangesV3Response(string result)
        {
            // Turns each ReferralChange into a SpremembaNaNapotniciV3. The result is an empty
            // array for a null reply or a null ReferralChanges list.
            List<SpremembaNaNapotniciV3> spremembeNapotnic = new List<SpremembaNaNapotniciV3>();
            GetReferralChangesResponse response = SerializationHelper.Deserialize<GetReferralChangesResponse>(result);

            if ((response != null) && (response.ReferralChanges != null))
            {
                foreach (ReferralChange change in response.ReferralChanges)
                {
                    // Datum is null unless DateChangeSpecified is true. Tip is parsed from
                    // ChangeType's XML enum attribute with NiDoloceno as the second argument. Both
                    // urgencies fall back to Redno when their Specified flag is false, so an
                    // unspecified old or new urgency cannot be told apart from an actual Redno.
                    // RazlogPreklica is NiDoloceno unless CancellationReferralReasonTypeSpecified
                    // is true. No ?? string.Empty guard is used here, so the parse helpers get the
                    // attribute text as it is.
                    var spremembaNaNapotnici = new SpremembaNaNapotniciV3
                    {
                        IdNapotnice = change.ReferralUniqueIdentifier,
                        Datum = !change.DateChangeSpecified ? null : new NullableDateTime { Vrednost = change.DateChange },
                        Tip = ((string)change.ChangeType.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S42TipOpravila.NiDoloceno),
                        PredhodnaNujnost = change.OldUrgencyTypeSpecified ? ((string)change.OldUrgencyType.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno) : S22StopnjaNujnosti.Redno,
                        Nujnost = change.NewUrgencyTypeSpecified ? ((string)change.NewUrgencyType.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S22StopnjaNujnosti.Redno) : S22StopnjaNujnosti.Redno,
                        PreklicalBpi = change.CancelledBy,
                        RazlogPreklica = change.CancellationReferralReasonTypeSpecified ? ((string)change.CancellationReferralReasonType.GetXmlEnumAttribute()).EnumTryParseByIntegerStringValue(S36RazlogRazveljavitveNapotnice.NiDoloceno) : S36RazlogRazveljavitveNapotnice.NiDoloceno,
                        OpombaPreklica = change.CancelReferralDescription
                    };

                    spremembeNapotnic.Add(spremembaNaNapotnici);
                }
            }

            return spremembeNapotnic.ToArray();
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="rezerviranTermin">Objekt z izbranim terminom iz metode CreateBookReservationV2Message</param>
        /// <param name="novRezerviranTermin">Objekt s prerezerviranim terminom iz metode CreateBookReservationV2Message</param>
        /// <param name="zahtevaPacienta">true, če je mednarodni termin, ki ga želi pacient sam poračunati, sicer false</param>
        /// <param name="medicinskoPogojeno">true, če je sprejem in terminiranje odvisen od presoje zdravnika</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateAppointmentRescheduledV2Message(RezerviranTermin rezerviranTermin, RezerviranTermin novRezerviranTermin, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno)
        {
            // Needs the current slot, the new slot and the new slot's Pacient, checked in that
            // order. Only IdTermina is read from the current slot, to name the appointment being
            // moved; everything else comes from the new slot or the arguments.
            if (rezerviranTermin == null)
            {
                throw new SplosnaIzjema("Za prestavitev termina je potrebno navesti podatke o rezerviranem terminu.");
            }

            if (novRezerviranTermin == null)
            {
                throw new SplosnaIzjema("Za prestavitev termina je potrebno navesti podatke o novem rezerviranem terminu.");
            }

            if (novRezerviranTermin.Pacient == null)
            {
                throw new SplosnaIzjema("Za prestavitev terminaje potrebno navesti podatke o pisarni i lokaciji na pacientu.");
            }

            // NewAppointmentDateSpecified is false when the new Datum still equals
            // default(DateTime), so a new slot without a date marks the date as not specified.
            // Office notes and site description come from the new slot's Pacient, while
            // MedicalFacilityNotes comes from the new slot itself. Urgency is the underlying
            // integer as text. No ApiKey or provider index is set on this request.
            var request = new AppointmentRescheduledV2Request
            {
                AppointmentUniqueIdentifier = rezerviranTermin.IdTermina,
                NewAppointmentDate = novRezerviranTermin.Datum,
                NewAppointmentDateSpecified = novRezerviranTermin.Datum != default(DateTime),
                RequestedByPatientCode = (zahtevaPacienta == S38ZeljePacienta.NiDoloceno) ? (string)null : zahtevaPacienta.GetXmlValue(),
                MedicallyConditionedCode = (medicinskoPogojeno == S39MedicinskoPogojeno.NiDoloceno) ? (string)null : medicinskoPogojeno.GetXmlValue(),
                ResponseCode = ((S23StatusTermina?)novRezerviranTermin.Status).GetXmlValue(),
                UrgencyTypeCode = ((int)novRezerviranTermin.Nujnost).ToString(),
                OfficeNotes = novRezerviranTermin.Pacient.PisarnaOpombe,
                SiteDescription = novRezerviranTermin.Pacient.LokacijaOpis,
                MedicalFacilityNotes = novRezerviranTermin.Opombe
            };

            return SerializationHelper.Serialize(request);
        }

        /// <summary>
        /// ustvari sporočilo za API
        /// </summary>
        /// <param name="healthcareProviderIndex">ID poslovne enote (izvajalca), ki je podatke posredovala. Trenutno se uporablja BPI šifra izvajalca - vir: moj eZdravje seznami (Zdravstveni dom, Dispanzer, Referenčna ambulanta)</param>
        /// <param name="idNapotnice">unikatni ID napotnice v ciljni organizaciji</param>>
        /// <param name="idTermina">id termina sprejema</param>>
        /// <param name="izvajalec">Podatki o izvajalcu</param>>
        /// <param name="datumSprejema">Datum in čas sprejema pacienta</param>
        /// <returns>sporočilo v obliki XML string</returns>
        internal static string CreateCreateAdmissionMessage(string healthcareProviderIndex, string idNapotnice, string idTermina, Izvajalec izvajalec, DateTime datumSprejema)
        {
            // Same izvajalec, Institucija and Zdravnik checks as CreateReferralAdmissionMessage,
            // in the same order.
            if (izvajalec == null)
            {
                throw new SplosnaIzjema("Za sprejem je potrebno navesti podatke o izvajalcu.");
            }

            if (izvajalec.Institucija == null)
            {
                throw new SplosnaIzjema("Za sprejem je potrebno navesti podatke o instituciji izvajalca.");
            }

            if (izvajalec.Zdravnik == null)
            {
                throw new SplosnaIzjema("Za sprejem je potrebno navesti podatke o zdravniku izvajalcu.");
            }

            // Differs from the referral admission request in two ways: it also carries the
            // appointment identifier idTermina, and it has no referral type code. The ApiKey and
            // specific index come from configuration, as in the other V3 requests.
            var request = new CreateAdmissionRequest
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = healthcareProviderIndex,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                ReferralUniqueIdentifier = idNapotnice,
                AppointmentUniqueIdentifier = idTermina,
                AdmissionOrgIdentifier = izvajalec.Institucija.IdBPI,
                AdmissionOrgName = izvajalec.Institucija.Naziv,
                AdmissionOrgDepartmentIden1 = izvajalec.Institucija.SifraDejavnosti1,
                AdmissionOrgDepartmentIden2 = izvajalec.Institucija.SifraDejavnosti2,
                AdmissionDocIdentifier = izvajalec.Zdravnik.IdBPI,
                AdmissionDocGivenName = izvajalec.Zdravnik.Ime,
                AdmissionDocFamilyName = izvajalec.Zdravnik.Priimek,
                AdmissionOrgInPublicHealth = izvajalec.JavnaMreza,
                AdmissionDatetime = datumSprejema
            };

            return SerializationHelper.Serialize(request);
        }

    }
}
