namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    /// <summary>
    /// Poenoten šifrant za SLOADO.
    /// </summary>
    public interface ISLOADOSifrant
    {
        /// <summary>
        /// Id v SLOADO
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Oznaka v SLOADO
        /// </summary>
        string Oznaka { get; set; }

        /// <summary>
        /// Opis v SLOADO
        /// </summary>
        string Opis { get; set; }

    }
}
