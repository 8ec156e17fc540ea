using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// Vsebuje informacije o predpisani učinkovini.
    /// </summary>
    public interface IUcinkovina
    {
        /// <summary>
        /// Obvezen podatek o šifri  .Lokalni identifikator učinkovine na IK, definiran s strani referenčne tabele D04.
        /// </summary>
        string Sifra { get; set; }

        /// <summary>
        /// Obvezen podatek o nazivu učinkovine
        /// </summary>
        string Naziv { get; set; }

        /// <summary>
        /// Obvezen podatek o jakosti.
        /// </summary>
        /// <remarks>
        /// Objekt tipa Jakost:
        ///  - Obvezen podatek o številu.
        ///  - Obvezen podatek o enoti mere jakosti, npr. mg, ml, kosov, ...
        /// </remarks>
        Jakost Jakost { get; set; }
    }
}
