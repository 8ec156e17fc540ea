namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

    using TALRITIX.eHealth.IK.Model.Interakcije;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik, ki mora vsebovati metode za pregled kontraindikacij - posebej za dojenje.
    /// </summary>
    public interface IKontraindikacije2024PodatkiDojenje
    {
        /// <summary>
        /// Pridobimo indikacijo ali je bilo dojenje preverjeno. Dojenje se ne preverja, ko je vneseno leto rojstva ali ko spol pacienta ni ženski.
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
        /// Ali je dojenje dovoljeno v skladu s priporočili
        /// </summary>
        Kontraindikacije2024DojenjeKategorija Kategorija { get; set; }

        /// <summary>
        /// Kategorija dojenja - naziv
        /// </summary>
        string KategorijaNaziv { get; set; }

        /// <summary>
        /// Kategorija dojenja - komentar
        /// </summary>
        string KategorijaOpomba { get; set; }

        /// <summary>
        /// Ali je dojenje dovoljeno v skladu s smernicami AAP
        /// </summary>
        Kontraindikacije2024DojenjeKategorijaAap KategorijaAap { get; set; }

        /// <summary>
        /// Kategorija dojenja AAP - naziv
        /// </summary>
        string KategorijaAapNaziv { get; set; }

        /// <summary>
        /// Kategorija dojenja AAP - komentar
        /// </summary>
        string KategorijaAapOpomba { get; set; }

        /// <summary>
        /// Opozorilo
        /// </summary>
        string Opozorilo { get; set; }

        /// <summary>
        /// Povzetek in priporočila
        /// </summary>
        string PovzetekInPriporocilla { get; set; }

        /// <summary>
        /// Izločanje učinkovine iz mleka.
        /// </summary>
        Kontraindikacije2024DojenjeIzlocanjeVMleko IzlocanjeVMleko { get; set; }

        /// <summary>
        /// IzlocanjeVMleko - naziv
        /// </summary>
        string IzlocanjeVMlekoNaziv { get; set; }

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
