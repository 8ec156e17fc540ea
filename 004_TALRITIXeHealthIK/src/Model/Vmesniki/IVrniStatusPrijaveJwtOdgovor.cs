using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki {
    // Odgovor na metodo za vračanje statusa prijave uporabnika za uporabo v JWT
    public interface IVrniStatusPrijaveJwtOdgovor : IOdgovor {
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
        /// ID uporabnika, kateremu JWT žeton pripada (bodisi WUP ZZZS ali raw tax number)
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
        /// Veljavnost JWT žetona
        /// </summary>
        NullableDateTime JwtTokenExpiration { get; set; }
        /// <summary>
        /// Veljavnost refresh JWT žetona
        /// </summary>
        NullableDateTime RefreshTokenExpiration { get; set; }
    }
}
