using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using TALRITIX.eHealth.IK;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Vmesniki;
using Xunit;

namespace Tests
{
    /// <summary>A prescriber (organisation 10000001) and a pharmacist (10000002), both the test user, signed in at the stand-in.</summary>
    public class ReceptiSeja
    {
        /// <summary>
        /// Four folders up from the folder of the test assembly: for an assembly at
        /// a/b/c/d/e/Tests.dll that is a. Prijava reads example/config.xml from there, and the
        /// SiNCP test reads its sample documents from there.
        /// </summary>
        internal static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ReceptiSeja).Assembly.Location), "../../../.."));
        /// <summary>
        /// Being a property, the certificate file is read anew at each sign-in; Trim removes
        /// surrounding whitespace such as a final line end.
        /// </summary>
        static string B64 => File.ReadAllText(Path.Combine(System.Environment.GetEnvironmentVariable("HOME"), ".ehealth-test-certs/user.b64")).Trim();

        /// <summary>
        /// Each field signs in its own session when the fixture is built, so one failed sign-in
        /// fails the fixture and with it every test of ReceptiTests. The prescriber's organisation
        /// equals Paket's default institution; the validator test passes 10000002 instead to get a
        /// package of another organisation.
        /// </summary>
        public readonly IRecepti Zdravnik = Prijava("10000001");
        public readonly IRecepti Farmacevt = Prijava("10000002");

        static IRecepti Prijava(string institucija)
        {
            IRecepti recepti = new Recepti();
            var config = File.ReadAllText(Path.Combine(Root, "example/config.xml"));
            // Configuration must succeed before Login, and the assert puts the client's answer
            // status into the failure at once.
            Assert.Equal(S11StatusOperacije.OK, recepti.Konfiguriraj(config).Status);
            // The announcements' address is a setting of IKLib, which Mono reads from the entry
            // program's configuration (here the runner's): put it where VarnostnaShema keeps it.
            var sts = new Uri(new System.Xml.XmlDocument { InnerXml = config }.SelectSingleNode("//UrlVarnostnaShema").InnerText);
            var proxy = typeof(TALRITIX.eHealth.IK.VarnostnaShema.VarnostnaShema)
                .GetField("announcementServiceProxy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            proxy.GetType().GetProperty("Url").SetValue(proxy, sts.GetLeftPart(UriPartial.Authority) + "/VS.webservices/services/announcements");
            // Signs in with the test user's certificate given as base64 text; the Institucija
            // given here fixes the organisation of the session, against which the validator test's
            // foreign package is refused.
            var prijava = recepti.Login(B64, S35VirCertifikata.WindowsStore, new Institucija { IdBPI = institucija });
            Assert.True(prijava.Status == S11StatusOperacije.OK, prijava.GetSporocilo());
            return recepti;
        }

        public static PaketReceptov Paket(string institucija = "10000001", bool interakcijePreverjene = true, string zzzsId = "987654321") => new PaketReceptov
        {
            DatumDokumenta = DateTime.Now,
            Institucija = new Institucija { IdBPI = institucija, Naziv = "Testni zdravstveni dom" },
            Zdravnik = new Zdravnik { IdBPI = "10000123", Ime = "Test", Priimek = "User", VrstaZdravnika = S04VrstaZdravnika.Osebni },
            Pacient = new Pacient { ZZZSId = zzzsId, Ime = "Janez", Priimek = "Novak", DatumRojstva = new DateTime(1970, 3, 21), Spol = S08Spol.Moski },
            PredpisanaZdravila = new[] { Zdravilo("012345", "Lekadol 500 mg tablete", interakcijePreverjene), Zdravilo("054321", "Amoksiklav 875 mg/125 mg", interakcijePreverjene) }
        };

        static PredpisanoZdravilo Zdravilo(string sifra, string naziv, bool interakcijePreverjene) => new PredpisanoZdravilo
        {
            Datum = DateTime.Now,
            Zdravilo = new Zdravilo { NacionalnaSifra = sifra, PoimenovanjeZdravila = naziv },
            TipPredpisa = S15TipPredpisa.LastniskoIme, TipKolicineZdravila = S05TipKolicineZdravila.PoPakiranju, SteviloOsnovnihEnot = "20",
            PredpisanaKolicinaZdravila = 1, PredpisanaEnotaMere = "škatla", InterakcijePreverjene = interakcijePreverjene,
            NacinDoplacila = S00NacinDoplacila.ZavarovanaOseba, VrstaListine = S02VrstaListine.ZeleniRecept, TipRecepta = S03TipRecepta.Neobnovljiv
        };

        /// <summary>
        /// Acts as the user at the signing dialogs: for the life of the test run, whenever a dialog
        /// is up, clicks its default button (Podpiši).
        /// </summary>
        static ReceptiSeja()
        {
            // The static constructor runs before the field initializers sign in, so the thread is
            // already watching when the first dialog can appear. As a background thread, it does
            // not keep the test process alive once the tests end.
            new Thread(() =>
            {
                // Windows Forms is looked up by name at run time, so the tests compile without a
                // reference to it.
                var application = Type.GetType("System.Windows.Forms.Application, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
                // Each form that was clicked stays in this list for the life of the run, so a
                // dialog still closing on the next round, 300 ms later, gets no second click.
                var clicked = new System.Collections.ArrayList();
                while (true)
                {
                    Thread.Sleep(300);
                    // An InvalidOperationException, such as the form list changing while it is
                    // copied, ends only this round; the loop tries again 300 ms later.
                    try
                    {
                        // ToList copies the open forms first, so the loop below does not enumerate
                        // the live collection.
                        foreach (var form in ((IEnumerable)application.GetProperty("OpenForms").GetValue(null)).Cast<object>().ToList())
                        {
                            var button = form.GetType().GetProperty("AcceptButton").GetValue(form);
                            // Skips forms without a default button, forms already clicked and
                            // hidden ones.
                            if (button == null || clicked.Contains(form) || !(bool)form.GetType().GetProperty("Visible").GetValue(form)) continue;
                            // The form is marked before the click is queued; BeginInvoke runs
                            // PerformClick on the form's own UI thread and does not wait for it.
                            clicked.Add(form);
                            ((ISynchronizeInvoke)form).BeginInvoke(new Action(() => button.GetType().GetMethod("PerformClick").Invoke(button, null)), null);
                        }
                    }
                    catch (InvalidOperationException) { }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Prepares, signs and submits a package; returns it with the ids the service gave.</summary>
        public PaketReceptov Oddan()
        {
            // Preparation gives the package and its items their ids; the submit passes no
            // signature of its own, and the prepared object, which holds those ids, is what the
            // caller gets.
            var pripravljen = Zdravnik.PripraviPaketReceptov(Paket());
            Assert.True(pripravljen.Status == S11StatusOperacije.OK, pripravljen.GetSporocilo());
            var oddaja = Zdravnik.OddajPaketReceptov(pripravljen.PaketReceptov, null);
            Assert.True(oddaja.Status == S11StatusOperacije.OK, oddaja.GetSporocilo());
            return pripravljen.PaketReceptov;
        }
    }

    // Part 004 e-prescriptions through IRecepti as the calling program uses it, against the stand-in
    // (stubs/setup-30-server.sh) with the test user of stubs/setup-10-certs.sh.
    public class ReceptiTests : IClassFixture<ReceptiSeja>
    {
        /// <summary>
        /// xUnit builds one ReceptiSeja for the whole class and hands it to each test's
        /// constructor, so both sign-ins happen once for all these tests.
        /// </summary>
        readonly ReceptiSeja seja;
        public ReceptiTests(ReceptiSeja seja) { this.seja = seja; }

        /// <summary>
        /// Puts the client's message into the failure, so a refused job reports why.
        /// </summary>
        static void Ok(Odgovor odgovor) => Assert.True(odgovor.Status == S11StatusOperacije.OK, odgovor.GetSporocilo());

        [Fact]
        public void PripraviPaketReceptov_ServiceAssignsPackageAndItemIds()
        {
            var odgovor = seja.Zdravnik.PripraviPaketReceptov(ReceptiSeja.Paket());

            Ok(odgovor);
            Assert.False(string.IsNullOrEmpty(odgovor.PaketReceptov.Id));
            // Two, because Paket always holds two items, and each must come back with an id.
            Assert.Equal(2, odgovor.PaketReceptov.PredpisanaZdravila.Count(z => !string.IsNullOrEmpty(z.Id)));
        }

        [Fact]
        public void OddajPaketReceptov_PackageReadBackWithSignatureAndStatus()
        {
            var paket = seja.Oddan();

            // The package is read back twice, without and with signature; only the second read
            // must carry an XML signature with its SignatureValue element.
            Ok(seja.Zdravnik.VrniPaketReceptov(paket.Id, false));
            var vrnjen = seja.Zdravnik.VrniPaketReceptov(paket.Id, true);
            Ok(vrnjen);
            Assert.All(vrnjen.PaketReceptov.PredpisanaZdravila, z => Assert.Equal(S07StatusRecepta.Predpisan, z.DelovniPodatki.Status));
            Assert.True(vrnjen.Podpis.Contains("SignatureValue"), vrnjen.Podpis);
            Ok(seja.Zdravnik.PreveriPodpisDokumenta(paket.Id, S01TipDokumenta.PaketReceptov, false));
        }

        [Fact]
        public void OddajIzdajoZdravila_PharmacistNamedFromSession_SignatureOfOtherContentRefused()
        {
            // The pharmacist session, organisation 10000002, dispenses the first item of a package
            // that the prescriber submitted.
            var paket = seja.Oddan();
            var predpis = paket.PredpisanaZdravila[0];
            var pripravljena = seja.Farmacevt.PripraviIzdajoZdravila(new IzdajaZdravila
            {
                DatumDokumenta = DateTime.Now,
                Institucija = new Institucija { IdBPI = "10000002", Naziv = "Testna lekarna" },
                Farmacevt = new Farmacevt { IdBPI = "10000123" },
                Pacient = paket.Pacient,
                IzdanaZdravila = new[] { new IzdanoZdravilo
                {
                    // The dispensed item points back to the prescription by package id and item
                    // id; its quantity of 1 is what the signature below covers.
                    LokalniId = "I-1", Datum = DateTime.Now, Zdravilo = predpis.Zdravilo, TipPredpisa = predpis.TipPredpisa,
                    TipKolicineZdravila = predpis.TipKolicineZdravila, SteviloOsnovnihEnot = "20", PredpisanaKolicinaZdravila = 1, PredpisanaEnotaMere = "škatla",
                    InterakcijePreverjene = true, IdPaketaReceptov = paket.Id, IdPredpisaZdravila = predpis.Id, IzdanaKolicinaZdravila = 1
                } }
            });
            Ok(pripravljena);
            var izdaja = pripravljena.IzdajaZdravila;
            var podpis = seja.Farmacevt.VizualizacijaInPodpisIzdajeZdravila(izdaja);
            Ok(podpis);

            // Changing the quantity after signing makes the signature belong to other content, so
            // the submit that carries it must be refused. The quantity goes back to 1 before the
            // second submit, which passes no signature.
            izdaja.IzdanaZdravila[0].IzdanaKolicinaZdravila = 2;
            var tuja = seja.Farmacevt.OddajIzdajoZdravila(izdaja, podpis.Podpis, true);
            izdaja.IzdanaZdravila[0].IzdanaKolicinaZdravila = 1;
            var oddaja = seja.Farmacevt.OddajIzdajoZdravila(izdaja, null, true);

            Assert.Equal(S11StatusOperacije.Napaka, tuja.Status);
            Assert.Equal("Posredovani podpis ni veljaven.", tuja.GetSporocilo());
            Ok(oddaja);
            // The dispensation named the pharmacist by BPI only, so a surname in what is read back
            // comes from the session, not from the request.
            Assert.False(string.IsNullOrEmpty(seja.Farmacevt.VrniIzdajoZdravila(izdaja.Id, false).IzdajaZdravila.Farmacevt.Priimek));
        }

        [Fact]
        public void RazveljaviPaketReceptov_OneItemCancelledWithReason()
        {
            var paket = seja.Oddan();
            // Keeping only the first item cancels just that one; the second item stays as it was.
            paket.PredpisanaZdravila = paket.PredpisanaZdravila.Take(1).ToArray();

            Ok(seja.Zdravnik.RazveljaviPaketReceptov(paket, "Napačen odmerek", null));

            var recept = seja.Zdravnik.VrniRecept(paket.PredpisanaZdravila[0].Id);
            Assert.Equal(S07StatusRecepta.Razveljavljen, recept.PredpisanoZdravilo.DelovniPodatki.Status);
            Assert.Equal("Napačen odmerek", recept.PredpisanoZdravilo.DelovniPodatki.RazlogRazveljavitve);
        }

        [Fact]
        public void ZavrniPaketReceptov_ItemsRefused()
        {
            var paket = seja.Oddan();
            var id = paket.Id;

            // Every item of the package must come back refused when the package is read back by
            // its id.
            Ok(seja.Zdravnik.ZavrniPaketReceptov(paket, "Pacient zdravila ne želi", null));

            Assert.All(seja.Zdravnik.VrniPaketReceptov(id, false).PaketReceptov.PredpisanaZdravila,
                z => Assert.Equal(S07StatusRecepta.Zavrnjen, z.DelovniPodatki.Status));
        }

        [Fact]
        public void SpremeniStatusRecepta_InPreparationAndBack()
        {
            var paket = seja.Oddan();
            var farmacevt = new Farmacevt { IdBPI = "10000123", Ime = "Test", Priimek = "User" };
            var pacient = paket.Pacient;

            // Setting VPripravi by item id yields an IzdajaZdravilaId. The second call passes that
            // id and no item ids, and must set the same item back to Predpisan.
            var priprava = seja.Farmacevt.SpremeniStatusRecepta(new[] { paket.PredpisanaZdravila[0].Id }, null, farmacevt, pacient, S07StatusRecepta.VPripravi, null);
            Ok(priprava);
            Assert.Equal(S07StatusRecepta.VPripravi, seja.Farmacevt.VrniRecept(paket.PredpisanaZdravila[0].Id).PredpisanoZdravilo.DelovniPodatki.Status);

            Ok(seja.Farmacevt.SpremeniStatusRecepta(null, priprava.IzdajaZdravilaId, farmacevt, pacient, S07StatusRecepta.Predpisan, null));
            Assert.Equal(S07StatusRecepta.Predpisan, seja.Farmacevt.VrniRecept(paket.PredpisanaZdravila[0].Id).PredpisanoZdravilo.DelovniPodatki.Status);
        }

        [Fact]
        public void IsciRecepte_FindsThePatientsItems()
        {
            var paket = seja.Oddan();

            var odgovor = seja.Zdravnik.IsciRecepte(new ReceptIskalniFilter { IdPaketaReceptov = paket.Id });

            Ok(odgovor);
            // Both sides are sorted, so the result does not depend on the order in which items
            // come back.
            Assert.Equal(paket.PredpisanaZdravila.Select(z => z.Id).OrderBy(i => i), odgovor.Rezultat.Select(r => r.IdPredpisaZdravila).OrderBy(i => i));
        }

        [Fact]
        public void NovoSporocilo_FoundByPrescription()
        {
            var paket = seja.Oddan();
            var id = paket.PredpisanaZdravila[0].Id;

            Ok(seja.Zdravnik.NovoSporocilo(id, "Prosim za klic.", paket.Zdravnik));

            // The range from today to today and the id of an item submitted in this very test
            // leave exactly one message, hence Assert.Single.
            var najdena = seja.Zdravnik.IsciSporocila(id, null, null, null, DateTime.Today, DateTime.Today, false, 0);
            Ok(najdena);
            Assert.Equal("Prosim za klic.", Assert.Single(najdena.Rezultat).Sporocilo);
        }

        [Fact]
        public void PregledRevizijskeSlediZaPacienta_ListsTheCalls()
        {
            seja.Oddan();

            // 987654321 is Paket's default patient, and other tests submit packages for the same
            // patient. The trail may therefore hold more entries, so the check asks only for a
            // PRESCRIBE call by 10000123, the prescriber BPI in Paket.
            var sled = seja.Zdravnik.PregledRevizijskeSlediZaPacienta("987654321");

            Ok(sled);
            Assert.True(sled.Rezultati.Any(r => r.Operacija == "PRESCRIBE" && r.IzvajalecBpi == "10000123"));
        }

        [Fact]
        public void NaloziSifrant_MagistralCodeList_UnknownListRefused()
        {
            // A known list loads, and an unknown list name must end in Napaka.
            Ok(seja.Zdravnik.NaloziSifrant("MagistralniPripravki", DateTime.MinValue));
            Assert.Equal(S11StatusOperacije.Napaka, seja.Zdravnik.NaloziSifrant("Neznan", DateTime.MinValue).Status);
        }

        [Fact]
        public void RecepiSiNCP_HelloAndPatientsPrescriptions()
        {
            var sincp = seja.Farmacevt.Recepti_SiNCP;

            // The first message of the answer must contain the greeting with the name passed. The
            // patient query for HR must give exactly one prescription, with the handle HR-EP-1001.
            var hello = sincp.Hello("Test").SeznamSporocil[0].Opis;
            Assert.True(hello.Contains("Hello Test"), hello);
            var seznam = sincp.PridobiSeznamReceptov(S91SiNCPCountry.HR, new SiNCPPatientId { ClassCode = "2.16.840.1.113883.2.7.3.1.1", Id = "12345678901" }, null);
            Ok(seznam);
            Assert.Equal("HR-EP-1001", Assert.Single(seznam.SeznamReceptov).DocumentHandle.Id);
        }

        [Fact]
        public void RecepiSiNCP_DispensationGivesThePharmacysCityAndPostalCode_ThenDiscarded()
        {
            var sincp = seja.Farmacevt.Recepti_SiNCP;
            string Primer(string ime) => File.ReadAllText(Path.Combine(ReceptiSeja.Root, "example", ime));
            // Adds a postal address to the pharmacy in the sample dispensation. Replace changes
            // nothing if the sample lacks that exact text, and the address check below then fails.
            var izdaja = Primer("recepti-sincp-izdaja.xml").Replace("<Naziv>Testna lekarna</Naziv></Institution>",
                "<Naziv>Testna lekarna</Naziv><Naslov><Posta><Sifra>1000</Sifra><Naziv>Ljubljana</Naziv></Posta></Naslov></Institution>");

            var odgovor = new System.Xml.XmlDocument { InnerXml = sincp.OddajIzdajoZdravilaXml("HR", Primer("recepti-sincp-pin.xml"), izdaja) };
            // Right after the submit, a dispensation is discarded with the same PIN document and a
            // sample of its own; that status must be OK as well.
            var razveljavitev = new System.Xml.XmlDocument { InnerXml = sincp.RazveljaviIzdajoZdravilaXml("HR", Primer("recepti-sincp-pin.xml"), Primer("recepti-sincp-razveljavitev.xml")) };

            Assert.Equal("OK", odgovor.SelectSingleNode("//Status").InnerText);
            Assert.Equal("OK", razveljavitev.SelectSingleNode("//Status").InnerText);
            // The returned CDA comes base64 encoded. The post code 1000 must appear as postalCode,
            // the post name Ljubljana as city, and country SI, which the input does not give.
            var cda = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(odgovor.SelectSingleNode("//SincpCdaDocumentData").InnerText));
            Assert.True(cda.Contains("<addr><city>Ljubljana</city><postalCode>1000</postalCode><country>SI</country></addr>"), cda);
        }

        // Rules the prescription jobs rest on.

        [Fact]
        public void PripraviPaketReceptov_ValidatorRefusesPackageWithoutItemsOrOfOtherOrganisation()
        {
            var prazen = ReceptiSeja.Paket();
            prazen.PredpisanaZdravila = null;
            // A package with no items is refused with the code NoPrescriptionItems.
            Assert.Equal("NoPrescriptionItems", seja.Zdravnik.PripraviPaketReceptov(prazen).GetSporociloCode());

            // The package names organisation 10000002 while the prescriber signed in for 10000001,
            // so preparation must fail with a message about another organisation.
            var tuj = seja.Zdravnik.PripraviPaketReceptov(ReceptiSeja.Paket(institucija: "10000002"));
            Assert.Equal(S11StatusOperacije.Napaka, tuj.Status);
            Assert.True(tuj.GetSporocilo().Contains("druge organizacije"), tuj.GetSporocilo());
        }

        [Fact]
        public void PripraviPaketReceptov_BackendErrorRefuses_WarningPasses()
        {
            // An empty insurance number must fail with a message naming ZZZS.
            var napaka = seja.Zdravnik.PripraviPaketReceptov(ReceptiSeja.Paket(zzzsId: ""));
            Assert.Equal(S11StatusOperacije.Napaka, napaka.Status);
            Assert.True(napaka.GetSporocilo().Contains("ZZZS"), napaka.GetSporocilo());

            // Unchecked interactions give at most a warning: any status but Napaka, and the
            // package still receives an id.
            var opozorilo = seja.Zdravnik.PripraviPaketReceptov(ReceptiSeja.Paket(interakcijePreverjene: false));
            Assert.NotEqual(S11StatusOperacije.Napaka, opozorilo.Status);
            Assert.False(string.IsNullOrEmpty(opozorilo.PaketReceptov.Id));
        }
    }
}
