namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.Interakcije;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik, ki mora vsebovati metode za pregled kontraindikacij - posebej za spol.
    /// </summary>
    public interface IKontraindikacije2024PodatkiSpol
    {
        /// <summary>
        /// Pridobimo indikacijo ali je bil spol preverjen.
        /// </summary>
        bool Preverjeno { get; set; }

        /// <summary>
        /// Sporočilo
        /// </summary>
        string Sporocilo { get; set; }

        /// <summary>
        /// Stopnja kontraindikacije
        /// </summary>
        Kontraindikacije2024KontraindikacijaStopnja Stopnja { get; set; }

        /// <summary>
        /// Stopnja - naziv
        /// </summary>
        string StopnjaNaziv { get; set; }

        /// <summary>
        /// Stopnja - komentar
        /// </summary>
        string StopnjaOpomba { get; set; }

        /// <summary>
        /// Opozorilo
        /// </summary>
        string Opozorilo { get; set; }

        /// <summary>
        /// Posebna opozorila
        /// </summary>
        string PosebnaOpozorila { get; set; }

        /// <summary>
        /// Spol
        /// </summary>
        S08Spol Spol { get; set; }

        /// <summary>
        /// Spol - naziv
        /// </summary>
        string SpolNaziv { get; set; }

        /// <summary>
        /// Odvisnosti
        /// </summary>
        Kontraindikacije2024Odvisnost[] Odvisnosti { get; set; }

        /// <summary>
        /// Odvisnosti - nazivi
        /// </summary>
        string[] OdvisnostiNazivi { get; set; }

        /// <summary>
        /// Reference
        /// </summary>
        string Reference { get; set; }
    }
}
