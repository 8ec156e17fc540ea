namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

    using TALRITIX.eHealth.IK.Model.Interakcije;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik, ki mora vsebovati metode za pregled kontraindikacij - posebej za starost.
    /// </summary>
    public interface IKontraindikacije2024PodatkiStarost
    {
        /// <summary>
        /// Pridobimo indikacijo ali je bila starost preverjena.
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
        /// Starostna skupina
        /// </summary>
        Kontraindikacije2024StarostStarostnaSkupina StarostnaSkupina { get; set; }

        /// <summary>
        /// StarostnaSkupina - naziv
        /// </summary>
        string StarostnaSkupinaNaziv { get; set; }

        /// <summary>
        /// StarostnaSkupina - komentar
        /// </summary>
        string StarostnaSkupinaOpomba { get; set; }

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
