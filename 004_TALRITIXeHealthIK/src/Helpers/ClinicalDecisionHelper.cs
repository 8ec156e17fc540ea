/*
 * Turns raw JSON text from the ClinicalDecision web service into model objects and PDF reports. A
 * response string first passes CheckResponse and CheckClinicalDecisionServiceResponse, which throw
 * ClinicalDecisionIzjema for empty text, non-object JSON or either of two known error shapes.
 * ParseClinicalDecisionServiceResponseFullPlagMonograph then deserializes it and requires
 * PLAGResponse.PLAGRoot.Check to be "true". MapPlagResponse hands each section (pregnancy,
 * lactation, age, gender) to its own mapper, and these turn free-text categories into enums by
 * case-insensitive prefix matching. InterpretacijaKontraindikacij2024 renders an already built
 * analysis to PDF through Contraindication2024Helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.External.Messages.ClinicalDecision;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Izjeme;
using System.IO;
using TALRITIX.eHealth.IK.Model.Enum;
using System.Reflection;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Holds only static members and no instance state, so the methods can be called in any order.
    /// Only the shared logger is common to all calls.
    /// </summary>
    internal class ClinicalDecisionHelper
    {
        /// <summary>
        /// Logger for the declaring type, used to record the raw response or error details before a
        /// user-facing exception is thrown.
        /// </summary>
        private static readonly log4net.ILog Log = TALRITIX.eHealth.IK.Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Validation Methods

        /// <summary>
        /// Rejects null, empty or whitespace-only responses with an internal ClinicalDecision error
        /// before any JSON parsing is tried.
        /// </summary>
        public static void CheckResponse(string response)
        {
            if (string.IsNullOrWhiteSpace(response))
            {
                throw new ClinicalDecisionIzjema("Spletna storitev ClinicalDecision ni vrnila pričakovanih podatkov.", "ClinicalDecisionInternal");
            }
        }

        /// <summary>
        /// Returns normally when the response is a JSON object that matches neither error shape, so
        /// any other object, even one with unexpected fields, is passed on to the caller as a
        /// candidate success payload.
        /// </summary>
        public static void CheckClinicalDecisionServiceResponse(string response)
        {
            // The emptiness check comes first, so JToken.Parse never sees null or blank text.
            CheckResponse(response);

            JToken parsedResponse = null;
            // A parse failure is logged together with the full raw response and replaced by a
            // generic reading error, so the caller never gets the Newtonsoft exception.
            try
            {
                parsedResponse = JToken.Parse(response);
            }
            catch (Exception ex)
            {
                Log.Warn($"Error converting ClinicalDecision response ({response}) to JSON", ex);
                throw new ClinicalDecisionIzjema("Napaka pri branju odgovora iz spletne storitve ClinicalDecision.", "ClinicalDecisionInternal");
            }

            // Arrays and scalars such as "[]" or "42" parse fine but are rejected here, because
            // both error checks below and the later deserialization expect an object.
            if (parsedResponse == null || parsedResponse.Type != JTokenType.Object)
            {
                throw new ClinicalDecisionIzjema("Neveljaven odgovor iz spletne storitve ClinicalDecision.", "ClinicalDecisionInternal");
            }

            // Handle error format: {"StatusCode": 400, "Message": "..."}
            if (parsedResponse["StatusCode"] != null && parsedResponse["Message"] != null)
            {
                // The status is taken as text through ToString, so numeric 400 and string "400"
                // both give "400" as the error code.
                string statusCode = parsedResponse["StatusCode"].ToString();
                string message = parsedResponse["Message"].ToString();
                Log.Error($"ClinicalDecision API Error {statusCode}: {message}");
                throw new ClinicalDecisionIzjema("Napaka iz spletne storitve ClinicalDecision.", statusCode, message);
            }

            // Handle standard ASP.NET validation format: {"status": 400, "title": "...", "errors": { "Key": ["..."] }, "traceId": "..."}
            if (parsedResponse["status"] != null && parsedResponse["title"] != null && parsedResponse["errors"] != null)
            {
                // This branch requires all three of status, title and errors. A body that has only
                // status and title falls through and is treated as a normal response.
                string statusCode = parsedResponse["status"].ToString();
                string title = parsedResponse["title"].ToString();
                // traceId is optional. When it is absent it stays null and is left out of the
                // message.
                string traceId = parsedResponse["traceId"]?.ToString();
                
                var errorMessages = new List<string>();
                // If "errors" is not a JSON object (for example an array), the cast gives null and
                // no per-field details are collected.
                var errorsToken = parsedResponse["errors"] as JObject;
                if (errorsToken != null)
                {
                    foreach (var property in errorsToken)
                    {
                        string key = property.Key;
                        // Each error value is read as a list of strings, and every message is
                        // prefixed with its field key.
                        var messages = property.Value.ToObject<List<string>>();
                        foreach (string msg in messages)
                        {
                            errorMessages.Add($"{key}: {msg}");
                        }
                    }
                }
                
                // Example: title "One or more validation errors occurred.", errors
                // {"Name":["Required"]} and traceId "t1" give "One or more validation errors
                // occurred. | Details: Name: Required | TraceId: t1".
                string errorDetails = errorMessages.Count > 0 ? string.Join("; ", errorMessages) : null;
                string fullMessage = $"{title ?? ""}";
                if (!string.IsNullOrEmpty(errorDetails))
                {
                    fullMessage += $" | Details: {errorDetails}";
                }
                if (!string.IsNullOrEmpty(traceId))
                {
                    fullMessage += $" | TraceId: {traceId}";
                }

                Log.Error($"ClinicalDecision API Validation Error {statusCode}: {fullMessage}");
                // The same combined text is passed as both the exception message and its detail,
                // so the caller sees the field errors whichever one it reads.
                throw new ClinicalDecisionIzjema(fullMessage, statusCode, fullMessage);
            }
        }

        #endregion

        #region Parse Methods

        /// <summary>
        /// Entry point for the full monograph call. It returns a result only when deserialization
        /// succeeds, PLAGResponse is present and PLAGRoot.Check equals "true" ignoring case. Every
        /// other outcome throws ClinicalDecisionIzjema.
        /// </summary>
        public static FullPlagMonographResponse ParseClinicalDecisionServiceResponseFullPlagMonograph(string response)
        {
            // Validation runs before deserialization, so error bodies are reported with their own
            // status and message instead of turning into a half-empty monograph object.
            CheckClinicalDecisionServiceResponse(response);

            try
            {
                var result = JsonConvert.DeserializeObject<FullPlagMonographResponse>(response);

                // DeserializeObject can return null, for example for the literal "null", but that
                // text is already rejected by the object check above. This check remains as a
                // guard.
                if (result == null)
                {
                    Log.Error("Error reading ClinicalDecision fullPLAGMonograph data");
                    throw new ClinicalDecisionIzjema("Napaka pri branju podatkov iz spletne storitve ClinicalDecision.", "ClinicalDecisionInternal");
                }

                if (result.PLAGResponse == null)
                {
                    Log.Error("Error reading ClinicalDecision fullPLAGMonograph.PLAGResponse data");
                    throw new ClinicalDecisionIzjema("Napaka pri branju podatkov iz spletne storitve ClinicalDecision.", "ClinicalDecisionInternal");
                }

                // A missing PLAGRoot or a missing Check gives null here, which is not equal to
                // "true", so it is treated as a failed check just like "false". The service's own
                // message is passed on as the error detail.
                if (result.PLAGResponse.PLAGRoot?.Check?.ToLower() != "true")
                {
                    Log.Error($"Error in ClinicalDecision fullPLAGMonograph.PLAGResponse.PLAGRoot: {result.PLAGResponse.PLAGRoot?.Message}");
                    throw new ClinicalDecisionIzjema("Napaka v podatkih iz spletne storitve ClinicalDecision.", "ClinicalDecisionInternal", result.PLAGResponse.PLAGRoot?.Message);
                }

                return result;
            }
            catch (JsonReaderException jEx)
            {
                // Malformed JSON that was not caught by the object check, or a type mismatch
                // during binding, ends up in one of these two handlers and becomes the same
                // generic reading error.
                Log.Error("Error reading ClinicalDecision fullPLAGMonograph response", jEx);
                throw new ClinicalDecisionIzjema("Napaka pri branju podatkov iz spletne storitve ClinicalDecision.", "ClinicalDecisionInternal");
            }
            catch (JsonSerializationException jEx)
            {
                Log.Error("Error serializing ClinicalDecision fullPLAGMonograph response", jEx);
                throw new ClinicalDecisionIzjema("Napaka pri branju podatkov iz spletne storitve ClinicalDecision.", "ClinicalDecisionInternal");
            }
        }

        /// <summary>
        /// Builds one per-medication contraindication record from a PLAG response. A null argument
        /// is the only case that throws. Every missing inner part yields default values instead.
        /// </summary>
        public static Kontraindikacije2024Zdravilo MapPlagResponse(PLAGResponse plagResponse)
        {
            if (plagResponse == null)
            {
                throw new ArgumentNullException(nameof(plagResponse), "Manjkajo vhodni podatki.");
            }

            // When PLAGRoot or its Data is missing, every section mapper gets null and returns a
            // record with Preverjeno false and "no data" enum values.
            var data = plagResponse.PLAGRoot?.Data;

            return new Kontraindikacije2024Zdravilo
            {
                ZdraviloId = plagResponse.PLAGLocalId,
                ZdraviloNaziv = plagResponse.PLAGLocalName,
                PodatkiNosecnost = MapPlagResponsePreg(data?.Preg),
                PodatkiDojenje = MapPlagResponseLact(data?.Lact),
                PodatkiStarost = MapPlagResponseAge(data?.Age),
                PodatkiSpol = MapPlagResponseGender(data?.Gender)
            };
        }

        /// <summary>
        /// Internal rather than private, so it can be called from elsewhere in the assembly as well
        /// as through MapPlagResponse.
        /// </summary>
        internal static Kontraindikacije2024PodatkiNosecnost MapPlagResponsePreg(PregnancyData source)
        {
            // An empty PregnancyDetails stands in for missing data, so every field read below is
            // null and falls to its default, for example NiPodatka or NiKlasificirano.
            var pregDetails = source?.Data?.Pregnancy ?? new PregnancyDetails();

            // Each classification appears three times: as a parsed enum, as the original text (the
            // Naziv field) and as a description taken from the parsed enum. A change to a parser
            // therefore changes both the enum and the Opomba text.
            return new Kontraindikacije2024PodatkiNosecnost
            {
                Preverjeno = source?.Check?.ToLower() == "true",
                Sporocilo = source?.Message ?? string.Empty,
                Stopnja = ParseStopnja(pregDetails.Classification),
                StopnjaNaziv = pregDetails.Classification ?? string.Empty,
                StopnjaOpomba = Kontraindikacije2024KontraindikacijaStopnjaOpisi.GetOpis(
                    ParseStopnja(pregDetails.Classification), Kontraindikacije2024PodatkiKontekst.Nosecnost),
                Opozorilo = pregDetails.Alert ?? string.Empty,
                KategorijaFdaZda = ParseFdaKategorija(pregDetails.FormerFDAPregnancyRiskCategory),
                KategorijaFdaZdaNaziv = pregDetails.FormerFDAPregnancyRiskCategory ?? string.Empty,
                KategorijaFdaZdaOpomba = GetEnumExtendedDescriptionData(
                    ParseFdaKategorija(pregDetails.FormerFDAPregnancyRiskCategory)),
                KategorijaTgaAus = ParseTgaKategorija(pregDetails.AustralianPregnancyRiskCategory),
                KategorijaTgaAusNaziv = pregDetails.AustralianPregnancyRiskCategory ?? string.Empty,
                KategorijaTgaAusOpomba = GetEnumExtendedDescriptionData(
                    ParseTgaKategorija(pregDetails.AustralianPregnancyRiskCategory)),
                PrehodPosteljice = ParsePrehodPosteljice(pregDetails.CrossesPlacenta),
                PrehodPosteljiceNaziv = pregDetails.CrossesPlacenta ?? string.Empty,
                Odvisnosti = ParseOdvisnosti(pregDetails.Dependencies),
                OdvisnostiNazivi = pregDetails.Dependencies?.ToArray() ?? new string[] { },
                Reference = pregDetails.References ?? string.Empty
            };
        }

        /// <summary>
        /// Maps the lactation section the same way as pregnancy. It parses both the L-category and
        /// the AAP category, and each gets its own extended description.
        /// </summary>
        private static Kontraindikacije2024PodatkiDojenje MapPlagResponseLact(LactationData source)
        {
            // Falls back to empty details, so a missing lactation section still gives a full
            // object with defaulted fields.
            var lactDetails = source?.Data?.Lactation ?? new LactationDetails();

            return new Kontraindikacije2024PodatkiDojenje
            {
                Preverjeno = source?.Check?.ToLower() == "true",
                Sporocilo = source?.Message ?? string.Empty,
                Stopnja = ParseStopnja(lactDetails.LactationSeverityClassification),
                StopnjaNaziv = lactDetails.LactationSeverityClassification ?? string.Empty,
                StopnjaOpomba = Kontraindikacije2024KontraindikacijaStopnjaOpisi.GetOpis(
                    ParseStopnja(lactDetails.LactationSeverityClassification), Kontraindikacije2024PodatkiKontekst.Dojenje),
                Kategorija = ParseLactationCategory(lactDetails.LactationCategory),
                KategorijaNaziv = lactDetails.LactationCategory ?? string.Empty,
                KategorijaOpomba = GetEnumExtendedDescriptionData(
                    ParseLactationCategory(lactDetails.LactationCategory)),
                KategorijaAap = ParseLactationCategoryAap(lactDetails.AAPClassification),
                KategorijaAapNaziv = lactDetails.AAPClassification ?? string.Empty,
                KategorijaAapOpomba = GetEnumExtendedDescriptionData(
                    ParseLactationCategoryAap(lactDetails.AAPClassification)),
                Opozorilo = lactDetails.Alert ?? string.Empty,
                PovzetekInPriporocilla = lactDetails.SummaryAndRecommendation ?? string.Empty,
                IzlocanjeVMleko = ParseIzlocanjeVMleko(lactDetails.ExcretedInMilk),
                IzlocanjeVMlekoNaziv = lactDetails.ExcretedInMilk ?? string.Empty,
                Odvisnosti = ParseOdvisnosti(lactDetails.Dependencies),
                OdvisnostiNazivi = lactDetails.Dependencies?.ToArray() ?? new string[] { },
                Reference = lactDetails.References ?? string.Empty
            };
        }

        /// <summary>
        /// Maps the age section. The age group is read from the wrapper's Data and not from the
        /// inner AgeData, so it can be present even when the details are missing.
        /// </summary>
        private static Kontraindikacije2024PodatkiStarost MapPlagResponseAge(AgeDataWrapper source)
        {
            // With missing details, ParseStopnja still gets null and returns NiPodatka.
            var ageDetails = source?.Data?.AgeData ?? new AgeDetails();

            // Unlike the text fields defaulted with ??, StopnjaNaziv is copied as it is and stays
            // null when the classification is missing.
            return new Kontraindikacije2024PodatkiStarost
            {
                Preverjeno = source?.Check?.ToLower() == "true",
                Sporocilo = source?.Message ?? string.Empty,
                Stopnja = ParseStopnja(ageDetails.AgeSeverityClassification),
                StopnjaNaziv = ageDetails.AgeSeverityClassification,
                StopnjaOpomba = Kontraindikacije2024KontraindikacijaStopnjaOpisi.GetOpis(
                    ParseStopnja(ageDetails.AgeSeverityClassification), Kontraindikacije2024PodatkiKontekst.Starost),
                Opozorilo = ageDetails.Alert ?? string.Empty,
                PosebnaOpozorila = ageDetails.Considerations ?? string.Empty,
                StarostnaSkupina = ParseStarostnaSkupina(source?.Data?.AgeGroup),
                StarostnaSkupinaNaziv = source?.Data?.AgeGroup ?? string.Empty,
                StarostnaSkupinaOpomba = GetEnumExtendedDescriptionData(
                    ParseStarostnaSkupina(source?.Data?.AgeGroup)),
                Odvisnosti = ParseOdvisnosti(ageDetails.Dependency),
                OdvisnostiNazivi = ageDetails.Dependency?.ToArray() ?? new string[] { },
                Reference = ageDetails.References ?? string.Empty
            };
        }

        /// <summary>
        /// Maps the gender section. Alert, Considerations, References and StopnjaNaziv are copied
        /// without a ?? default, so they can be null in the result, while the other text fields
        /// become empty strings.
        /// </summary>
        private static Kontraindikacije2024PodatkiSpol MapPlagResponseGender(GenderDataWrapper source)
        {
            // The gender group, like the age group, is read from the wrapper's Data, apart from
            // the inner GenderData.
            var genderDetails = source?.Data?.GenderData ?? new GenderDetails();

            return new Kontraindikacije2024PodatkiSpol
            {
                Preverjeno = source?.Check?.ToLower() == "true",
                Sporocilo = source?.Message ?? string.Empty,
                Stopnja = ParseStopnja(genderDetails.SeverityClassification),
                StopnjaNaziv = genderDetails.SeverityClassification,
                StopnjaOpomba = Kontraindikacije2024KontraindikacijaStopnjaOpisi.GetOpis(
                    ParseStopnja(genderDetails.SeverityClassification), Kontraindikacije2024PodatkiKontekst.Spol),
                Opozorilo = genderDetails.Alert,
                PosebnaOpozorila = genderDetails.Considerations,
                Spol = ParseSpol(source?.Data?.GenderGroup),
                SpolNaziv = source?.Data?.GenderGroup ?? string.Empty,
                Odvisnosti = ParseOdvisnosti(genderDetails.Dependency),
                OdvisnostiNazivi = genderDetails.Dependency?.ToArray() ?? new string[] { },
                Reference = genderDetails.References
            };
        }

        // Helper extraction methods

        private static Kontraindikacije2024KontraindikacijaStopnja ParseStopnja(string input)
        {
            // Only the leading "Category N" prefix is compared, ignoring case, so any text after
            // the number is ignored. For example, "category 4: possible risk" gives MoznoTveganje.
            // Blank or unrecognized text gives NiPodatka.
            if (string.IsNullOrWhiteSpace(input))
                return Kontraindikacije2024KontraindikacijaStopnja.NiPodatka;

            // Determine from Structured Category names
            if (input.StartsWith("Category 1", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno;
            if (input.StartsWith("Category 2", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno;
            if (input.StartsWith("Category 3", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024KontraindikacijaStopnja.Negotovo;
            if (input.StartsWith("Category 4", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje;
            if (input.StartsWith("Category 5", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje;
            if (input.StartsWith("Category 6", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano;

            return Kontraindikacije2024KontraindikacijaStopnja.NiPodatka;
        }

        /// <summary>
        /// Returns an empty array, never null, for a null or empty list, so callers can always
        /// enumerate the result.
        /// </summary>
        private static Kontraindikacije2024Odvisnost[] ParseOdvisnosti(List<string> dependencies)
        {
            if (dependencies == null || dependencies.Count == 0)
                return new Kontraindikacije2024Odvisnost[0];

            // Distinct removes duplicates after parsing, so two different unrecognized strings
            // that both map to NiPodatka appear once. The first occurrence of each value keeps its
            // order.
            return dependencies.Select(ParseOdvisnost).Distinct().ToArray();
        }

        /// <summary>
        /// Matches the input against each enum member's XmlValue attribute (or its member name when
        /// that attribute is missing) as a case-insensitive prefix.
        /// </summary>
        private static Kontraindikacije2024Odvisnost ParseOdvisnost(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return Kontraindikacije2024Odvisnost.NiPodatka;

            // Enum.GetValues returns members ordered by their underlying values, and the first
            // prefix that matches wins. If one XmlValue is a prefix of another, the order of the
            // values decides the result.
            foreach (Kontraindikacije2024Odvisnost value in Enum.GetValues(typeof(Kontraindikacije2024Odvisnost)))
            {
                string xmlValue = GetEnumXmlValue(value);
                if (!string.IsNullOrEmpty(xmlValue) && input.StartsWith(xmlValue, StringComparison.OrdinalIgnoreCase))
                {
                    return value;
                }
            }
            return Kontraindikacije2024Odvisnost.NiPodatka;
        }

        /// <summary>
        /// Reads the model's XmlValue attribute from an enum member. When the member has no such
        /// attribute it falls back to the member name, so every defined value has some text to
        /// compare.
        /// </summary>
        private static string GetEnumXmlValue(Enum value)
        {
            // For a value that is not a named member, ToString gives the number, GetField returns
            // null, and the null-conditional makes the method return that number as text.
            var memberInfo = value.GetType().GetField(value.ToString());
            var attribute = memberInfo?.GetCustomAttributes(typeof(TALRITIX.eHealth.IK.Model.Attributes.XmlValue), false).Cast<TALRITIX.eHealth.IK.Model.Attributes.XmlValue>().FirstOrDefault();
            return attribute?.Value ?? value.ToString();
        }

        /// <summary>
        /// Gives the ExtendedDescription text of an enum member, or an empty string when the
        /// attribute or the member is missing. This fills the various Opomba fields.
        /// </summary>
        private static string GetEnumExtendedDescriptionData(Enum value)
        {
            var memberInfo = value.GetType().GetField(value.ToString());
            var attribute = memberInfo?.GetCustomAttributes(typeof(TALRITIX.eHealth.IK.Model.Attributes.ExtendedDescriptionAttribute), false).Cast<TALRITIX.eHealth.IK.Model.Attributes.ExtendedDescriptionAttribute>().FirstOrDefault();
            return attribute?.Text ?? string.Empty;
        }

        // Detailed Parsing methods

        private static Kontraindikacije2024NosecnostKategorijaFdaZda ParseFdaKategorija(string input)
        {
            // Letters A, B, C, D and X are recognized by prefix. Blank or any other text gives
            // NiKlasificirano.
            if (string.IsNullOrWhiteSpace(input)) return Kontraindikacije2024NosecnostKategorijaFdaZda.NiKlasificirano;
            if (input.StartsWith("Category A", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaFdaZda.KategorijaA;
            if (input.StartsWith("Category B", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaFdaZda.KategorijaB;
            if (input.StartsWith("Category C", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaFdaZda.KategorijaC;
            if (input.StartsWith("Category D", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaFdaZda.KategorijaD;
            if (input.StartsWith("Category X", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaFdaZda.KategorijaX;
            return Kontraindikacije2024NosecnostKategorijaFdaZda.NiKlasificirano;
        }

        private static Kontraindikacije2024NosecnostKategorijaTgaAus ParseTgaKategorija(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return Kontraindikacije2024NosecnostKategorijaTgaAus.NiKlasificirano;
            if (input.StartsWith("Category A", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaTgaAus.KategorijaA;
            // The B subcategories need their digit. For example, "Category B2" gives KategorijaB2,
            // but a plain "Category B" matches none of the lines and gives NiKlasificirano.
            if (input.StartsWith("Category B1", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaTgaAus.KategorijaB1;
            if (input.StartsWith("Category B2", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaTgaAus.KategorijaB2;
            if (input.StartsWith("Category B3", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaTgaAus.KategorijaB3;
            if (input.StartsWith("Category C", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaTgaAus.KategorijaC;
            if (input.StartsWith("Category D", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaTgaAus.KategorijaD;
            if (input.StartsWith("Category X", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostKategorijaTgaAus.KategorijaX;
            return Kontraindikacije2024NosecnostKategorijaTgaAus.NiKlasificirano;
        }

        private static Kontraindikacije2024NosecnostPrehodPosteljice ParsePrehodPosteljice(string input)
        {
            // Case-insensitive prefix test against Yes, No and Maybe. For example, "yes, in animal
            // studies" gives Da. Blank or unmatched text gives NiPodatka.
            if (string.IsNullOrWhiteSpace(input)) return Kontraindikacije2024NosecnostPrehodPosteljice.NiPodatka;
            if (input.StartsWith("Yes", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostPrehodPosteljice.Da;
            if (input.StartsWith("No", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostPrehodPosteljice.Ne;
            if (input.StartsWith("Maybe", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024NosecnostPrehodPosteljice.Morda;
            return Kontraindikacije2024NosecnostPrehodPosteljice.NiPodatka;
        }

        private static Kontraindikacije2024DojenjeKategorija ParseLactationCategory(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return Kontraindikacije2024DojenjeKategorija.NiPodatka;
            // Reads the L1 to L5 code at the start of the text. For example, "L3 - Probably
            // Compatible" gives ZmernoVarno.
            if (input.StartsWith("L1", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorija.Najvarnejse;
            if (input.StartsWith("L2", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorija.Varnejse;
            if (input.StartsWith("L3", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorija.ZmernoVarno;
            if (input.StartsWith("L4", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorija.MoznoTveganje;
            if (input.StartsWith("L5", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorija.Kontraindicirano;
            return Kontraindikacije2024DojenjeKategorija.NiPodatka;
        }

        private static Kontraindikacije2024DojenjeKategorijaAap ParseLactationCategoryAap(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return Kontraindikacije2024DojenjeKategorijaAap.NiPodatka;
            // "A" needs a following colon or space, while B, C and D match on the letter alone.
            // For example, "A: compatible" gives Zdruzljivo, but a bare "A" gives NiPodatka.
            if (input.StartsWith("A:", StringComparison.OrdinalIgnoreCase) || input.StartsWith("A ", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorijaAap.Zdruzljivo;
            if (input.StartsWith("B", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorijaAap.Previdno;
            if (input.StartsWith("C", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorijaAap.Kontraindicirano;
            if (input.StartsWith("D", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeKategorijaAap.UcinkiNeznani;
            return Kontraindikacije2024DojenjeKategorijaAap.NiPodatka;
        }

        private static Kontraindikacije2024DojenjeIzlocanjeVMleko ParseIzlocanjeVMleko(string input)
        {
            // Same Yes/No/Maybe prefix scheme as the placenta parser, with NiPodatka for blank or
            // unmatched text.
            if (string.IsNullOrWhiteSpace(input)) return Kontraindikacije2024DojenjeIzlocanjeVMleko.NiPodatka;
            if (input.StartsWith("Yes", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeIzlocanjeVMleko.Da;
            if (input.StartsWith("No", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeIzlocanjeVMleko.Ne;
            if (input.StartsWith("Maybe", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024DojenjeIzlocanjeVMleko.Morda;
            return Kontraindikacije2024DojenjeIzlocanjeVMleko.NiPodatka;
        }

        private static Kontraindikacije2024StarostStarostnaSkupina ParseStarostnaSkupina(string input)
        {
            // Blank or unrecognized age groups give Otroci, not a "no data" value. Only texts
            // starting with Neonatal or Geriatric give a different group.
            if (string.IsNullOrWhiteSpace(input)) return Kontraindikacije2024StarostStarostnaSkupina.Otroci;
            if (input.StartsWith("Neonatal", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024StarostStarostnaSkupina.Novorojencki;
            if (input.StartsWith("Geriatric", StringComparison.OrdinalIgnoreCase)) return Kontraindikacije2024StarostStarostnaSkupina.Starejsi;
            return Kontraindikacije2024StarostStarostnaSkupina.Otroci;
        }

        private static S08Spol ParseSpol(string input)
        {
            // Blank or unrecognized gender groups give S08Spol.Null. Because matching is by
            // prefix, "Female" does not start with "Male", so the order of the two checks does not
            // affect the result.
            if (string.IsNullOrWhiteSpace(input)) return S08Spol.Null;
            if (input.StartsWith("Male", StringComparison.OrdinalIgnoreCase)) return S08Spol.Moski;
            if (input.StartsWith("Female", StringComparison.OrdinalIgnoreCase)) return S08Spol.Zenski;
            return S08Spol.Null;
        }

        #endregion

        #region PDF Interpretation

        /// <summary>
        /// Renders an already computed analysis to a PDF in memory. The document has a patient
        /// summary, then one report per medication, each followed by a page break. The returned
        /// stream is the one Contraindication2024Helper writes into.
        /// </summary>
        public static MemoryStream InterpretacijaKontraindikacij2024(Kontraindikacije2024 contraindicationAnalysis, Kontraindikacije2024Filter filter)
        {
            MemoryStream result = new MemoryStream();
            // Times Roman with the CP1250 (Central European) code page is embedded, so that
            // letters such as č, š and ž print correctly. The same font object is passed to every
            // section helper.
            var bf = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.TIMES_ROMAN, iTextSharp.text.pdf.BaseFont.CP1250, iTextSharp.text.pdf.BaseFont.EMBEDDED);
            
            iTextSharp.text.pdf.PdfWriter writer;
            // CreateDocument sets up the document on the result stream and returns the writer
            // through the out parameter, which the section helpers then need.
            var document = Contraindication2024Helper.CreateDocument(contraindicationAnalysis, result, bf, out writer);
            
            Contraindication2024Helper.AddPatientSummary(document, contraindicationAnalysis, filter, writer, bf);
            
            // With a null medication list the PDF contains only the patient summary.
            if (contraindicationAnalysis.KontraindikacijeZdravilo != null)
            {
                foreach (var medication in contraindicationAnalysis.KontraindikacijeZdravilo)
                {
                    Contraindication2024Helper.AddMedicationReport(document, medication, filter, writer, bf);
                    // A new page follows each medication report, including the last one.
                    document.NewPage();
                }
            }

            // Close finishes the PDF content and must come before the stream is returned.
            // Otherwise the caller would get an incomplete document.
            document.Close();
            return result;
        }

        #endregion
    }
}
