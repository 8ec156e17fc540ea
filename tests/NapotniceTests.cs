using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using TALRITIX.eHealth.IK;
using TALRITIX.eHealth.IK.DigSig;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Vmesniki;
using Xunit;

namespace Tests
{
    // Part 004 e-referrals as the calling program joins them: Napotnice, configured and signed in, and
    // its COSv3 (version 3 of the ordering service) against the stand-in COS of stubs/EHealthServer
    // (started by stubs/setup-30-server.sh on 127.0.0.1:8090/8443; test user from setup-10-certs.sh).
    // The calling program signs a referral itself and hands the signature in (podpis).
    public class NapotniceTests
    {
        /// <summary>
        /// Configuration XML for Konfiguriraj. It gives the token service and SAML address on HTTPS
        /// port 8443 and the referral service on plain HTTP port 8090, turns PIN caching off and
        /// sets WebServicesVersion 3. The version is the only value that differs from the
        /// configuration in NapotniceV2Tests.
        /// </summary>
        const string Config = "<Konfiguracija>"
            + "<UrlVarnostnaShema>https://127.0.0.1:8443/VS.wsAuthToken/services/PicketLinkSTS</UrlVarnostnaShema>"
            + "<PinCachingEnabled>false</PinCachingEnabled>"
            + "<KonfiguracijaEuez><UrlSaml>https://127.0.0.1:8443/VS.wsAuthToken/services/PicketLinkSTS</UrlSaml></KonfiguracijaEuez>"
            + "<KonfiguracijaNapotnice><UrlNapotnice>http://127.0.0.1:8090/cos/COSWebServicePublic.asmx</UrlNapotnice>"
            + "<ApiKey>test-api-key</ApiKey><WebServicesVersion>3</WebServicesVersion></KonfiguracijaNapotnice></Konfiguracija>";

        /// <summary>
        /// Lazy makes the announcement setting, configuration and login run once, on the first read
        /// of Napotnice or Cos, so all tests of this class share one signed-in session. With this
        /// constructor Lazy caches an exception thrown by the factory. If an assertion inside
        /// fails, every later test fails with that same exception instead of retrying the login.
        /// </summary>
        static readonly Lazy<Napotnice> signedIn = new Lazy<Napotnice>(() =>
        {
            // Done before the login, so the library's announcements address already points at port
            // 8443 when the sign-in runs.
            AnnouncementsAtStandIn();
            var napotnice = new Napotnice();
            // A failed configuration stops here, and the assertion shows the status that came
            // back.
            Assert.Equal(S11StatusOperacije.OK, napotnice.Konfiguriraj(Config).Status);
            // The certificate goes in as base64 of its DER bytes (RawData), with the Windows store
            // as its source. Organisation 10000001 is the one the test user signs in for, while
            // SignInTests shows 10000999 being refused.
            var login = napotnice.COSv3.Login(Convert.ToBase64String(TestUser().RawData), S35VirCertifikata.WindowsStore,
                new Institucija { IdBPI = "10000001", Naziv = "Testni zdravstveni dom" });
            // Opis puts the service's messages into the failure text, as many status assertions
            // here do.
            Assert.True(login.Status == S11StatusOperacije.OK, Opis(login));
            return napotnice;
        });

        /// <summary>
        /// The announcements of the sign-in service come from the library's settings (the example has
        /// them in its App.config); the test runner's domain does not read Tests.dll.config.
        /// </summary>
        internal static void AnnouncementsAtStandIn()
        {
            // The library's Settings type is looked up by name in its assembly, and its static
            // Default is read through reflection. If the type is not found, GetType returns null
            // and the next call throws NullReferenceException. The indexer below changes the value
            // only in memory for this process, since Save is never called.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(Napotnice).Assembly
                .GetType("TALRITIX.eHealth.IK.Properties.Settings").GetProperty("Default").GetValue(null);
            // Points the announcements at the HTTPS port 8443 used by the token service.
            // NapotniceV2Tests calls this too, and writing the same value twice changes nothing.
            settings["IKLib_MessagesService_AnnouncementServiceService"] = "https://127.0.0.1:8443/VS.webservices/services/announcements";
        }

        /// <summary>
        /// Like Cos below, reading this forces signedIn, so whichever of the two a test touches
        /// first performs the sign-in.
        /// </summary>
        static Napotnice Napotnice => signedIn.Value;

        /// <summary>
        /// The version 3 interface of the shared signed-in instance; every v3 service call in these
        /// tests goes through it.
        /// </summary>
        static INapotnice_COSv3 Cos => signedIn.Value.COSv3;

