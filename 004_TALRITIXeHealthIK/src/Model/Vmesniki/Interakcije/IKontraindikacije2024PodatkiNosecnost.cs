namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

    using TALRITIX.eHealth.IK.Model.Interakcije;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik, ki mora vsebovati metode za pregled kontraindikacij - posebej za nosečnost.
    /// </summary>
    public interface IKontraindikacije2024PodatkiNosecnost
    {
        /// <summary>
        /// Pridobimo indikacijo ali je bila nosečnost preverjena. Nosečnost se ne preverja, ko je vneseno leto rojstva ali ko spol pacienta ni ženski.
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
        /// FDA/ZDA kategorija varnosti zdravila v nosečnosti
        /// </summary>
        Kontraindikacije2024NosecnostKategorijaFdaZda KategorijaFdaZda { get; set; }

        /// <summary>
        /// KategorijaFdaZda - naziv
        /// </summary>
        string KategorijaFdaZdaNaziv { get; set; }

        /// <summary>
        /// KategorijaFdaZda - komentar
        /// </summary>
        string KategorijaFdaZdaOpomba { get; set; }

        /// <summary>
        /// TGA/AUS kategorija varnosti zdravila v nosečnosti
        /// </summary>
        Kontraindikacije2024NosecnostKategorijaTgaAus KategorijaTgaAus { get; set; }

        /// <summary>
        /// KategorijaTgaAus - naziv
        /// </summary>
        string KategorijaTgaAusNaziv { get; set; }

        /// <summary>
        /// KategorijaTgaAus - komentar
        /// </summary>
        string KategorijaTgaAusOpomba { get; set; }

        /// <summary>
        /// Ali učinkovina prehaja skozi posteljico, torej ali je prisotna v plodu.
        /// </summary>
        Kontraindikacije2024NosecnostPrehodPosteljice PrehodPosteljice { get; set; }

        /// <summary>
        /// PrehodPosteljice - naziv
        /// </summary>
        string PrehodPosteljiceNaziv { get; set; }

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
