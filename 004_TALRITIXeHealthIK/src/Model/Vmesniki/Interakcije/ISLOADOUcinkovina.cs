namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

    using TALRITIX.eHealth.IK.Model.Interakcije;

    #endregion

    /// <summary>
    /// Ucinkovina v SLOADO
    /// </summary>
    public interface ISLOADOUcinkovina
    {
        /// <summary>
        /// Id  v SLOADO
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Naziv v SLOADO
        /// </summary>
        string Naziv { get; set; }

        /// <summary>
        /// NazivLat v SLOADO
        /// </summary>
        string NazivLat { get; set; }

        /// <summary>
        /// NazivAng v SLOADO
        /// </summary>
        string NazivAng { get; set; }

        /// <summary>
        /// PosebnaOpozorila v SLOADO
        /// </summary>
        string PosebnaOpozorila { get; set; }

        /// <summary>
        /// KlasifikacijaTekmovanja v SLOADO
        /// </summary>
        SLOADOSifrant KlasifikacijaTekmovanja { get; set; }

        /// <summary>
        /// KlasifikacijaSkupina v SLOADO
        /// </summary>
        SLOADOSifrant KlasifikacijaSkupina { get; set; }

    }
}