        /// <summary>
        /// Loads user.pfx from the .ehealth-test-certs folder under HOME with its password,
        /// building a new certificate object on each call. If HOME is not set, Path.Combine throws
        /// ArgumentNullException.
        /// </summary>
        internal static X509Certificate2 TestUser() =>
            new X509Certificate2(Path.Combine(System.Environment.GetEnvironmentVariable("HOME"), ".ehealth-test-certs/user.pfx"), "test");

        /// <summary>
        /// Joins the Opis of each message with "; " and treats a null SeznamSporocil as empty. The
        /// result is therefore a string even when the service returns no messages, and can serve as
        /// an assertion message or a Contains target.
        /// </summary>
        internal static string Opis(Odgovor odgovor) => string.Join("; ", (odgovor.SeznamSporocil ?? new Sporocilo[0]).Select(s => s.Opis));

        /// <summary>
        /// Builds a new referral on each call with a fixed doctor, organisation, patient and
        /// service code 1502P. The given ZZZS id goes on both Pacient and Kontakt. Id stays unset
        /// for the caller to fill, and tests change fields on their own copy freely.
        /// </summary>
        internal static Napotnica Referral(string zzzs)
        {
            // One Naslov object is shared by the organisation, the patient and the contact.
            // Replacing it on one of them, as the Regija case does, leaves the others alone, but
            // editing its fields would change all three.
            var naslov = new Naslov { Ulica = "Glavna cesta", HisnaStevilka = "5", Posta = new Posta { Sifra = "1000", Naziv = "Ljubljana" }, Regija = S34Regija.Osrednjeslovenska };
            return new Napotnica
            {
                Napotovalec = new Napotovalec
                {
                    Zdravnik = new Zdravnik { IdBPI = "10000123", Ime = "Test", Priimek = "User" },
                    Institucija = new Institucija { IdBPI = "10000001", Naziv = "Testni zdravstveni dom", Naslov = naslov, SifraDejavnosti1 = "302", SifraDejavnosti2 = "001" },
                    VrstaNapotitve = S32VrstaNapotitve.AmbulantnaObravnava,
                    JavnaMreza = true,
                },
                Pacient = new Pacient { ZZZSId = zzzs, EMSO = "0101990500123", Ime = "Janez", Priimek = "Novak", DatumRojstva = new DateTime(1990, 1, 1), Spol = S08Spol.Moski, Naslov = naslov },
                Kontakt = new Kontakt { ZZZSId = zzzs, Ime = "Janez", Priimek = "Novak", Naslov = naslov },
                DatumNastanka = new NullableDateTime { Vrednost = new DateTime(2026, 12, 1, 8, 0, 0) },
                SifraStoritve = "1502P",
                Nujnost = S22StopnjaNujnosti.Redno,
                RazlogNapotitve = "Bolecine v prsnem kosu ob naporu.",
                SifraRazlogaNapotitve = "I20.8",
            };
        }

        /// <summary>The signature the calling program makes over the referral document.</summary>
        static string Podpis(Napotnica napotnica, string ihEnolicniId) =>
            XadesHelper.Sign(Encoding.UTF8.GetBytes(Napotnice.ToOpenEHRString(napotnica)), "Signature", ihEnolicniId, TestUser(), null, false, true).DocumentElement.OuterXml;

        /// <summary>A new referral: its id from the service, signed, submitted.</summary>
        static Napotnica Submitted(string zzzs)
        {
            // The new id comes with IhEnolicniId, which goes into the signature rather than onto
            // the referral.
            var id = Cos.PridobiNoviIdNapotnice(null);
            Assert.True(id.Status == S11StatusOperacije.OK, Opis(id));
            var napotnica = Referral(zzzs);
            // Set before Podpis, because the signature is made over ToOpenEHRString of the
            // referral as it stands at that moment. A field changed afterwards makes the service
            // refuse the signature, as SubmitWithForeignSignatureRefused shows.
            napotnica.Id = id.IdNapotnice;
            // Only the referral and its signature are given; the other arguments are null and the
            // chronic state is NiDoloceno.
            var oddaja = Cos.OddajNovoNapotnico(napotnica, Podpis(napotnica, id.IhEnolicniId), null, null, null, null, S45KronicnoStanje.NiDoloceno, null, null);
            Assert.True(oddaja.Status == S11StatusOperacije.OK, Opis(oddaja));
            return napotnica;
        }

