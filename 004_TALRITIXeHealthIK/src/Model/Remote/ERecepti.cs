using System;

namespace TALRITIX.eHealth.IK.Model.Remote
{
    // Requests FileWatcher writes for the integration server (remote mode), one class per operation; the root element names the operation.

    /// <summary>
    /// Prijava (b64EncodedCertPublicKey, institucija and zdravstveniDelavec as serialized XML).
    /// </summary>
    [Serializable]
    public class Login
    {
        public string b64EncodedCertPublicKey { get; set; }
        public string virCertifikata { get; set; }
        public string institucija { get; set; }
        public string zdravstveniDelavec { get; set; }
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Odjava.
    /// </summary>
    [Serializable]
    public class Logout
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne institucijo prijavljenega uporabnika.
    /// </summary>
    [Serializable]
    public class VrniInstitucijo
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne BPI prijavljenega uporabnika.
    /// </summary>
    [Serializable]
    public class VrniIdBPI
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne identifikator prijavljenega uporabnika.
    /// </summary>
    [Serializable]
    public class VrniId
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne naziv prijavljenega uporabnika.
    /// </summary>
    [Serializable]
    public class VrniNaziv
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Ali je uporabnik farmacevt (odgovor v Reply).
    /// </summary>
    [Serializable]
    public class IsFarmacevt
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Ali je uporabnik sestra administrator (odgovor v Reply).
    /// </summary>
    [Serializable]
    public class IsSestraAdministrator
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne vloge uporabnika.
    /// </summary>
    [Serializable]
    public class VrniVloge
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne vir certifikata.
    /// </summary>
    [Serializable]
    public class VrniVirCertifikataOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne javni ključ certifikata uporabnika.
    /// </summary>
    [Serializable]
    public class GetClientCertificatePublicKey
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Podpis paketa receptov.
    /// </summary>
    [Serializable]
    public class PodpisPaketaReceptov
    {
        public string paketReceptov { get; set; }
        public string b64JavniKljucCertifikata { get; set; }
        public string virCertifikata { get; set; }
    }

    /// <summary>
    /// Podpis razveljavitve paketa receptov.
    /// </summary>
    [Serializable]
    public class PodpisRazveljavitvePaketaReceptov
    {
        public string paketReceptov { get; set; }
    }

    /// <summary>
    /// Podpis zavrnitve paketa receptov.
    /// </summary>
    [Serializable]
    public class PodpisZavrnitvePaketaReceptov
    {
        public string paketReceptov { get; set; }
    }

    /// <summary>
    /// Podpis izdaje zdravila.
    /// </summary>
    [Serializable]
    public class PodpisIzdajeZdravila
    {
        public string izdajaZdravila { get; set; }
    }

    /// <summary>
    /// Podpis razveljavitve izdaje zdravila.
    /// </summary>
    [Serializable]
    public class PodpisRazveljavitveIzdajeZdravila
    {
        public string izdajaZdravila { get; set; }
    }

    /// <summary>
    /// Ali naj se podpis vrača (brez odgovora).
    /// </summary>
    [Serializable]
    public class SetReturnSignature
    {
        public bool vrniPodpis { get; set; }
    }

    /// <summary>
    /// Vrne čas poteka žetona (odgovor v Reply).
    /// </summary>
    [Serializable]
    public class GetTokenExpirationDate
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne čas poteka osvežilnega žetona (odgovor v Reply).
    /// </summary>
    [Serializable]
    public class GetRefreshTokenExpirationDate
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Ali ima uporabnik pooblastilo za institucijo (odgovor v Reply).
    /// </summary>
    [Serializable]
    public class HasInstitutionAuthorization
    {
        public string idBPI { get; set; }
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Ali ima uporabnik pravico (odgovor v Reply).
    /// </summary>
    [Serializable]
    public class IsAuthorized
    {
        public string permission { get; set; }
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne status prijave.
    /// </summary>
    [Serializable]
    public class VrniStatusPrijaveOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Zagotovi SAML žeton z varnostno rezervo v sekundah.
    /// </summary>
    [Serializable]
    public class ZagotoviSamlZetonOperation
    {
        public int bufferSeconds { get; set; }
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Novo sporočilo zdravnika.
    /// </summary>
    [Serializable]
    public class NovoSporociloZdravnika
    {
        public string idPredpisa { get; set; }
        public string sporocilo { get; set; }
        public ZdravstveniDelavecRemote posiljatelj { get; set; }
    }

    /// <summary>
    /// Novo sporočilo farmacevta.
    /// </summary>
    [Serializable]
    public class NovoSporociloFarmacevta
    {
        public string idPredpisa { get; set; }
        public string sporocilo { get; set; }
        public ZdravstveniDelavecRemote posiljatelj { get; set; }
    }

    /// <summary>
    /// Iskanje sporočil.
    /// </summary>
    [Serializable]
    public class IsciSporocila
    {
        public string idPredpisa { get; set; }
        public string idPacienta { get; set; }
        public string poizvedovalecBPI { get; set; }
        public string poizvedovalecInstitucijaBPI { get; set; }
        public DateTime datumOd { get; set; }
        public DateTime datumDo { get; set; }
        public bool datumIzbran { get; set; }
        public int tipKonzultacije { get; set; }
    }

