using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// Pharmacist record, extending IZdravstveniDelavec. It carries two separate identifiers, IdBPI
    /// and ZzzsId, and neither is derived from the other, so send the one the receiving service
    /// expects. VirPodatkov uses the same S53 list as IPacient.
    /// </summary>
    public interface IFarmacevt : IZdravstveniDelavec
    {
        /// <summary>
        /// BPI zdravstvenega delavca
        /// </summary>
        string IdBPI
        { get; set; }

        /// <summary>
        /// ZZZS ID zdravstvenega delavca
        /// </summary>
        string ZzzsId
        { get; set; }

        /// <summary>
        /// Ime
        /// </summary>
        string Ime
        { get; set; }

        /// <summary>
        /// Priimek
        /// </summary>
        string Priimek
        { get; set; }

        /// <summary>
        /// Telefon
        /// </summary>
        string Telefon
        { get; set; }

        /// <summary>
        /// email
        /// </summary>
        string Email
        { get; set; }

        /// <summary>
        /// Predpona
        /// </summary>
        string Predpona
        { get; set; }

        /// <summary>
        /// Pripona
        /// </summary>
        string Pripona
        { get; set; }

        /// <summary>
        /// Vir podatkov
        /// </summary>
        S53VirPodatkov VirPodatkov
        { get; set; }

    }
}
