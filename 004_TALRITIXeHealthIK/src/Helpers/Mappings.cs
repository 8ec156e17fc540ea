/*
 * Converts records returned by the prescription, conversation, system-message and audit-log query
 * services into this library's result types, and converts patient and e-prescription data between
 * the library's SiNCP model and the SiNCP request and response classes in both directions. The two
 * prescription mappers copy the same record fields line by line; the second also fills a few extra
 * fields. Both send every coded string through ToEnum, which falls back to a caller-given default
 * and logs a warning instead of throwing. Patient mapping uses DateTime.MinValue on the library
 * side to mean no birth date, in both directions. Array-returning query mappers give an empty
 * array for missing input, while the SiNCP list mappers give null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using log4net;

using TALRITIX.eHealth.IK.auditLogQueryService;
using TALRITIX.eHealth.IK.conversationService;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External;
using TALRITIX.eHealth.IK.Model.External.Messages.SiNCP;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Holds only static methods, so there is no instance state. The logger is the only static
    /// field. The prescription mappers write corrected code values back into the records they read,
    /// so the input is not left unchanged.
    /// </summary>
    internal class Mappings
    {
        /// <summary>
        /// The logger is named after the declaring class, found by reflection on the running
        /// method. ToEnum is the only code here that writes to it, and it does so only at warning
        /// level.
        /// </summary>
        static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Produces one ReceptRezultatIskanja per record in the query result, in the same order. A
        /// null response argument is not checked and would throw when Item is read.
        /// </summary>
        internal static ReceptRezultatIskanja[] MapPrescriptionQueryResponse(PrescriptionQuery prescriptionQueryResponse)
        {
            List<ReceptRezultatIskanja> lstReceptiIskanje = new List<ReceptRezultatIskanja>();

            // Item may hold a type other than QueryResultType. In that case the `as` cast gives
            // null and the method returns an empty array instead of throwing. A null record array
            // is handled the same way.
            QueryResultType response = prescriptionQueryResponse.Item as QueryResultType;
            if (response != null && response.record != null)
            {
                // Select is lazy, but AddRange enumerates it at once. Each record is therefore
                // mapped exactly once, and no record is skipped or filtered out.
                lstReceptiIskanje.AddRange(response.record.Select((resultRecord) =>
                {
                    var recept = new ReceptRezultatIskanja();

                    // A source value with a matching Specified flag is copied only when the flag
                    // is true. When the flag is false, the target property keeps whatever value a
                    // new ReceptRezultatIskanja starts with.
                    if (resultRecord.DatumIzdajeSpecified)
                        recept.DatumIzdaje = resultRecord.DatumIzdaje;

                    recept.DatumPredpisa = resultRecord.DatumPredpisa;

                    recept.IdIzdajeZdravila = resultRecord.IdIzdajeZdravila;
                    recept.IdPaketaReceptov = resultRecord.IdPaketaReceptov;
                    recept.IdPredpisaZdravila = resultRecord.IdPredpisaZdravila;
                    recept.IdIzdanegaZdravila = resultRecord.IdIzdanegaZdravila;
                    recept.InstitucijaIzdajeIdBPI = resultRecord.InstitucijaIzdajeIdBPI;
                    recept.InstitucijaIzdajeNaziv = resultRecord.InstitucijaIzdajeNaziv;
                    recept.InstitucijaPredpisaIdBPI = resultRecord.InstitucijaPredpisaIdBPI;
                    recept.InstitucijaPredpisaNaziv = resultRecord.InstitucijaPredpisaNaziv;
                    recept.IzdanoSteviloOsnovnihEnot = resultRecord.IzdanoSteviloOsnovnihEnot;
                    recept.KratkoPoimenovanjePredpisanegaZdravila = resultRecord.KratkoPoimenovanjePredpisanegaZdravila;
                    recept.KratkoPoimenovanjeZdravila = resultRecord.KratkoPoimenovanjeZdravila;
                    // Each coded string goes through ToEnum. A null, empty or unknown code becomes
                    // the given default, here the Null member, so one bad code does not fail the
                    // whole record.
                    recept.NacinIzdajeZdravila = ToEnum<S12NacinIzdajeZdravila>(resultRecord.NacinIzdajeZdravila, S12NacinIzdajeZdravila.Null);
                    recept.NacionalnaSifraPredpisanegaZdravila = resultRecord.NacionalnaSifraPredpisanegaZdravila;
                    recept.NacionalnaSifraZdravila = resultRecord.NacionalnaSifraZdravila;
                    recept.ObvestiloZdravniku = resultRecord.ObvestiloZdravniku;
                    recept.PredpisanoSteviloOsnovnihEnot = resultRecord.PredpisanoSteviloOsnovnihEnot;
                    recept.StatusPredpisaZdravila = ToEnum<S07StatusRecepta>(resultRecord.StatusPredpisaZdravila, S07StatusRecepta.Null);

                    if (resultRecord.SteviloPredpisanihPonovitevSpecified)
                        recept.SteviloPredpisanihPonovitev = Convert.ToInt32(resultRecord.SteviloPredpisanihPonovitev);

                    if (resultRecord.SteviloPreostalihPonovitevSpecified)
                        recept.SteviloPreostalihPonovitev = Convert.ToInt32(resultRecord.SteviloPreostalihPonovitev);

                    if (resultRecord.SteviloPreostalihIzdajSpecified)
                        recept.SteviloPreostalihIzdaj = Convert.ToInt32(resultRecord.SteviloPreostalihIzdaj);

                    recept.TipKolicineZdravila = ToEnum<S05TipKolicineZdravila>(resultRecord.TipKolicineZdravila, S05TipKolicineZdravila.Null);

                    // The S03 code list may contain an incorrect value, which is corrected before parsing.
                    if (!string.IsNullOrEmpty(resultRecord.TipRecepta))
                    {
                        // The replacement is assigned to resultRecord itself, so anyone holding
                        // the response object afterwards sees the corrected string. When
                        // TipRecepta is null or empty, the target property is not assigned at all,
                        // rather than being set to S03TipRecepta.Null.
                        if (resultRecord.TipRecepta == "Neobnovljivi")
                            resultRecord.TipRecepta = "Neobnovljiv";

                        // This parse runs after the correction above, so the corrected spelling is
                        // the one that must match an S03TipRecepta member name.
                        recept.TipRecepta = ToEnum<S03TipRecepta>(resultRecord.TipRecepta, S03TipRecepta.Null);
                    }

                    recept.VrstaListine = ToEnum<S02VrstaListine>(resultRecord.VrstaListine, S02VrstaListine.Null);
                    recept.ZamenjavaPredpisanegaZdravila = resultRecord.ZamenjavaPredpisanegaZdravila;
                    recept.ZdravnikIdBPI = resultRecord.ZdravnikIdBPI;
                    recept.ZdravnikNaziv = resultRecord.ZdravnikNaziv;
                    recept.ZdravnikTelefon = resultRecord.ZdravnikTelefon;
                    recept.FarmacevtIdBPI = resultRecord.FarmacevtIdBPI;
                    recept.FarmacevtNaziv = resultRecord.FarmacevtNaziv;
                    recept.TipTerapije = ToEnum<S13TipTerapije>(resultRecord.TipTerapije, S13TipTerapije.Null);

                    // The S00 code list may contain an incorrect value, which is corrected before parsing.
                    if (resultRecord.NacinDoplacila == "BrezDoplačila")
                        resultRecord.NacinDoplacila = "BrezDoplacila";

                    recept.NacinDoplacila = ToEnum<S00NacinDoplacila>(resultRecord.NacinDoplacila, S00NacinDoplacila.Null);

                    if (resultRecord.NujnoSpecified)
                        recept.Nujno = resultRecord.Nujno;

                    if (resultRecord.NujnoZdravljenjeSpecified)
                        recept.NujnoZdravljenje = resultRecord.NujnoZdravljenje;

                    if (resultRecord.NeZamenjujSpecified)
                        recept.NeZamenjuj = resultRecord.NeZamenjuj;

                    recept.RazlogObravnave = ToEnum<S14RazlogObravnave>(resultRecord.RazlogObravnave, S14RazlogObravnave.Null);

                    if (resultRecord.DatumVeljavnostiSpecified)
                        recept.DatumVeljavnosti = resultRecord.DatumVeljavnosti;

                    if (resultRecord.VRokeZdravnikuSpecified)
                        recept.VRokeZdravniku = resultRecord.VRokeZdravniku;

                    recept.NavodiloFarmacevtu = resultRecord.NavodiloFaramcevtu;
                    recept.NavodiloPacientu = resultRecord.NavodiloPacientu;
                    recept.PredpisanaEnotaMere = resultRecord.PredpisanaEnotaMere;
                    // The quantity is converted to decimal by the ToDecimalFromHL7 extension
                    // rather than by a direct cast or Convert call.
                    recept.PredpisanaKolicinaZdravila = resultRecord.PredpisanaKolicinaZdravila.ToDecimalFromHL7();
                    // The target TipPredpisa is filled from the differently named source field
                    // KlasifikacijaRecepta. Searching for one of the two names alone will not find
                    // this pairing.
                    recept.TipPredpisa = ToEnum<S15TipPredpisa>(resultRecord.KlasifikacijaRecepta, S15TipPredpisa.Null);

                    // Maps the source enum to a number that is then cast to TipKonzultacije. The
                    // source member with underlying value 0 gives 1, member N gives 2, and any
                    // other member gives 0. If N itself has value 0, the first test wins and the
                    // result is 1.
                    recept.TipKonzultacije = (TipKonzultacije)(resultRecord.konzultacija == 0 ? 1 :
                        (resultRecord.konzultacija == PrescriptionQueryRecordTypeKonzultacija.N ? 2 : 0));

                    // R gives 1, the source member with value 0 gives 2, and anything else gives
                    // 0. The tests run in the opposite order from the konzultacija mapping above,
                    // so if R has value 0 the result is 1.
                    recept.TipSistemskegaSporocila = (TipSistemskegaSporocila)(resultRecord.sistemskoSporocilo == PrescriptionQueryRecordTypeSistemskoSporocilo.R ? 1 :
                        (resultRecord.sistemskoSporocilo == 0 ? 2 : 0));

                    if (resultRecord.IzdanoBrezPredpisaSpecified)
                        recept.IzdanoBrezPredpisa = resultRecord.IzdanoBrezPredpisa;

                    recept.Frekvenca = resultRecord.Frekvenca;
                    // Unlike the other coded fields, these two fall back to real members, Ostalo
                    // and NeodvisnoOdHrane, instead of a Null member. A missing or unknown code
                    // therefore cannot be told apart from a genuine one. Note that the food value
                    // comes from the source field GledeNaHrano.
                    recept.TipFrekvence = ToEnum<TipFrekvence>(resultRecord.TipFrekvence, TipFrekvence.Ostalo);
                    recept.JemanjeGledeNaHrano = ToEnum<JemanjeGledeNaHrano>(resultRecord.GledeNaHrano, JemanjeGledeNaHrano.NeodvisnoOdHrane);
                    // The source name is PatientId and the target name is PacientId.
                    recept.PacientId = resultRecord.PatientId;
                    recept.IzbranaLekarna = resultRecord.IzbranaLekarna;
                    if (resultRecord.DatumZadnjeIzdajeSpecified)
                        recept.DatumZadnjeIzdaje = resultRecord.DatumZadnjeIzdaje;
                    recept.IdPapirnategaRecepta = resultRecord.IdPapirnategaRecepta;
                    // The combined-issues count comes from ZdruzeneIzdaje and goes to
                    // SteviloZdruzenihIzdaj. As with the other counts, it is converted with
                    // Convert.ToInt32 only when specified.
                    if (resultRecord.ZdruzeneIzdajeSpecified)
                        recept.SteviloZdruzenihIzdaj = Convert.ToInt32(resultRecord.ZdruzeneIzdaje);
                    // These wrappers are set to null when the value is not specified. Consumers
                    // can then tell an absent value from a default date or false, which the plain
                    // properties above cannot show.
                    recept.PredvidenDatumNaslednjeIzdaje = resultRecord.PredvidenDatumNaslednjeIzdajeSpecified ? new NullableDateTime { Vrednost = resultRecord.PredvidenDatumNaslednjeIzdaje } : null;
                    recept.IzdajaVTujini = resultRecord.IzdajaVTujiniSpecified ? new NullableBoolean { Vrednost = resultRecord.IzdajaVTujini } : null;
                    recept.IzdajaVTujiniId = resultRecord.IzdajaVTujiniId;
                    recept.IzdajaVTujiniSifraDrzave = resultRecord.IzdajaVTujiniSifraDrzave;

                    return recept;
                }));
            }

            // Always returns an array, which is empty when the response carried no records.
            return lstReceptiIskanje.ToArray();
        }

        /// <summary>
        /// Produces ReceptRezultatIskanja2 items from the same record type. The shared fields
        /// repeat MapPrescriptionQueryResponse line for line, so any change to a shared field
        /// mapping has to be made in both methods.
        /// </summary>
        internal static ReceptRezultatIskanja2[] MapPrescriptionQuery2Response(PrescriptionQuery prescriptionQueryResponse)
        {
            List<ReceptRezultatIskanja2> lstReceptiIskanje = new List<ReceptRezultatIskanja2>();

            // Has the same guard as the first mapper: a non-QueryResultType Item or a null record
            // array gives an empty array.
            QueryResultType response = prescriptionQueryResponse.Item as QueryResultType;
            if (response != null && response.record != null)
            {
                lstReceptiIskanje.AddRange(response.record.Select((resultRecord) =>
                {
                    var recept = new ReceptRezultatIskanja2();

                    if (resultRecord.DatumIzdajeSpecified)
                        recept.DatumIzdaje = resultRecord.DatumIzdaje;

                    recept.DatumPredpisa = resultRecord.DatumPredpisa;

                    recept.IdIzdajeZdravila = resultRecord.IdIzdajeZdravila;
                    recept.IdPaketaReceptov = resultRecord.IdPaketaReceptov;
                    recept.IdPredpisaZdravila = resultRecord.IdPredpisaZdravila;
                    recept.IdIzdanegaZdravila = resultRecord.IdIzdanegaZdravila;
                    recept.InstitucijaIzdajeIdBPI = resultRecord.InstitucijaIzdajeIdBPI;
                    recept.InstitucijaIzdajeNaziv = resultRecord.InstitucijaIzdajeNaziv;
                    recept.InstitucijaPredpisaIdBPI = resultRecord.InstitucijaPredpisaIdBPI;
                    recept.InstitucijaPredpisaNaziv = resultRecord.InstitucijaPredpisaNaziv;
                    recept.IzdanoSteviloOsnovnihEnot = resultRecord.IzdanoSteviloOsnovnihEnot;
                    recept.KratkoPoimenovanjePredpisanegaZdravila = resultRecord.KratkoPoimenovanjePredpisanegaZdravila;
                    recept.KratkoPoimenovanjeZdravila = resultRecord.KratkoPoimenovanjeZdravila;
                    recept.NacinIzdajeZdravila = ToEnum<S12NacinIzdajeZdravila>(resultRecord.NacinIzdajeZdravila, S12NacinIzdajeZdravila.Null);
                    recept.NacionalnaSifraPredpisanegaZdravila = resultRecord.NacionalnaSifraPredpisanegaZdravila;
                    recept.NacionalnaSifraZdravila = resultRecord.NacionalnaSifraZdravila;
                    recept.ObvestiloZdravniku = resultRecord.ObvestiloZdravniku;
                    recept.PredpisanoSteviloOsnovnihEnot = resultRecord.PredpisanoSteviloOsnovnihEnot;
                    recept.StatusPredpisaZdravila = ToEnum<S07StatusRecepta>(resultRecord.StatusPredpisaZdravila, S07StatusRecepta.Null);

                    if (resultRecord.SteviloPredpisanihPonovitevSpecified)
                        recept.SteviloPredpisanihPonovitev = Convert.ToInt32(resultRecord.SteviloPredpisanihPonovitev);

                    if (resultRecord.SteviloPreostalihPonovitevSpecified)
                        recept.SteviloPreostalihPonovitev = Convert.ToInt32(resultRecord.SteviloPreostalihPonovitev);

                    if (resultRecord.SteviloPreostalihIzdajSpecified)
                        recept.SteviloPreostalihIzdaj = Convert.ToInt32(resultRecord.SteviloPreostalihIzdaj);

                    recept.TipKolicineZdravila = ToEnum<S05TipKolicineZdravila>(resultRecord.TipKolicineZdravila, S05TipKolicineZdravila.Null);

                    // The S03 code list may contain an incorrect value, which is corrected before parsing.
                    if (!string.IsNullOrEmpty(resultRecord.TipRecepta))
                    {
                        // Makes the same write-back correction as in the first mapper. If both
                        // methods run on one response, the second one finds the value already
                        // corrected.
                        if (resultRecord.TipRecepta == "Neobnovljivi")
                            resultRecord.TipRecepta = "Neobnovljiv";

                        recept.TipRecepta = ToEnum<S03TipRecepta>(resultRecord.TipRecepta, S03TipRecepta.Null);
                    }

                    recept.VrstaListine = ToEnum<S02VrstaListine>(resultRecord.VrstaListine, S02VrstaListine.Null);
                    recept.ZamenjavaPredpisanegaZdravila = resultRecord.ZamenjavaPredpisanegaZdravila;
                    recept.ZdravnikIdBPI = resultRecord.ZdravnikIdBPI;
                    recept.ZdravnikNaziv = resultRecord.ZdravnikNaziv;
                    recept.ZdravnikTelefon = resultRecord.ZdravnikTelefon;
                    recept.FarmacevtIdBPI = resultRecord.FarmacevtIdBPI;
                    recept.FarmacevtNaziv = resultRecord.FarmacevtNaziv;
                    recept.TipTerapije = ToEnum<S13TipTerapije>(resultRecord.TipTerapije, S13TipTerapije.Null);

                    // The S00 code list may contain an incorrect value, which is corrected before parsing.
                    if (resultRecord.NacinDoplacila == "BrezDoplačila")
                        resultRecord.NacinDoplacila = "BrezDoplacila";

                    recept.NacinDoplacila = ToEnum<S00NacinDoplacila>(resultRecord.NacinDoplacila, S00NacinDoplacila.Null);

                    if (resultRecord.NujnoSpecified)
                        recept.Nujno = resultRecord.Nujno;

                    if (resultRecord.NujnoZdravljenjeSpecified)
                        recept.NujnoZdravljenje = resultRecord.NujnoZdravljenje;

                    if (resultRecord.NeZamenjujSpecified)
                        recept.NeZamenjuj = resultRecord.NeZamenjuj;

                    recept.RazlogObravnave = ToEnum<S14RazlogObravnave>(resultRecord.RazlogObravnave, S14RazlogObravnave.Null);

                    if (resultRecord.DatumVeljavnostiSpecified)
                        recept.DatumVeljavnosti = resultRecord.DatumVeljavnosti;

                    if (resultRecord.VRokeZdravnikuSpecified)
                        recept.VRokeZdravniku = resultRecord.VRokeZdravniku;

                    recept.NavodiloFarmacevtu = resultRecord.NavodiloFaramcevtu;
                    recept.NavodiloPacientu = resultRecord.NavodiloPacientu;
                    recept.PredpisanaEnotaMere = resultRecord.PredpisanaEnotaMere;
                    recept.PredpisanaKolicinaZdravila = resultRecord.PredpisanaKolicinaZdravila.ToDecimalFromHL7();
                    recept.TipPredpisa = ToEnum<S15TipPredpisa>(resultRecord.KlasifikacijaRecepta, S15TipPredpisa.Null);

                    recept.TipKonzultacije = (TipKonzultacije)(resultRecord.konzultacija == 0 ? 1 :
                        (resultRecord.konzultacija == PrescriptionQueryRecordTypeKonzultacija.N ? 2 : 0));

                    recept.TipSistemskegaSporocila = (TipSistemskegaSporocila)(resultRecord.sistemskoSporocilo == PrescriptionQueryRecordTypeSistemskoSporocilo.R ? 1 :
                        (resultRecord.sistemskoSporocilo == 0 ? 2 : 0));

                    if (resultRecord.IzdanoBrezPredpisaSpecified)
                        recept.IzdanoBrezPredpisa = resultRecord.IzdanoBrezPredpisa;

                    recept.Frekvenca = resultRecord.Frekvenca;
                    recept.TipFrekvence = ToEnum<TipFrekvence>(resultRecord.TipFrekvence, TipFrekvence.Ostalo);
                    recept.JemanjeGledeNaHrano = ToEnum<JemanjeGledeNaHrano>(resultRecord.GledeNaHrano, JemanjeGledeNaHrano.NeodvisnoOdHrane);
                    recept.PacientId = resultRecord.PatientId;
                    recept.IzbranaLekarna = resultRecord.IzbranaLekarna;
                    if (resultRecord.DatumZadnjeIzdajeSpecified)
                        recept.DatumZadnjeIzdaje = resultRecord.DatumZadnjeIzdaje;
                    recept.IdPapirnategaRecepta = resultRecord.IdPapirnategaRecepta;
                    if (resultRecord.ZdruzeneIzdajeSpecified)
                        recept.SteviloZdruzenihIzdaj = Convert.ToInt32(resultRecord.ZdruzeneIzdaje);
                    // Unlike the other Specified-guarded fields, this one and PrekoracitevOdmerka
                    // are set explicitly to false when absent instead of being left unassigned.
                    if (resultRecord.DodatnaSkatlicaIzdanaSpecified)
                        recept.DodatnaSkatlicaIzdana = resultRecord.DodatnaSkatlicaIzdana;
                    else
                        recept.DodatnaSkatlicaIzdana = false;

                    if (resultRecord.PrekoracitevOdmerkaSpecified)
                        recept.PrekoracitevOdmerka = resultRecord.PrekoracitevOdmerka;
                    else
                        recept.PrekoracitevOdmerka = false;
                    // The payer comes from the source field NacinPlacila and falls back to
                    // S16Placnik.Null.
                    recept.Placnik = ToEnum<S16Placnik>(resultRecord.NacinPlacila, S16Placnik.Null);
                    recept.Receptura = resultRecord.Receptura;

                    recept.PredvidenDatumNaslednjeIzdaje = resultRecord.PredvidenDatumNaslednjeIzdajeSpecified ? new NullableDateTime { Vrednost = resultRecord.PredvidenDatumNaslednjeIzdaje } : null;

                    // IzdajaReceptura and Receptura are copied as they are, with no conversion.
                    // Only this second mapper copies them.
                    recept.IzdajaReceptura = resultRecord.IzdajaReceptura;

                    recept.IzdajaVTujini = resultRecord.IzdajaVTujiniSpecified ? new NullableBoolean { Vrednost = resultRecord.IzdajaVTujini } : null;
                    recept.IzdajaVTujiniId = resultRecord.IzdajaVTujiniId;
                    recept.IzdajaVTujiniSifraDrzave = resultRecord.IzdajaVTujiniSifraDrzave;

                    return recept;
                }));
            }

            // Returns an empty array rather than null when there is nothing to map.
            return lstReceptiIskanje.ToArray();
        }

        /// <summary>
        /// A null or empty string returns defaultValue without logging. Any other string goes to
        /// Enum.Parse, which is case-sensitive in this overload, so "abc" does not match a member
        /// named "Abc". Enum.Parse also accepts a numeric string such as "3" and returns that
        /// underlying value even when no member has it.
        /// </summary>
        private static TEnum ToEnum<TEnum>(string strEnumValue, TEnum defaultValue)
        {
            if (String.IsNullOrEmpty(strEnumValue))
                return defaultValue;

            try
            {
                return (TEnum)Enum.Parse(typeof(TEnum), strEnumValue);
            }
            catch (ArgumentException)
            {
                // Logs the bad value and the enum type name instead of throwing, so one
                // unrecognised code only changes that field to its default.
                Log.Warn($"Unable to parse value of '{strEnumValue}' to enumeration type {typeof(TEnum).Name}.");
                return defaultValue;
            }
        }

        /// <summary>
        /// Builds a prescription query request whose parameters are the name/value pairs from
        /// filter.GetFilter(), kept in the order that list gives them.
        /// </summary>
        internal static PrescriptionQuery MapReceptIskalniFilter(ReceptIskalniFilter filter)
        {
            PrescriptionQuery reqPrescriptionQuery = new PrescriptionQuery();
            PrescriptionQueryRequestType reqRequestType = new PrescriptionQueryRequestType();
            List<KeyValuePair<String, Object>> filterPairs = filter.GetFilter();
            reqRequestType.QueryParameter = filterPairs.Select((filterPair) =>
            {
                // DateTime values are formatted as a four-digit year, two-digit month and
                // two-digit day with no separators. Every other value uses its own ToString, so an
                // int 5 becomes "5". A null value would throw at ToString.
                return new QueryParameterType() { AttributeName = filterPair.Key, AttributeValue = (filterPair.Value is DateTime ? ((DateTime)filterPair.Value).ToString("yyyyMMdd") : filterPair.Value.ToString()) };
            }).ToArray();
            // The request type is placed in the same Item property that the response mappers later
            // read as QueryResultType.
            reqPrescriptionQuery.Item = reqRequestType;

            return reqPrescriptionQuery;
        }

        /// <summary>
        /// Maps each conversation record to one SporociloRezultatIskanja, in order. A null array
        /// gives an empty result array.
        /// </summary>
        internal static SporociloRezultatIskanja[] MapConversationQueryResponse(ConversationRecordType[] conversationRecords)
        {
            List<SporociloRezultatIskanja> lstSporocilaIskanje = new List<SporociloRezultatIskanja>();

            if (conversationRecords != null)
            {
                lstSporocilaIskanje.AddRange(conversationRecords.Select((resultRecord) =>
                {
                    // CasSporocila uses datumInCas when its Specified flag is set and falls back
                    // to datum otherwise. The flag maps like the prescription konzultacija field:
                    // the member with value 0 gives 1, N gives 2, and anything else gives 0,
                    // before the cast to TipKonzultacije.
                    return new SporociloRezultatIskanja()
                    {
                        CasSporocila = (resultRecord.datumInCasSpecified ? resultRecord.datumInCas : resultRecord.datum),
                        InstitucijaPosiljateljaBPI = resultRecord.bpiOrganizacija,
                        InstitucijaPosiljateljaNaziv = resultRecord.imeOrganizacija,
                        PacientId = resultRecord.idPacienta,
                        PacientNaziv = resultRecord.imePacient,
                        PosiljateljBPI = resultRecord.bpiOseba,
                        PosiljateljNaziv = resultRecord.imeOseba,
                        PredpisId = resultRecord.idPredpisa,
                        Sporocilo = resultRecord.sporocilo,
                        TipKonzultacije = (TipKonzultacije)(resultRecord.flag == 0 ? 1 : (resultRecord.flag == ConversationRecordTypeFlag.N ? 2 : 0))
                    };
                }));
            }

            return lstSporocilaIskanje.ToArray();
        }

        /// <summary>
        /// Maps each system message to one SistemskoSporociloRezultatIskanja. A null array gives an
        /// empty result array.
        /// </summary>
        internal static SistemskoSporociloRezultatIskanja[] MapSystemMessagesQueryResponse(SystemMessageRecordType[] systemMessages)
        {
            List<SistemskoSporociloRezultatIskanja> lstSporocilaIskanje = new List<SistemskoSporociloRezultatIskanja>();

            if (systemMessages != null)
            {
                lstSporocilaIskanje.AddRange(systemMessages.Select((resultRecord) =>
                {
                    // Here the member with value 0 gives 1 and U gives 2, with 0 for anything
                    // else. This differs from the prescription record mapping, where R gives 1 and
                    // value 0 gives 2, so the two must not be assumed to share one rule.
                    return new SistemskoSporociloRezultatIskanja()
                    {
                        CasSporocila = (resultRecord.datumInCasSpecified ? resultRecord.datumInCas : resultRecord.datum),
                        InstitucijaPosiljateljaBPI = resultRecord.bpiOrganizacija,
                        InstitucijaPosiljateljaNaziv = resultRecord.imeOrganizacija,
                        PacientId = resultRecord.idPacienta,
                        PacientNaziv = resultRecord.imePacient,
                        PosiljateljBPI = resultRecord.bpiOseba,
                        PosiljateljNaziv = resultRecord.imeOseba,
                        PredpisId = resultRecord.idPredpisa,
                        Sporocilo = resultRecord.sporocilo,
                        TipSistemskegaSporocila = (TipSistemskegaSporocila)(resultRecord.flag == 0 ? 1 : (resultRecord.flag == SystemMessageRecordTypeFlag.U ? 2 : 0))
                    };
                }));
            }

            return lstSporocilaIskanje.ToArray();
        }

        /// <summary>
        /// Maps audit items one to one and in order. A null array gives an empty result array.
        /// </summary>
        internal static RevizijskaSledRezultatIskanja[] MapAuditLogQueryResponse(auditItemType[] auditLogQueryResponses)
        {
            List<RevizijskaSledRezultatIskanja> lstLogiranjeIskanje = new List<RevizijskaSledRezultatIskanja>();

            if (auditLogQueryResponses != null)
            {
                lstLogiranjeIskanje.AddRange(auditLogQueryResponses.Select((resultRecord) =>
                {
                    // Operation holds the string form of the source operation value, not the value
                    // itself. The other fields are copied without conversion.
                    return new RevizijskaSledRezultatIskanja()
                    {
                        Datum = resultRecord.time,
                        InstitucijaBpi = resultRecord.institution_id,
                        IzvajalecBpi = resultRecord.doctor_pharm_id,
                        Operacija = resultRecord.operation.ToString(),
                        Podatki = resultRecord.message
                    };
                }));
            }

            return lstLogiranjeIskanje.ToArray();
        }

        /// <summary>
        /// Converts a SiNCP patient search mask into the library's filter. A null mask gives null,
        /// not an empty filter.
        /// </summary>
        internal static SiNCPPatientSearchFilter MapSincpGetSearchMaskPatientResponse(SincpResponseSearchMaskPatient sincpResponseSearchMaskPatient)
        {
            SiNCPPatientSearchFilter siNCPPatientSearchFilter = null;
            if (sincpResponseSearchMaskPatient != null)
            {
                siNCPPatientSearchFilter = new SiNCPPatientSearchFilter();
                // When the identifier array is null or empty, Identifier is left unassigned on the
                // filter.
                if (sincpResponseSearchMaskPatient.identifier != null && sincpResponseSearchMaskPatient.identifier.Length > 0)
                {
                    List<SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifier> identifierList = new List<SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifier>();
                    foreach (SincpResponseSearchMaskPatient.SincpSearchMaskPatientIdentifier sincpRespIdentifier in sincpResponseSearchMaskPatient.identifier)
                    {
                        SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifier siNCPPatientSearchFilterIdentifier = new SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifier();
                        // An identifier with a null or empty id array is still added to the list,
                        // but its Id property stays unassigned.
                        if (sincpRespIdentifier.id != null && sincpRespIdentifier.id.Length > 0)
                        {
                            List<SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifierId> ikIdentifierIds = new List<SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifierId>();
                            foreach (SincpResponseSearchMaskPatient.SincpSearchMaskPatientIdentifier.SincSearchMaskPatientIdentifierId sincpRespIdentifierId in sincpRespIdentifier.id)
                            {
                                // Mandatory is wrapped only when the source nullable has a value,
                                // so an absent flag stays null rather than becoming false.
                                ikIdentifierIds.Add(new SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifierId()
                                {
                                    Domain = sincpRespIdentifierId.domain,
                                    Label = sincpRespIdentifierId.label,
                                    Format = sincpRespIdentifierId.format,
                                    ContextualDescription = sincpRespIdentifierId.contextual_description,
                                    OriginalContextualDescription = sincpRespIdentifierId.original_contextual_description,
                                    Mandatory = sincpRespIdentifierId.mandatory != null && sincpRespIdentifierId.mandatory.HasValue ?
                                        new NullableBoolean()
                                        {
                                            Vrednost = sincpRespIdentifierId.mandatory.Value
                                        } : null
                                });
                            }
                            siNCPPatientSearchFilterIdentifier.Id = ikIdentifierIds.ToArray();
                        }
                        // Type is copied whether or not the identifier had any ids.
                        siNCPPatientSearchFilterIdentifier.Type = sincpRespIdentifier.type;
                        identifierList.Add(siNCPPatientSearchFilterIdentifier);
                    }
                    siNCPPatientSearchFilter.Identifier = identifierList.ToArray();
                }

                // Media is created only when the source has media. Its five fields are then copied
                // as they are.
                if (sincpResponseSearchMaskPatient.media != null)
                {
                    siNCPPatientSearchFilter.Media = new SiNCPPatientSearchFilter.SiNCPPatientSearchFilterMedia()
                    {
                        MediaContent = sincpResponseSearchMaskPatient.media.media_content,
                        Label = sincpResponseSearchMaskPatient.media.label,
                        MediaName = sincpResponseSearchMaskPatient.media.media_name,
                        FileExtension = sincpResponseSearchMaskPatient.media.file_extension,
                        Description = sincpResponseSearchMaskPatient.media.description
                    };
                }

                // FriendlyName and Scope are copied even when they are null.
                siNCPPatientSearchFilter.FriendlyName = sincpResponseSearchMaskPatient.friendly_name;
                siNCPPatientSearchFilter.Scope = sincpResponseSearchMaskPatient.scope;
            }

            return siNCPPatientSearchFilter;
        }

        /// <summary>
        /// Builds a SiNCP patient search response from the library patient. A null patient gives
        /// null. MapIkSincpPatientRequest fills the request class with the same rules.
        /// </summary>
        internal static SincpResponsePatientSearch MapIkSincpPatientResponse(SiNCPPatient ikSincpPatient)
        {
            SincpResponsePatientSearch sincpResponsePatientSearch = null;

            if (ikSincpPatient != null)
            {
                // Gender goes through the SincpValue attribute helper on Spol. DateTime.MinValue
                // becomes a null BirthDate, and any other value keeps only its date part. Postal
                // code, city, country, email and phone become null when blank; the Posta?. and
                // Drzava?. accesses make a missing Posta or Drzava count as blank.
                sincpResponsePatientSearch = new SincpResponsePatientSearch
                {
                    GivenName = ikSincpPatient.Ime,
                    FamilyName = ikSincpPatient.Priimek,
                    Gender = ikSincpPatient.Spol.GetGenericEnumAttrValue<SincpValue>(),
                    BirthDate = (ikSincpPatient.DatumRojstva == DateTime.MinValue ? (DateTime?)null : ikSincpPatient.DatumRojstva.Date),
                    Address = (ikSincpPatient.Naslov != null) ? new SincpResponsePatientSearch.SincpResponsePatientSearchAddress()
                    {
                        Street = BuildStreet(ikSincpPatient.Naslov),
                        PostalCode = (!String.IsNullOrWhiteSpace(ikSincpPatient.Naslov.Posta?.Sifra)) ? ikSincpPatient.Naslov.Posta.Sifra : null,
                        City = (!String.IsNullOrWhiteSpace(ikSincpPatient.Naslov.Posta?.Naziv)) ? ikSincpPatient.Naslov.Posta.Naziv : null,
                        Country = (!String.IsNullOrWhiteSpace(ikSincpPatient.Naslov.Drzava?.Sifra)) ? ikSincpPatient.Naslov.Drzava.Sifra : null
                    } : null,
                    Identifiers = (ikSincpPatient.SiNCPPatientIds != null && ikSincpPatient.SiNCPPatientIds.Length > 0) ?
                    new List<SincpResponsePatientSearch.SincpResponsePatientSearchIdentifier>(ikSincpPatient.SiNCPPatientIds.Where((ikPi) => {
                        // Only identifiers that are non-null and have a non-blank ClassCode and Id
                        // are sent. If the source array is non-empty but every entry fails this
                        // test, Identifiers is an empty array, not null.
                        return (ikPi != null && !String.IsNullOrWhiteSpace(ikPi.ClassCode) && !String.IsNullOrWhiteSpace(ikPi.Id));
                    }).Select((ikPi) => {
                        return new SincpResponsePatientSearch.SincpResponsePatientSearchIdentifier()
                        {
                            System = ikPi.ClassCode,
                            Value = ikPi.Id
                        };
                    })).ToArray() : null,
                    Email = (!String.IsNullOrWhiteSpace(ikSincpPatient.Email)) ? ikSincpPatient.Email : null,
                    Phone = (!String.IsNullOrWhiteSpace(ikSincpPatient.Telefon)) ? ikSincpPatient.Telefon : null
                };

            }

            return sincpResponsePatientSearch;
        }

        /// <summary>
        /// Mirrors MapIkSincpPatientResponse field for field but targets the request class. A
        /// change to one of the two methods usually needs the same change in the other.
        /// </summary>
        internal static SincpRequestPatientSearch MapIkSincpPatientRequest(SiNCPPatient ikSincpPatient)
        {
            SincpRequestPatientSearch sincpRequestPatientSearch = null;

            if (ikSincpPatient != null)
            {
                // Uses the same rules as the response mapping: the MinValue birth date becomes
                // null, blank address parts, email and phone become null, and the street is joined
                // by BuildStreet.
                sincpRequestPatientSearch = new SincpRequestPatientSearch
                {
                    GivenName = ikSincpPatient.Ime,
                    FamilyName = ikSincpPatient.Priimek,
                    Gender = ikSincpPatient.Spol.GetGenericEnumAttrValue<SincpValue>(),
                    BirthDate = (ikSincpPatient.DatumRojstva == DateTime.MinValue ? (DateTime?)null : ikSincpPatient.DatumRojstva.Date),
                    Address = (ikSincpPatient.Naslov != null) ? new SincpRequestPatientSearch.SincpRequestPatientSearchAddress()
                    {
                        Street = BuildStreet(ikSincpPatient.Naslov),
                        PostalCode = (!String.IsNullOrWhiteSpace(ikSincpPatient.Naslov.Posta?.Sifra)) ? ikSincpPatient.Naslov.Posta.Sifra : null,
                        City = (!String.IsNullOrWhiteSpace(ikSincpPatient.Naslov.Posta?.Naziv)) ? ikSincpPatient.Naslov.Posta.Naziv : null,
                        Country = (!String.IsNullOrWhiteSpace(ikSincpPatient.Naslov.Drzava?.Sifra)) ? ikSincpPatient.Naslov.Drzava.Sifra : null
                    } : null,
                    Identifiers = (ikSincpPatient.SiNCPPatientIds != null && ikSincpPatient.SiNCPPatientIds.Length > 0) ?
                    new List<SincpRequestPatientSearch.SincpRequestPatientSearchIdentifier>(ikSincpPatient.SiNCPPatientIds.Where((ikPi) =>
                    {
                        // Uses the same filter as the response mapping. Entries with a missing
                        // ClassCode or Id are dropped, which may leave an empty array.
                        return (ikPi != null && !String.IsNullOrWhiteSpace(ikPi.ClassCode) && !String.IsNullOrWhiteSpace(ikPi.Id));
                    }).Select((ikPi) => {
                        return new SincpRequestPatientSearch.SincpRequestPatientSearchIdentifier()
                        {
                            System = ikPi.ClassCode,
                            Value = ikPi.Id
                        };
                    })).ToArray() : null,
                    Email = (!String.IsNullOrWhiteSpace(ikSincpPatient.Email)) ? ikSincpPatient.Email : null,
                    Phone = (!String.IsNullOrWhiteSpace(ikSincpPatient.Telefon)) ? ikSincpPatient.Telefon : null
                };

            }

            return sincpRequestPatientSearch;
        }

        /// <summary>
        /// Joins street and house number into one string. Blank parts are left out, and both parts
        /// are trimmed.
        /// </summary>
        private static string BuildStreet(Naslov naslov)
        {
            if(naslov == null)
                return null;

            // Whitespace-only parts become null here, so the checks below only see null or trimmed
            // text.
            string ulica = (!String.IsNullOrWhiteSpace(naslov.Ulica)) ? naslov.Ulica.Trim() : null;
            string hisnaStevilka = (!String.IsNullOrWhiteSpace(naslov.HisnaStevilka)) ? naslov.HisnaStevilka.Trim() : null;
            // If the street is blank, the house number alone is returned. When both are blank this
            // returns null.
            if (String.IsNullOrWhiteSpace(ulica))
                return hisnaStevilka;
            if (String.IsNullOrWhiteSpace(hisnaStevilka))
                return ulica;

            // For example, a street of " A " and a number of "12 " give "A 12".
            return $"{ulica} {hisnaStevilka}";
        }

        /// <summary>
        /// Converts one SiNCP search result back into a library patient. A null input gives null,
        /// and the list overload relies on that to skip entries.
        /// </summary>
        internal static SiNCPPatient MapSincpSearchPatientResponse(SincpResponsePatientSearch sincpResponsePatientSearch)
        {
            if (sincpResponsePatientSearch == null)
                return null;

            // DrugiId is the first identifier whose Value is non-blank. A missing BirthDate
            // becomes DateTime.MinValue, the same marker the outbound mappers treat as no date.
            // Drzava is created only for a non-blank country, and its Naziv is the S91SiNCPCountry
            // description when TryGetXmlValue recognises the code. Posta is created when either
            // postal code or city is non-blank. SifraDrzave copies Country without the blank
            // check.
            return new SiNCPPatient
            {
                DrugiId = sincpResponsePatientSearch.Identifiers?.FirstOrDefault(pi => pi != null && !String.IsNullOrWhiteSpace(pi.Value))?.Value,
                Ime = sincpResponsePatientSearch.GivenName,
                Priimek = sincpResponsePatientSearch.FamilyName,
                DatumRojstva = sincpResponsePatientSearch.BirthDate ?? DateTime.MinValue,
                Spol = sincpResponsePatientSearch.Gender.GetGenericEnumAttrFromStringValue<S08Spol, SincpValue>(S08Spol.Null),
                Naslov = (sincpResponsePatientSearch.Address != null) ? new Naslov()
                {
                    Drzava = (!String.IsNullOrWhiteSpace(sincpResponsePatientSearch.Address.Country)) ? new Drzava()
                    {
                        Sifra = sincpResponsePatientSearch.Address.Country,
                        Naziv = sincpResponsePatientSearch.Address.Country.TryGetXmlValue(out S91SiNCPCountry sincpCountry) ? sincpCountry.GetDescription() : null
                    } : null,
                    Ulica = sincpResponsePatientSearch.Address.Street,
                    Posta = (!String.IsNullOrWhiteSpace(sincpResponsePatientSearch.Address.PostalCode) || !String.IsNullOrWhiteSpace(sincpResponsePatientSearch.Address.City)) ? new Posta()
                    {
                        Naziv = sincpResponsePatientSearch.Address.City,
                        Sifra = sincpResponsePatientSearch.Address.PostalCode
                    } : null
                } : null,
                SifraDrzave = sincpResponsePatientSearch.Address?.Country,
                SiNCPPatientIds = (sincpResponsePatientSearch.Identifiers != null && sincpResponsePatientSearch.Identifiers.Length > 0) ?
                    new List<SiNCPPatientId>(sincpResponsePatientSearch.Identifiers.Select((pi) =>
                    {
                        // Unlike DrugiId, this list maps every identifier as it is, without
                        // skipping blank values.
                        return new SiNCPPatientId()
                        {
                            ClassCode = pi.System,
                            Id = pi.Value
                        };
                    })).ToArray() : null
            };
        }

        /// <summary>
        /// Maps a list of SiNCP search results. A null or empty list gives null rather than an
        /// empty array.
        /// </summary>
        internal static SiNCPPatient[] MapSincpSearchPatientResponse(List<SincpResponsePatientSearch> sincpResponsePatientSearchList)
        {
            List<SiNCPPatient> patientsList = null;
            if(sincpResponsePatientSearchList != null && sincpResponsePatientSearchList.Count > 0)
            {
                patientsList = new List<SiNCPPatient>();
                foreach (SincpResponsePatientSearch sincpResponsePatientSearch in sincpResponsePatientSearchList)
                {
                    // Null entries in the list map to null and are left out, so the result can be
                    // shorter than the input.
                    SiNCPPatient ikPatient = MapSincpSearchPatientResponse(sincpResponsePatientSearch);
                    if (ikPatient != null)
                        patientsList.Add(ikPatient);
                }
            }

            return patientsList?.ToArray();
        }

        /// <summary>
        /// Turns associated-document entries into document handles, one for each entry and in
        /// order. A null or empty array gives null.
        /// </summary>
        internal static SiNCPDocumentHandle[] MapSincpEPrescriptionsSearchResponseAssociatedDocuments(SincpResponseEPrescriptionsSearchPrescriptionSummary.SincpResponseEPrescriptionsSearchPrescriptionSummaryAssociatedDocument[] associatedDocuments)
        {
            List<SiNCPDocumentHandle> associatedDocumentHandles = null;

            if (associatedDocuments != null && associatedDocuments.Length > 0)
            {
                associatedDocumentHandles = new List<SiNCPDocumentHandle>();
                foreach(SincpResponseEPrescriptionsSearchPrescriptionSummary.SincpResponseEPrescriptionsSearchPrescriptionSummaryAssociatedDocument associatedDocument in associatedDocuments)
                    associatedDocumentHandles.Add(new SiNCPDocumentHandle()
                    {
                        HomeCommunityId = associatedDocument.home_community_id,
                        RepositoryId = associatedDocument.repository_id,
                        Id = associatedDocument.id
                    });
            }

            return associatedDocumentHandles?.ToArray();
        }

        /// <summary>
        /// Builds one prescription summary for each search result. A null or empty list gives null.
        /// </summary>
        internal static SiNCPPrescriptionSummary[] MapSincpEPrescriptionsSearchResponse(List<SincpResponseEPrescriptionsSearch> sincpResponseEPrescriptionsSearch)
        {
            List<SiNCPPrescriptionSummary> siNCPPrescriptionSummaryList = null;
            if (sincpResponseEPrescriptionsSearch != null && sincpResponseEPrescriptionsSearch.Count > 0)
            {
                siNCPPrescriptionSummaryList = new List<SiNCPPrescriptionSummary>();
                // Date and IsDispensable are wrapped only when the source has a value.
                // DocumentType goes through GetXmlValue with S93SiNCPEPrescriptionDocumentType.L3
                // passed as its fallback. NoSusbtitution is null when substitution is blank, and
                // otherwise true only when it equals SincpHelper.SUBSTITUTION_NONE.
                // AssociatedDocuments may be null.
                foreach(SincpResponseEPrescriptionsSearch sincpResponseEPrescriptionSearch in sincpResponseEPrescriptionsSearch)
                    siNCPPrescriptionSummaryList.Add(new SiNCPPrescriptionSummary()
                    {
                        DocumentHandle = new SiNCPDocumentHandle()
                        {
                            HomeCommunityId = sincpResponseEPrescriptionSearch.home_community_id,
                            RepositoryId = sincpResponseEPrescriptionSearch.repository_id,
                            Id = sincpResponseEPrescriptionSearch.id
                        },
                        Date = (sincpResponseEPrescriptionSearch.date != null && sincpResponseEPrescriptionSearch.date.HasValue) ?
                            new NullableDateTime()
                            {
                                Vrednost = sincpResponseEPrescriptionSearch.date.Value
                            } : null,
                        Title = sincpResponseEPrescriptionSearch.title,
                        Description = sincpResponseEPrescriptionSearch.description,
                        DocumentType = sincpResponseEPrescriptionSearch.format.GetXmlValue(S93SiNCPEPrescriptionDocumentType.L3),
                        ContentType = sincpResponseEPrescriptionSearch.content_type,
                        IsDispensable = (sincpResponseEPrescriptionSearch.is_dispensable != null && sincpResponseEPrescriptionSearch.is_dispensable.HasValue) ?
                            new NullableBoolean()
                            {
                                Vrednost = sincpResponseEPrescriptionSearch.is_dispensable.Value
                            } : null,
                        AtcCode = sincpResponseEPrescriptionSearch.atc_code,
                        AtcDescription = sincpResponseEPrescriptionSearch.atc_desc,
                        DoseFormCode = sincpResponseEPrescriptionSearch.dose_form_code,
                        DoseFormText = sincpResponseEPrescriptionSearch.dose_form_text,
                        Strength = sincpResponseEPrescriptionSearch.strength,
                        NoSusbtitution = (!String.IsNullOrWhiteSpace(sincpResponseEPrescriptionSearch.substitution)) ?
                            new NullableBoolean()
                            {
                                Vrednost = (sincpResponseEPrescriptionSearch.substitution == SincpHelper.SUBSTITUTION_NONE)
                            } : null,
                        AssociatedDocuments = MapSincpEPrescriptionsSearchResponseAssociatedDocuments(sincpResponseEPrescriptionSearch.associated_documents)
                    });
            }
            return siNCPPrescriptionSummaryList?.ToArray();
        }

        /// <summary>
        /// Decodes the Base64 data of the response and reads a prescription from it. A null
        /// response gives null.
        /// </summary>
        internal static SiNCPPrescripton MapSincpEPrescriptionDocumentResponse(SincpResponseEPrescriptionDocument sincpResponseEPrescriptionDocument)
        {
            SiNCPPrescripton document = null;
            if(sincpResponseEPrescriptionDocument != null)
            {
                // The reader receives both the decoded bytes and the whole response object, and
                // GetSincpPrescription is called on it immediately.
                document = Documents.DocumentFactoryRecepti.CreateReaderSincp(sincpResponseEPrescriptionDocument.data.FromBase64String(), sincpResponseEPrescriptionDocument).GetSincpPrescription();
            }

            return document;
        }
    }
}