    /// <summary>
    /// Iskanje sistemskih sporočil.
    /// </summary>
    [Serializable]
    public class IsciSistemskaSporocila
    {
        public string idPredpisa { get; set; }
        public ZdravstveniDelavecRemote poizvedovalec { get; set; }
    }

    /// <summary>
    /// Označi sistemska sporočila kot prebrana.
    /// </summary>
    [Serializable]
    public class PreberiSistemskaSporocila
    {
        public string idPredpisa { get; set; }
        public ZdravstveniDelavecRemote poizvedovalec { get; set; }
    }

    /// <summary>
    /// Pregled revizijske sledi za pacienta.
    /// </summary>
    [Serializable]
    public class PregledRevizijskeSlediZaPacientaOperation
    {
        public string pacientZzzsId { get; set; }
    }

    /// <summary>
    /// Pregled revizijske sledi za BPI (datumOd, datumDo as serialized XML).
    /// </summary>
    [Serializable]
    public class PregledRevizijskeSlediZaBpiOperation
    {
        public string pacientZzzsId { get; set; }
        public string institucijaBpi { get; set; }
        public string izvajalecBpi { get; set; }
        public string datumOd { get; set; }
        public string datumDo { get; set; }
    }

    /// <summary>
    /// Pošiljatelj ali poizvedovalec sporočila; VrstaZdravnika is null for a pharmacist.
    /// </summary>
    [Serializable]
    public class ZdravstveniDelavecRemote
    {
        public bool IsZdravnik { get; set; }
        public string Email { get; set; }
        public string IdBPI { get; set; }
        public string Ime { get; set; }
        public string Predpona { get; set; }
        public string Priimek { get; set; }
        public string Pripona { get; set; }
        public string Telefon { get; set; }
        public string VrstaZdravnika { get; set; }
    }

    // The e-prescription service operations FileWatcher forwards, named as the operations.

    /// <summary>
    /// Priprava paketa receptov (CDA).
    /// </summary>
    [Serializable]
    public class preparePrescriptionOperation
    {
        public string preparePrescriptionRequest { get; set; }
    }

    /// <summary>
    /// Priprava izdaje zdravil (CDA).
    /// </summary>
    [Serializable]
    public class prepareDispenseOperation
    {
        public string prepareDispenseRequest { get; set; }
    }

    /// <summary>
    /// Oddaja paketa receptov (DocWithSignatureParamsType as serialized XML).
    /// </summary>
    [Serializable]
    public class prescribeWithSignatureOperation
    {
        public string prescribeWithSignatureRequest { get; set; }
    }

    /// <summary>
    /// Oddaja izdaje zdravil (DocWithSignatureParamsType as serialized XML).
    /// </summary>
    [Serializable]
    public class dispenseWithSignatureOperation
    {
        public string dispenseWithSignatureRequest { get; set; }
    }

    /// <summary>
    /// Razveljavitev paketa receptov (DocWithSignatureParamsType as serialized XML).
    /// </summary>
    [Serializable]
    public class cancelPrescriptionWithSignatureOperation
    {
        public string cancelPrescriptionWithSignatureRequest { get; set; }
    }

    /// <summary>
    /// Zavrnitev paketa receptov (DocWithSignatureParamsType as serialized XML).
    /// </summary>
    [Serializable]
    public class rejectPrescriptionWithSignatureOperation
    {
        public string rejectPrescriptionWithSignatureRequest { get; set; }
    }

    /// <summary>
    /// Razveljavitev izdaje zdravil (DocWithSignatureParamsType as serialized XML).
    /// </summary>
    [Serializable]
    public class cancelDispenseWithSignatureOperation
    {
        public string cancelDispenseWithSignatureRequest { get; set; }
    }

    /// <summary>
    /// Poizvedba (PrescriptionQuery).
    /// </summary>
    [Serializable]
    public class customQuery
    {
        public string queryRequest { get; set; }
    }

    /// <summary>
    /// Razširjena poizvedba (PrescriptionQuery).
    /// </summary>
    [Serializable]
    public class customQueryExtended
    {
        public string queryRequest { get; set; }
    }

    /// <summary>
    /// Izdaja po identifikaciji.
    /// </summary>
    [Serializable]
    public class queryDispenseById
    {
        public string queryRequest { get; set; }
    }

    /// <summary>
    /// Izdaja po identifikaciji izdanega zdravila.
    /// </summary>
    [Serializable]
    public class queryDispenseByItemId
    {
        public string queryRequest { get; set; }
    }

    /// <summary>
    /// Paket receptov po generirani identifikaciji.
    /// </summary>
    [Serializable]
    public class queryPrescriptionByGeneratedId
    {
        public string queryRequest { get; set; }
    }

    /// <summary>
    /// Paket receptov po identifikaciji.
    /// </summary>
    [Serializable]
    public class queryPrescriptionById
    {
        public string queryRequest { get; set; }
    }

    /// <summary>
    /// Paket receptov po identifikaciji predpisa.
    /// </summary>
    [Serializable]
    public class queryPrescriptionByItemId
    {
        public string queryRequest { get; set; }
    }
}
