namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.Interakcije;
    using System;

    #endregion

    /// <summary>
    /// Predstavlja filter za kontraindikacije, ki ga sestavimo iz podatkov ZBP/HIS.
    /// </summary>
    public interface IKontraindikacije2024Filter
    {
        /// <summary>
        /// Preverjanje nosečnosti
        /// </summary>
        bool Nosecnost { get; set; }

        /// <summary>
        /// Stopnja preverjanja nosečnosti
        /// </summary>
        Kontraindikacije2024KontraindikacijaStopnja NosecnostStopnja { get; set; }

        /// <summary>
        /// Preverjanje dojenja
        /// </summary>
        bool Dojenje { get; set; }

        /// <summary>
        /// Stopnja preverjanja dojenja
        /// </summary>
        Kontraindikacije2024KontraindikacijaStopnja DojenjeStopnja { get; set; }

        /// <summary>
        /// Datum rojstva
        /// </summary>
        DateTime DatumRojstva { get; set; }

        /// <summary>
        /// Stopnja preverjanja starosti
        /// </summary>
        Kontraindikacije2024KontraindikacijaStopnja StarostStopnja { get; set; }

        /// <summary>
        /// Spol
        /// </summary>
        S08Spol Spol { get; set; }

        /// <summary>
        /// Stopnja preverjanja spola
        /// </summary>
        Kontraindikacije2024KontraindikacijaStopnja SpolStopnja { get; set; }
    }
}
