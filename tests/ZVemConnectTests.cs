/*
 * Exercises the zVEM Connect client against live endpoints, and its helper's parsing and mapping
 * rules without any network. The first two tests start from SignedIn, which configures the client
 * from the Config XML and logs in with a certificate read from the user profile, so every later
 * call relies on that session. In the contact test, version ids are chained: each write is given
 * the version returned by the read or write before it. The last two tests call the static helper
 * directly on JSON strings and request objects.
 */
using System;
using System.IO;
using System.Linq;
using TALRITIX.eHealth.IK;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.ZVemConnect;
using Xunit;

/// <summary>zVEM Connect against the stand-in (127.0.0.1:8090/8443, test certificates of
/// stubs/setup-10-certs.sh), and the rules its answers and requests pass through.</summary>
public class ZVemConnectTests
{
    /// <summary>
    /// Returns the caught exception so the test can inspect its fields. An exception of another
    /// type propagates unchanged, and if nothing is thrown the test fails with the expected type's
    /// name.
    /// </summary>
    static T Throws<T>(System.Action action) where T : System.Exception
    {
        try { action(); }
        catch (T e) { return e; }
        throw new Xunit.Sdk.XunitException("expected " + typeof(T).Name);
    }

    /// <summary>
    /// PIN caching is off, the token endpoints use HTTPS and zVEM Connect itself uses plain HTTP.
    /// SignedIn asserts that Konfiguriraj accepts this XML before it attempts a login.
    /// </summary>
    const string Config = @"<Konfiguracija>
  <KonfiguracijaEuez><UrlJwt>https://127.0.0.1:8443/idpX509/oAuthCert/x509/token</UrlJwt>
    <UrlJwtRefresh>https://127.0.0.1:8443/auth/realms/x509/protocol/openid-connect/token</UrlJwtRefresh></KonfiguracijaEuez>
  <PinCachingEnabled>false</PinCachingEnabled>
  <KonfiguracijaZVemConnect><BaseUrlZVemConnect>http://127.0.0.1:8090</BaseUrlZVemConnect><InformacijskiSistem>IK-TEST</InformacijskiSistem></KonfiguracijaZVemConnect>
</Konfiguracija>";

