/*
 * Institution types for contact details, each with a Slovenian description and an XmlValue code
 * that the member name repeats after its underscore.
 */
using System;
using System.ComponentModel;
using TALRITIX.eHealth.IK.Model.Attributes;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S72ZVemConnectKontaktniPodatkiInstitucijaTip
    {
        [Description("Nedefinirano")]
        [XmlValue(Value = "")]
        Nedefinirano = 0,

        /// <summary>
        /// Enum numbers run from 1 to 9 without gaps, but the codes skip numbers and change prefix
        /// (R01, R03, R04 … D01, D02, X01), so neither the number nor the code can be computed from
        /// the other.
        /// </summary>
        [Description("Osnovno zdravstvo")]
        [XmlValue(Value = "R01")]
        OsnovnoZdravstvo_R01 = 1,

        [Description("Splošna bolnišnica")]
        [XmlValue(Value = "R03")]
        SplosnaBolnisnica_R03 = 2,

        [Description("Specialna bolnišnica")]
        [XmlValue(Value = "R04")]
        SpecialnaBolnisnica_R04 = 3,

        [Description("Socialni zavod (npr. DSO)")]
        [XmlValue(Value = "R07")]
        SocialniZavod_R07 = 4,

        [Description("Center za socialno delo ali drug državni organ")]
        [XmlValue(Value = "R09")]
        CenterZaSocialnoDelo_R09 = 5,

        [Description("Izobraževalna ustanova")]
        [XmlValue(Value = "R11")]
        IzobrazevalnaUstanova_R11 = 6,

        /// <summary>
        /// The D prefix starts here, and only the member names and attributes tie D01 to 7 and D02
        /// to 8.
        /// </summary>
        [Description("Koordinator dolgotrajne oskrbe")]
        [XmlValue(Value = "D01")]
        KoordinatorDolgotrajneOskrbe_D01 = 7,

        [Description("Izvajalec dolgotrajne oskrbe na domu")]
        [XmlValue(Value = "D02")]
        IzvajalecDolgotrajneOskrbeNaDomu_D02 = 8,

        [Description("Drugo")]
        [XmlValue(Value = "X01")]
        Drugo_X01 = 9
    }
}
