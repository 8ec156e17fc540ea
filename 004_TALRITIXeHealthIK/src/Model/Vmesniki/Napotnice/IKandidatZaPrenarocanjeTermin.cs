namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    #region using

	using System;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik za seznam terminov na napotnici za avtomatsko prenaročanje.
    /// </summary>
    public interface IKandidatZaPrenarocanjeTermin
    {
        /// <summary>
        /// Id termina
        /// </summary>
        string TerminId { get; set; }

        /// <summary>
        /// Datum spremembe
        /// </summary>
        DateTime TerminDatumKreiranja { get; set; }

        /// <summary>
        /// Datum spremembe
        /// </summary>
        DateTime TerminDatum { get; set; }

        /// <summary>
        /// Id pacienta v ZZZS.
        /// </summary>
        string PacientZzzsId { get; set; }

        /// <summary>
        /// KoeficientZaPrenarocanje
        /// </summary>
        decimal KoeficientZaPrenarocanje { get; set; }

        /// <summary>
        /// Id napotnice
        /// </summary>
        string NapotnicaId { get; set; }
    }
}
