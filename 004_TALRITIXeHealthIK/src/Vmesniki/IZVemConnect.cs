/*
 * Declares the ZVem Connect client in three groups: session calls, patient calls and setup calls.
 * Session covers login, logout, status and a JWT token. Every patient call takes the patient's
 * ZZZS id string first, then typed filters or input objects, with twins that carry those as XML
 * strings. Setup covers environment and configuration strings plus certificate choice, matching
 * the same calls on IRecepti.
 */
namespace TALRITIX.eHealth.IK.Vmesniki
{
    using Model;
    using Model.EHealthBase;
    using Model.Enum;
    using Model.ZVemConnect;

    /// <summary>
    /// Javni vmesnik razreda ZVemConnect: prijava, potrjen OKZ in kontaktni podatki pacienta.
    /// Vsaka metoda ima dvojnico ...Xml, ki sprejema in vrača nize XML.
    /// </summary>
    public interface IZVemConnect
    {
        /// <summary>
        /// Unlike IRecepti.Login, this also takes a ZdravstveniDelavec, and LoginXml receives the
        /// three typed values as separate XML strings.
        /// </summary>
        Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija, ZdravstveniDelavec zdravstveniDelavec);
        string LoginXml(string b64EncodedCertPublicKey, string virCertifikataXml, string institucijaXml, string zdravstveniDelavecXml);
        Odgovor Logout();
        string LogoutXml();
        VrniStatusPrijaveJwtOdgovor VrniStatusPrijave();
        string VrniStatusPrijaveXml();
        /// <summary>
        /// The seconds margin is a plain int in both forms; the token here is a JWT, whereas
        /// IRecepti hands out a SAML token.
        /// </summary>
        VrniStatusPrijaveJwtZetonOdgovor ZagotoviJwtZeton(int varnostnaRezervaSekunde);
        string ZagotoviJwtZetonXml(int varnostnaRezervaSekunde);

        ZVemConnectVrniPotrjenOkzOdgovor VrniPotrjenOkz(string pacientZzzsId);
        string VrniPotrjenOkzXml(string pacientZzzsId);
        /// <summary>
        /// The full query filters on kind and status, while VrniAktivneKontaktnePodatkeZaPacienta
        /// takes only the kind.
        /// </summary>
        ZVemConnectKontaktniPodatkiOdgovor VrniVseKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta, S71ZVemConnectKontaktniPodatkiStatus kontaktniPodatkiStatus);
        string VrniVseKontaktnePodatkeZaPacientaXml(string pacientZzzsId, string kontaktniPodatkiVrstaXml, string kontaktniPodatkiStatusXml);
        ZVemConnectKontaktniPodatkiOdgovor VrniAktivneKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta);
        string VrniAktivneKontaktnePodatkeZaPacientaXml(string pacientZzzsId, string kontaktniPodatkiVrstaXml);
        /// <summary>
        /// Add, edit and block-or-delete each take their own input type but return the same
        /// ZVemConnectKontaktniPodatkiOdgovor.
        /// </summary>
        ZVemConnectKontaktniPodatkiOdgovor DodajKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaDodajanje kontaktnaTockaDodajanje);
        string DodajKontaktnoTockoZaPacientaXml(string pacientZzzsId, string kontaktnaTockaDodajanjeXml);
        ZVemConnectKontaktniPodatkiOdgovor SpremeniKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaUrejanje kontaktnaTockaUrejanje);
        string SpremeniKontaktnoTockoZaPacientaXml(string pacientZzzsId, string kontaktnaTockaUrejanjeXml);
        ZVemConnectKontaktniPodatkiOdgovor BlokirajAliIzbrisiKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaBlokiranjeBrisanje kontaktnaTockaBlokiranjeBrisanje);
        string BlokirajAliIzbrisiKontaktnoTockoZaPacientaXml(string pacientZzzsId, string kontaktnaTockaBlokiranjeBrisanjeXml);

        Odgovor KonfigurirajOkolje(string okolje);
        string KonfigurirajOkoljeXml(string okolje);
        Odgovor Konfiguriraj(string konfiguracija);
        string KonfigurirajXml(string konfiguracija);
        IzbiraCertifikataOdgovor IzbiraCertifikata();
        string IzbiraCertifikataXml();
    }
}
