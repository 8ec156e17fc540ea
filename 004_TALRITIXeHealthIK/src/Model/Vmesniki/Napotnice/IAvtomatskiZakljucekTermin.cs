namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    #region using

	using TALRITIX.eHealth.IK.Model.Napotnice;
	using System;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik za seznam terminov avtomatskega zaključka.
    /// </summary>
    public interface IAvtomatskiZakljucekTermin
    {
        /// <summary>
        /// Id napotnice
        /// </summary>
        string NapotnicaId { get; set; }

        /// <summary>
        /// Id termina
        /// </summary>
        string TerminId { get; set; }

        /// <summary>
        /// Datum termina
        /// </summary>
        DateTime TerminDatumPoteka { get; set; }

        /// <summary>
        /// Povezani termini.
        /// </summary>
        AvtomatskiZakljucekPovezanTermin[] PovezaniTermini { get; set; }

        /// <summary>
        /// Id pacienta v ZZZS.
        /// </summary>
        string PacientZzzsId { get; set; }

        /// <summary>
        /// Id pacienta v HIS.
        /// </summary>
        string PacientId { get; set; }

        /// <summary>
        /// Datum spremembe
        /// </summary>
        DateTime TerminDatum { get; set; }

        /// <summary>
        /// Datum spremembe
        /// </summary>
        DateTime TerminDatumKreiranja { get; set; }

        /// <summary>
        /// Šifra izvajalca napotitve.
        /// </summary>
        string Vzs { get; set; }
    }
}
