namespace TALRITIX.eHealth.IK.Vmesniki
{
    using Model.Recepti.Zdravila;

    using Model.Enum;
    using Model;

    using System;

    using Model.Interakcije;

    /// <summary>
    /// Analiza methods return analysis answers and Interpretacija methods return explanations. A
    /// "2" in the name splits the input into drugs already in use and drugs still to be prescribed.
    /// Filtered forms add six int filters in a fixed order: tipInterakcije, stopnjaMonografije,
    /// resnost, ravenDokumentacije, obravnava, nastop. Because all six are int, swapped arguments
    /// still compile, so keep that order wherever a new overload is added. XML forms take each
    /// Zdravilo[] as a string[] and return text. WADA and SLO-ADO checks take only drug codes.
    /// Non-filtered Interpretacija methods take no stopnjaMonografije, unlike their Analiza
    /// counterparts.
    /// </summary>
    public interface IInterakcije
    {
        #region Konfiguriranje
        //metoda konfigurira parametre okolja
        Odgovor KonfigurirajOkolje(string okolje);

        //metoda konfigurira parametre okolja
        string KonfigurirajOkoljeXML(string okolje);

        //metoda konfigurira parametre okolja
        Odgovor Konfiguriraj(string konfiguracija);

        //metoda konfigurira parametre okolja
        string KonfigurirajXML(string konfiguracija);
        #endregion

        #region Analize interakcij
        //metoda analizira interakcije med zdravili, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        AnalizaInterakcijOdgovor AnalizaInterakcijZdravil(int stopnjaMonografije, string[] sifreZdravil);

        //metoda analizira interakcije med zdravili in učinkovinami, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovin(int stopnjaMonografije, Zdravilo[] zdravila);

        //metoda analizira interakcije med dosedanjimi zdravili in zdravili in učinkovinami, ki se jim moramo še predpisati
        AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovin2(int stopnjaMonografije, Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila);

        //metoda analizira interakcije med zdravili in učinkovinami, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovinFiltered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, Zdravilo[] zdravila);

        //metoda analizira interakcije med dosedanjimi zdravili in zdravili in učinkovinami, ki se jim moramo še predpisati
        AnalizaInterakcijOdgovor AnalizaInterakcijZdravilInUcinkovin2Filtered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila);

        //metoda analizira interakcije med zdravili na seznamu WADA
        AnalizaWADAOdgovor AnalizaWADA(string[] sifreZdravil);

        //metoda analizira interakcije med zdravili na seznamu SLO-ADO
        AnalizaSLOADOOdgovor AnalizaSLOADO(string[] sifreZdravil);
        #endregion

        #region Analize interakcij XML
        //metoda analizira interakcije med zdravili, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        string AnalizaInterakcijZdravilXML(int stopnjaMonografije, string[] sifreZdravil);

        //metoda analizira interakcije med zdravili in učinkovinami, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        string AnalizaInterakcijZdravilInUcinkovinXML(int stopnjaMonografije, string[] zdravila);

        //metoda analizira interakcije med dosedanjimi zdravili in zdravili in učinkovinami, ki se jim moramo še predpisati
        string AnalizaInterakcijZdravilInUcinkovin2XML(int stopnjaMonografije, string[] dosedanjaZdravila, string[] novaZdravila);

        //metoda analizira interakcije med zdravili in učinkovinami, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        string AnalizaInterakcijZdravilInUcinkovinFilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] zdravila);

