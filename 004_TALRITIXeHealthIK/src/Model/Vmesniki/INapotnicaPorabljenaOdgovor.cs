using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    /// <summary>
    /// Vmesnik odgovora servisa, ki vrne izpolnjeno/porabljeno napotnico.
    /// </summary>
    public interface INapotnicaPorabljenaOdgovor : IOdgovor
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
        /// Info termin napotnica.
        /// </summary>
        InfoTerminNapotnica[] SeznamInfoTerminNapotnica { get; set; }
    }
}