        [Fact]
        public void NewReferralIdAndGuideline()
        {
            // Two independent calls: the new id is not used further, only checked to be present
            // together with its IhEnolicniId.
            var id = Cos.PridobiNoviIdNapotnice(null);
            var smernica = Cos.PreveriSmerniceZaVzs("1502P");

            Assert.False(string.IsNullOrEmpty(id.IdNapotnice));
            Assert.False(string.IsNullOrEmpty(id.IhEnolicniId));
            // The guideline for service 1502P is expected under the id SM-1502P.
            Assert.Equal("SM-1502P", smernica.SmernicaId);
        }

        [Fact]
        public void SubmitCorrectCancelAndRead()
        {
            // The same object carries every later step. It is changed, signed again and sent as a
            // correction, then marked for cancellation and signed again.
            var napotnica = Submitted("011111111");
            // Urgency is raised to Hitro before Podpis in the next line, since the signature
            // covers it.
            napotnica.Nujnost = S22StopnjaNujnosti.Hitro;
            // The correction and the cancellation are signed with napotnica.Id as the signature
            // id, not with the IhEnolicniId of the first submission.
            var popravek = Cos.OddajPopravekNapotnice(napotnica, "Hitreje", Podpis(napotnica, napotnica.Id), null, null, null, null, S45KronicnoStanje.NiDoloceno, "Poslabsanje", null);
            napotnica.RazlogRazveljavitveSifra = S36RazlogRazveljavitveNapotnice.Ostalo;
            napotnica.RazlogRazveljavitve = "Pacient ne potrebuje vec";
            var razveljavitev = Cos.OddajRazveljavitevNapotnice(napotnica, "10000123", Podpis(napotnica, napotnica.Id));
            // Read back after both changes. The assertions expect status Preklicana, the original
            // service code 1502P, and still the Hitro urgency from the correction.
            var prebrana = Cos.VrniNapotnico(napotnica.Id, "011111111", false);

            Assert.True(popravek.Status == S11StatusOperacije.OK, Opis(popravek));
            Assert.True(razveljavitev.Status == S11StatusOperacije.OK, Opis(razveljavitev));
            Assert.Equal(S26StatusNapotnice.Preklicana, prebrana.StatusNapotnice);
            Assert.Equal("1502P", prebrana.Napotnica.SifraStoritve);
            Assert.Equal(S22StopnjaNujnosti.Hitro, prebrana.Nujnost);
        }

        // By its id: the service hands back the stored document with its signature inside.
        [Fact]
        public void SignatureCheckedById()
        {
            var napotnica = Submitted("012121212");

            // The id form of PreveriPodpisDokumenta; SignInTests calls the form that takes the
            // document text and the signature.
            var preverjen = Cos.PreveriPodpisDokumenta(napotnica.Id, "012121212", S01TipDokumenta.Napotnica, false);
            // An id never issued: the check must fail with Napaka and a message that names the id.
            var neznan = Cos.PreveriPodpisDokumenta("2000999999", "012121212", S01TipDokumenta.Napotnica, false);

            Assert.True(preverjen.Status == S11StatusOperacije.OK, Opis(preverjen));
            Assert.Equal(S11StatusOperacije.Napaka, neznan.Status);
            Assert.True(Opis(neznan).Contains("2000999999"), Opis(neznan));
        }

        [Fact]
        public void ListPdfChangesAndTimeline()
        {
            var napotnica = Submitted("022222222");
            // Its result is not checked here; the list, change and timeline reads below show
            // whether Nujno took effect.
            Cos.PopraviStopnjoNujnostiNapotnice(napotnica.Id, "022222222", S22StopnjaNujnosti.Nujno, "Poslabsanje");

            // All referrals of the patient with no other filter; the submitted one is picked out
            // by its Id.
            var seznam = Cos.VrniSeznamNapotnic("022222222", null, null, null, null);
            var pdf = Cos.VrniNapotnicoPdf(napotnica.Id, "022222222");
            var spremembe = Cos.VrniSpremembeNaNapotnici("022222222", napotnica.Id, S42TipOpravila.NiDoloceno, null, null);
            var casovnica = Cos.VrniCasovnicoNapotnice(napotnica.Id, "022222222");

            Assert.Equal(S22StopnjaNujnosti.Nujno, seznam.Napotnice.Single(n => n.Id == napotnica.Id).Nujnost);
            // A PDF file starts with the bytes "%PDF", so the first four bytes of the returned
            // array identify it.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf.NapotnicaPdf, 0, 4));
            // Single requires exactly one recorded change for this referral, namely the urgency
            // change above.
            Assert.Equal(S22StopnjaNujnosti.Nujno, spremembe.SpremembeNaNapotnici.Single().Nujnost);
            // The timeline is plain text, and the urgency change must show up in it as "stopnja
            // nujnosti".
            Assert.True(casovnica.NapotnicaCasovnica.Contains("stopnja nujnosti"), casovnica.NapotnicaCasovnica);
        }

