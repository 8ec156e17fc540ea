using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki {
    /// <summary>
    /// Login-status reply without any token data. Unlike the JWT replies, it carries the pharmacist
    /// and nurse-administrator role flags. JePrijavljen and the role flags are plain bools, so an
    /// unset value reads as false.
    /// </summary>
    public interface IVrniStatusPrijaveOdgovor : IOdgovor {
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
        bool IsFarmacevt { get;set; }
        /// <summary>
        /// Ali je uporabnik diplomirana medicinska sestra administrator
        /// </summary>
        bool IsSestraAdministrator { get; set; }
        
    }
}
