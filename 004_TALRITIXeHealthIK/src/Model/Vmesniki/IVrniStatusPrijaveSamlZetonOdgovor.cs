using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    /// <summary>
    /// Login-status reply that also returns a signed SAML token and its validity. The other members
    /// repeat IVrniStatusPrijaveOdgovor one for one, so keep the two in step when editing either.
    /// SamlZetonVeljavnost is nullable, so it can be unset.
    /// </summary>
    public interface IVrniStatusPrijaveSamlZetonOdgovor: IOdgovor
    {
        /// <summary>
        /// Status odgovora (uspešen/neuspešen)
        /// </summary>
        S11StatusOperacije Status { get; set; }
        /// <summary>
        /// Seznam oz. spisek sporočil, ki so nastala med obdelavo zahteve
        /// </summary>
        Sporocilo[] SeznamSporocil { get; set; }
        /// <summary>
        /// Ali je uporabnik trenutno prijavljen
        /// </summary>
        bool JePrijavljen { get; set; }
        /// <summary>
        /// ID kartice BPI (če ta obstoji)
        /// </summary>
        string IdBPI { get; set; }
        /// <summary>
        /// ID uporabnika, kateremu JWT žeton pripada (bodisi WUPZZZS ali raw tax number))
        /// </summary>
        string Id { get; set; }
        /// <summary>
        /// Ime uporabnika
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Certifikat odjemalca, kodiran v Base64
        /// </summary>
        string B64EncodedClientCert { get; set; }
        /// <summary>
        /// Vir podatkov odkoder so pridobljeni podatki uporabljeni v odgovoru.
        /// </summary>
        S35VirCertifikata VirCertifikata { get; set; }
        /// <summary>
        /// Ali je uporabnik farmacevt
        /// </summary>
        bool IsFarmacevt { get; set; }
        /// <summary>
        /// Ali je uporabnik Sestra administrator
        /// </summary>
        bool IsSestraAdministrator { get; set; }
        /// <summary>
        /// Veljavnost podpisanega SAML žetona
        /// </summary>
        NullableDateTime SamlZetonVeljavnost { get; set; }
        /// <summary>
        /// Podpisani SAML žeton 
        /// </summary>
        string SamlZeton { get; set; }
    }
}