        [Fact]
        public void ValidityAndTermination()
        {
            var napotnica = Submitted("033333333");

            // Validity is changed with the value 30. Then the termination warnings are asked for
            // before the termination itself; all three must return OK.
            var veljavnost = Cos.PopraviVeljavnostNapotnice(napotnica.Id, "033333333", 30);
            var opozorila = Cos.PrekinitevNapotniceOpozorila(napotnica.Id, null, S49PrekinitevNapotniceAkcija.Prekinjena);
            var prekinitev = Cos.PrekinitevNapotnice(napotnica.Id);
            // An unknown id fails with Napaka and a message naming it, as in the signature check
            // by id.
            var neznana = Cos.PopraviVeljavnostNapotnice("2000999999", "033333333", 30);

            Assert.Equal(S11StatusOperacije.OK, veljavnost.Status);
            Assert.Equal(S11StatusOperacije.OK, opozorila.Status);
            Assert.Equal(S11StatusOperacije.OK, prekinitev.Status);
            Assert.Equal(S11StatusOperacije.Napaka, neznana.Status);
            Assert.True(Opis(neznana).Contains("2000999999"), Opis(neznana));
        }

        [Fact]
        public void Attachments()
        {
            var napotnica = Submitted("044444444");
            // The attachment's content is the UTF-8 text "izvid 1". The IhIdentifikacija returned
            // for it is what the correction refers to.
            var oddaja = Cos.OddajPrilogoNapotnice(napotnica.Id, Encoding.UTF8.GetBytes("izvid 1"), DateTime.Today, "izvid", "text/plain", "Izvid");
            // The correction names the first attachment by oddaja.IhIdentifikacija and returns its
            // own IhIdentifikacija, which the read and the delete below use.
            var popravek = Cos.PopraviPrilogoNapotnice(napotnica.Id, Encoding.UTF8.GetBytes("izvid 2"), DateTime.Today, "izvid", "text/plain", "Izvid, popravljen", oddaja.IhIdentifikacija, "Napaka");

            var priloga = Cos.VrniPrilogoNapotnice(napotnica.Id, popravek.IhIdentifikacija);
            var brisanje = Cos.BrisiPrilogoNapotnice(napotnica.Id, popravek.IhIdentifikacija, "Ni vec potrebna");
            var seznam = Cos.VrniSeznamPrilogNapotnice(napotnica.Id);

            // Reading by the correction's id must yield "izvid 2", the corrected content.
            Assert.Equal("izvid 2", Encoding.UTF8.GetString(priloga.Priloga));
            Assert.Equal(S11StatusOperacije.OK, brisanje.Status);
            // After the only attachment is deleted, the list comes back with Priloge null, not an
            // empty array.
            Assert.Null(seznam.Priloge);
        }

