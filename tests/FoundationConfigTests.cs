/*
 * Checks two parts of the library's groundwork: how repeated IKConfig.Configure calls merge into
 * the static configuration, and the refusals the document validators raise as SplosnaIzjema with a
 * fixed message. Configure keeps process-wide state, so each configuration test first sets the
 * values it later checks. Internal validators are reached by reflection through Internal, which
 * unwraps the invocation exception so that Refused sees the validator's own exception; public
 * validators are called directly. Refused passes only when the expected message arrives, and it
 * returns the exception for further checks such as its Code.
 */
using System;
using System.Reflection;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Validation;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 004 foundation: what Konfiguriraj keeps when the new configuration omits a value, and the
    /// checks the validators make before a document goes out.
    /// </summary>
    public class FoundationConfigTests
    {
        [Fact]
        public void Konfiguriraj_KeepsWhatTheNewConfigurationOmits()
        {
            // The first call sets three top-level values; the second supplies only an empty
            // OddaljenaMapa, and all three must survive it.
            IKConfig.Configure("<Konfiguracija><CasovnaDiagnostika>true</CasovnaDiagnostika><CakajNaOdgovor>1234</CakajNaOdgovor>"
                + "<OddaljenaMapa>oddaljena</OddaljenaMapa></Konfiguracija>");
            // Read before the second call, so the check below compares with whatever the recipes
            // section held rather than with a literal URL.
            var urlPoizvedbe = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe;
            // An empty string is "not given" as well; a section left out entirely is taken whole.
            IKConfig.Configure("<Konfiguracija><OddaljenaMapa></OddaljenaMapa></Konfiguracija>");

            var konfiguracija = IKConfig.Konfiguracija;
            Assert.True(konfiguracija.CasovnaDiagnostika);
            Assert.Equal(1234, konfiguracija.CakajNaOdgovor);
            Assert.Equal("oddaljena", konfiguracija.OddaljenaMapa);
            // The recipes section, absent from both documents, must be unchanged after the merge.
            Assert.Equal(urlPoizvedbe, konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe);
        }

        [Fact]
        public void Konfiguriraj_RefusesXmlItCannotReadAndKeepsTheConfiguration()
        {
            // Sets a known value so the refused call below can be shown not to have touched it.
            IKConfig.Configure("<Konfiguracija><LokalnaMapa>lokalna</LokalnaMapa></Konfiguracija>");

            try
            {
                // CakajNaOdgovor is numeric, so "ne" cannot be read; the whole document is refused
                // even though its LokalnaMapa is valid.
                IKConfig.Configure("<Konfiguracija><LokalnaMapa>druga</LokalnaMapa><CakajNaOdgovor>ne</CakajNaOdgovor></Konfiguracija>");
                Assert.Fail("Neberljiva konfiguracija ni zavrnjena.");
            }
            catch (SplosnaIzjema izjema)
            {
                Assert.StartsWith("Napaka pri izvedbi konfiguracije: ", izjema.Message);
            }

            // The earlier value must remain: nothing from a refused document is applied, not even
            // the part that could be read.
            Assert.Equal("lokalna", IKConfig.Konfiguracija.LokalnaMapa);
        }

        [Fact]
        public void Napotnica_RegionOfTheReferrersOrganisationIsRequired()
        {
            // The doctor and institution identifiers are filled in so that validation gets as far
            // as the region, which S34Regija.Null leaves unset.
            var napotnica = new Napotnica
            {
                Pacient = new Pacient(),
                Napotovalec = new Napotovalec
                {
                    Zdravnik = new Zdravnik { IdBPI = "12345" },
                    Institucija = new Institucija { IdBPI = "100", Naslov = new Naslov { Regija = S34Regija.Null } }
                }
            };

            Refused("Dokument je nepopoln. Manjka podatek o regiji organizacije napotovalca.",
                () => Internal("NapotnicaValidator", napotnica, null, null, OperacijeNapotnica.Oddaja, false, null, null));
        }

        [Fact]
        public void Napotnica_UnknownOperationIsRefused()
        {
            // The operation is cast from an integer so that it names none of the cases the
            // validator handles.
            Refused("Neznan tip operacije za napotnico.",
                () => Internal("NapotnicaValidator", new Napotnica(), null, null, (OperacijeNapotnica)99, false, null, null));
        }

        [Fact]
        public void DelovniNalog_NewWorkOrderNeedsThePatient()
        {
            // The trailing 1 is an extra argument that this validator's Validate takes and the
            // referral one does not. Internal passes arguments exactly as given, so their count
            // and order must match the method.
            Refused("Dokument je nepopoln. Manjkajo podatki o pacientu.",
                () => Internal("DelovniNalogValidator", new DelovniNalog(), null, null, OperacijeNapotnica.Oddaja, false, null, null, 1));
        }

        [Fact]
        public void PaketReceptov_WithoutPrescriptionsIsRefused()
        {
            var paket = new PaketReceptov
            {
                Pacient = new Pacient(),
                Zdravnik = new Zdravnik { IdBPI = "12345" },
                Institucija = new Institucija { IdBPI = "100" }
            };

            // Patient, doctor and institution are all present, so the empty prescription list is
            // what gets refused; the exception also carries a machine-readable Code.
            var izjema = Refused("Paket ne vsebuje receptov.", () => Internal("PaketReceptovValidator", paket, null, null, false, false));
            Assert.Equal("NoPrescriptionItems", izjema.Code);
        }

        [Fact]
        public void Zdravilo_PrescriptionTypeIsRequired()
        {
            // A public validator, called directly. Its last argument is the label that begins the
            // message.
            Refused("Predpisano zdravilo nima določenega tipa predpisa.",
                () => ZdraviloValidator.Validate(new Zdravilo(), S15TipPredpisa.Null, "Predpisano zdravilo"));
        }

        [Fact]
        public void IzdanoZdravilo_WithoutEPrescriptionNeedsThePrescriptionType()
        {
            var izdano = new IzdanoZdravilo
            {
                Zdravilo = new Zdravilo(),
                IzdajaBrezElektronskegaPredpisa = true,
                OstaliPodatkiPredpisa = new PodatkiPredpisa { Zdravilo = new Zdravilo(), TipPredpisa = S15TipPredpisa.Null }
            };

            // With IzdajaBrezElektronskegaPredpisa set, the prescription type must come from
            // OstaliPodatkiPredpisa, and Null there is refused.
            Refused("V izdaji brez elektronskega predpisa ni naveden tip predpisanega zdravila.",
                () => IzdanaZdravilaValidator.Validate(izdano, false));
        }

        /// <summary>
        /// An exception of another type is not caught and fails the test on its own, and a call
        /// that completes reaches Assert.Fail. The final return only satisfies the rule that every
        /// path returns a value.
        /// </summary>
        private static SplosnaIzjema Refused(string sporocilo, Action validiraj)
        {
            try
            {
                validiraj();
            }
            catch (SplosnaIzjema izjema)
            {
                Assert.Equal(sporocilo, izjema.Message);
                return izjema;
            }

            Assert.Fail("Ni zavrnjeno: " + sporocilo);
            return null;
        }

        /// <summary>
        /// The document validators are internal to IKLib; they are called as the library calls them.
        /// </summary>
        private static void Internal(string validator, params object[] argumenti)
        {
            // The true argument makes GetType throw when no such type exists, so a misspelt
            // validator name fails at once instead of yielding null.
            var tip = typeof(IKConfig).Assembly.GetType("TALRITIX.eHealth.IK.Validation." + validator, true);
            try
            {
                // Invoke matches the params array to Validate's parameters by position; a wrong
                // count or type throws from Invoke itself, before the validator runs.
                tip.GetMethod("Validate", BindingFlags.Public | BindingFlags.Static).Invoke(null, argumenti);
            }
            catch (TargetInvocationException e)
            {
                // Without this rethrow, every refusal would arrive wrapped in
                // TargetInvocationException and Refused would never catch it. The rethrow starts a
                // new stack trace at this line.
                throw e.InnerException;
            }
        }
    }
}
