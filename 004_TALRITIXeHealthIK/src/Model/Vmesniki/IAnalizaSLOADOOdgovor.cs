using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Enum;


namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    /// <summary>
    /// Vmesnik odgovora servisa, ki vrne analizo SLO ADO.
    /// </summary>
    public interface IAnalizaSLOADOOdgovor : IOdgovor
    {
        /// <summary>
        /// Statusno polje z informacijo o tem ali je bila operacija izvedena pravilno ali ne.
        /// </summary>
        S11StatusOperacije Status { get; set; }

        /// <summary>
        /// Seznam sporočil.
        /// </summary>
        Sporocilo[] SeznamSporocil { get; set; }

        /// <summary>
        /// Analiza SLO ADO.
        /// </summary>
        AnalizaSLOADO AnalizaSLOADO { get; set; }
    }
}