        [Fact]
        public void BookingAppointmentAdmissionAndRealisation()
        {
            var napotnica = Submitted("055555555");
            // The first free block slot for the region, service 1502P and Redno urgency. Its
            // Institucija supplies the organisation for the call-up and the reservation.
            var prosti = Cos.VrniProsteBlokTermineCOS_HOS(S34Regija.Osrednjeslovenska, "1502P", S22StopnjaNujnosti.Redno).ProstiTermini.First();
            // Calling up a slot at that organisation returns a slot with HosId and Datum, both
            // copied into the reservation below.
            var predrezervacija = Cos.PriklicTerminaCOS_HOS(prosti.Institucija.IdBPI, "1502P", napotnica.Id, S22StopnjaNujnosti.Redno, DateTime.Today, napotnica.Pacient, "I20.8", null, null).ProstiTermini.First();
            var rezervacija = Cos.RezervirajTerminCOS_HOS(new RezerviranTerminV3
            {
                NapotnicaId = napotnica.Id, Pacient = napotnica.Pacient, Institucija = prosti.Institucija, SifraStoritve = "1502P",
                HosId = predrezervacija.HosId, Nujnost = S22StopnjaNujnosti.Redno, Datum = predrezervacija.Datum,
            });
            // The reservation's TerminId ties together the admission, the completion, the read and
            // the PDF below.
            var terminId = rezervacija.RezerviranTermin.TerminId;

            // Admission and completion both name the referral and the slot. After them, the slot
            // read back is expected to have status Izveden.
            var sprejem = Cos.SprejemPacienta(napotnica.Id, terminId, new Izvajalec { Institucija = prosti.Institucija, Zdravnik = new Zdravnik { IdBPI = "10000123" } }, DateTime.Now);
            var izvedba = Cos.TerminIzveden(napotnica.Id, terminId, "10000123", DateTime.Now, "1502P", null, true, false);
            var termin = Cos.VrniRezerviranTermin("055555555", terminId);
            // An A4 PDF of the reserved slot, recognised by its leading bytes like the referral
            // PDF.
            var pdf = Cos.VrniRezerviranTerminPdf(terminId, S47PdfStranVelikost.A4);

            Assert.True(sprejem.Status == S11StatusOperacije.OK, Opis(sprejem));
            Assert.True(izvedba.Status == S11StatusOperacije.OK, Opis(izvedba));
            Assert.Equal(S46RezerviranTerminStatus.Izveden, termin.Termin.StatusTermina);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf.RezerviranTerminPdf, 0, 4));
        }

        [Fact]
        public void TasksWithMessages()
        {
            var napotnica = Submitted("066666666");
            // Opens a consultation task with its first message text. The list below expects two
            // messages on the task: this text and the one added next.
            var opravilo = Cos.NovoOpravilo(napotnica.Id, "066666666", S42TipOpravila.Konzultacija, "Prosim za mnenje", "test.user@zd.test", null);
            Cos.NovoOpraviloSporocilo(opravilo.OpraviloId, "Dodatni izvidi so prilozeni");
            // Closed once, successfully. The list is read after closing, and the second close at
            // the end must fail with Napaka.
            var zakljucek = Cos.ZakljuciOpravilo(opravilo.OpraviloId);
            // NiDoloceno for type and status, null for the rest. Single requires this referral to
            // have exactly one task.
            var seznam = Cos.VrniSeznamOpravil(napotnica.Id, S42TipOpravila.NiDoloceno, S44StatusOpravila.NiDoloceno, null, null, null, null);
            var ponovno = Cos.ZakljuciOpravilo(opravilo.OpraviloId);

            Assert.Equal(S11StatusOperacije.OK, zakljucek.Status);
            Assert.Equal(S44StatusOpravila.Zakljuceno, seznam.Opravila.Single().Status);
            Assert.Equal(2, seznam.Opravila.Single().Sporocila.Length);
            Assert.Equal(S11StatusOperacije.Napaka, ponovno.Status);
        }

        // NapotnicaValidator, as submitting runs it: each rule refuses a referral that breaks it.
        [Theory]
        [InlineData("Napotovalec", "napotovalcu")]
        [InlineData("Institucija", "organizaciji")]
        [InlineData("Regija", "regiji")]
        [InlineData("Zdravnik", "drugega uporabnika")]
        [InlineData("SifraDejavnosti1", "dejavnosti")]
        [InlineData("SifraRazlogaNapotitve", "ICD 10")]
        public void SubmitRefusedByValidator(string missing, string message)
        {
            // A valid referral with a fixed id that was not obtained from the service.
            var napotnica = Referral("077777777");
            napotnica.Id = "2000777777";
            // Each case breaks one rule, and the expected message is a phrase from that rule's
            // refusal. Two cases remove whole parts (Napotovalec, Institucija); the others change
            // or clear one field.
            switch (missing)
            {
                case "Napotovalec": napotnica.Napotovalec = null; break;
                case "Institucija": napotnica.Napotovalec.Institucija = null; break;
                // An empty Naslov leaves the organisation without a Regija. The patient's and
                // contact's address stay the shared original.
                case "Regija": napotnica.Napotovalec.Institucija.Naslov = new Naslov(); break;
                // The doctor's BPI id is changed rather than removed, and the expected refusal
                // speaks of another user.
                case "Zdravnik": napotnica.Napotovalec.Zdravnik.IdBPI = "10000999"; break;
                case "SifraDejavnosti1": napotnica.Napotovalec.Institucija.SifraDejavnosti1 = null; break;
                case "SifraRazlogaNapotitve": napotnica.SifraRazlogaNapotitve = null; break;
            }

            // "<Signature/>" is a bare element with no signature content. The asserted text comes
            // from the validator, so the refusal must come from the broken rule.
            var oddaja = Cos.OddajNovoNapotnico(napotnica, "<Signature/>", null, null, null, null, S45KronicnoStanje.NiDoloceno, null, null);

            Assert.Equal(S11StatusOperacije.Napaka, oddaja.Status);
            Assert.True(Opis(oddaja).Contains(message), Opis(oddaja));
        }

        [Fact]
        public void CorrectionAndCancellationNeedTheId()
        {
            // A referral without Id. Both the correction and the cancellation must be refused,
            // each with a message naming its own operation.
            var brezId = Referral("077777777");

            var popravek = Cos.OddajPopravekNapotnice(brezId, "r", "<Signature/>", null, null, null, null, S45KronicnoStanje.NiDoloceno, null, null);
            var razveljavitev = Cos.OddajRazveljavitevNapotnice(brezId, "10000123", "<Signature/>");

            Assert.True(Opis(popravek).Contains("popravek napotnice"), Opis(popravek));
            Assert.True(Opis(razveljavitev).Contains("razveljavitev napotnice"), Opis(razveljavitev));
        }

        [Fact]
        public void SubmitWithForeignSignatureRefused()
        {
            // A genuine id and a genuine signature, made as in Submitted.
            var id = Cos.PridobiNoviIdNapotnice(null);
            var napotnica = Referral("088888888");
            napotnica.Id = id.IdNapotnice;
            var podpis = Podpis(napotnica, id.IhEnolicniId);
            // The service code changes after signing, so the submitted referral no longer matches
            // the signed text and the service answers "podpis ni veljaven".
            napotnica.SifraStoritve = "2501P";

            var oddaja = Cos.OddajNovoNapotnico(napotnica, podpis, null, null, null, null, S45KronicnoStanje.NiDoloceno, null, null);

            Assert.Equal(S11StatusOperacije.Napaka, oddaja.Status);
            Assert.True(Opis(oddaja).Contains("podpis ni veljaven"), Opis(oddaja));
        }

        // The views of the signing dialog: the library's own document through the compiled stylesheets.
        [Fact]
        public void ReferralVisualisationShowsTheDocument()
        {
            // Neither an id from the service nor a submission is needed; visualising works on a
            // referral object with a fixed id.
            var napotnica = Referral("066666666");
            napotnica.Id = "2000666666";

            // The HTML is expected to contain the patient's surname, the reason code I20.8 and the
            // id. Each is checked separately, so a failure names the missing value.
            var html = Cos.VizualizacijaNoveNapotnice(napotnica);

            Assert.True(html.Status == S11StatusOperacije.OK, Opis(html));
            Assert.True(html.Vizualizacija.Contains("Novak"), "Novak");
            Assert.True(html.Vizualizacija.Contains("I20.8"), "I20.8");
            Assert.True(html.Vizualizacija.Contains("2000666666"), "2000666666");
        }

        [Fact]
        public void WorkOrderVisualisationShowsTheDocument()
        {
            var napotnica = Referral("055555555");
            // A physiotherapy work order built from the referral's Napotovalec, Pacient and
            // Kontakt, with one diagnosis carrying both code and description.
            var nalog = new DelovniNalog
            {
                Id = "3000555555", DelovniNalogTip = S51NapotniDokumentTip.DNFizioterapija, Napotovalec = napotnica.Napotovalec,
                Pacient = napotnica.Pacient, Kontakt = napotnica.Kontakt, Nujnost = S22StopnjaNujnosti.Redno,
                VzrokZaNapotitev = new VzrokZaNapotitev { Diagnoze = new[] { new EHealthCatalogValue { Sifra = "M54.5", Opis = "Bolečine v križu" } } },
            };

            // The work order type is passed again as a separate argument and matches
            // DelovniNalogTip.
            var html = Cos.VizualizacijaNovegaDelovnegaNaloga(nalog, S51NapotniDokumentTip.DNFizioterapija);

            Assert.True(html.Status == S11StatusOperacije.OK, Opis(html));
            // The patient's ZZZS id from Referral, the diagnosis code and the order's id must all
            // appear.
            Assert.True(html.Vizualizacija.Contains("055555555"), "055555555");
            Assert.True(html.Vizualizacija.Contains("M54.5"), "M54.5");
            Assert.True(html.Vizualizacija.Contains("3000555555"), "3000555555");
        }

        // DelovniNalogValidator, as submitting a work order runs it.
        [Theory]
        [InlineData("papir", "P-2", "usklajena")]
        [InlineData("dejavnost", "P-1", "dejavnosti")]
        [InlineData("diagnoza", null, "šifro in naziv")]
        [InlineData("organizacija", null, "za organizacijo (10000003)")]
        public void WorkOrderRefusedByValidator(string rule, string papirniId, string message)
        {
            var napotnica = Referral("077777777");
            var nalog = new DelovniNalog
            {
                Id = "2000777778", DelovniNalogTip = S51NapotniDokumentTip.DNFizioterapija, Napotovalec = napotnica.Napotovalec,
                Pacient = napotnica.Pacient, Kontakt = napotnica.Kontakt, PapirnataIdentifikacija = "P-1", Nujnost = S22StopnjaNujnosti.Redno,
            };
            switch (rule)
            {
                // nalog.Napotovalec is the referral's own object, so this also clears the code on
                // napotnica, which this test does not use further.
                case "dejavnost": nalog.Napotovalec.Institucija.SifraDejavnosti1 = null; break;
                // A diagnosis with a code but no description; the expected refusal asks for code
                // and name.
                case "diagnoza": nalog.VzrokZaNapotitev = new VzrokZaNapotitev { Diagnoze = new[] { new EHealthCatalogValue { Sifra = "M23.2" } } }; break;
                // The organisation's BPI id is replaced, and the expected message names it in
                // parentheses.
                case "organizacija": nalog.Napotovalec.Institucija.IdBPI = "10000003"; break;
            }

            // papirniId is the fifth argument; it is null in the diagnoza and organizacija cases.
            var oddaja = Cos.OddajNovDelovniNalog(nalog, "<Signature/>", null, null, papirniId, null);

            Assert.Equal(S11StatusOperacije.Napaka, oddaja.Status);
            Assert.True(Opis(oddaja).Contains(message), Opis(oddaja));
        }
    }

    // Versions 1 and 2 of the service through Napotnice itself: the service gives the referral its id
    // and the signature follows in a second call.
    public class NapotniceV2Tests
    {
        /// <summary>
        /// Same configuration as in NapotniceTests apart from WebServicesVersion 2.
        /// </summary>
        const string Config = "<Konfiguracija>"
            + "<UrlVarnostnaShema>https://127.0.0.1:8443/VS.wsAuthToken/services/PicketLinkSTS</UrlVarnostnaShema>"
            + "<PinCachingEnabled>false</PinCachingEnabled>"
            + "<KonfiguracijaEuez><UrlSaml>https://127.0.0.1:8443/VS.wsAuthToken/services/PicketLinkSTS</UrlSaml></KonfiguracijaEuez>"
            + "<KonfiguracijaNapotnice><UrlNapotnice>http://127.0.0.1:8090/cos/COSWebServicePublic.asmx</UrlNapotnice>"
            + "<ApiKey>test-api-key</ApiKey><WebServicesVersion>2</WebServicesVersion></KonfiguracijaNapotnice></Konfiguracija>";

        /// <summary>Napotnice configured for version 2 and signed in for the organisation 10000001.</summary>
        static Napotnice SignedIn()
        {
            // Sets the same announcements address as the v3 class, before this class's own login.
            NapotniceTests.AnnouncementsAtStandIn();
            // A new instance per call, so each test that uses SignedIn has its own session. The
            // status of Konfiguriraj is not checked here.
            var napotnice = new Napotnice();
            napotnice.Konfiguriraj(Config);
            // The version 2 login is called on Napotnice itself, not on COSv3.
            var login = napotnice.Login(Convert.ToBase64String(NapotniceTests.TestUser().RawData), S35VirCertifikata.WindowsStore, new Institucija { IdBPI = "10000001" });
            Assert.True(login.Status == S11StatusOperacije.OK, NapotniceTests.Opis(login));
            return napotnice;
        }

        /// <summary>The referral signed with the test certificate and submitted; the id the service gave it.</summary>
        static string Submitted(Napotnice napotnice, Napotnica napotnica)
        {
            // Signed with a null id, since in version 2 the referral has none yet; the service
            // returns one with the submission.
            var podpis = XadesHelper.Sign(Encoding.UTF8.GetBytes(napotnice.ToOpenEHRString(napotnica)), "Signature", null, NapotniceTests.TestUser(), null, false, true).DocumentElement.OuterXml;
            var oddaja = napotnice.OddajNapotnico(napotnica, podpis, null, null, null, null, S45KronicnoStanje.NiDoloceno, null);
            Assert.True(oddaja.Status == S11StatusOperacije.OK, NapotniceTests.Opis(oddaja));
            // DocumentId is the id the service assigned, and the callers use it for lists,
            // bookings and visits.
            return oddaja.DocumentId;
        }

        [Fact]
        public void SubmitReadAndCancelVersion2()
        {
            var napotnice = SignedIn();

            var id = Submitted(napotnice, NapotniceTests.Referral("099999999"));
            // Lists the patient's referrals; the assertion expects the one just submitted to be
            // the last.
            var seznam = napotnice.VrniSeznamNapotnic("099999999", null, DateTime.MinValue, false, DateTime.MinValue, false, null);

            Assert.Equal(id, seznam.Napotnice.Last().Id);
        }

        [Fact]
        public void BookVisitRescheduleAndCancelVersion2()
        {
            var napotnice = SignedIn();
            var napotnica = NapotniceTests.Referral("010101010");
            var id = Submitted(napotnice, napotnica);
            var blok = napotnice.VrniProsteBlokTermine(S34Regija.Osrednjeslovenska, "1502P", S22StopnjaNujnosti.Redno).ProstiTermini.First();
            var prosti = napotnice.PriklicTermina(blok.Institucija.IdBPI, "1502P", id, S22StopnjaNujnosti.Redno, DateTime.Today, napotnica.Pacient, "I20.8", null, null).ProstiTermini.First();
            // The same reservation is made three times. The first gets the slot and the second is
            // refused because the HOS slot is taken. The last, made after the visit was moved and
            // cancelled, must succeed again.
            Func<RezervirajTerminOdgovor> rezerviraj = () => napotnice.RezervirajTerminV2(prosti, napotnica.Pacient, id, "I20.8", false, S38ZeljePacienta.NiDoloceno, S39MedicinskoPogojeno.NiDoloceno, DateTime.Today, false, true);

            var termin = rezerviraj().RezerviranTermin;
            var zaseden = rezerviraj();
            // The referral's patient is put on the returned termin before it goes to the visit,
            // reschedule and cancellation calls.
            termin.Pacient = napotnica.Pacient;
            var obisk = napotnice.UstvariObiskNaNapotniciV2(termin, id, "I20.8", false, S38ZeljePacienta.NiDoloceno, S39MedicinskoPogojeno.NiDoloceno, false, true, null);
            // The new slot is dated 7 days after the original, with the same patient and urgency.
            // PrestavljenTermin is given as the patient's wish.
            var prestavitev = napotnice.PrestaviTerminV2(termin, new RezerviranTermin { Datum = prosti.Datum.AddDays(7), Nujnost = S22StopnjaNujnosti.Redno, Pacient = napotnica.Pacient }, S38ZeljePacienta.PrestavljenTermin, S39MedicinskoPogojeno.NiDoloceno);
            // Read back by IdTermina. The date must have moved by 7 days, and the termin must
            // still be tied to the referral id.
            var prestavljen = napotnice.VrniRezerviranTermin(termin.IdTermina);
            var razveljavitev = napotnice.RazveljaviObiskNaNapotniciV2(termin, id, "10000123", S37RazlogRazveljavitveNarocila.NaLastnoZeljo, "Ne more priti");
            var ponovno = rezerviraj();

            // The reservation must keep the HOSId of the called-up slot.
            Assert.Equal(prosti.HOSId, termin.HOSId);
            // The second reservation's messages must contain the HOSId followed by " is already
            // reserved".
            Assert.True(NapotniceTests.Opis(zaseden).Contains(prosti.HOSId + " is already reserved"), NapotniceTests.Opis(zaseden));
            Assert.True(obisk.Status == S11StatusOperacije.OK, NapotniceTests.Opis(obisk));
            Assert.True(prestavitev.Status == S11StatusOperacije.OK, NapotniceTests.Opis(prestavitev));
            Assert.Equal(prosti.Datum.AddDays(7), prestavljen.Termin.Datum);
            Assert.Equal(id, prestavljen.Termin.napotnicaId);
            Assert.True(razveljavitev.Status == S11StatusOperacije.OK, NapotniceTests.Opis(razveljavitev));
            Assert.True(ponovno.Status == S11StatusOperacije.OK, NapotniceTests.Opis(ponovno));
        }

        [Fact]
        public void ReferralVisualisationVersion2ShowsTheDocument()
        {
            // No login: visualising in version 2 needs only the configuration.
            var napotnice = new Napotnice();
            napotnice.Konfiguriraj(Config);
            var napotnica = NapotniceTests.Referral("044444444");
            napotnica.Id = "2000444444";

            // Version 2 takes the referral as the openEHR text from ToOpenEHRString, while COSv3
            // takes the object.
            var html = napotnice.VizualizacijaNapotnice(napotnice.ToOpenEHRString(napotnica));

            Assert.True(html.Status == S11StatusOperacije.OK, NapotniceTests.Opis(html));
            Assert.True(html.Vizualizacija.Contains("Novak"), "Novak");
            Assert.True(html.Vizualizacija.Contains("I20.8"), "I20.8");
            Assert.True(html.Vizualizacija.Contains("2000444444"), "2000444444");
        }
    }
}
