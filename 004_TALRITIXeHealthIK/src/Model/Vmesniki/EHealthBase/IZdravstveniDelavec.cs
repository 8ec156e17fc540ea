using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase {
    /// <summary>
    /// Base health-worker contract. IZdravnik extends it, redeclares the same members and adds only
    /// VrstaZdravnika, so a change here should be mirrored there. IdBPI and ZzzsId are separate
    /// identifiers.
    /// </summary>
    public interface IZdravstveniDelavec {
        /// <summary>
        /// ID na Banki Podatkov Osebja
        /// </summary>
        string IdBPI { get; set; }
        /// <summary>
        /// ID v registru zavarovanih oseb ZZZS
        /// </summary>
        string ZzzsId { get; set; }
        /// <summary>
        /// Ime zdravstvenega delavca
        /// </summary>
        string Ime { get; set; }
        /// <summary>
        /// Priimek zdravstvenega delavca
        /// </summary>
        string Priimek { get; set; }
        /// <summary>
        /// Telefon zdravstvenega delavca
        /// </summary>
        string Telefon { get; set; }
        /// <summary>
        /// E-mail zdravstvenega delavca
        /// </summary>
        string Email { get; set; }
        /// <summary>
        /// Predpona naziv zdravstvenega delavca
        /// </summary>
        string Predpona { get; set; }
        /// <summary>
        /// Pripona naziv zdravstvenega delavca
        /// </summary>
        string Pripona { get; set; }
        /// <summary>
        /// Vir zapisa zdravstvenega delavca
        /// </summary>
        S53VirPodatkov VirPodatkov { get; set; }
    }
}
