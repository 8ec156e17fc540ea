using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    /// <summary>
    /// Vmesnik odgovora servisa, ki vrne PDF SLO ADO poročila v odzivu.
    /// </summary>
    public interface IInterpretacijaSLOADOOdgovor : IOdgovor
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
        /// Dobljena PDF datoteka.
        /// </summary>
        byte[] PdfDokument { get; set; }
    }
}
