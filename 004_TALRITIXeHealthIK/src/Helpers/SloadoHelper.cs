/*
 * Turns raw SLOADO REST responses into checked objects and renders a drug analysis as a PDF
 * report. Response strings first pass through CheckResponse and CheckSloadoServiceResponse, which
 * turn empty input and error-shaped JSON objects into SloadoIzjema exceptions; the typed parsers
 * then deserialize authentication or drug-check payloads, and the exact text NO_RESULTS maps to
 * null. ParseSLOADOResponse maps a multi-drug response into an AnalizaSLOADO and sorts error
 * entries into a general error list and a list of unknown drug codes. InterpretSLOADOAnalisis
 * writes that object into an in-memory PDF with iTextSharp: a summary table, the unknown codes,
 * and one block per drug. The summary and the drug blocks are linked through named destinations
 * "Zdravilo_N", which both passes number the same way, while two nested event classes stamp page
 * numbers and paint gradient cell backgrounds.
 */
using Newtonsoft.Json.Linq;
using TALRITIX.eHealth.IK.Model.Izjeme;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TALRITIX.eHealth.IK.Model.External.Messages.SLOADO;
using TALRITIX.eHealth.IK.Model.Interakcije;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Linq;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Stateless helper: every member is static apart from the two nested iTextSharp event classes,
    /// so the methods can be called in any order except where one explicitly feeds the next (parse,
    /// then map, then render).
    /// </summary>
    class SloadoHelper
    {

        /// <summary>
        /// Exact body the drug-check endpoints return when they have no data; the parsers compare
        /// against it with an ordinal, case-sensitive Equals before any JSON handling, because this
        /// text is not valid JSON.
        /// </summary>
        internal static readonly string NO_RESULTS = "No results";

        /// <summary>
        /// One logger per declaring type, resolved through reflection so the logger name follows
        /// the class even if it is renamed.
        /// </summary>
        private static readonly log4net.ILog Log =
               Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Check if response is empty
        /// </summary>
        /// <param name="response">SLOADO REST API response</param>
        public static void CheckResponse(string response)
        {
            // Whitespace-only text counts as empty, so a body of "  " raises the same SloadoIzjema
            // as null or "".
            if (string.IsNullOrWhiteSpace(response))
            {
                throw new SloadoIzjema("Spletna storitev SLOADO ni vrnila zahtevane podatke.", "SloadoInternal");
            }
        }

        /// <summary>
        /// Check if there are errors in SLOADO service response
        /// </summary>
        /// <param name="response">SLOADO REST API response</param>
        public static void CheckSloadoServiceResponse(string response)
        {
            // Empty bodies are rejected here before any parsing, so the JSON handling below can
            // assume a non-blank string.
            CheckResponse(response);

            JToken json = null;
            try
            {
                // Parsing into a JToken first only detects the shape of the body; the typed
                // deserialization happens later, against the same string.
                json = JToken.Parse(response);
            }
            catch (Exception ex)
            {
                // A body that is not JSON is only logged, not rethrown, and leaves json null so
                // the method returns without error checks.
                Log.Warn("Error converting SLOADO response (" + response + ") to JSON", ex);
            }

            // Arrays, strings, numbers and JSON null all skip the error check; only an object can
            // carry the title, message and errors fields that the generic response model reads.
            if (json == null || json.Type != JTokenType.Object)
            {
                // we have something else that JSON object - no need to check for errors
                return;
            }

            // SLOADO response is JSON object
            // let's check if there are any errors
            Action raiseGenericError = () =>
            {
                // The lambda always throws, so the catch blocks that call it never fall through to
                // the null check with a half-read result.
                throw new SloadoIzjema("Napaka pri branju odgovora iz spletne storitve SLOADO.", "SloadoInternal");
            };

            SloadoResponseGeneric sloadoResponse = null;
            try
            {
                // The whole body is read as the generic error model; fields it does not know are
                // ignored, so a normal success object also deserializes here, just with empty
                // title and message.
                sloadoResponse = JsonConvert.DeserializeObject<SloadoResponseGeneric>(response);
            }
            catch (JsonReaderException ex)
            {
                Log.Error("Error reading generic SLOADO response", ex);
                // Both JSON reader and serialization failures collapse to one generic
                // SloadoIzjema, after the specific exception is logged.
                raiseGenericError();
            }
            catch (JsonSerializationException ex)
            {
                Log.Error("Error serializing generic SLOADO response", ex);
                raiseGenericError();
            }

            // Reached only if deserialization returned null without throwing; raising here keeps
            // callers from treating an unverified body as valid.
            if (sloadoResponse == null)
            {
                // should not happen - cannot check SLOADO response for errors
                throw new SloadoIzjema("Napaka pri preverjanju odgovora iz spletne storitve SLOADO.", "SloadoInternal");
            }

            // errors in SLOADO response
            // sloadoResponse.title is not empty ( -> there was errors)
            if (!String.IsNullOrWhiteSpace(sloadoResponse.title))
            {
                // error - get error message if available
                var errorMsg = sloadoResponse.errors?.ErrorMessages?
                    .SelectMany(kvp => kvp.Value)
                    .FirstOrDefault(msg => !String.IsNullOrWhiteSpace(msg));

                // Title takes precedence over message. The error text is the first non-blank entry
                // after flattening every value list in the errors dictionary in enumeration order,
                // e.g. {"DrugCode:2": ["", "Drug 'X' does not exist."]} gives the second string;
                // with no errors block it is null.
                throw new SloadoIzjema(sloadoResponse.title, sloadoResponse.status, errorMsg);
            }
            // there is a message in SLOADO response
            else if (!String.IsNullOrWhiteSpace(sloadoResponse.message))
            {
                // No status code is passed on this branch; the detail field becomes the third
                // argument instead.
                throw new SloadoIzjema(sloadoResponse.message, null, sloadoResponse.detail);
            }
        }

        /// <summary>
        /// Parse SLOADO service JSON response for authentication
        /// </summary>
        /// <param name="response">JSON SLOADO response</param>
        /// <returns></returns>
        public static SloadoResponseAuth ParseSloadoServiceResponseAuth(string response)
        {
            // Runs the generic error checks first, so by the next line the body is known to be
            // non-blank and free of a title or message error.
            CheckSloadoServiceResponse(response);

            // Deserialized a second time into the authentication model, which carries flag and
            // message fields the generic model does not.
            var sloadoResponse = JsonConvert.DeserializeObject<SloadoResponseAuth>(response);

            // check for logical errors in response
            if ((sloadoResponse.error ?? false)
                || !string.IsNullOrWhiteSpace(sloadoResponse.errorMsg))
            {
                // An error flag that is null counts as false, so only an explicit true flag or a
                // non-blank errorMsg triggers this branch; the response id, if present, is passed
                // as a string.
                throw new SloadoIzjema("Napaka pri pridobivanju varnostnega žetona za uporabo spletne storitve SLOADO.",
                    sloadoResponse.id?.ToString(), sloadoResponse.errorMsg);
            }
            else if (string.IsNullOrWhiteSpace(sloadoResponse.access_token))
            {
                // Reached only when there is no error but the token is blank; a warning flag or
                // warning text supplies the detail message, otherwise a fixed text saying no valid
                // token was returned is used.
                if ((sloadoResponse.warning ?? false) || !string.IsNullOrWhiteSpace(sloadoResponse.warningMsg))
                {
                    // there is a warning in the response or even warning message
                    throw new SloadoIzjema("Napaka pri pridobivanju varnostnega žetona za uporabo spletne storitve SLOADO.",
                        sloadoResponse.id?.ToString(), sloadoResponse.warningMsg);
                }
                else
                {
                    // all was fine but we still don't have the token
                    throw new SloadoIzjema("Napaka pri pridobivanju varnostnega žetona za uporabo spletne storitve SLOADO.",
                        sloadoResponse.id?.ToString(), "Prijava ni vrnila veljaven varnostni žeton");
                }
            }

            // Returned only when no error is flagged and access_token is non-blank, so callers can
            // use the token without rechecking.
            return sloadoResponse;
        }

        /// <summary>
        /// Parse SLOADO service JSON response for drug analyses
        /// </summary>
        /// <param name="response">JSON SLOADO response</param>
        /// <returns></returns>
        public static SloadoResponseDrugCheck ParseSloadoServiceResponseDrugCheck(string response)
        {
            // Checked before CheckSloadoServiceResponse, because the plain text would otherwise be
            // logged as a JSON conversion failure; callers must handle the null result.
            if (NO_RESULTS.Equals(response))
            {
                // this happens if SLOADO Service doesn't have any data about drug
                return null;
            }

            // Throws SloadoIzjema for empty bodies and error-shaped objects; any other body falls
            // through to the typed deserialization.
            CheckSloadoServiceResponse(response);

            // Deserialization exceptions from this call are not caught here and reach the caller
            // as Newtonsoft exceptions, not SloadoIzjema.
            return JsonConvert.DeserializeObject<SloadoResponseDrugCheck>(response);
        }

        /// <summary>
        /// Parse SLOADO service JSON response for drug analyses
        /// </summary>
        /// <param name="response">JSON SLOADO response</param>
        /// <returns></returns>
        public static SloadoResponseDrugMultiCheck ParseSloadoServiceResponseDrugMultiCheck(string response)
        {
            // Same NO_RESULTS shortcut as the single-drug parser; the null result is also accepted
            // by ParseSLOADOResponse, which then returns null.
            if (NO_RESULTS.Equals(response))
            {
                // this happens if SLOADO Service doesn't have any data about drug                
                return null;
            }

            CheckSloadoServiceResponse(response);

            // The multi-check model holds both a Drugs list and an Errors list;
            // ParseSLOADOResponse turns them into the internal analysis object.
            return JsonConvert.DeserializeObject<SloadoResponseDrugMultiCheck>(response);
        }

        /// <summary>
        /// Create SLOADO Request Drug Check List
        /// </summary>
        /// <param name="sifreZdravil">List of strings with "sifre zdravil"</param>
        /// <returns></returns>
        public static List<SloadoRequestDrugCheck> SifreZdravilToSloadoRequestDrugCheckList(string[] sifreZdravil)
        {
            // A null or zero-length input returns null rather than an empty list.
            if (sifreZdravil == null || sifreZdravil.Length < 1)
            {
                return null;
            }

            // Created lazily, so an input whose entries are all blank also returns null; e.g.
            // ["A", " ", null, "B"] yields two requests, "A" and "B", while [" ", null] yields
            // null.
            List<SloadoRequestDrugCheck> sloadoRequestDrugCheckList = null;
            foreach (var sifraZdravila in sifreZdravil)
            {
                // don't allow null or empty values
                if (!String.IsNullOrWhiteSpace(sifraZdravila))
                {
                    if (sloadoRequestDrugCheckList == null)
                    {
                        sloadoRequestDrugCheckList = new List<SloadoRequestDrugCheck>();
                    }
                    // Every request uses the same type constant; values are passed as given,
                    // without trimming, so " 123" keeps its leading space.
                    sloadoRequestDrugCheckList.Add(new SloadoRequestDrugCheck()
                    {
                        Type = SloadoRequestDrugCheck.SloadoRequestDrugCheckTypeCbz,
                        Value = sifraZdravila
                    });
                }
            }

            // Either null or a list with at least one entry; the order follows the input array.
            return sloadoRequestDrugCheckList;
        }

        /// <summary>
        /// Parses SLOADOResponse into AnalizaSLOADO internal object
        /// </summary>
        /// <param name="response">SLOADO response</param>
        /// <returns>AnalizaSLOADO internal object</returns>
        public static AnalizaSLOADO ParseSLOADOResponse(SloadoResponseDrugMultiCheck response)
        {
            // Keeps the NO_RESULTS null from ParseSloadoServiceResponseDrugMultiCheck flowing
            // through as a null analysis.
            if (response == null)
            {
                return null;
            }

            // All four holders start null and are created only when something is added, so empty
            // sections end up as null arrays rather than empty ones.
            AnalizaSLOADO analizaSLOADO = null;
            List<SLOADOZdravilo> zdravila = null;
            List<string> neznanaZdravila = null;
            List<SLOADONapaka> napake = null;

            // parse Drugs from response
            if (response.Drugs != null
                && response.Drugs.Count > 0)
            {
                // Drug order is preserved; the report later numbers drugs by this order, so
                // reordering here changes the summary numbering and link targets.
                foreach (var drug in response.Drugs)
                {
                    // Null entries in Drugs map to null and are skipped, so they get no number in
                    // the report.
                    var sloadoZdravilo = MapToSloadoZdravilo(drug);
                    if (sloadoZdravilo != null)
                    {
                        if (zdravila == null)
                        {
                            zdravila = new List<SLOADOZdravilo>();
                        }
                        zdravila.Add(sloadoZdravilo);
                    }
                }
            }

            // parse Errors from response
            if (response.Errors != null
                && response.Errors.Count > 0)
            {
                // Every non-null error becomes a SLOADONapaka; the unknown-drug check below adds
                // to a second list and does not remove the entry from the general one.
                foreach (var drugError in response.Errors)
                {
                    // data can be null
                    if (drugError != null)
                    {
                        var sloadoNapaka = new SLOADONapaka()
                        {
                            Tip = (drugError.Type == null) ? -1 : drugError.Type.Value,
                            Vrednost = drugError.Value,
                            Sporocilo = drugError.Message
                        };
                        // Entries with a null Type are still collected here, with Tip set to -1,
                        // even though they can never qualify as unknown drugs below.
                        if (napake == null)
                        {
                            napake = new List<SLOADONapaka>();
                        }
                        napake.Add(sloadoNapaka);

                        // check if parameter "DrugCode" doesn't exist as drug on SLOADO list of drugs
                        // in such case the response should be:
                        // {
                        //   "errors": {
                        //     "DrugCode:2": ["Drug '136378' does not exist."]
                        //   }
                        // }
                        // we have to print it like: 
                        //
                        //  Neznana zdravila / zdravila, ki niso na seznamu SLOADO:
                        // [Šifra SLOADO]

                        if (drugError.Type != null)
                        {
                            // All four conditions must hold, case-sensitively: Type 3, a non-null
                            // message, the prefix "Drug", and the suffix "does not exist." with or
                            // without the final period; e.g. Type 3, "Drug '136378' does not
                            // exist." and Value "136378" lands in both lists.
                            if (drugError.Type.Value == 3 
                                && sloadoNapaka.Sporocilo != null
                                && sloadoNapaka.Sporocilo.StartsWith("Drug") 
                                && (sloadoNapaka.Sporocilo.EndsWith("does not exist.") || sloadoNapaka.Sporocilo.EndsWith("does not exist")))
                            {
                                if (neznanaZdravila == null)
                                {
                                    neznanaZdravila = new List<string>();
                                }
                                // The error's Value is stored as given, so a null Value adds a
                                // null entry to the unknown-drug list.
                                neznanaZdravila.Add(drugError.Value);
                            }
                        }
                    }
                }
            }

            // analizaSLOADO is still null at this point, so an object is created exactly when at
            // least one of the three lists has an entry; otherwise the method returns null.
            if (analizaSLOADO == null 
                && (zdravila != null
                    || neznanaZdravila != null
                    || napake != null))
            {
                analizaSLOADO = new AnalizaSLOADO();
            }
            if (analizaSLOADO != null)
            {
                // ToArray copies each list; a section with no entries stays null on the result.
                analizaSLOADO.Zdravila = zdravila?.ToArray();
                analizaSLOADO.NeznanaZdravila = neznanaZdravila?.ToArray();
                analizaSLOADO.Napake = napake?.ToArray();
            }

            // Null when the response was null or contained no usable drugs and no errors.
            return analizaSLOADO;
        }

        /// <summary>
        /// Map SLOADO drug check to internal format
        /// </summary>
        /// <param name="drug"></param>
        /// <returns></returns>
        private static SLOADOZdravilo MapToSloadoZdravilo(SloadoResponseDrugCheck drug)
        {
            // Null drugs map to null, which ParseSLOADOResponse skips.
            if (drug == null)
            {
                return null;
            }

            // Missing nullable values get defaults: false for flags, 0 for the application amount,
            // -1 for the status severity and for code-list ids, and null for missing code-list
            // objects; the report treats a -1 severity as blank. The numeric Id becomes a string,
            // or null when absent.
            return new SLOADOZdravilo()
            {
                Id = (drug.Id == null) ? null : drug.Id.Value.ToString(),
                // use NationalCode instead of Code
                KodaCbz = drug.NationalCode,
                ImeZdravila = drug.Name,
                PoimenovanjeZdravila = drug.LongName,
                KratkoPoimenovanjeZdravila = drug.ShortName,
                EanOznaka = drug.Ean,
                OglasevanjeDovoljeno = (drug.AllowAdvertising == null) ? false : drug.AllowAdvertising.Value,
                Originator = (drug.Originator == null) ? false : drug.Originator.Value,
                FarmacevtskaOblika = drug.PharmaceuticalFormSi,
                KolicinaZaAplikacijo = (drug.ApplicationAmount == null) ? 0 : drug.ApplicationAmount.Value,
                EnotaZaAplikacijo = (drug.ApplicationUnit == null) ? null
                                    : new SLOADOSifrant()
                                    {
                                        Id = (drug.ApplicationUnit.Id == null) ? -1 : drug.ApplicationUnit.Id.Value,
                                        Opis = drug.ApplicationUnit.Title
                                    },
                PotUporabe = (drug.ApplicationType == null) ? null
                                    : new SLOADOSifrant()
                                    {
                                        Id = (drug.ApplicationType.Id == null) ? -1 : drug.ApplicationType.Id.Value,
                                        Opis = drug.ApplicationType.Title                                        
                                    },
                Pakiranje = drug.Packing,
                PrevidnostniUkrepIzdajaNaPosebniZdravniskiRecept = (drug.SpecialRpRequired == null) ? false : drug.SpecialRpRequired.Value,
                PrevidnostniUkrepAbsolutnaPrepovedUpravljanjaVozil = (drug.OperatingMachineryFullyRestricted == null) ? false : drug.OperatingMachineryFullyRestricted.Value,
                PrevidnostniUkrepRelativnaPrepovedUpravljanjaVozil = (drug.OperatingMachineryRelativelyRestricted == null) ? false : drug.OperatingMachineryRelativelyRestricted.Value,
                PrevidnostniUkrepOmejenaKolicinaEnkratneIzdaje = (drug.SingleIssueRestricted == null) ? false : drug.SingleIssueRestricted.Value,
                KodaAtc = drug.AtcCode,
                Status = drug.Status,
                StatusResnost = (drug.StatusStrictness == null) ? -1 : drug.StatusStrictness.Value,
                Izjema = (drug.IsException == null) ? false : drug.IsException.Value,
                IzjemaTekst = drug.ExceptionText,
                PosebnaOpozorila = drug.SpecialWarnings,
                StatusTekmovanja = (drug.CompetitionStatus == null) ? null
                                    : new SLOADOSifrant()
                                    {
                                        Id = (drug.CompetitionStatus.Id == null) ? -1 : drug.CompetitionStatus.Id.Value,
                                        Opis = drug.CompetitionStatus.Title
                                    },
                Postopek = (drug.ApprovalProcessType == null) ? null
                                    : new SLOADOSifrant()
                                    {
                                        Id = (drug.ApprovalProcessType.Id == null) ? -1 : drug.ApprovalProcessType.Id.Value,
                                        Opis = drug.ApprovalProcessType.Title,
                                        Oznaka = drug.ApprovalProcessType.Code
                                    },
                PravniStatus = (drug.LegalStatus == null) ? null
                                    : new SLOADOSifrant()
                                    {
                                        Id = (drug.LegalStatus.Id == null) ? -1 : drug.LegalStatus.Id.Value,
                                        Opis = drug.LegalStatus.Title
                                    },
                PrisotnostNaTrgu = (drug.MarketAvailability == null) ? null
                                    : new SLOADOSifrant()
                                    {
                                        Id = (drug.MarketAvailability.Id == null) ? -1 : drug.MarketAvailability.Id.Value,
                                        Opis = drug.MarketAvailability.Title
                                    },
                RezimIzdaje = (drug.SaleRestriction == null) ? null
                                    : new SLOADOSifrant()
                                    {
                                        Id = (drug.SaleRestriction.Id == null) ? -1 : drug.SaleRestriction.Id.Value,
                                        Opis = drug.SaleRestriction.Title,
                                        Oznaka = drug.SaleRestriction.Code
                                    },
                Ucinkovine = MapToSloadoUcinkovine(drug.Ingredients)?.ToArray()
            };
        }

        /// <summary>
        /// Map SLOADO ingredients to internal format
        /// </summary>
        /// <param name="ingredients"></param>
        /// <returns></returns>
        private static List<SLOADOUcinkovina> MapToSloadoUcinkovine(List<SloadoResponseDrugCheckIngredient> ingredients)
        {
            // A null ingredient list gives null, so Ucinkovine on the mapped drug stays null
            // instead of becoming an empty array.
            if (ingredients == null)
            {
                return null;
            }

            // Created lazily, so a list holding only null entries also gives null.
            List<SLOADOUcinkovina> sloadoUcinkovine = null;

            foreach (var ingredient in ingredients)
            {
                // Null ingredients are dropped, so the mapped list may be shorter than the source
                // and the order of the remaining entries is kept.
                if (ingredient != null)
                {
                    // Same defaults as the drug mapping: the numeric Id becomes a string or null,
                    // and a missing classification id becomes -1 while the classification object
                    // itself stays null when absent.
                    var sloadoUcinkovina = new SLOADOUcinkovina()
                    {
                        Id = (ingredient.Id == null) ? null : ingredient.Id.Value.ToString(),
                        Naziv = ingredient.Title,
                        NazivLat = ingredient.NameLatin,
                        NazivAng = ingredient.NameEn,
                        PosebnaOpozorila = ingredient.SpecialWarnings,
                        KlasifikacijaTekmovanja = (ingredient.CompetitionClassification == null) ? null
                        : new SLOADOSifrant()
                        {
                            Id = (ingredient.CompetitionClassification.Id == null)
                                        ? -1 : ingredient.CompetitionClassification.Id.Value,
                            Opis = ingredient.CompetitionClassification.Title
                        },
                        KlasifikacijaSkupina = (ingredient.GroupClassification == null) ? null
                        : new SLOADOSifrant()
                        {
                            Id = (ingredient.GroupClassification.Id == null)
                                        ? -1 : ingredient.GroupClassification.Id.Value,
                            Opis = ingredient.GroupClassification.Title
                        }
                    };

                    // Only reached for a non-null ingredient, which is what makes an all-null
                    // input return null.
                    if (sloadoUcinkovine == null)
                    {
                        sloadoUcinkovine = new List<SLOADOUcinkovina>();
                    }
                    sloadoUcinkovine.Add(sloadoUcinkovina);
                }
            }

            // MapToSloadoZdravilo turns this into an array with ?.ToArray, keeping null as null.
            return sloadoUcinkovine;
        }

        /// <summary>
        /// Generate PDF file from SLOADO analisis
        /// </summary>
        /// <param name="sloadoAnalisis">SLOADO analisis</param>
        /// <returns></returns>
        public static MemoryStream InterpretSLOADOAnalisis(AnalizaSLOADO sloadoAnalisis)
        {
            // The PDF is written into this stream and the same instance is returned once the
            // document is closed.
            MemoryStream memoryStream = new MemoryStream();
            // Times Roman with the CP1250 code page, so Central European letters used in the
            // labels, such as Š and č, can be drawn; the same font object is shared by every
            // section below.
            BaseFont bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, BaseFont.EMBEDDED);

            // create document
            PdfWriter writer;
            // The document comes back already open with the page-number event attached, which the
            // Add calls below require; the writer is returned through the out parameter for the
            // gradient cell events.
            Document document = CreateDocument(sloadoAnalisis, memoryStream, bf, out writer);

            // add first table which contains only summary
            AddSLOADOSummary(document, sloadoAnalisis, writer, bf);

            // add table of drugs unknown in SLOADO
            AddUnknownMedications(document, sloadoAnalisis.NeznanaZdravila);

            // add analysis for each drug with active ingredients and co.
            AddSLOADOAnalysis(document, sloadoAnalisis, writer, bf);

            // close document
            document.Close();

            // The section order above fixes the layout: summary first, then unknown codes, then
            // the per-drug blocks that the summary links point to.
            return memoryStream;
        }

        #region iTextSharp event definitions

        /// <summary>
        /// This class implements IPdfPageEvent and writes the page number (in the OnStartPage-method) at the top of each page.
        /// </summary>
        class WriterPageEvent : IPdfPageEvent
        {
            /// <summary>
            /// Font used to draw the page label; it is set once in the constructor and shared with
            /// the rest of the report.
            /// </summary>
            private BaseFont _bf;

            /// <summary>
            /// Receives the same BaseFont as the report so the header text uses the same encoding.
            /// </summary>
            public WriterPageEvent(BaseFont bf)
            {
                this._bf = bf;
            }

            /// <summary>
            /// The interface needs every callback; all except OnStartPage are intentionally empty,
            /// so nothing is drawn at page end or close.
            /// </summary>
            public void OnChapter(PdfWriter writer, Document document, float paragraphPosition, Paragraph title) { }

            public void OnChapterEnd(PdfWriter writer, Document document, float paragraphPosition) { }

            public void OnCloseDocument(PdfWriter writer, Document document) { }

            public void OnEndPage(PdfWriter writer, Document document) { }

            public void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, String text) { }

            public void OnOpenDocument(PdfWriter writer, Document document) { }

            public void OnParagraph(PdfWriter writer, Document document, float paragraphPosition) { }

            public void OnParagraphEnd(PdfWriter writer, Document document, float paragraphPosition) { }

            public void OnSection(PdfWriter writer, Document document, float paragraphPosition, int depth, Paragraph title) { }

            public void OnSectionEnd(PdfWriter writer, Document document, float paragraphPosition) { }

            /// <summary>
            /// Called as each page begins, so every page, including the first, gets its label
            /// before content is laid out.
            /// </summary>
            public void OnStartPage(PdfWriter writer, Document document)
            {
                // DirectContent draws straight onto the page outside the normal flow, so the label
                // takes no space from the body.
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                cb.SetFontAndSize(_bf, 12);
                // The x position is the left margin, so the label lines up with the left edge of
                // the body text.
                float textBase = document.LeftMargin;
                // The baseline sits 10 points above the top margin line; e.g. with a page top at
                // 842 and a 36-point top margin it is drawn at y = 816.
                float textBase2 = document.PageSize.Top - document.TopMargin + 10;
                cb.SetTextMatrix(textBase, textBase2);
                // writer.PageNumber is the page being started, so the first page reads "Stran 1".
                cb.ShowText("Stran " + writer.PageNumber.ToString());
                cb.EndText();
            }

        };

        /// <summary>
        /// Paints a vertical gradient behind a table cell; the type argument picks between two
        /// colour pairs.
        /// </summary>
        class GradientBackgroundEvent : IPdfPCellEvent
        {

            /// <summary>
            /// Writer needed by PdfShading.SimpleAxial to create the shading object for the page.
            /// </summary>
            private PdfWriter w;

            /// <summary>
            /// 0 selects the pair (93,126,160) to (150,200,249); any other value selects the
            /// lighter pair (108,141,175) to (180,230,251).
            /// </summary>
            private int type;

            public GradientBackgroundEvent(PdfWriter w, int type)
            {
                this.w = w;
                this.type = type;
            }

            public void CellLayout(PdfPCell cell, Rectangle position, PdfContentByte[] canvases)
            {
                // The axis runs from the cell's bottom-left to its top-left corner, so the first
                // colour is at the bottom and the second at the top, changing only vertically.
                var pd = new ShadingColor(
                                new PdfShadingPattern(PdfShading.SimpleAxial(w,
                                        position.Left, position.Bottom,
                                        position.Left, position.Top,
                                        (type == 0) ? new BaseColor(93, 126, 160) : new BaseColor(108, 141, 175),
                                        (type == 0) ? new BaseColor(150, 200, 249) : new BaseColor(180, 230, 251)
                                        )
                                )
                        );

                // Index 1 is the table's background canvas, so the fill sits underneath the cell
                // text drawn on the text canvas.
                PdfContentByte cb = canvases[1];
                // The shading becomes the rectangle's background colour, and drawing the rectangle
                // fills the cell's whole area with the gradient.
                position.BackgroundColor = pd;
                cb.Rectangle(position);
            }
        }

        #endregion

        /// <summary>
        /// Create the intance of Document object and set PdfWriter 
        /// </summary>
        /// <param name="sloadoAnalisis"></param>
        /// <param name="memoryStream"></param>
        /// <param name="bf"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        public static Document CreateDocument(AnalizaSLOADO sloadoAnalisis, MemoryStream memoryStream, BaseFont bf, out PdfWriter writer)
        {
            // A default Document is used, so page size and margins are iTextSharp's defaults;
            // WriterPageEvent reads them when placing the page label.
            Document document = new Document();
            // Binds the document to the caller's stream; everything added to the document from
            // here on is written into that stream.
            writer = PdfWriter.GetInstance(document, memoryStream);
            // Set before Open so the start of the first page already fires OnStartPage and gets
            // its label.
            writer.PageEvent = new WriterPageEvent(bf);
            // Content can only be added after Open, which is why the document is returned already
            // open.
            document.Open();

            // Metadata is added after Open, which iTextSharp still accepts at this point; the
            // sloadoAnalisis parameter is not read here.
            document.AddAuthor("IK");
            document.AddSubject("Interpretacija SLOADO");
            document.AddTitle("Poročilo o zdravilih na SLOADO seznamu");

            return document;
        }

        /// <summary>
        /// Add SLOADO analisis to PdfWriter by providing Document object
        /// </summary>
        /// <param name="document"></param>
        /// <param name="sloadoAnalysis"></param>
        /// <param name="writer"></param>
        /// <param name="bf"></param>
        public static void AddSLOADOAnalysis(Document document, AnalizaSLOADO sloadoAnalysis, PdfWriter writer, BaseFont bf)
        {
            // A null analysis or a null drug array adds nothing, so the report can still consist
            // of only the summary and the unknown-code list.
            if (sloadoAnalysis == null || sloadoAnalysis.Zdravila == null)
            {
                return;
            }

            // Starts at 0 and is incremented before use, so the first drug becomes 1; the summary
            // starts its own counter at 1 and iterates the same array in the same order, which
            // keeps the link names identical.
            int counter = 0;

            // Each drug produces a stack of separate tables added one after another: title, status
            // and severity, route and ATC, optional exception, packing, issue regime, then
            // ingredients.
            foreach (var zdravilo in sloadoAnalysis.Zdravila)
            {
                counter++;

                // A one-column table at 100% width works as a full-width banner for the drug
                // title.
                PdfPTable table = new PdfPTable(1);
                table.WidthPercentage = 100;
                table.SpacingBefore = 10f;
                table.SetWidths(new int[] { 100 });
                Font fnt = new Font(bf, 14, Font.BOLD, BaseColor.WHITE);
                // The title is the code plus the chosen name, trimmed so a missing code leaves no
                // leading space; the local destination "Zdravilo_N" is the target of the summary
                // links for the same N.
                var chunk = new Chunk((zdravilo.KodaCbz + " " + GetNazivZdravila(zdravilo)).Trim(), fnt)
                    .SetLocalDestination("Zdravilo_" + counter.ToString());
                PdfPCell cell = new PdfPCell(new Phrase(chunk));
                // Type 0 gives the darker gradient used for headings.
                var pd = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = pd;
                cell.Border = 0;
                cell.PaddingBottom = 12f;
                cell.AddElement(chunk);
                table.AddCell(cell);
                document.Add(table);

                table = new PdfPTable(2);
                table.WidthPercentage = 100;
                table.SpacingBefore = 2f;
                table.SetWidths(new int[] { 50, 50 });
                fnt = new Font(bf, 12, Font.BOLD, BaseColor.BLACK);
                // Status is printed as given; a null status prints only the label.
                cell = new PdfPCell(new Phrase("Status: " + zdravilo.Status, fnt));
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.Border = 0;
                cell.PaddingBottom = 4f;
                table.AddCell(cell);

                // Severity -1 is the default for a missing value and is printed as blank; 0 and
                // above are printed as numbers.
                cell = new PdfPCell(
                    new Phrase("Resnost: " + (zdravilo.StatusResnost > -1 ? zdravilo.StatusResnost.ToString() : string.Empty), 
                        fnt));
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.Border = 0;
                cell.PaddingBottom = 4f;
                table.AddCell(cell);

                document.Add(table);

                table = new PdfPTable(2);
                table.WidthPercentage = 100;
                table.SpacingBefore = 2f;
                table.SetWidths(new int[] { 50, 50 });
                fnt = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
                // A missing route object prints an empty value after the label rather than
                // failing.
                cell = new PdfPCell(
                    new Phrase("Pot uporabe: " + (zdravilo.PotUporabe != null 
                                                        ? zdravilo.PotUporabe.Opis : string.Empty), 
                        fnt));
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.Border = 0;
                cell.PaddingBottom = 4f;
                table.AddCell(cell);

                cell = new PdfPCell(
                    new Phrase("ATC: " + zdravilo.KodaAtc,
                        fnt));
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.Border = 0;
                cell.PaddingBottom = 4f;
                table.AddCell(cell);

                document.Add(table);

                // The exception row appears only when the flag is true and the text is non-blank;
                // a true flag with an empty text prints nothing.
                if (zdravilo.Izjema
                    && !string.IsNullOrWhiteSpace(zdravilo.IzjemaTekst))
                {
                    table = new PdfPTable(1);
                    table.WidthPercentage = 100;
                    table.SpacingBefore = 2f;
                    table.SetWidths(new int[] { 100 });

                    fnt = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
                    cell = new PdfPCell(
                        new Phrase("Izjema pri prepovedi: " + zdravilo.IzjemaTekst,
                            fnt));
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.Border = 0;
                    cell.PaddingBottom = 4f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // Packing and issue regime each get their own full-width row, so long texts wrap
                // across the page width.
                table = new PdfPTable(1);
                table.WidthPercentage = 100;
                table.SpacingBefore = 2f;
                table.SetWidths(new int[] { 100 });

                fnt = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
                cell = new PdfPCell(
                    new Phrase("Pakiranje: " + zdravilo.Pakiranje,
                        fnt));
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.Border = 0;
                cell.PaddingBottom = 4f;
                table.AddCell(cell);
                document.Add(table);

                table = new PdfPTable(1);
                table.WidthPercentage = 100;
                table.SpacingBefore = 2f;
                table.SetWidths(new int[] { 100 });

                fnt = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
                cell = new PdfPCell(new Phrase("Omejitve predpisa: " 
                                    + (zdravilo.RezimIzdaje != null ? zdravilo.RezimIzdaje.Opis : string.Empty), 
                    fnt));
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.Border = 0;
                cell.PaddingBottom = 4f;
                table.AddCell(cell);
                document.Add(table);

                // The ingredient heading is printed only when at least one ingredient exists; null
                // and empty arrays are both skipped.
                if (zdravilo.Ucinkovine != null && zdravilo.Ucinkovine.Length > 0)
                {
                    table = new PdfPTable(1);
                    table.WidthPercentage = 100;
                    table.SpacingBefore = 2f;
                    table.SetWidths(new int[] { 100 });
                    fnt = new Font(bf, 13, Font.BOLD, BaseColor.WHITE);
                    cell = new PdfPCell(new Phrase("Učinkovine", fnt));
                    pd = new GradientBackgroundEvent(writer, 0);
                    cell.CellEvent = pd;
                    cell.Border = 0;
                    cell.PaddingBottom = 6f;
                    table.AddCell(cell);
                    document.Add(table);

                    // Null ingredients are skipped without leaving a gap in the layout.
                    foreach (var ucinkovina in zdravilo.Ucinkovine)
                    {
                        if (ucinkovina != null)
                        {
                            // 95% width, right-aligned, indents the ingredient tables under the
                            // drug heading.
                            table = new PdfPTable(2);
                            table.WidthPercentage = 95;
                            table.HorizontalAlignment = Element.ALIGN_RIGHT;
                            table.SpacingBefore = 2f;
                            table.SetWidths(new int[] { 50, 50 });
                            fnt = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
                            cell = new PdfPCell(new Phrase("Ime: " + ucinkovina.Naziv, fnt));
                            // Type 1 selects the lighter gradient, which separates ingredient
                            // names from the headings.
                            pd = new GradientBackgroundEvent(writer, 1);
                            cell.CellEvent = pd;
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);

                            cell = new PdfPCell(
                                new Phrase("Druga imena: " + GetNazivUcinkovineLatAng(ucinkovina), fnt));
                            pd = new GradientBackgroundEvent(writer, 1);
                            cell.CellEvent = pd;
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);
                            document.Add(table);

                            // Three label/value rows share one two-column table; cells fill row by
                            // row, so each value lands to the right of its label.
                            table = new PdfPTable(2);
                            table.WidthPercentage = 95;
                            table.HorizontalAlignment = Element.ALIGN_RIGHT;
                            table.SpacingBefore = 2f;
                            // Relative widths 20:80 give the labels a fifth of the table width.
                            table.SetWidths(new int[] { 20, 80 });
                            fnt = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
                            cell = new PdfPCell(new Phrase("Med tekmovanjem:", fnt));
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);

                            cell = new PdfPCell(new Phrase(
                                ucinkovina.KlasifikacijaTekmovanja != null ? ucinkovina.KlasifikacijaTekmovanja.Opis : string.Empty, 
                                    fnt));
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);

                            cell = new PdfPCell(new Phrase("Klasifikacija:", fnt));
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);

                            cell = new PdfPCell(new Phrase(
                                ucinkovina.KlasifikacijaSkupina != null ? ucinkovina.KlasifikacijaSkupina.Opis : string.Empty,
                                    fnt));
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);

                            cell = new PdfPCell(new Phrase("Dodatna opozorila:",
                                    fnt));
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);

                            // The warning text is passed as given and may be null.
                            cell = new PdfPCell(
                                new Phrase(ucinkovina.PosebnaOpozorila,
                                    fnt));
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.Border = 0;
                            cell.PaddingBottom = 4f;
                            table.AddCell(cell);
                            document.Add(table);
                        }
                    }
                }

                // Blank line between drug blocks.
                document.Add(Chunk.NEWLINE);
            }
        }

        /// <summary>
        /// Add SLOADO analisis summary
        /// </summary>
        /// <param name="document"></param>
        /// <param name="sloadoAnalysis"></param>
        /// <param name="writer"></param>
        /// <param name="bf"></param>
        public static void AddSLOADOSummary(Document document, AnalizaSLOADO sloadoAnalysis, PdfWriter writer, BaseFont bf)
        {
            // The report title is centred and made bold through the paragraph's font.
            Paragraph paragraph1 = new Paragraph("Poročilo SLOADO", new Font(bf, 16));
            paragraph1.Alignment = Element.ALIGN_CENTER;
            paragraph1.Font.SetStyle(Font.BOLD);
            document.Add(paragraph1);

            // The header count must match the five columns of the table, otherwise the data rows
            // would fall out of step with the headers.
            String[] headers = new String[] { "Št.", "Šifra", "Naziv", "Status", "Resnost" };
            PdfPTable table = new PdfPTable(5);
            table.WidthPercentage = 100;
            table.SpacingBefore = 10f;
            // Relative widths summing to 87; e.g. the name column gets 37/87, about 42.5% of the
            // page width.
            table.SetWidths(new int[] { 4, 12, 37, 24, 10 });

            // White bold text is readable on the darker type-0 gradient behind the header cells.
            Font fnt = new Font(bf, 13, Font.BOLD, BaseColor.WHITE);

            for (int i = 0; i < headers.Length; i++)
            {
                PdfPCell cell = new PdfPCell(new Phrase(headers[i], fnt));
                var pd = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = pd;
                cell.Border = 0;
                cell.PaddingBottom = 6f;
                table.AddCell(cell);
            }

            // Starts at 1 and rises once per drug, matching the numbering that AddSLOADOAnalysis
            // uses for its destinations.
            int counter = 1;
            if (sloadoAnalysis.Zdravila != null)
            {
                foreach (var zdravilo in sloadoAnalysis.Zdravila)
                {
                    // Each call adds exactly five cells, so every drug fills one complete row.
                    AddSLOADOZdraviloToSummary(table, zdravilo, counter, bf);
                    counter++;
                }
            }
            // With no drugs the table still gets its header row, so the summary always shows the
            // column labels.
            document.Add(table);

            // Blank line between the summary and the next section.
            document.Add(Chunk.NEWLINE);
        }

        /// <summary>
        /// Add SLOADO analisis drug to summary
        /// </summary>
        /// <param name="table"></param>
        /// <param name="sloadoZdravilo"></param>
        /// <param name="counter"></param>
        /// <param name="bf"></param>
        private static void AddSLOADOZdraviloToSummary(PdfPTable table, SLOADOZdravilo sloadoZdravilo, int counter, BaseFont bf)
        {
            // A plain font for text cells and a blue underlined font for the two cells that act as
            // links.
            Font fnt = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
            Font fntLink = new Font(bf, 12, Font.UNDERLINE, BaseColor.BLUE);

            // The row number shown is the same counter that builds the link target, so row N jumps
            // to block N.
            PdfPCell cell = new PdfPCell(new Phrase(counter.ToString(), fnt));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = 0;
            cell.PaddingBottom = 4f;
            table.AddCell(cell);

            // SetLocalGoto links to the "Zdravilo_N" destination created by AddSLOADOAnalysis;
            // clicking the code jumps to that drug's block.
            cell = new PdfPCell(new Phrase(new Chunk(sloadoZdravilo.KodaCbz, fntLink)
                .SetLocalGoto("Zdravilo_" + counter.ToString())));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = 0;
            cell.PaddingBottom = 4f;
            table.AddCell(cell);

            // The name cell carries the same link as the code cell, so either cell can be clicked.
            cell = new PdfPCell(new Phrase(new Chunk(GetNazivZdravila(sloadoZdravilo), fntLink)
                .SetLocalGoto("Zdravilo_" + counter.ToString())));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = 0;
            cell.PaddingBottom = 4f;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase(sloadoZdravilo.Status, fnt));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = 0;
            cell.PaddingBottom = 4f;
            table.AddCell(cell);

            // As in the detail view, a -1 severity prints as an empty cell.
            cell = new PdfPCell(new Phrase((sloadoZdravilo.StatusResnost > -1 ? sloadoZdravilo.StatusResnost.ToString() : string.Empty), fnt));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = 0;
            cell.PaddingBottom = 4f;
            table.AddCell(cell);
        }

        /// <summary>
        /// Add unknown medications to described document
        /// </summary>
        /// <param name="document"></param>
        /// <param name="unknownMedications"></param>
        public static void AddUnknownMedications(Document document, string[] unknownMedications)
        {
            // Null or empty arrays add nothing, not even the heading.
            if (unknownMedications != null && unknownMedications.Length > 0)
            {
                // A fresh CP1250 Times Roman font is created here, since this method takes no font
                // parameter.
                BaseFont bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, BaseFont.EMBEDDED);
                Paragraph paragraph1 = new Paragraph("Neznana zdravila / zdravila, ki niso na seznamu SLOADO:", new Font(bf, 12));
                paragraph1.Font.SetStyle(Font.BOLD);
                paragraph1.SpacingAfter = 0;
                document.Add(paragraph1);

                // One code per line; the codes come from the error values gathered in
                // ParseSLOADOResponse and are printed as given.
                foreach (var neznanoZdravilo in unknownMedications)
                {
                    document.Add(new Phrase(neznanoZdravilo));
                    document.Add(Chunk.NEWLINE);
                }
                document.Add(Chunk.NEWLINE);
            }
        }

        /// <summary>
        /// Select appropriate name of the drug
        /// </summary>
        /// <param name="sloadoZdravilo"></param>
        /// <returns></returns>
        private static string GetNazivZdravila(SLOADOZdravilo sloadoZdravilo)
        {
            // A null drug gives an empty name, so callers can concatenate the result without extra
            // checks.
            if (sloadoZdravilo == null)
            {
                return string.Empty;
            }

            // Fallback order: long name, then short name, then the plain name, then the code
            // itself; e.g. a blank long name and a short name " Aspirin " give "Aspirin".
            string nazivZdravila = sloadoZdravilo.PoimenovanjeZdravila;
            if (String.IsNullOrWhiteSpace(nazivZdravila))
            {
                nazivZdravila = sloadoZdravilo.KratkoPoimenovanjeZdravila;
            }
            if (String.IsNullOrWhiteSpace(nazivZdravila))
            {
                nazivZdravila = sloadoZdravilo.ImeZdravila;
            }
            if (String.IsNullOrWhiteSpace(nazivZdravila))
            {
                nazivZdravila = sloadoZdravilo.KodaCbz;
            }
            // trim
            nazivZdravila = nazivZdravila.Trim();

            // The chosen name is trimmed before it is returned.
            return nazivZdravila;
        }

        /// <summary>
        /// Pick Latin and English name
        /// </summary>
        /// <param name="sloadoUcinkovina"></param>
        /// <returns></returns>
        private static string GetNazivUcinkovineLatAng(SLOADOUcinkovina sloadoUcinkovina)
        {
            // Starts empty, so a null ingredient or two blank names give "" rather than null.
            string nazivUcinkovina = string.Empty;

            if (sloadoUcinkovina == null)
            {
                return nazivUcinkovina;
            }

            // Each name is trimmed and tagged with its language; the separator ", " is added only
            // when a name is already present.
            if (!String.IsNullOrWhiteSpace(sloadoUcinkovina.NazivLat))
            {
                nazivUcinkovina = (String.IsNullOrWhiteSpace(nazivUcinkovina) ? nazivUcinkovina : nazivUcinkovina + ", ")
                                        + sloadoUcinkovina.NazivLat.Trim()
                                        + " (lat.)";
            }
            if (!String.IsNullOrWhiteSpace(sloadoUcinkovina.NazivAng))
            {
                // E.g. Latin " Ibuprofenum " and English "Ibuprofen" give "Ibuprofenum (lat.),
                // Ibuprofen (ang.)"; with only the English name the result is "Ibuprofen (ang.)".
                nazivUcinkovina = (String.IsNullOrWhiteSpace(nazivUcinkovina) ? nazivUcinkovina : nazivUcinkovina + ", ")
                                        + sloadoUcinkovina.NazivAng.Trim()
                                        + " (ang.)";
            }
            // trim
            nazivUcinkovina = nazivUcinkovina.Trim();

            // Used for the "Druga imena" cell in the ingredient table.
            return nazivUcinkovina;
        }
    }
}
