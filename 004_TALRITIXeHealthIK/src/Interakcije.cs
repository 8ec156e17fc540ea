/*
 * Exposes one facade for drug-interaction analysis and interpretation, patient contraindication
 * checks, SLOADO checks and WADA requests, each in a typed form and an XML-string form. The typed
 * interaction methods join the existing and new medicines into one array. They then hand three
 * delegates to Execution.ExecuteAndHandleErrors: the adapter call, a lambda that copies the result
 * into the response, and a validation step. The 2024 contraindication path deduplicates medicines
 * and queries the clinical-decision service once per medicine, recording unknown medicines and
 * per-medicine errors as messages; IzpolniKontraindikacijeOdgovor then sets the final status. The
 * XML methods deserialize their string arguments, call the typed method, serialize the response
 * and rethrow any failure as SplosnaIzjema.
 */
using log4net;
using Newtonsoft.Json;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External.Messages.ClinicalDecision;
using TALRITIX.eHealth.IK.Model.External.Messages.SLOADO;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Validation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// The fixed Guid and ClassInterfaceType.None make COM clients see this class under a stable
    /// CLSID and reach it only through the IInterakcije interface. No class interface is generated
    /// from its public members.
    /// </summary>
    [Guid("1A6F678B-701C-4D93-A66B-2FED10F59E5D")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Interakcije : Vmesniki.IInterakcije
    {
        #region Vars

        /// <summary>
        /// Each instance creates its own adapters in the constructor and never replaces them. Every
        /// typed method routes its service calls through one of these three.
        /// </summary>
        private readonly InteractionServiceAdapter interactionServiceAdapter;
        private readonly ClinicalDecisionServiceAdapter clinicalDecisionServiceAdapter;
        private readonly SloadoServiceAdapter sloadoServiceAdapter;
        /// <summary>
        /// One stopwatch is shared by every timed call on this instance. Each timed call resets and
        /// restarts it, so a logged duration belongs to the most recently started timed call.
        /// </summary>
        private readonly Stopwatch stopwatch;

        // 1. CLASS LOGGER
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Vars

        #region Instance constructor

        public Interakcije()
        {
            stopwatch = new Stopwatch();
            interactionServiceAdapter = new InteractionServiceAdapter();
            clinicalDecisionServiceAdapter = new ClinicalDecisionServiceAdapter();
            sloadoServiceAdapter = new SloadoServiceAdapter();
        }

        #endregion Instance constructor

        #region Methods

        #region Konfiguriraj

        /// <summary>
        /// Passes straight through to ConfigCommon. The XML variant only serializes the Odgovor it
        /// returns.
        /// </summary>
        public Odgovor KonfigurirajOkolje(string okolje)
        {
            return ConfigCommon.KonfigurirajOkolje(okolje);
        }

        public Odgovor Konfiguriraj(string konfiguracija)
        {
            return ConfigCommon.Konfiguriraj(konfiguracija);
        }

        #endregion Konfiguriraj

        #region Analiza

        /// <summary>
        /// Legacy entry point that takes bare national codes. It wraps each code in a Zdravilo that
        /// carries only NacionalnaSifra and passes no new-medicine list and no validation delegate.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaInterakcijZdravilInUcinkovin.")]
        public AnalizaInterakcijOdgovor AnalizaInterakcijZdravil(int stopnjaMonografije, string[] sifreZdravil)
        {
            Log.Info(new object[] { stopnjaMonografije, sifreZdravil });
            // The mapping lambda casts objResult to AnalizaInterakcij directly, so the adapter
            // must return exactly that type here.
            return Execution.ExecuteAndHandleErrors<AnalizaInterakcijOdgovor>(() => interactionServiceAdapter.AnalizaInterakcijZdravilInUcinkovin((StopnjaMonografije)stopnjaMonografije,
                    sifreZdravil.Select(s => new Zdravilo { NacionalnaSifra = s }).ToArray()),
                (objResult, odg) => odg.AnalizaInterakcij = (AnalizaInterakcij)objResult);
        }

        /// <summary>
        /// Same as the two-list overload with no new medicines, so only dosedanjaZdravila is
        /// analysed.
        /// </summary>
        public AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovin(int stopnjaMonografije, Zdravilo[] zdravila)
        {
            return AnalizaInterakcijZdravilInUcinkovin2(stopnjaMonografije, zdravila, null);
        }

        /// <summary>
        /// dosedanjaZdravila must not be null, because its Length is read before
        /// ExecuteAndHandleErrors runs. novaZdravila may be null.
        /// </summary>
        public AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovin2(int stopnjaMonografije, Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { stopnjaMonografije, dosedanjaZdravila, novaZdravila });

            // The first copy covers the case where novaZdravila is null. When new medicines are
            // present, it is replaced below by a larger array.
            var zdravila = new Zdravilo[dosedanjaZdravila.Length];
            Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);

            if (novaZdravila != null)
            {
                // Existing medicines come first and new ones follow. Example: 3 existing and 2 new
                // give a 5-element array with the new medicines at indices 3 and 4.
                zdravila = new Zdravilo[dosedanjaZdravila.Length + novaZdravila.Length];
                Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);
                Array.Copy(novaZdravila, 0, zdravila, dosedanjaZdravila.Length, novaZdravila.Length);
            }

            Log.Info(new object[] { zdravila });

            // The adapter gets both the merged list and novaZdravila separately, so it can tell
            // which medicines are new. Validation runs on the merged list with cbzOnly set to
            // false.
            return Execution.ExecuteAndHandleErrors<AnalizaInterakcijOdgovor>(() => interactionServiceAdapter.AnalizaInterakcijZdravilInUcinkovin((StopnjaMonografije)stopnjaMonografije, zdravila, novaZdravila),
                (objResult, odg) => { odg.AnalizaInterakcij = (AnalizaInterakcij)objResult; },
                () => Validate(zdravila, false));
        }

        #endregion Analiza

        #region PridobiDokumentZaId

        /// <summary>
        /// No validation delegate is passed. The mapping keeps the result only if it is a string;
        /// any other type leaves HtmlDokument null through the as cast.
        /// </summary>
        public PridobiDokumentZaIdOdgovor PridobiDokumentZaId(string dokumentId)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { dokumentId });

            return Execution.ExecuteAndHandleErrors<PridobiDokumentZaIdOdgovor>(() => interactionServiceAdapter.PridobiDokumentZaId(dokumentId),
                (objResult, odg) => { odg.HtmlDokument = objResult as string; });
        }

        #endregion PridobiDokumentZaId

        #region Interpretacija

        /// <summary>
        /// ocenaTveganja starts at StopnjaTveganja.A and is captured by both lambdas. The adapter's
        /// out argument overwrites it in the work lambda, and the mapping lambda reads the updated
        /// value.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaInterakcijZdravilInUcinkovin.")]
        public InterpretacijaInterakcijOdgovor InterpretacijaInterakcij(string[] sifreZdravil)
        {
            Log.Info(new object[] { sifreZdravil });
            var ocenaTveganja = StopnjaTveganja.A;

            // A null result leaves PdfDokument and OcenaTveganja unset. A non-byte[] result still
            // sets OcenaTveganja but gives a null PdfDokument.
            return Execution.ExecuteAndHandleErrors<InterpretacijaInterakcijOdgovor>(() => interactionServiceAdapter.InterpretacijaInterakcij(
                    sifreZdravil.Select(s => new Zdravilo { NacionalnaSifra = s }).ToArray(), out ocenaTveganja),
                (objResult, odg) => { if (objResult != null) { odg.PdfDokument = objResult as byte[]; odg.OcenaTveganja = (int)ocenaTveganja; } });
        }

        /// <summary>
        /// Delegates with a null new-medicine list, so only the given medicines are interpreted.
        /// </summary>
        public InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovin(Zdravilo[] zdravila)
        {
            return InterpretacijaInterakcijZdravilInUcinkovin2(zdravila, null);
        }

        /// <summary>
        /// Follows the same merge rule as AnalizaInterakcijZdravilInUcinkovin2: existing medicines
        /// first, then new ones, and dosedanjaZdravila must not be null.
        /// </summary>
        public InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovin2(Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { dosedanjaZdravila, novaZdravila });

            var zdravila = new Zdravilo[dosedanjaZdravila.Length];
            Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);

            if (novaZdravila != null)
            {
                zdravila = new Zdravilo[dosedanjaZdravila.Length + novaZdravila.Length];
                Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);
                Array.Copy(novaZdravila, 0, zdravila, dosedanjaZdravila.Length, novaZdravila.Length);
            }

            Log.Info(new object[] { zdravila });

            var ocenaTveganja = StopnjaTveganja.A;
            // The timing starts inside the work lambda and stops inside the mapping lambda, so the
            // logged duration covers the adapter call and whatever runs between the two delegates.
            return Execution.ExecuteAndHandleErrors<InterpretacijaInterakcijOdgovor>(() =>
                {
                    // Timing runs only when CasovnaDiagnostika is both specified and true. The
                    // same two-part check is repeated wherever the stopwatch is started or
                    // stopped.
                    if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                    {
                        stopwatch.Reset();
                        stopwatch.Start();
                    }

                    // ocenaTveganja is set through the out argument and read by the mapping lambda
                    // below.
                    return interactionServiceAdapter.InterpretacijaInterakcij(zdravila, novaZdravila, out ocenaTveganja);
                },
                (objResult, odg) => {
                    // The flag is read again here, not remembered from the start. If the
                    // configuration changes between the two delegates, the start or the stop may
                    // be skipped.
                    if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                    {
                        stopwatch.Stop();
                        Log.Info("DIAGNOSTIKA - trajanje pridobivanja podatkov in priprave interpretacije interakcij zdravil in učinkovin: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
                    }
                    if (objResult != null) { odg.PdfDokument = objResult as byte[]; odg.OcenaTveganja = (int)ocenaTveganja; }
                },
                () => Validate(zdravila, false));
        }

        #endregion Interpretacija

        #region Kontraindikacije

        /// <summary>
        /// Delegates to the two-list overload, which returns a fixed error response without calling
        /// any service.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024.")]
        public AnalizaKontraindikacijOdgovor AnalizaKontraindikacijZdravil(Zdravilo[] zdravila, Model.Interakcije.KontraindikacijeFilter filter)
        {
            return AnalizaKontraindikacijZdravil2(zdravila, null, filter);
        }

        /// <summary>
        /// The filter and both medicine lists are ignored. The response always has status Napaka
        /// and one Napaka message saying the function is currently not enabled.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024.")]
        public AnalizaKontraindikacijOdgovor AnalizaKontraindikacijZdravil2(Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila, Model.Interakcije.KontraindikacijeFilter filter)
        {
            Log.Info("Entering method...");
            var odg = new AnalizaKontraindikacijOdgovor
            {
                Status = S11StatusOperacije.Napaka,
                SeznamSporocil = new[]
                {
                    new Sporocilo
                    {
                        Status = S11StatusOperacije.Napaka,
                        Opis = "Funkcionalnost analize/interpretacije kontraindikacij med zdravili trenutno ni omogočena."
                    }
                }
            };

            return odg;
        }

        /// <summary>
        /// The current contraindication analysis. The work delegate returns a tuple from
        /// IzvediAnalizoKontraindikacij, and the mapping lambda turns it into status, messages and
        /// the Kontraindikacije field.
        /// </summary>
        public AnalizaKontraindikacij2024Odgovor AnalizaKontraindikacijZdravil2024(Zdravilo[] zdravila, Kontraindikacije2024Filter filter)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { zdravila, filter });

            // Validation checks the medicines with cbzOnly set to true and then the 2024 filter.
            // Filter rules are: a sex must be set, a birth date must be given, and a male patient
            // cannot ask for pregnancy or lactation.
            return Execution.ExecuteAndHandleErrors<AnalizaKontraindikacij2024Odgovor>(() =>
            {
                return IzvediAnalizoKontraindikacij(zdravila, filter);
            },
            (objResult, odg) =>
            {
                // objResult holds the boxed value tuple from IzvediAnalizoKontraindikacij. This
                // cast must match its exact element types, or it fails at run time.
                var (kontraindications, sporocila) = ((Kontraindikacije2024 kontraindikacije, List<Sporocilo> sporocila))objResult;
                // The assign delegate stores the raw result, which may be null, straight into
                // Kontraindikacije.
                IzpolniKontraindikacijeOdgovor(kontraindications, sporocila, odg, (o,r) => o.Kontraindikacije = r);
            },
            () => { Validate(zdravila, true); Validate(filter); });
        }

        /// <summary>
        /// Passes the same array as both the existing and the new list. The two-list overload then
        /// uses the new list, which here is the same array.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024.")]
        public InterpretacijaKontraindikacijOdgovor InterpretacijaKontraindikacijZdravil(Zdravilo[] zdravila, Model.Interakcije.KontraindikacijeFilter filter)
        {
            return InterpretacijaKontraindikacijZdravil2(zdravila, zdravila, filter);
        }

        /// <summary>
        /// Converts the legacy filter to a Kontraindikacije2024Filter and forwards to the 2024
        /// interpretation. Only Status, SeznamSporocil and PdfDokument are copied back into the
        /// legacy response type.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024.")]
        public InterpretacijaKontraindikacijOdgovor InterpretacijaKontraindikacijZdravil2(Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila, Model.Interakcije.KontraindikacijeFilter filter)
        {
            Log.Info("Entering method...");
            
            // Age is included only when DatumRojstvaSpecified is set, and sex only when Spol is
            // not S08Spol.Null. The 2024 validation still requires both a sex and a birth date, so
            // a legacy filter without them fails there.
            var new2024Filter = new Kontraindikacije2024Filter
            {
                Nosecnost = filter.Nosecnost,
                NosecnostStopnja = MapOldToNew(filter.NosecnostStopnja),
                Dojenje = filter.Dojenje,
                DojenjeStopnja = MapOldToNew(filter.DojenjeStopnja),
                VkljuciStarost = filter.DatumRojstvaSpecified,
                DatumRojstva = filter.DatumRojstva,
                StarostStopnja = MapOldToNew(filter.StarostStopnja),
                VkljuciSpol = filter.Spol != S08Spol.Null,
                Spol = filter.Spol,
                SpolStopnja = MapOldToNew(filter.SpolStopnja)
            };

            // When novaZdravila is non-null, only the new medicines are checked; otherwise the
            // existing ones are used. The two lists are never merged on this path.
            var result = InterpretacijaKontraindikacijZdravil2024(novaZdravila ?? dosedanjaZdravila, new2024Filter);
            return new InterpretacijaKontraindikacijOdgovor
            {
                Status = result.Status,
                SeznamSporocil = result.SeznamSporocil,
                PdfDokument = result.PdfDokument
            };
        }

        /// <summary>
        /// Runs the same per-medicine analysis as AnalizaKontraindikacijZdravil2024, but renders
        /// the result as a document instead of returning the data.
        /// </summary>
        public InterpretacijaKontraindikacij2024Odgovor InterpretacijaKontraindikacijZdravil2024(Zdravilo[] zdravila, Kontraindikacije2024Filter filter)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { zdravila, filter });

            return Execution.ExecuteAndHandleErrors<InterpretacijaKontraindikacij2024Odgovor>(() =>
            {
                return IzvediAnalizoKontraindikacij(zdravila, filter);
            },
            (objResult, odg) =>
            {
                // This value-tuple cast has to stay in step with the return type of
                // IzvediAnalizoKontraindikacij, just like the cast in the analysis method.
                var (kontraindications, sporocila) = ((Kontraindikacije2024 kontraindikacije, List<Sporocilo> sporocila))objResult;
                
                IzpolniKontraindikacijeOdgovor(kontraindications, sporocila, odg,
                    (o,r) =>
                    {
                        // The document is built only for a non-null result and from the same
                        // filter the caller passed. A null return from the helper becomes a null
                        // PdfDokument through the ?. operator.
                        o.PdfDokument = r is not null ? (ClinicalDecisionHelper.InterpretacijaKontraindikacij2024(r, filter))?.ToArray() : null;
                    });
            },
            () => { Validate(zdravila, true); Validate(filter); });
        }

        #endregion

        #region MapOldToNew

        /// <summary>
        /// Maps each legacy severity to one 2024 level. Informativno and any value outside the five
        /// listed ones both map to NiPodatka. Example: StopnjaKontraindikacije.Odsvetovano becomes
        /// VisokoTveganje.
        /// </summary>
        public static Kontraindikacije2024KontraindikacijaStopnja MapOldToNew(StopnjaKontraindikacije oldValue) => oldValue switch
        {
            StopnjaKontraindikacije.Informativno => Kontraindikacije2024KontraindikacijaStopnja.NiPodatka,
            StopnjaKontraindikacije.Previdno => Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno,
            StopnjaKontraindikacije.SkrajnoPrevidno => Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje,
            StopnjaKontraindikacije.Odsvetovano => Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje,
            StopnjaKontraindikacije.Kontraindikacija => Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano,
            _ => Kontraindikacije2024KontraindikacijaStopnja.NiPodatka,
        };

        #endregion

        #region Common

        /// <summary>
        /// Queries the clinical-decision service once for each distinct medicine, then returns the
        /// mapped contraindications, the unknown medicines and the collected messages. All three
        /// lists stay null until their first entry. One medicine's failure is turned into a
        /// message, so the loop goes on with the others.
        /// </summary>
        private (Kontraindikacije2024 kontraindikacije, List<Sporocilo> sporocila) IzvediAnalizoKontraindikacij(Zdravilo[] zdravila, Kontraindikacije2024Filter filter)
        {
            // Null entries are dropped. Medicines with the same non-blank national code keep only
            // the first occurrence. Each medicine with a blank code gets a new Guid as its key, so
            // none of them are merged. Example: codes A, A, blank and blank give 3 medicines.
            var distinctZdravila = zdravila.Where(z => z is not null).GroupBy(z =>
            {
                if (!string.IsNullOrWhiteSpace(z.NacionalnaSifra)) return z.NacionalnaSifra;
                // Without the fresh Guid, all blank-code medicines would share one key and all but
                // the first would be dropped.
                return Guid.NewGuid().ToString(); // prevent anonymous grouping
            }).Select(g => g.First()).ToArray();
            

            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                stopwatch.Reset();
                stopwatch.Start();
            }

            // These lists are created lazily with ??= on first use, so null means no entries. The
            // Kontraindikacije2024 result and the messages keep that null.
            List<Kontraindikacije2024Zdravilo> kontraindikacijeZdravila = null;
            List<Zdravilo> neznanaZdravila = null;
            List<Sporocilo> sporocila = null;
            foreach (var zdravilo in distinctZdravila)
            {
                // Nulls were already filtered out above, so this check only guards the loop if the
                // query changes.
                if (zdravilo is null) continue; // skip missing medicaments

                var sifraZdravila = zdravilo.NacionalnaSifra;
                // Uses the trimmed full name when it is not blank, otherwise the trimmed short
                // name, and falls back to an empty string. The name appears only in messages and
                // as a fallback ZdraviloNaziv.
                var nazivZdravila = (!string.IsNullOrWhiteSpace(zdravilo.PoimenovanjeZdravila) ? zdravilo.PoimenovanjeZdravila?.Trim() : zdravilo.KratkoPoimenovanjeZdravila?.Trim()) ?? string.Empty;

                string clinicalDecisionResponse;
                FullPlagMonographResponse plagResponse = null;
                try
                {
                    // Sends the medicine code together with the patient's pregnancy, lactation,
                    // birth date and sex. Sex is sent as the lowercase SincpValue attribute value
                    // of the S08Spol member, read through GetGenericEnumAttrValue.
                    clinicalDecisionResponse = clinicalDecisionServiceAdapter.FullPlagMonograph(
                        locId: sifraZdravila,
                        pregnancy: filter.Nosecnost,
                        lactation: filter.Dojenje,
                        birthDate: filter.DatumRojstva,
                        gender: filter.Spol.GetGenericEnumAttrValue<SincpValue>(string.Empty)?
                        .ToLowerInvariant());

                    // The inner try handles only parse failures of type ClinicalDecisionIzjema.
                    // Any other exception here, or from the call above, goes to the outer catch
                    // and becomes a CD_ERROR message.
                    try
                    {
                        plagResponse = ClinicalDecisionHelper.ParseClinicalDecisionServiceResponseFullPlagMonograph(clinicalDecisionResponse);
                    }
                    catch (ClinicalDecisionIzjema ex)
                    {
                        // A Detail containing "Neznano zdravilo" in any letter case marks the
                        // medicine as unknown rather than failed. A null Detail makes the lifted
                        // comparison false, so the exception is rethrown.
                        if (ex.Detail?.IndexOf("Neznano zdravilo", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            (neznanaZdravila ??= []).Add(zdravilo);
                            (sporocila ??= []).Add(new Sporocilo
                            {
                                Id = sifraZdravila,
                                Sifra = "CD_UNKNOWN",
                                Opis = $"Neznano zdravilo: {sifraZdravila} - {nazivZdravila}",
                                Status = S11StatusOperacije.Opozorilo,
                                SeznamPodrobnostiNapake = [ex.Message]
                            });
                            // An unknown medicine adds a CD_UNKNOWN warning and no
                            // contraindication entry, then moves on to the next medicine.
                            continue;
                        }
                        // A bare throw keeps the original stack trace. The outer catch turns the
                        // rethrown exception into a CD_ERROR message for this medicine.
                        throw;
                    }
                
                    // Any failure while mapping the parsed response also lands in the outer catch,
                    // so this medicine is reported as CD_ERROR.
                    var kontraindikacije = ClinicalDecisionHelper.MapPlagResponse(plagResponse.PLAGResponse);
                    // The ID and name from the service response take precedence. The request code
                    // and the local name fill them only when the response leaves them blank.
                    if (string.IsNullOrWhiteSpace(kontraindikacije.ZdraviloId)) kontraindikacije.ZdraviloId = sifraZdravila;
                    if (string.IsNullOrWhiteSpace(kontraindikacije.ZdraviloNaziv)) kontraindikacije.ZdraviloNaziv = nazivZdravila;

                    (kontraindikacijeZdravila ??= []).Add(kontraindikacije);
                }
                catch (Exception ex)
                {
                    // error for single medicament
                    Log.Warn($"Napaka pri obdelavi zdravila '{(sifraZdravila + " - " + nazivZdravila)}': {ex.Message}", ex);
                    (sporocila ??= []).Add(new Sporocilo()
                    {
                        Id = sifraZdravila,
                        Sifra = "CD_ERROR",
                        Opis = $"Napaka pri obdelavi zdravila '{(sifraZdravila + " - " + nazivZdravila)}'",
                        Status = S11StatusOperacije.Napaka,
                        SeznamPodrobnostiNapake = [ex.ToString()]
                    });
                }
            }

            // Fires only when every distinct medicine was unknown. Example: 3 distinct medicines
            // with 3 unknowns gets a Napaka message at index 0. An empty input never fires it,
            // because the length must be greater than 0.
            if (distinctZdravila.Length > 0 && distinctZdravila.Length == (neznanaZdravila?.Count ?? 0))
            {
                // all medicaments were unknown
                (sporocila ??= []).Insert(0, new Sporocilo
                {
                    Id = null,
                    Sifra = "CD_ERROR",
                    Opis = $"Ni podatkov o kontraindikacijah. Vsa vhodna zdravila so označena kot neznana.",
                    Status = S11StatusOperacije.Napaka
                });
            }

            // Both arrays stay null when nothing was collected. IzpolniKontraindikacijeOdgovor
            // treats null and empty arrays the same way.
            var rezultat = new Kontraindikacije2024
            {
                KontraindikacijeZdravilo = kontraindikacijeZdravila?.ToArray(),
                NeznanaZdravila = neznanaZdravila?.ToArray()
            };

            // The stop is tied to the configuration flag, just as the start was. Timing covers
            // deduplication aside and spans the whole per-medicine loop.
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                stopwatch.Stop();
                Log.Info("DIAGNOSTIKA - trajanje interpretacije kontraindikacij: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
            }

            return (rezultat, sporocila);
        }

        /// <summary>
        /// Sets status and messages on the response from the collected result. It calls
        /// assignResultData once in each case, with the result when there are any contraindications
        /// or unknown medicines, otherwise with null.
        /// </summary>
        private static void IzpolniKontraindikacijeOdgovor<T>(Kontraindikacije2024 rezultat, List<Sporocilo> sporocila, T odg, Action<T, Kontraindikacije2024> assignResultData) where T : class, IOdgovor
        {
            // True only when at least one medicine returned contraindication data. A null result
            // or an empty array gives false through the lifted comparison.
            var foundKontraindikacijeZdravil = rezultat?.KontraindikacijeZdravilo?.Length > 0;
            // Unknown medicines count as something found, so a result holding only unknowns still
            // goes through the branch below and is assigned to the response.
            var foundKontraindikacije = foundKontraindikacijeZdravil || rezultat?.NeznanaZdravila?.Length > 0;
            var hasMessages = sporocila is not null && sporocila.Any();

            if (foundKontraindikacije)
            {
                // The checks below run in a fixed order. First comes no contraindication data
                // together with any Napaka message, which gives Napaka. Next comes any warning,
                // which gives Opozorilo even if errors are also present. Then no messages gives
                // OK, and any remaining messages give Napaka.
                assignResultData(odg, rezultat);

                // if no contraindications were found and has errors, we have partial or full failure
                if (!foundKontraindikacijeZdravil && hasMessages && sporocila.Any(s => s.Status == S11StatusOperacije.Napaka))
                {
                    // Example: every medicine was unknown, so the inserted all-unknown message
                    // forces Napaka, while NeznanaZdravila is still returned.
                    odg.Status = S11StatusOperacije.Napaka;
                    odg.SeznamSporocil = sporocila?.ToArray();
                    return;
                }

                // if found and has warnings, produce results but show warnings
                if (hasMessages)
                {
                    // produce warning status
                    if (sporocila.Any(s => s.Status == S11StatusOperacije.Opozorilo))
                    {
                        // Example: two medicines mapped and one unknown give a single CD_UNKNOWN
                        // warning, so the results are returned with Opozorilo.
                        odg.Status = S11StatusOperacije.Opozorilo;
                        odg.SeznamSporocil = sporocila?.ToArray();
                        return;
                    }
                }

                // The OK status needs no messages at all. SeznamSporocil is cleared explicitly.
                if (!hasMessages)
                {
                    odg.Status = S11StatusOperacije.OK;
                    odg.SeznamSporocil = null;
                    return;
                }

                // Reached when contraindications were found but the only messages are errors, such
                // as a CD_ERROR for one medicine. The partial results stay assigned, but the
                // status is Napaka.
                odg.Status = S11StatusOperacije.Napaka;
                odg.SeznamSporocil = sporocila?.ToArray();
                return;
            }

            // produce error
            assignResultData(odg, default);
            // Nothing was found, which happens when the input is empty or every medicine hit
            // CD_ERROR. The response data is set to null and the status to Napaka.
            odg.Status = S11StatusOperacije.Napaka;
            // A generic CD_NODATA message is added only when no messages were collected; otherwise
            // the collected per-medicine errors are returned.
            List<Sporocilo> errorSporocila = (!hasMessages)
                ? [new Sporocilo
                {
                    Id = null,
                    Sifra = "CD_NODATA",
                    Opis = $"Ni podatkov o kontraindikacijah.",
                    Status = S11StatusOperacije.Napaka
                }]
                : sporocila;
            odg.SeznamSporocil = errorSporocila.ToArray();
        }

        #endregion

        #region XML

        /// <summary>
        /// Serializes the legacy analysis response. Any exception is logged by message only and
        /// rethrown as a new SplosnaIzjema with the same text.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaInterakcijZdravilInUcinkovinXML.")]
        public string AnalizaInterakcijZdravilXML(int stopnjaMonografije, string[] sifreZdravil)
        {
            try
            {
                var odg = AnalizaInterakcijZdravil(stopnjaMonografije, sifreZdravil);
                if (odg != null) return SerializationHelper.Serialize(odg);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }

            // Reached only when the typed method returned null.
            return null;
        }

        public string AnalizaInterakcijZdravilInUcinkovinXML(int stopnjaMonografije, string[] zdravila)
        {
            return AnalizaInterakcijZdravilInUcinkovin2XML(stopnjaMonografije, zdravila, null);
        }

        /// <summary>
        /// Each string in both arrays is deserialized into one Zdravilo. The typed method then
        /// merges the two arrays and validates the result.
        /// </summary>
        public string AnalizaInterakcijZdravilInUcinkovin2XML(int stopnjaMonografije, string[] dosedanjaZdravila, string[] novaZdravila)
        {
            try
            {
                // A null or empty list throws SplosnaIzjema, which is caught below and rethrown as
                // a new SplosnaIzjema with the same message.
                if (dosedanjaZdravila == null || dosedanjaZdravila.Length == 0) throw new SplosnaIzjema("Seznam zdravil za preverjanje interakcij ni podan.");
                var zdravila = dosedanjaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                Zdravilo[] novaZr = null;
                // A null novaZdravila stays null, so the typed method analyses only the existing
                // medicines.
                if (novaZdravila != null) novaZr = novaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                var odg = AnalizaInterakcijZdravilInUcinkovin2(stopnjaMonografije, zdravila, novaZr);
                if (odg != null) return SerializationHelper.Serialize(odg);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// A null typed response gives null. Any exception is rethrown as SplosnaIzjema carrying
        /// only the original message.
        /// </summary>
        public string PridobiDokumentZaIdXML(string dokumentId)
        {
            try
            {
                var odg = PridobiDokumentZaId(dokumentId);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Wraps the legacy interpretation. The serialized response carries the PDF bytes and the
        /// risk grade set by the typed method.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaInterakcijZdravilInUcinkovinXML.")]
        public string InterpretacijaInterakcijXML(string[] sifreZdravil)
        {
            try
            {
                var odg = InterpretacijaInterakcij(sifreZdravil);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Delegates with no new medicines. The empty-list check in the two-list overload still
        /// applies.
        /// </summary>
        public string InterpretacijaInterakcijZdravilInUcinkovinXML(string[] zdravila)
        {
            return InterpretacijaInterakcijZdravilInUcinkovin2XML(zdravila, null);
        }

        /// <summary>
        /// Uses the same deserialize, call and serialize flow as the interaction analysis XML
        /// method, and the same rule for null or empty lists.
        /// </summary>
        public string InterpretacijaInterakcijZdravilInUcinkovin2XML(string[] dosedanjaZdravila, string[] novaZdravila)
        {
            try
            {
                if (dosedanjaZdravila == null || dosedanjaZdravila.Length == 0) throw new SplosnaIzjema("Seznam zdravil za preverjanje interakcij ni podan.");
                var zdravila = dosedanjaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                Zdravilo[] novaZr = null;
                if (novaZdravila != null) novaZr = novaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                var odg = InterpretacijaInterakcijZdravilInUcinkovin2(zdravila, novaZr);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Ends in the disabled legacy analysis, so the serialized response always reports Napaka.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024XML.")]
        public string AnalizaKontraindikacijZdravilXML(string[] zdravila, string filter)
        {
            return AnalizaKontraindikacijZdravil2XML(zdravila, null, filter);
        }

        /// <summary>
        /// The filter and medicine strings are still deserialized, and the empty-list check still
        /// applies, before the disabled legacy method is called. A malformed argument is therefore
        /// reported as an exception rather than the fixed Napaka response.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024XML.")]
        public string AnalizaKontraindikacijZdravil2XML(string[] dosedanjaZdravila, string[] novaZdravila, string filter)
        {
            Log.Info(filter);
            
            try
            {
                if (dosedanjaZdravila == null || dosedanjaZdravila.Length == 0) throw new SplosnaIzjema("Seznam zdravil za preverjanje kontraindikacij ni podan.");
                // The filter is deserialized before the medicines, so a bad filter fails first.
                var fil = SerializationHelper.Deserialize<Model.Interakcije.KontraindikacijeFilter>(filter);
                var zdravila = dosedanjaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                Zdravilo[] novaZr = null;
                if (novaZdravila != null) novaZr = novaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                var odg = AnalizaKontraindikacijZdravil2(zdravila, novaZr, fil);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// This method does not check the medicine array for null. A null array throws from Select
        /// and is rethrown as SplosnaIzjema, while an empty array reaches validation.
        /// </summary>
        public string AnalizaKontraindikacijZdravil2024XML(string[] zdravila, string filter)
        {
            Log.Info("Entering method...");

            try
            {
                // The filter string is deserialized into the 2024 type. Its rules on sex, birth
                // date and pregnancy are checked later, inside the typed method.
                var fil = SerializationHelper.Deserialize<Kontraindikacije2024Filter>(filter);
                var zdr = zdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
               
                var odg = AnalizaKontraindikacijZdravil2024(zdr, fil);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Passes null for the new list, so the two-list overload uses the given array.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024XML.")]
        public string InterpretacijaKontraindikacijZdravilXML(string[] zdravila, string filter)
        {
            return InterpretacijaKontraindikacijZdravil2XML(zdravila, null, filter);
        }

        /// <summary>
        /// Deserializes the legacy filter and medicines and calls the legacy interpretation, which
        /// converts the filter for the 2024 path.
        /// </summary>
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024XML.")]
        public string InterpretacijaKontraindikacijZdravil2XML(string[] dosedanjaZdravila, string[] novaZdravila, string filter)
        {
            Log.Info(filter);

            try
            {
                if (dosedanjaZdravila == null || dosedanjaZdravila.Length == 0) throw new SplosnaIzjema("Seznam zdravil za preverjanje kontraindikacij ni podan.");
                var fil = SerializationHelper.Deserialize<Model.Interakcije.KontraindikacijeFilter>(filter);
                var zdravila = dosedanjaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                Zdravilo[] novaZr = null;
                if (novaZdravila != null) novaZr = novaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                var odg = InterpretacijaKontraindikacijZdravil2(zdravila, novaZr, fil);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the 2024 analysis XML method. The serialized response carries the PDF bytes
        /// instead of the contraindication data.
        /// </summary>
        public string InterpretacijaKontraindikacijZdravil2024XML(string[] zdravila, string filter)
        {
            Log.Info("Entering method...");

            try
            {
                var fil = SerializationHelper.Deserialize<Kontraindikacije2024Filter>(filter);
                var zdr = zdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();

                var odg = InterpretacijaKontraindikacijZdravil2024(zdr, fil);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Serializes whatever Odgovor ConfigCommon returns and rewraps any exception as
        /// SplosnaIzjema.
        /// </summary>
        public string KonfigurirajOkoljeXML(string okolje)
        {
            try
            {
                return SerializationHelper.Serialize(KonfigurirajOkolje(okolje));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string KonfigurirajXML(string konfiguracija)
        {
            try
            {
                return SerializationHelper.Serialize(Konfiguriraj(konfiguracija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        #endregion XML

        #region Validation

        /// <summary>
        /// Always checks the array for null or empty, by delegating with checkNullOrEmpty set to
        /// true.
        /// </summary>
        private void Validate(Zdravilo[] zdravila, bool cbzOnly)
        {
            Validate(zdravila, cbzOnly, true);
        }

        /// <summary>
        /// All medicine-list validation rules live in InteractionValidator. These overloads only
        /// pick the flags.
        /// </summary>
        private void Validate(Zdravilo[] zdravila, bool cbzOnly, bool checkNullOrEmpty)
        {
            InteractionValidator.Validate(zdravila, cbzOnly, checkNullOrEmpty);
        }

        /// <summary>
        /// Rules for the legacy filter: it must be present, and a male patient may not ask for
        /// lactation or pregnancy. Sex and birth date are optional.
        /// </summary>
        private void Validate(Model.Interakcije.KontraindikacijeFilter filter)
        {
            if (filter == null) throw new SplosnaIzjema("Za poizvedovanje po kontraindikacijah je potrebno podati iskalne parametre (filter).");

            if (filter.Spol == S08Spol.Moski)
            {
                if (filter.Dojenje) throw new SplosnaIzjema("Poizvedovanje po kontraindikacijah dojenja ni mogoče za moškega pacienta.");
                if (filter.Nosecnost) throw new SplosnaIzjema("Poizvedovanje po kontraindikacijah nosečnosti ni mogoče za moškega pacienta.");
            }
        }

        /// <summary>
        /// Rules for the 2024 filter, checked in this order, with the first failure thrown as
        /// SplosnaIzjema.
        /// </summary>
        private void Validate(Kontraindikacije2024Filter filter)
        {
            if (filter == null) throw new SplosnaIzjema("Za poizvedovanje po kontraindikacijah je potrebno podati iskalne parametre (filter).");
            // S08Spol.Null means no sex was given, and this is rejected here.
            if (filter.Spol == S08Spol.Null) throw new SplosnaIzjema("Za poizvedovanje po kontraindikacijah je potrebno določiti spol pacienta.");
            // Both a non-default date and the DatumRojstvaSpecified flag are required. A date set
            // without the flag is rejected too.
            if (filter.DatumRojstva == default || !filter.DatumRojstvaSpecified) throw new SplosnaIzjema("Za poizvedovanje po kontraindikacijah je potrebno podati datum rojstva pacienta.");

            // Lactation is checked before pregnancy. Example: a male with both flags set gets the
            // lactation message.
            if (filter.Spol == S08Spol.Moski)
            {
                if (filter.Dojenje) throw new SplosnaIzjema("Poizvedovanje po kontraindikacijah dojenja ni mogoče za moškega pacienta.");
                if (filter.Nosecnost) throw new SplosnaIzjema("Poizvedovanje po kontraindikacijah nosečnosti ni mogoče za moškega pacienta.");
            }
        }

        #endregion

        #region WADA

        /// <summary>
        /// Makes no service call. It logs the codes and returns a fixed Napaka response saying WADA
        /// analysis is not enabled.
        /// </summary>
        public AnalizaWADAOdgovor AnalizaWADA(string[] sifreZdravil)
        {
            Log.Info(new object[] { sifreZdravil });
            var odg = new AnalizaWADAOdgovor
            {
                Status = S11StatusOperacije.Napaka,
                SeznamSporocil = new[]
                {
                    new Sporocilo
                    {
                        Status = S11StatusOperacije.Napaka,
                        Opis = "Funkcionalnost WADA analize/interpretacije trenutno ni omogočena."
                    }
                }
            };

            return odg;
        }

        /// <summary>
        /// Same fixed Napaka response as AnalizaWADA, in the interpretation response type.
        /// </summary>
        public InterpretacijaWADAOdgovor InterpretacijaWADA(string[] sifreZdravil)
        {
            Log.Info(new object[] { sifreZdravil });
            var odg = new InterpretacijaWADAOdgovor
            {
                Status = S11StatusOperacije.Napaka,
                SeznamSporocil = new[]
                {
                    new Sporocilo
                    {
                        Status = S11StatusOperacije.Napaka,
                        Opis = "Funkcionalnost WADA analize/interpretacije trenutno ni omogočena."
                    }
                }
            };

            return odg;
        }

        /// <summary>
        /// The typed method always returns a response, so this serializes the fixed error.
        /// </summary>
        public string AnalizaWADAXML(string[] sifreZdravil)
        {
            try
            {
                var odg = AnalizaWADA(sifreZdravil);
                if (odg != null) return SerializationHelper.Serialize(odg);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }

            return null;
        }

        public string InterpretacijaWADAXML(string[] sifreZdravil)
        {
            try
            {
                var odg = InterpretacijaWADA(sifreZdravil);
                if (odg != null) return SerializationHelper.Serialize(odg);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }

            return null;
        }

        #endregion WADA

        #region SLOADO

        /// <summary>
        /// Sends the codes to the SLOADO service as one multi-check request. The mapping lambda
        /// parses the returned string into the analysis model, with no validation delegate passed.
        /// </summary>
        public AnalizaSLOADOOdgovor AnalizaSLOADO(string[] sifreZdravil)
        {
            Log.Info(new object[] { sifreZdravil });

            return Execution.ExecuteAndHandleErrors<AnalizaSLOADOOdgovor>(() => { return ExecuteSloadoServiceDrugMultiCheckRequest(sifreZdravil); },
                      (objResult, odg) =>
                      {
                          // The service reply is parsed first as the multi-check response and then
                          // into the AnalizaSLOADO model.
                          var response = SloadoHelper.ParseSloadoServiceResponseDrugMultiCheck((string)objResult);
                          odg.AnalizaSLOADO = SloadoHelper.ParseSLOADOResponse(response);
                      }
                );
        }

        /// <summary>
        /// Shares the request helper with AnalizaSLOADO. It interprets the parsed analysis and
        /// stores the bytes of the returned value as PdfDokument, or null if the interpretation
        /// returns null.
        /// </summary>
        public InterpretacijaSLOADOOdgovor InterpretacijaSLOADO(string[] sifreZdravil)
        {
            Log.Info(new object[] { sifreZdravil });

            return Execution.ExecuteAndHandleErrors<InterpretacijaSLOADOOdgovor>(() => { return ExecuteSloadoServiceDrugMultiCheckRequest(sifreZdravil); },
                  (objResult, odg) =>
                  {
                      var response = SloadoHelper.ParseSloadoServiceResponseDrugMultiCheck((string)objResult);
                      var ms = SloadoHelper.InterpretSLOADOAnalisis(SloadoHelper.ParseSLOADOResponse(response));
                      odg.PdfDokument = ms?.ToArray();
                  }
            );
        }

        /// <summary>
        /// Turns the codes into the SLOADO check list, serializes it to JSON with Json.NET and
        /// posts it. When the helper returns null, no request is sent and null is returned.
        /// </summary>
        private string ExecuteSloadoServiceDrugMultiCheckRequest(string[] sifreZdravil)
        {
            var sSifreZdravil = SloadoHelper.SifreZdravilToSloadoRequestDrugCheckList(sifreZdravil);
            if (sSifreZdravil != null) return sloadoServiceAdapter.DrugMultiCheck(JsonConvert.SerializeObject(sSifreZdravil));
            return null;
        }

        /// <summary>
        /// Unlike the other XML wrappers, this one logs the whole exception rather than just its
        /// message. The rethrown SplosnaIzjema still carries only the message.
        /// </summary>
        public string AnalizaSLOADOXML(string[] sifreZdravil)
        {
            try
            {
                var odg = AnalizaSLOADO(sifreZdravil);
                if (odg != null) return SerializationHelper.Serialize(odg);
            }
            catch (Exception ex)
            {
                Log.Error("Analiza SLOADO Error", ex);
                throw new SplosnaIzjema(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Serializes the SLOADO interpretation response, and uses the same exception logging as
        /// AnalizaSLOADOXML.
        /// </summary>
        public string InterpretacijaSLOADOXML(string[] sifreZdravil)
        {
            try
            {
                var odg = InterpretacijaSLOADO(sifreZdravil);
                if (odg != null) return SerializationHelper.Serialize(odg);
            }
            catch (Exception ex)
            {
                Log.Error("Interpretacija SLOADO Error", ex);
                throw new SplosnaIzjema(ex.Message);
            }

            return null;
        }

        #endregion

        #region Analiza filtrirano

        /// <summary>
        /// Filtered analysis of the given medicines only, passing null as the new-medicine list.
        /// </summary>
        public AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovinFiltered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop,
            Zdravilo[] zdravila)
        {
            return AnalizaInterakcijZdravilInUcinkovin2Filtered(tipInterakcije, stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, null);
        }

        /// <summary>
        /// Uses the same merge and validation as the unfiltered two-list method. The filter
        /// integers are not logged, and only stopnjaMonografije is cast to an enum; the others go
        /// to the adapter unchanged.
        /// </summary>
        public AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovin2Filtered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop,
            Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { stopnjaMonografije, dosedanjaZdravila, novaZdravila });

            var zdravila = new Zdravilo[dosedanjaZdravila.Length];
            Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);

            if (novaZdravila != null)
            {
                zdravila = new Zdravilo[dosedanjaZdravila.Length + novaZdravila.Length];
                Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);
                Array.Copy(novaZdravila, 0, zdravila, dosedanjaZdravila.Length, novaZdravila.Length);
            }

            Log.Info(new object[] { zdravila });

            return Execution.ExecuteAndHandleErrors<AnalizaInterakcijOdgovor>(() => interactionServiceAdapter.AnalizaInterakcijZdravilInUcinkovinFiltered(tipInterakcije, (StopnjaMonografije)stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, novaZdravila),
                (objResult, odg) => { odg.AnalizaInterakcij = (AnalizaInterakcij)objResult; },
                () => Validate(zdravila, false));
        }

        /// <summary>
        /// Filtered interpretation of the given medicines only.
        /// </summary>
        public InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovinFiltered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop,
            Zdravilo[] zdravila)
        {
            return InterpretacijaInterakcijZdravilInUcinkovin2Filtered(tipInterakcije, stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, null);
        }

        /// <summary>
        /// Follows the merge rule and the captured risk grade from the unfiltered interpretation,
        /// but without the timing diagnostics.
        /// </summary>
        public InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovin2Filtered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop,
            Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { dosedanjaZdravila, novaZdravila });

            var zdravila = new Zdravilo[dosedanjaZdravila.Length];
            Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);

            if (novaZdravila != null)
            {
                zdravila = new Zdravilo[dosedanjaZdravila.Length + novaZdravila.Length];
                Array.Copy(dosedanjaZdravila, zdravila, dosedanjaZdravila.Length);
                Array.Copy(novaZdravila, 0, zdravila, dosedanjaZdravila.Length, novaZdravila.Length);
            }

            Log.Info(new object[] { zdravila });

            var ocenaTveganja = StopnjaTveganja.A;
            // ocenaTveganja is set by the adapter's out argument and copied into the response only
            // when a result came back.
            return Execution.ExecuteAndHandleErrors<InterpretacijaInterakcijOdgovor>(() => interactionServiceAdapter.InterpretacijaInterakcijFiltered(tipInterakcije, (StopnjaMonografije)stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, novaZdravila, out ocenaTveganja),
                (objResult, odg) => { if (objResult != null) { odg.PdfDokument = objResult as byte[]; odg.OcenaTveganja = (int)ocenaTveganja; } },
                () => Validate(zdravila, false));
        }

        /// <summary>
        /// Forwards with a null new-medicine list to the two-list filtered XML method.
        /// </summary>
        public string AnalizaInterakcijZdravilInUcinkovinFilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] zdravila)
        {
            return AnalizaInterakcijZdravilInUcinkovin2FilteredXML(tipInterakcije, stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, null);
        }

        /// <summary>
        /// Deserializes both string arrays into Zdravilo and calls the typed filtered analysis. A
        /// null or empty existing list is rejected with SplosnaIzjema.
        /// </summary>
        public string AnalizaInterakcijZdravilInUcinkovin2FilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] dosedanjaZdravila, string[] novaZdravila)
        {
            try
            {
                if (dosedanjaZdravila == null || dosedanjaZdravila.Length == 0) throw new SplosnaIzjema("Seznam zdravil za preverjanje interakcij ni podan.");
                var zdravila = dosedanjaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                Zdravilo[] novaZr = null;
                if (novaZdravila != null) novaZr = novaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                var odg = AnalizaInterakcijZdravilInUcinkovin2Filtered(tipInterakcije, stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, novaZr);
                if (odg != null) return SerializationHelper.Serialize(odg);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Forwards with a null new-medicine list to the two-list filtered interpretation XML
        /// method.
        /// </summary>
        public string InterpretacijaInterakcijZdravilInUcinkovinFilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] zdravila)
        {
            return InterpretacijaInterakcijZdravilInUcinkovin2FilteredXML(tipInterakcije, stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, null);
        }

        /// <summary>
        /// Same deserialize, call and serialize flow as the filtered analysis XML method. A null
        /// typed response gives null.
        /// </summary>
        public string InterpretacijaInterakcijZdravilInUcinkovin2FilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] dosedanjaZdravila, string[] novaZdravila)
        {
            try
            {
                if (dosedanjaZdravila == null || dosedanjaZdravila.Length == 0) throw new SplosnaIzjema("Seznam zdravil za preverjanje interakcij ni podan.");
                var zdravila = dosedanjaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                Zdravilo[] novaZr = null;
                if (novaZdravila != null) novaZr = novaZdravila.Select(z => SerializationHelper.Deserialize<Zdravilo>(z)).ToArray();
                var odg = InterpretacijaInterakcijZdravilInUcinkovin2Filtered(tipInterakcije, stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, novaZr);
                return odg != null ? SerializationHelper.Serialize(odg) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        #endregion Analiza filtrirano

        #endregion Methods
    }
}
