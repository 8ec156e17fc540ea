/*
 * Lists the factors a contraindication can depend on, such as dose, route, age or organ function,
 * numbered 0 to 21, where 0 means no information. Each member carries an XmlValue with the English
 * phrase and a Description with the same phrase followed by a Slovenian translation after a
 * hyphen. Members 1 to 21 follow the English phrases in descending alphabetical order, from
 * Sequence down to Additional drug/group.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    public enum Kontraindikacije2024Odvisnost
    {
        /// <summary>
        /// 0 is the default, so an unset field reads as no information rather than as a dependency.
        /// </summary>
        [XmlValue(Value = "No information available")]
        [Description("No information available - ni podatkov")]
        NiPodatka = 0,
        [XmlValue(Value = "Depend on Sequence of administration")]
        [Description("Depend on Sequence of administration - odvisno od zaporedja dajanja")]
        ZaporedjeDajanja = 1,
        [XmlValue(Value = "Depend on Route")]
        [Description("Depend on Route - odvisno od načina dajanja")]
        NacinDajanja = 2,
        [XmlValue(Value = "Depend on Renal Function")]
        [Description("Depend on Renal Function - odvisno od ledvične funkcije")]
        LedvicnaFunkcija = 3,
        [XmlValue(Value = "Depend on Race")]
        [Description("Depend on Race - odvisno od rase")]
        Rasa = 4,
        [XmlValue(Value = "Depend on Pregnancy")]
        [Description("Depend on Pregnancy - odvisno od nosečnosti")]
        Nosecnost = 5,
        [XmlValue(Value = "Depend on Patient Weight")]
        [Description("Depend on Patient Weight - odvisno od telesne teže")]
        TelesnaTeza = 6,
        [XmlValue(Value = "Depend on Laboratory/Diagnostic Result")]
        [Description("Depend on Laboratory/Diagnostic Result - odvisno od laboratorijskih ali diagnostičnih izvidov")]
        LaboratorijskiIzvidi = 7,
        /// <summary>
        /// The XmlValue texts keep their mixed capitalisation: 'International labeling' and 'Dosage
        /// form' end in lower case, while 'Patient Weight' does not. Each Description repeats that
        /// text exactly before the hyphen.
        /// </summary>
        [XmlValue(Value = "Depend on International labeling")]
        [Description("Depend on International labeling - odvisno od mednarodnega označevanja")]
        MednarodnoOznacevanje = 8,
        [XmlValue(Value = "Depend on Indication")]
        [Description("Depend on Indication - odvisno od indikacije")]
        Indikacija = 9,
        [XmlValue(Value = "Depend on Inactive Ingredients")]
        [Description("Depend on Inactive Ingredients - odvisno od neaktivnih sestavin")]
        NeaktivneSestavine = 10,
        [XmlValue(Value = "Depend on Hepatic Function")]
        [Description("Depend on Hepatic Function - odvisno od jetrne funkcije")]
        JetrnaFunkcija = 11,
        [XmlValue(Value = "Depend on Genotype")]
        [Description("Depend on Genotype - odvisno od genotipa")]
        Genotip = 12,
        [XmlValue(Value = "Depend on Gender")]
        [Description("Depend on Gender - odvisno od spola")]
        Spol = 13,
        [XmlValue(Value = "Depend on Frequency")]
        [Description("Depend on Frequency - odvisno od pogostosti uporabe")]
        Pogostost = 14,
        [XmlValue(Value = "Depend on Duration")]
        [Description("Depend on Duration - odvisno od trajanja uporabe")]
        Trajanje = 15,
        [XmlValue(Value = "Depend on Dose")]
        [Description("Depend on Dose - odvisno od odmerka")]
        Doza = 16,
        [XmlValue(Value = "Depend on Dosage form")]
        [Description("Depend on Dosage form - odvisno od farmacevtske oblike")]
        FarmacevtskaOblika = 17,
        [XmlValue(Value = "Depend on Comorbidity")]
        [Description("Depend on Comorbidity - odvisno od komorbidnosti")]
        Komorbidnost = 18,
        [XmlValue(Value = "Depend on Brand Name")]
        [Description("Depend on Brand Name - odvisno od imena znamke")]
        ImeZnamke = 19,
        [XmlValue(Value = "Depend on Age")]
        [Description("Depend on Age - odvisno od starosti")]
        Starost = 20,
        /// <summary>
        /// 21 is the highest value. A new member would take 22 and break the alphabetical order.
        /// Renumbering existing members to keep that order would change which member each integer
        /// maps to.
        /// </summary>
        [XmlValue(Value = "Depend on Additional drug/group")]
        [Description("Depend on Additional drug/group - odvisno od dodatnega zdravila ali skupine")]
        DodatnoZdraviloAliSkupina = 21,
    }
}