        //metoda analizira interakcije med dosedanjimi zdravili in zdravili in učinkovinami, ki se jim moramo še predpisati
        string AnalizaInterakcijZdravilInUcinkovin2FilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] dosedanjaZdravila, string[] novaZdravila);

    
        //metoda analizira interakcije med zdravili na seznamu WADA
        string AnalizaWADAXML(string[] sifreZdravil);

        //metoda analizira interakcije med zdravili na seznamu SLO-ADO
        string AnalizaSLOADOXML(string[] sifreZdravil);
        #endregion

        #region Pridobitev dokumenta glede na vrnjen ID
        /// <summary>
        /// The ID is one returned by an earlier call to this interface. The document is fetched
        /// separately rather than carried in every analysis answer.
        /// </summary>
        PridobiDokumentZaIdOdgovor PridobiDokumentZaId(string dokumentId);
        /// <summary>
        /// Same lookup as PridobiDokumentZaId, with the answer returned as XML text.
        /// </summary>
        string PridobiDokumentZaIdXML(string dokumentId);
        #endregion

        #region Interpretacija interakcij
        //metoda interpretira interakcije med zdravili
        InterpretacijaInterakcijOdgovor InterpretacijaInterakcij(string[] sifreZdravil);

        //metoda interpretira interakcije med zdravili in učinkovinami
        InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovin(Zdravilo[] zdravila);

        //metoda interpretira interakcije med dosedanjimi zdravili in zdravili ter učinkovinami, ki se jim moramo še predpisati
        InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovin2(Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila);

        //metoda interpretira interakcije med zdravili in učinkovinami
        InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovinFiltered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, Zdravilo[] zdravila);

        //metoda interpretira interakcije med dosedanjimi zdravili in zdravili ter učinkovinami, ki se jim moramo še predpisati
        InterpretacijaInterakcijOdgovor InterpretacijaInterakcijZdravilInUcinkovin2Filtered(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila);

        //metoda interpretira interakcije med zdravili na seznamu WADA
        InterpretacijaWADAOdgovor InterpretacijaWADA(string[] sifreZdravil);

        //metoda interpretira interakcije med zdravili na seznamu SLO-ADO
        InterpretacijaSLOADOOdgovor InterpretacijaSLOADO(string[] sifreZdravil);
        #endregion

        #region Analize in interpretacije interakcij XML
        //metoda interpretira interakcije med zdravili
        string InterpretacijaInterakcijXML(string[] sifreZdravil);

        //metoda interpretira interakcije med zdravili in učinkovinami
        string InterpretacijaInterakcijZdravilInUcinkovinXML(string[] zdravila);

        //metoda interpretira interakcije med dosedanjimi zdravili in zdravili ter učinkovinami, ki se jim moramo še predpisati
        string InterpretacijaInterakcijZdravilInUcinkovin2XML(string[] dosedanjaZdravila, string[] novaZdravila);

        //metoda interpretira interakcije med zdravili in učinkovinami
        string InterpretacijaInterakcijZdravilInUcinkovinFilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] zdravila);

        //metoda interpretira interakcije med dosedanjimi zdravili in zdravili ter učinkovinami, ki se jim moramo še predpisati
        string InterpretacijaInterakcijZdravilInUcinkovin2FilteredXML(int tipInterakcije, int stopnjaMonografije, int resnost, int ravenDokumentacije, int obravnava, int nastop, string[] dosedanjaZdravila, string[] novaZdravila);

        //metoda interpretira interakcije med zdravili na seznamu WADA
        string InterpretacijaWADAXML(string[] sifreZdravil);

        //metoda interpretira interakcije med zdravili na seznamu SLO-ADO
        string InterpretacijaSLOADOXML(string[] sifreZdravil);
        #endregion

        #region Analiza kontraindikacij
        //metoda analizira kontraindikacije za zdravila, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024.")]
        AnalizaKontraindikacijOdgovor AnalizaKontraindikacijZdravil(Zdravilo[] zdravila, KontraindikacijeFilter filter);

        //metoda analizira kontraindikacije med dosedanjimi zdravili in zdravili, ki se jim moramo še predpisati
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024.")]
        AnalizaKontraindikacijOdgovor AnalizaKontraindikacijZdravil2(Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila, KontraindikacijeFilter filter);

        /// <summary>
        /// The Obsolete attributes on both older contraindication analyses point here. This form
        /// takes a Kontraindikacije2024Filter instead of a KontraindikacijeFilter and accepts a
        /// single drug list only; there is no 2024 form with separate existing and new lists.
        /// </summary>
        AnalizaKontraindikacij2024Odgovor AnalizaKontraindikacijZdravil2024(Zdravilo[] zdravila, Kontraindikacije2024Filter filter);

        //metoda analizira kontraindikacije za zdravila, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024XML.")]
        string AnalizaKontraindikacijZdravilXML(string[] zdravila, string filter);

        //metoda analizira kontraindikacije med dosedanjimi zdravili in zdravili, ki se jim moramo še predpisati
        [Obsolete("Metoda je nadgrajena z novo metodo AnalizaKontraindikacijZdravil2024XML.")]
        string AnalizaKontraindikacijZdravil2XML(string[] dosedanjaZdravila, string[] novaZdravila, string filter);

        /// <summary>
        /// Text form of AnalizaKontraindikacijZdravil2024: drugs as strings and the filter as one
        /// string.
        /// </summary>
        string AnalizaKontraindikacijZdravil2024XML(string[] zdravila, string filter);

        //metoda interpretira kontraindikacije za zdravila, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024.")]
        InterpretacijaKontraindikacijOdgovor InterpretacijaKontraindikacijZdravil(Zdravilo[] zdravila, KontraindikacijeFilter filter);

        //metoda analizira kontraindikacije med dosedanjimi zdravili in zdravili, ki se jim moramo še predpisati
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024.")]
        InterpretacijaKontraindikacijOdgovor InterpretacijaKontraindikacijZdravil2(Zdravilo[] dosedanjaZdravila, Zdravilo[] novaZdravila, KontraindikacijeFilter filter);

        /// <summary>
        /// Replacement named by the Obsolete attributes on both older contraindication
        /// interpretations. Like the analysis, it has one drug list and the 2024 filter type.
        /// </summary>
        InterpretacijaKontraindikacij2024Odgovor InterpretacijaKontraindikacijZdravil2024(Zdravilo[] zdravila, Kontraindikacije2024Filter filter);

        //metoda interpretira kontraindikacije za zdravila, ki se uporabljajo že nekaj časa in se želi dodati novo zdravilo
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024XML.")]
        string InterpretacijaKontraindikacijZdravilXML(string[] zdravila, string filter);

        //metoda interpretira kontraindikacije med dosedanjimi zdravili in zdravili, ki se jim moramo še predpisati
        [Obsolete("Metoda je nadgrajena z novo metodo InterpretacijaKontraindikacijZdravil2024XML.")]
        string InterpretacijaKontraindikacijZdravil2XML(string[] dosedanjaZdravila, string[] novaZdravila, string filter);

        /// <summary>
        /// Text form of InterpretacijaKontraindikacijZdravil2024, with the filter passed as a
        /// single string.
        /// </summary>
        string InterpretacijaKontraindikacijZdravil2024XML(string[] zdravila, string filter);
        #endregion
    }
}