    static ZVemConnect SignedIn()
    {
        var zvem = new ZVemConnect();
        Assert.Equal(S11StatusOperacije.OK, zvem.Konfiguriraj(Config).Status);
        // The certificate file holds Base64 text, and Trim drops surrounding whitespace such as a
        // trailing newline before the text is handed to Login.
        var b64 = File.ReadAllText(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".ehealth-test-certs", "user.b64")).Trim();
        var login = zvem.Login(b64, S35VirCertifikata.WindowsStore, new Institucija { IdBPI = "10000001" }, new ZdravstveniDelavec { IdBPI = "10000123" });
        // The first message's description becomes the failure text, so a refused login shows the
        // service's reason. The null-conditional access keeps a missing or empty message list from
        // throwing here.
        Assert.True(login.Status == S11StatusOperacije.OK, login.SeznamSporocil?.FirstOrDefault()?.Opis);
        return zvem;
    }

    [Fact]
    public void ApprovedMedication_OfAKnownPatient_AndOfAnUnknownOne()
    {
        var zvem = SignedIn();

        var okz = zvem.VrniPotrjenOkz("123456789");
        Assert.Equal(S11StatusOperacije.OK, okz.Status);
        // Sequence equality compares element by element, so the identifiers must arrive in exactly
        // this order.
        Assert.Equal(new[] { "000001", "000003" }, okz.PodatkiOkz.Medications.Select(m => m.Identifier.Value));

        // An unknown patient is reported through a Napaka status rather than an exception.
        Assert.Equal(S11StatusOperacije.Napaka, zvem.VrniPotrjenOkz("000000000").Status);
    }

    [Fact]
    public void Contact_AddedAtTheCurrentVersion_ThenDeleted()
    {
        var zvem = SignedIn();
        // Only the current version id is kept from this read, because the add below must start
        // from it.
        var version = zvem.VrniVseKontaktnePodatkeZaPacienta("987654321", S70ZVemConnectKontaktniPodatkiVrsta.Nedefinirano, S71ZVemConnectKontaktniPodatkiStatus.Nedefinirano).KontaktniPodatki.KontaktneTockeVerzijaId;

        var added = zvem.DodajKontaktnoTockoZaPacienta("987654321", new KontaktnaTockaDodajanje { KontaktneTockeVerzijaId = version, Vrsta = S70ZVemConnectKontaktniPodatkiVrsta.Email, Vrednost = "test@test.example" });
        Assert.Equal(S11StatusOperacije.OK, added.Status);
        // The new contact is taken as the last entry. Its Id and the version returned by the add
        // are what the delete needs.
        var tocka = added.KontaktniPodatki.KontaktneTocke.Last();
        Assert.Equal(S70ZVemConnectKontaktniPodatkiVrsta.Email, tocka.Vrsta);

        var deleted = zvem.BlokirajAliIzbrisiKontaktnoTockoZaPacienta("987654321", new KontaktnaTockaBlokiranjeBrisanje { Id = tocka.Id, KontaktneTockeVerzijaId = added.KontaktniPodatki.KontaktneTockeVerzijaId });
        Assert.Equal(S11StatusOperacije.OK, deleted.Status);
        // A null list after the delete counts as empty, so removing the patient's only contact
        // still passes.
        Assert.False((deleted.KontaktniPodatki.KontaktneTocke ?? new KontaktnaTocka[0]).Any(k => k.Id == tocka.Id));

        // the version the add started from is spent
        Assert.Equal(S11StatusOperacije.Napaka, zvem.DodajKontaktnoTockoZaPacienta("987654321", new KontaktnaTockaDodajanje { KontaktneTockeVerzijaId = version, Vrsta = S70ZVemConnectKontaktniPodatkiVrsta.Sms, Vrednost = "+38640000000" }).Status);
    }

    [Fact]
    public void ServiceAnswer_WithoutSuccess_CarriesTheServiceErrors_AndWithoutDataIsRefused()
    {
        // An answer with Success false throws, and the exception carries the service's Errors list
        // with their codes intact.
        var failed = Throws<ZVemConnectIzjema>(() => ZVemConnectHelper.CheckZVemConnectServiceResponse(
            "{\"Success\":false,\"Errors\":[{\"Type\":\"error\",\"Code\":\"PATIENT_NOT_FOUND\",\"Message\":\"ni\"}]}"));
        Assert.Equal("PATIENT_NOT_FOUND", Assert.Single(failed.Errors).Code);

        // Even with Success true, an answer with no data part is refused, using the client's own
        // internal code instead of a service code.
        var empty = Throws<ZVemConnectIzjema>(() => ZVemConnectHelper.ParseZVemConnectServiceResponseGetPatientContacts("{\"Success\":true}"));
        Assert.Equal("ZVEM_CONNECT_INTERNAL", empty.ErrorCode);
    }

    [Fact]
    public void ContactRequest_SendsInstitutionOnlyForInstitutionContacts_AndNoBlankType()
    {
        // Institution name and type are dropped when KontaktnaTockaZaInstitucijo is not set, even
        // though they are filled in, and the email type is sent as lowercase text.
        var personal = ZVemConnectHelper.MapKontaktnaTockaDodajanje(new KontaktnaTockaDodajanje
        {
            Vrsta = S70ZVemConnectKontaktniPodatkiVrsta.Email, Vrednost = "a@b.example", InstitucijaNaziv = "DSO", InstitucijaTip = S72ZVemConnectKontaktniPodatkiInstitucijaTip.SocialniZavod_R07
        });
        Assert.Equal("email", personal.Type);
        Assert.Null(personal.InstitutionName);
        Assert.Null(personal.InstitutionTypeCode);

        // For an institution contact, the Nedefinirano type is sent as null instead of a blank
        // string, and SocialniZavod_R07 is sent as code R07.
        var institution = ZVemConnectHelper.MapKontaktnaTockaDodajanje(new KontaktnaTockaDodajanje
        {
            Vrsta = S70ZVemConnectKontaktniPodatkiVrsta.Nedefinirano, KontaktnaTockaZaInstitucijo = true, InstitucijaNaziv = "DSO", InstitucijaTip = S72ZVemConnectKontaktniPodatkiInstitucijaTip.SocialniZavod_R07
        });
        Assert.Null(institution.Type);
        Assert.Equal("DSO", institution.InstitutionName);
        Assert.Equal("R07", institution.InstitutionTypeCode);
    }
}
