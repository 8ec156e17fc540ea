using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    /// <summary>
    /// Vmesnik odgovora servisa, ki vrne PDF poročilo o kontraindikacijah v odzivu.
    /// </summary>
    public interface IInterpretacijaKontraindikacij2024Odgovor : IOdgovor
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
