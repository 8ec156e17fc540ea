/*
 * Lists S36RazlogRazveljavitveNapotnice values with Description labels; members 1 to 8 carry both
 * XmlValue and XmlValueNumeric codes, members 9 to 15 carry only numeric codes, and NiDoloceno
 * carries neither. Each numeric code equals the member's integer value.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S36RazlogRazveljavitveNapotnice
    {
        /// <summary>
        /// NiDoloceno is the 0 default and has no XML code of either kind, unlike Neznan in
        /// S26StatusNapotnice, which has numeric code "0".
        /// </summary>
        [Description("Ni določeno")]
        NiDoloceno = 0,
        /// <summary>
        /// The first eight members have XmlValue codes that rise in step with their values, from
        /// at0.0.54 for 1 to at0.0.61 for 8.
        /// </summary>
        [Description("eNapotnica izdelana z napačnimi podatki (napačen vnos)")]
        [XmlValue(Value = "at0.0.54")]
        [XmlValueNumeric(Value = "1")]
        NapacenVnos = 1,
        [Description("Storitev opravljena kot nujna")]
        [XmlValue(Value = "at0.0.55")]
        [XmlValueNumeric(Value = "2")]
        OpravljenoKotNujno = 2,
        [Description("Pacient opravil storitev pri zasebniku")]
        [XmlValue(Value = "at0.0.56")]
        [XmlValueNumeric(Value = "3")]
        OpravilPriZasebniku = 3,
        [Description("Pacient opravil storitev v tujini")]
        [XmlValue(Value = "at0.0.57")]
        [XmlValueNumeric(Value = "4")]
        OpravilVTujini = 4,
        [Description("Pacient odpovedal storitev na lastno željo")]
        [XmlValue(Value = "at0.0.58")]
        [XmlValueNumeric(Value = "5")]
        NaLastnoZeljo = 5,
        [Description("Zaradi sprememb medicinskih indikacij storitev za pacienta ni več potrebna")]
        [XmlValue(Value = "at0.0.59")]
        [XmlValueNumeric(Value = "6")]
        NiVecPotrebno = 6,
        [Description("Smrt pacienta")]
        [XmlValue(Value = "at0.0.60")]
        [XmlValueNumeric(Value = "7")]
        SmrtPacienta = 7,
        [Description("Ostalo")]
        [XmlValue(Value = "at0.0.61")]
        [XmlValueNumeric(Value = "8")]
        Ostalo = 8,
        /// <summary>
        /// From 9 on, members carry a Description and an XmlValueNumeric code but no XmlValue, so
        /// they have no string code.
        /// </summary>
        [Description("Napotnica je zaključena v skladu s 15.b členom Zakona o pacientovih pravicah.")]
        [XmlValueNumeric(Value = "9")]
        SistemSamodejenPotekTermina = 9,
        [Description("Napotnica je zaključena, ker je pacient umrl.")]
        [XmlValueNumeric(Value = "10")]
        SistemSmrtPacienta = 10,
        [Description("Napotnica je zaključena, ker je potekel rok za naročanje.")]
        [XmlValueNumeric(Value = "11")]
        SistemPotekelRokZaNarocanje = 11,
        [Description("Napotnica je zaključena, ker je potekla veljavnost.")]
        [XmlValueNumeric(Value = "12")]
        SistemNapotnicaPotekla = 12,
        [Description("Preklic zaradi NR")]
        [XmlValueNumeric(Value = "13")]
        SistemPreklicZaradiNR = 13,
        [Description("Napotnica je zaključena, ker je bilo eno naročilo preklicano brez opravičljivega razloga.")]
        [XmlValueNumeric(Value = "14")]
        SistemNarociloNeopravicenoPreklicano = 14,
        /// <summary>
        /// SistemKontrolaNiVecPotrebna, at 15, is the highest value, and the values run without
        /// gaps from 0.
        /// </summary>
        [Description("Napotnica je zaključena, ker kontrola ni več potrebna.")]
        [XmlValueNumeric(Value = "15")]
        SistemKontrolaNiVecPotrebna = 15
    }
}
