/*
 * Chronic conditions a patient may be flagged with, numbered 1 to 38 in one flat list; every coded
 * member's XmlValue string is its own integer, and Description gives the Slovene clinical name
 * while the member name is an ASCII form of it without diacritics. NiDoloceno (0) is the unset
 * default and has no XmlValue.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S45KronicnoStanje
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,
        /// <summary>
        /// Code 1 covers both atrial fibrillation and flutter under one value.
        /// </summary>
        [XmlValue(Value = "1")]
        [Description("Preddvorna fibrilacija in undulacija")]
        PreddvornaFibrilacijaInUndulacija = 1,
        [XmlValue(Value = "2")]
        [Description("Prisotnost umetne srčne zaklopke")]
        PrisotnostUmetneSrcneZaklopke = 2,
        [XmlValue(Value = "3")]
        [Description("Maligni melanom kože")]
        MaligniMelanomKoze = 3,
        [XmlValue(Value = "4")]
        [Description("Psoriaza (luskavica)")]
        PsoriazaLuskavica = 4,
        [XmlValue(Value = "5")]
        [Description("Atopijski dermatitis")]
        AtopijskiDermatitis = 5,
        /// <summary>
        /// Diabetes is split by type into two members, 6 and 7; the names end in the type digit,
        /// not in the code.
        /// </summary>
        [XmlValue(Value = "6")]
        [Description("Sladkorna bolezen tipa 1")]
        SladkornaBolezen1 = 6,
        [XmlValue(Value = "7")]
        [Description("Sladkorna bolezen tipa 2")]
        SladkornaBolezen2 = 7,
        [XmlValue(Value = "8")]
        [Description("Kronična vnetna črevesna bolezen")]
        KronicnaVnetnaCrevesnaBolezen = 8,
        [XmlValue(Value = "9")]
        [Description("Limfatična levkemija")]
        LimfaticnaLevkemija = 9,
        /// <summary>
        /// Lymphatic and myeloid leukaemia are separate codes, 9 and 10.
        /// </summary>
        [XmlValue(Value = "10")]
        [Description("Mieloična levkemija")]
        MieloicnaLevkemija = 10,
        [XmlValue(Value = "11")]
        [Description("Policitemija rubra vera")]
        PolicitemijaRubraVera = 11,
        [XmlValue(Value = "12")]
        [Description("Esencialna trombocitoza")]
        EsencialnaTrombocitoza = 12,
        [XmlValue(Value = "13")]
        [Description("Hemolitične anemije (hemoglobinpatije)")]
        HemoliticneAnemijeHemoglobinpatije = 13,
        /// <summary>
        /// For HIV, as for KOPB at 32, Description repeats the member name, so display text and
        /// identifier look alike.
        /// </summary>
        [XmlValue(Value = "14")]
        [Description("HIV")]
        HIV = 14,
        [XmlValue(Value = "15")]
        [Description("Kronični virusni hepatitis (B, C)")]
        KronicniVirusniHepatitisBC = 15,
        [XmlValue(Value = "16")]
        [Description("Prisotnost srčnega spodbujevalnika")]
        PrisotnostSrcnegaSpodbujevalnika = 16,
        [XmlValue(Value = "17")]
        [Description("Srčno popuščanje")]
        SrcnoPopuscanje = 17,
        [XmlValue(Value = "18")]
        [Description("Dilatativna kardiomiopatija")]
        DilatativnaKardiomiopatija = 18,
        /// <summary>
        /// The suffix 35 in the name stands for the stage range 3 to 5 in the Description; the code
        /// written as XmlValue is 19, so digits in a member name are not a code.
        /// </summary>
        [XmlValue(Value = "19")]
        [Description("Kronična ledvična bolezen (KLB), stopnja 3 - 5")]
        KronicnaLedvicnaBolezen35 = 19,
        [XmlValue(Value = "20")]
        [Description("Odvisnost od ledvične dialize")]
        OdvisnostOdLedvicneDialize = 20,
        [XmlValue(Value = "21")]
        [Description("Demielinizacijske bolezni centralnega živčevja")]
        DemielinizacijskeBolezniCentralnegaZivcevja = 21,
        [XmlValue(Value = "22")]
        [Description("Epilepsija")]
        Epilepsija = 22,
        [XmlValue(Value = "23")]
        [Description("Bolezni živčnomišičnega stika in mišičja")]
        BolezniZivcnomisicnegaStikaInMisicja = 23,
        [XmlValue(Value = "24")]
        [Description("Posledice cerebrovaskularne bolezni")]
        PoslediceCerebrovaskularneBolezni = 24,
        [XmlValue(Value = "25")]
        [Description("Okvare žilnice in mrežnice")]
        OkvareZilniceInMreznice = 25,
        [XmlValue(Value = "26")]
        [Description("Glavkom")]
        Glavkom = 26,
        [XmlValue(Value = "27")]
        [Description("Degeneracija makule in zadajšnega pola")]
        DegeneracijaMakuleInZadajsnegaPola = 27,
        /// <summary>
        /// Cancer, localised or spread, is one member, 28, apart from melanoma of the skin, which
        /// has its own code 3.
        /// </summary>
        [XmlValue(Value = "28")]
        [Description("Lokalizirano ali razširjeno rakavo obolenje")]
        LokaliziranoAliRazsirjenoRakavoObolenje = 28,
        [XmlValue(Value = "29")]
        [Description("Shizofrenija, shizotipske in blodnjave motnje")]
        ShizofrenijaShizotipskeInBlodnjaveMotnje = 29,
        /// <summary>
        /// Codes 30 and 31 share the same Description up to its last words, without versus with
        /// psychotic symptoms; only the name suffix and the number tell them apart.
        /// </summary>
        [XmlValue(Value = "30")]
        [Description("Ponavljajoča se depresivna motnja, trenutna epizoda je huda, brez psihotičnih simptomov")]
        PonavljajocaSeDepresivnaMotnjaHudaBrezPsihoticnihSimptomov = 30,
        [XmlValue(Value = "31")]
        [Description("Ponavljajoča se depresivna motnja, trenutna epizoda je huda, s psihotičnimi simptomi")]
        PonavljajocaSeDepresivnaMotnjaHudaSPsihoticnimiSimptomi = 31,
        [XmlValue(Value = "32")]
        [Description("KOPB")]
        KOPB = 32,
        [XmlValue(Value = "33")]
        [Description("Cistična fibroza")]
        CisticnaFibroza = 33,
        [XmlValue(Value = "34")]
        [Description("Intersticijska pljučna fibroza")]
        IntersticijskaPljucnaFibroza = 34,
        /// <summary>
        /// Rheumatoid arthritis is coded twice, 35 seropositive and 36 seronegative, so a search by
        /// that term alone matches two members.
        /// </summary>
        [XmlValue(Value = "35")]
        [Description("Seropozitivni revmatoidni artritis")]
        SeropozitivniRevmatoidniArtritis = 35,
        [XmlValue(Value = "36")]
        [Description("Seronegativni revmatoidni artritis")]
        SeronegativniRevmatoidniArtritis = 36,
        [XmlValue(Value = "37")]
        [Description("Ankilozirajoči spondilitis")]
        AnkilozirajociSpondilitis = 37,
        /// <summary>
        /// Code 38 is the last member, so the XmlValue strings for this type run from 1 to 38.
        /// </summary>
        [XmlValue(Value = "38")]
        [Description("Sistemske vezivnotkivne bolezni")]
        SistemskeVezivnotkivneBolezni = 38,
    }
}
