/*
 * Tests the Interakcije facade end to end against a local HTTP service, then tests the mapping
 * rules for its answers on their own. Configured applies the shared Config to a fresh Interakcije
 * and asserts it was accepted, so each end-to-end test starts from a configured instance. The unit
 * tests build service objects by hand and call the adapter and helper statics directly. They cover
 * risk-letter mapping, filtering by new drugs, old-to-new contraindication levels, SLOADO error
 * classification and clinical-decision error parsing.
 */
using System.Linq;
using TALRITIX.eHealth.IK;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External.Messages.SLOADO;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using Xunit;
using Ws = TALRITIX.eHealth.IK.InteractionService;

/// <summary>Interakcije against the stand-in on 127.0.0.1:8090, and the rules the
/// answers pass through.</summary>
public class InterakcijeTests
{
    /// <summary>
    /// Returns the expected exception for further checks. An exception of another type escapes the
    /// catch and fails the test, and a normal return throws XunitException.
    /// </summary>
    static T Throws<T>(System.Action action) where T : System.Exception
    {
        try { action(); }
        catch (T e) { return e; }
        throw new Xunit.Sdk.XunitException("expected " + typeof(T).Name);
    }

    /// <summary>
    /// Internal rather than private, so other test classes in the assembly can configure with the
    /// same addresses, paths and credentials.
    /// </summary>
    internal const string Config = @"<Konfiguracija><KonfiguracijaInterakcije>
  <Url>http://127.0.0.1:8090/interactions/LexiInterakcije.asmx</Url><InterakcijeClientId>ik-test</InterakcijeClientId>
  <UrlClinicalDecision>http://127.0.0.1:8090/clinicaldecision</UrlClinicalDecision>
  <UrlClinicalDecisionApiPathInterakcije>api/interactions</UrlClinicalDecisionApiPathInterakcije>
  <UrlClinicalDecisionApiPathKontraindikacije>api/contraindications</UrlClinicalDecisionApiPathKontraindikacije>
  <UrlSloado>http://127.0.0.1:8090/sloado</UrlSloado><UrlSloadoApiPathAuth>api/token</UrlSloadoApiPathAuth><UrlSloadoApiPathDrug>api/drug</UrlSloadoApiPathDrug>
  <SloadoApiAuthUsername>ik-test</SloadoApiAuthUsername><SloadoApiAuthPassword>ik-test</SloadoApiAuthPassword>
</KonfiguracijaInterakcije></Konfiguracija>";

    static Interakcije Configured()
    {
        var interakcije = new Interakcije();
        Assert.Equal(S11StatusOperacije.OK, interakcije.Konfiguriraj(Config).Status);
        return interakcije;
    }

    /// <summary>
    /// Each code becomes a drug with only NacionalnaSifra set, in the given order.
    /// </summary>
    static Zdravilo[] Zdravila(params string[] sifre) => sifre.Select(s => new Zdravilo { NacionalnaSifra = s }).ToArray();

