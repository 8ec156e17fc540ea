/*
 * Sends a list of medicines to the interaction SOAP service and turns its answer into the
 * library's own analysis model, which can then be rendered as a document. Each analysis call
 * serializes the Zdravilo array to XML and calls either the plain or the filtered service
 * operation. The raw result goes through MapAnaliza, which builds AnalizaInterakcij and, when new
 * medicines are given, keeps only the interactions that involve them. Interpretation builds the
 * summary from that analysis, then fetches each listed monograph by id through
 * PridobiDokumentZaId. The proxy's Url comes from IKConfig at construction and is kept current by
 * a configuration-change handler that Dispose detaches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using Ws = TALRITIX.eHealth.IK.InteractionService;

namespace TALRITIX.eHealth.IK {
    /// <summary>
    /// Wraps the interaction SOAP proxy. The medicines go to the service as one XML document; the
    /// answer is mapped onto AnalizaInterakcij, and the interpretation renders it as a PDF with
    /// each interaction's monograph document.
    /// </summary>
    internal class InteractionServiceAdapter : BaseServiceAdapter<Ws.LexiInterakcije>, IDisposable {
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public InteractionServiceAdapter() {
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ws = new Ws.LexiInterakcije {
                Url = IKConfig.Konfiguracija.KonfiguracijaInterakcije.Url,
                UserAgent = $"IK/{version}"
            };
            // IKConfig's static event keeps a reference to this instance until Dispose removes the
            // handler, so each adapter must be disposed or it stays reachable and keeps receiving
            // URL changes.
            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        public void Dispose() {
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        /// <summary>
        /// Read from the current configuration on every call, so a changed client id applies to the
        /// next request without rebuilding the proxy.
        /// </summary>
        private static string Odjemalec => IKConfig.Konfiguracija.KonfiguracijaInterakcije.InterakcijeClientId;

        #region Analiza

        /// <summary>
        /// Passing null as the new medicines turns the filter in MapAnaliza off, so every
        /// interaction the service reports is kept.
        /// </summary>
        public AnalizaInterakcij AnalizaInterakcijZdravilInUcinkovin(StopnjaMonografije stopnjaMonografije, Zdravilo[] zdravila) {
            return AnalizaInterakcijZdravilInUcinkovin(stopnjaMonografije, zdravila, null);
        }

        public AnalizaInterakcij AnalizaInterakcijZdravilInUcinkovin(StopnjaMonografije stopnjaMonografije, Zdravilo[] zdravila, Zdravilo[] novaZdravila) {
            Log.Info("Calling interaction WS operation...");
            var rezultat = ws.AnalizaInterakcijZdravilInUcinkovin(Odjemalec, (int)stopnjaMonografije, SerializationHelper.Serialize(zdravila));
            return MapAnaliza(rezultat, zdravila, novaZdravila);
        }

        /// <summary>
        /// The filter values are passed as raw integers in this fixed order to the second service
        /// operation; their meaning is decided by the service.
        /// </summary>
        public AnalizaInterakcij AnalizaInterakcijZdravilInUcinkovinFiltered(int tipInterakcije, StopnjaMonografije stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop,
            Zdravilo[] zdravila, Zdravilo[] novaZdravila) {
            Log.Info("Calling interaction WS operation...");
            var rezultat = ws.AnalizaInterakcijZdravilInUcinkovin2(Odjemalec, tipInterakcije, (int)stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, SerializationHelper.Serialize(zdravila));
            return MapAnaliza(rezultat, zdravila, novaZdravila);
        }

        public string PridobiDokumentZaId(string dokumentId) {
            Log.Info("Calling interaction WS operation...");
            var odgovor = ws.PridobiDokumentZaId(Odjemalec, dokumentId);
            // An error text from the service becomes InterakcijskaIzjema carrying the document id;
            // a null answer returns null without throwing.
            if (!string.IsNullOrEmpty(odgovor?.Napaka)) throw new InterakcijskaIzjema(odgovor.Napaka, dokumentId);
            return odgovor?.Dokument;
        }

        #endregion

        #region Interpretacija

        public byte[] InterpretacijaInterakcij(Zdravilo[] zdravila, out StopnjaTveganja ocenaTveganja) {
            return InterpretacijaInterakcij(zdravila, null, out ocenaTveganja);
        }

        public byte[] InterpretacijaInterakcij(Zdravilo[] zdravila, Zdravilo[] novaZdravila, out StopnjaTveganja ocenaTveganja) {
            // This path always asks for OsnovnaMonografija, while the filtered path uses the level
            // the caller gives.
            return Interpretiraj(AnalizaInterakcijZdravilInUcinkovin(StopnjaMonografije.OsnovnaMonografija, zdravila, novaZdravila), out ocenaTveganja);
        }

        public byte[] InterpretacijaInterakcijFiltered(int tipInterakcije, StopnjaMonografije stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop,
            Zdravilo[] zdravila, Zdravilo[] novaZdravila, out StopnjaTveganja ocenaTveganja) {
            return Interpretiraj(AnalizaInterakcijZdravilInUcinkovinFiltered(tipInterakcije, stopnjaMonografije, resnost, ravenDokumentacije, obravnava, nastop, zdravila, novaZdravila), out ocenaTveganja);
        }

        /// <summary>
        /// Summary table first, then for each row its monograph document, numbered as in the table.
        /// </summary>
        private byte[] Interpretiraj(AnalizaInterakcij analiza, out StopnjaTveganja ocenaTveganja) {
            // The bytes are read only after document.Close, so the returned array holds the closed
            // document and not a partly written one.
            using (var ms = new MemoryStream()) {
                var document = InterpretationHelper.CreateDocument(analiza, ms);
                InterpretationHelper.DefineStyles(document);
                // The summary returns the monograph ids in table order together with the overall
                // risk estimate; that order drives the numbering below.
                InterpretationHelper.AddInterpretationSummary(document, analiza, out List<string> dokumentIdji, out ocenaTveganja);
                for (var i = 0; i < dokumentIdji.Count; i++) {
                    // One service call per id; an error answer throws and abandons the whole
                    // interpretation.
                    var html = PridobiDokumentZaId(dokumentIdji[i]);
                    // A skipped document keeps its number: if the second of three ids has no HTML,
                    // only documents 1 and 3 appear, still matching the table.
                    if (string.IsNullOrEmpty(html)) continue;
                    InterpretationHelper.AddHtmlInterpretationDocumentHeader(document, dokumentIdji[i], analiza, i + 1);
                    InterpretationHelper.AddHtmlInterpretationDocument(document, html);
                }
                document.Close();
                return ms.ToArray();
            }
        }

        #endregion

        #region Mapping

        /// <summary>
        /// With new medicines given, only interactions that involve one of them are kept. Unknown
        /// medicines are the input medicines whose codes the service names.
        /// </summary>
        internal static AnalizaInterakcij MapAnaliza(Ws.RezultatI rezultat, Zdravilo[] zdravila, Zdravilo[] novaZdravila) {
            var analiza = rezultat?.Analiza;
            // A null result or a result without Analiza is reported as an exception rather than an
            // empty analysis.
            if (analiza == null) throw new InterakcijskaIzjema("Spletna storitev za interakcije ni vrnila rezultata analize.");

            var monografije = analiza.Monografije?.Select(MapMonografija).ToArray();
            // Status is cast by number from the service value. An interaction is kept if either
            // element contains any new medicine, so with new medicine X an interaction between two
            // old medicines is dropped. NeznanaZdravila keeps the input medicines whose
            // NacionalnaSifra the service lists, in input order, and is null rather than empty
            // when the service lists none.
            return new AnalizaInterakcij {
                Status = (Status)analiza.Status,
                Napaka = analiza.Napaka,
                IdTransakcije = analiza.IdTransakcije,
                Interakcije = analiza.Interakcije?.Select(MapInterakcija)
                    .Where(i => novaZdravila == null || novaZdravila.Any(z => Vsebuje(i.Element1, z) || Vsebuje(i.Element2, z))).ToArray(),
                Monografije = monografije,
                NeznanaZdravila = analiza.NeznanaZdravila?.Length > 0 ? zdravila.Where(z => analiza.NeznanaZdravila.Contains(z.NacionalnaSifra)).ToArray() : null
            };
        }

        /// <summary>
        /// The risk letter maps onto StopnjaTveganja; a missing or unknown letter counts as A.
        /// </summary>
        internal static StopnjaTveganja MapStopnjaTveganja(string tveganje) {
            // Matching is case-sensitive because ignoreCase is false. " B " is trimmed before
            // parsing, null or an unknown name gives A, and a numeric string that parses to an
            // undefined value is rejected by IsDefined and also gives A.
            return Enum.TryParse(tveganje?.Trim(), false, out StopnjaTveganja stopnja) && Enum.IsDefined(typeof(StopnjaTveganja), stopnja) ? stopnja : StopnjaTveganja.A;
        }

        private static Interakcija MapInterakcija(Ws.Interakcija i) {
            return new Interakcija {
                Element1 = MapElement(i.Element1),
                Element2 = MapElement(i.Element2),
                StopnjaTveganja = MapStopnjaTveganja(i.Tveganje),
                DokumentId = i.DokumentId
            };
        }

        private static ElementInterakcije MapElement(Ws.ElementInterakcije e) {
            // A missing element becomes an empty one, so Vsebuje can read CbzSifra and Ucinkovine
            // without checking for null.
            if (e == null) return new ElementInterakcije();
            return new ElementInterakcije {
                CbzSifra = e.CbzSifra,
                CbzNaziv = e.CbzNaziv,
                Ime = e.Ime,
                Ucinkovine = e.Ucinkovine?.Select(u => new Ucinkovina { Sifra = u.Sifra, Naziv = u.Naziv }).ToArray()
            };
        }

        private static Monografija MapMonografija(Ws.Monografija m) {
            var monografija = new Monografija {
                DokumentId = m.DokumentId,
                Naslov = m.Naslov,
                Tveganje = m.Tveganje,
                Povzetek = m.Povzetek,
                Resnost = m.Resnost,
                Nastop = m.Nastop,
                Zanesljivost = m.Zanesljivost,
                Priporocila = m.Priporocila
            };
            // These helpers work on the object passed in, and that same object is returned after
            // the three steps.
            InterpretationHelper.TranslateJakostInterakcijeFromMonografija(monografija);
            InterpretationHelper.TranslateOcenaZanesljivostiFromMonografija(monografija);
            InterpretationHelper.TranslateNastopFromMonografija(monografija);
            return monografija;
        }

        private static bool Vsebuje(ElementInterakcije element, Zdravilo zdravilo) {
            if (zdravilo == null) return false;
            // When a medicine has a national code, only CbzSifra is compared and its active
            // substances are ignored.
            if (!string.IsNullOrEmpty(zdravilo.NacionalnaSifra)) return element.CbzSifra == zdravilo.NacionalnaSifra;
            // Without a code, any shared substance code is a match: a medicine listing substance S
            // matches an element that also lists S.
            return zdravilo.Ucinkovine != null && element.Ucinkovine != null && zdravilo.Ucinkovine.Any(u => element.Ucinkovine.Any(e => e.Sifra == u.Sifra));
        }

        #endregion

        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija) {
            // A null configuration or a blank URL leaves the previous address in place.
            if (konfiguracija?.KonfiguracijaInterakcije != null && !string.IsNullOrWhiteSpace(konfiguracija.KonfiguracijaInterakcije.Url)) {
                ws.Url = konfiguracija.KonfiguracijaInterakcije.Url;
            }
        }
    }
}