    [Fact]
    public void Interactions_OfWarfarinAndAspirin_AnalysedAndInterpretedAsPdf()
    {
        var interakcije = Configured();

        var analiza = interakcije.AnalizaInterakcijZdravilInUcinkovin(1, Zdravila("000001", "000002"));
        Assert.Equal(S11StatusOperacije.OK, analiza.Status);
        var interakcija = Assert.Single(analiza.AnalizaInterakcij.Interakcije);
        Assert.Equal(StopnjaTveganja.D, interakcija.StopnjaTveganja);

        var pdf = interakcije.InterpretacijaInterakcijZdravilInUcinkovin(Zdravila("000001", "000002"));
        Assert.Equal(S11StatusOperacije.OK, pdf.Status);
        // The report is checked only as a PDF, by its first four bytes. Its OcenaTveganja carries
        // the analysis's risk level as an int.
        Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf.PdfDokument, 0, 4));
        Assert.Equal((int)StopnjaTveganja.D, pdf.OcenaTveganja);
    }

    [Fact]
    public void Contraindications2024_ForAPregnantWoman_MarkUnknownDrugAsWarning()
    {
        var filter = new Kontraindikacije2024Filter { Nosecnost = true, Spol = TALRITIX.eHealth.IK.Model.Enum.S08Spol.Zenski, DatumRojstva = new System.DateTime(1990, 3, 7), VkljuciStarost = true, VkljuciSpol = true };

        // 999999 is unknown to the service. It turns the status from OK to Opozorilo with a
        // CD_UNKNOWN message, while the known drug's pregnancy data still comes through.
        var odg = Configured().AnalizaKontraindikacijZdravil2024(Zdravila("000001", "999999"), filter);

        Assert.Equal(S11StatusOperacije.Opozorilo, odg.Status);
        Assert.Equal(Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano, Assert.Single(odg.Kontraindikacije.KontraindikacijeZdravilo).PodatkiNosecnost.Stopnja);
        Assert.Equal("999999", Assert.Single(odg.Kontraindikacije.NeznanaZdravila).NacionalnaSifra);
        Assert.Equal("CD_UNKNOWN", Assert.Single(odg.SeznamSporocil).Sifra);
    }

    [Fact]
    public void Sloado_ProhibitedAndUnknownDrug()
    {
        // One code comes back as a drug with severity 2 and the other only in NeznanaZdravila;
        // here the unknown drug leaves the status at OK, unlike the contraindication analysis
        // above.
        var odg = Configured().AnalizaSLOADO(new[] { "000009", "123456" });

        Assert.Equal(S11StatusOperacije.OK, odg.Status);
        Assert.Equal(2, Assert.Single(odg.AnalizaSLOADO.Zdravila).StatusResnost);
        Assert.Equal(new[] { "123456" }, odg.AnalizaSLOADO.NeznanaZdravila);
    }

    [Theory]
    [InlineData("X", StopnjaTveganja.X)]
    [InlineData("D", StopnjaTveganja.D)]
    [InlineData(null, StopnjaTveganja.A)]
    [InlineData("Z", StopnjaTveganja.A)]
    [InlineData("7", StopnjaTveganja.A)]
    public void RiskLetter_MapsToStopnjaTveganja_UnknownCountsAsA(string tveganje, StopnjaTveganja expected)
    {
        // Known letters map to themselves; null, an unknown letter or a digit all fall back to A.
        Assert.Equal(expected, InteractionServiceAdapter.MapStopnjaTveganja(tveganje));
    }

    [Fact]
    public void Analysis_WithNewDrugs_KeepsOnlyTheirInteractions_AndNamesUnknownInputDrugs()
    {
        Ws.Interakcija Pair(string a, string b) => new Ws.Interakcija
        {
            Element1 = new Ws.ElementInterakcije { CbzSifra = a }, Element2 = new Ws.ElementInterakcije { CbzSifra = b }, Tveganje = "C", DokumentId = a + b
        };
        // The inputs are drugs 1 to 4, with 4 reported by the service as unknown; the service's
        // interactions are 1–2 and 1–3.
        var rezultat = new Ws.RezultatI { Analiza = new Ws.Analiza { Interakcije = new[] { Pair("1", "2"), Pair("1", "3") }, NeznanaZdravila = new[] { "4" } } };

        // With drug 3 as the only new drug, only interactions involving it are kept: 1–2 is
        // dropped and 1–3 stays, with DokumentId "13". The unknown code "4" comes back as a drug
        // carrying that NacionalnaSifra.
        var analiza = InteractionServiceAdapter.MapAnaliza(rezultat, Zdravila("1", "2", "3", "4"), Zdravila("3"));

        Assert.Equal("13", Assert.Single(analiza.Interakcije).DokumentId);
        Assert.Equal("4", Assert.Single(analiza.NeznanaZdravila).NacionalnaSifra);
        // A result without an Analiza is refused with InterakcijskaIzjema rather than mapped to an
        // empty analysis.
        Throws<InterakcijskaIzjema>(() => InteractionServiceAdapter.MapAnaliza(new Ws.RezultatI(), Zdravila("1"), null));
    }

    [Theory]
    [InlineData(StopnjaKontraindikacije.Informativno, Kontraindikacije2024KontraindikacijaStopnja.NiPodatka)]
    [InlineData(StopnjaKontraindikacije.SkrajnoPrevidno, Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje)]
    [InlineData(StopnjaKontraindikacije.Kontraindikacija, Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano)]
    [InlineData((StopnjaKontraindikacije)99, Kontraindikacije2024KontraindikacijaStopnja.NiPodatka)]
    public void OldContraindicationLevels_MapToThe2024Levels(StopnjaKontraindikacije old, Kontraindikacije2024KontraindikacijaStopnja expected)
    {
        // Informativno and any value outside the named levels both become NiPodatka.
        Assert.Equal(expected, Interakcije.MapOldToNew(old));
    }

    [Fact]
    public void SloadoErrors_OnlyDrugDoesNotExistOfType3_CountsAsUnknownDrug()
    {
        // Only the first error has both type 3 and a does-not-exist message. The second has type 3
        // but other text, and the third has the text but type 2.
        var analiza = SloadoHelper.ParseSLOADOResponse(new SloadoResponseDrugMultiCheck
        {
            Errors = new System.Collections.Generic.List<SloadoResponseDrugError>
            {
                new SloadoResponseDrugError { Type = 3, Value = "111", Message = "Drug '111' does not exist." },
                new SloadoResponseDrugError { Type = 3, Value = "222", Message = "Drug code is not valid." },
                new SloadoResponseDrugError { Type = 2, Value = "333", Message = "Drug '333' does not exist" },
            }
        });

        // Only 111 counts as unknown, yet all three errors are kept in Napake; a response with
        // nothing set parses to null rather than to an empty analysis.
        Assert.Equal(new[] { "111" }, analiza.NeznanaZdravila);
        Assert.Equal(3, analiza.Napake.Length);
        Assert.Null(SloadoHelper.ParseSLOADOResponse(new SloadoResponseDrugMultiCheck()));
    }

    [Fact]
    public void ClinicalDecisionErrors_CarryTheServiceMessageAsDetail()
    {
        // An answer with a status code becomes ClinicalDecisionIzjema, with the service's Message
        // as Detail.
        var unknown = Throws<ClinicalDecisionIzjema>(() =>
            ClinicalDecisionHelper.ParseClinicalDecisionServiceResponseFullPlagMonograph("{\"StatusCode\":404,\"Message\":\"Neznano zdravilo: 9\"}"));
        Assert.Equal("Neznano zdravilo: 9", unknown.Detail);

        // A PLAG answer whose Check is false does the same, even without a status code. The
        // trailing underscore avoids the keyword unchecked.
        var unchecked_ = Throws<ClinicalDecisionIzjema>(() =>
            ClinicalDecisionHelper.ParseClinicalDecisionServiceResponseFullPlagMonograph("{\"PLAGResponse\":{\"PLAGRoot\":{\"Check\":\"false\",\"Message\":\"ni podatkov\"}}}"));
        Assert.Equal("ni podatkov", unchecked_.Detail);
    }
}
