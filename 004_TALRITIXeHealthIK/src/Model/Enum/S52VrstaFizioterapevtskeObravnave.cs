/*
 * Lists the kinds of physiotherapy treatment and ties each one to a display description and to
 * several code strings held in attributes from the Model.Attributes namespace. Each treatment
 * member has a code ending in P in XmlValue and XmlMultiValue. The two ForControl variants hold
 * the same number ending in K, so the caller picks the form by choosing the attribute type.
 * XmlValueNumeric repeats the member's own integer as text, for example "3" on the member whose
 * value is 3.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System;
using System.ComponentModel;
using System.Web;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S52VrstaFizioterapevtskeObravnave
    {
        /// <summary>
        /// The zero member is the default for an unset field; its code attributes are all empty and
        /// its numeric text is 0.
        /// </summary>
        [Description("Ni določeno")]
        [XmlValue(Value = "")]
        [XmlValueForControl(Value = "")]
        [XmlMultiValue(Value = new[] { "" })]
        [XmlMultiValueForControl(Value = new[] { "" })]
        [XmlValueNumeric(Value = "0")]
        NiDoloceno = 0,
        [XmlValue(Value = "2574P")]
        [XmlValueForControl(Value = "2574K")]
        [XmlMultiValue(Value = new[] { "2574P" })]
        [XmlMultiValueForControl(Value = new[] { "2574K" })]
        [XmlValueNumeric(Value = "1")]
        [Description("Fizioterapevtska obravnava")]
        FizioterapevtskaObravnava2574 = 1,

        /// <summary>
        /// Enum values don't follow the code numbers in the member names: 2 holds 2576 and 3 holds
        /// 2575, so look a member up by attribute or name, not by sorting codes.
        /// </summary>
        [XmlValue(Value = "2576P")]
        [XmlValueForControl(Value = "2576K")]
        [XmlMultiValue(Value = new[] { "2576P" })]
        [XmlMultiValueForControl(Value = new[] { "2576K" })]
        [XmlValueNumeric(Value = "2")]
        [Description("Specialna fizioterapevtska obravnava - manualna terapija zahtevnih okvar mišično-skeletnega sistema")]
        SpecFTOManualnaTerapijaZahtevnihOkvarMisicnoSkeletnegaSistema2576 = 2,

        [XmlValue(Value = "2575P")]
        [XmlValueForControl(Value = "2575K")]
        [XmlMultiValue(Value = new[] { "2575P" })]
        [XmlMultiValueForControl(Value = new[] { "2575K" })]
        [XmlValueNumeric(Value = "3")]
        [Description("Specialna fizioterapevtska obravnava - limfna drenaža, obravnava primarnega in sekundarnega limfedema")]
        SpecFTOLimfnaDrenazaObravnavaPrimarnegaInSekundarnegaLimfedema2575 = 3,

        /// <summary>
        /// Here, as in every member, each multi-value array holds one element, and it equals the
        /// single-value code of the same kind.
        /// </summary>
        [XmlValue(Value = "2579P")]
        [XmlValueForControl(Value = "2579K")]
        [XmlMultiValue(Value = new[] { "2579P" })]
        [XmlMultiValueForControl(Value = new[] { "2579K" })]
        [XmlValueNumeric(Value = "4")]
        [Description("Specialna fizioterapevtska obravnava - mišično-skeletna fizioterapija zahtevnih okvar mišično-skeletnega sistema")]
        SpecFTOMisicnoSkeletnaFizioterapijaZahtevnihOkvarMisicnoSkeletnegaSistema2579 = 4,

        [XmlValue(Value = "2577P")]
        [XmlValueForControl(Value = "2577K")]
        [XmlMultiValue(Value = new[] { "2577P" })]
        [XmlMultiValueForControl(Value = new[] { "2577K" })]
        [XmlValueNumeric(Value = "5")]
        [Description("Specialna fizioterapevtska obravnava - nevrofizioterapija odraslih")]
        SpecFTONevrofizioterapijaOdraslih2577 = 5,

        [XmlValue(Value = "2578P")]
        [XmlValueForControl(Value = "2578K")]
        [XmlMultiValue(Value = new[] { "2578P" })]
        [XmlMultiValueForControl(Value = new[] { "2578K" })]
        [XmlValueNumeric(Value = "6")]
        [Description("Specialna fizioterapevtska obravnava - nevrofizioterapija otrok")]
        SpecFTONevrofizioterapijaOtrok2578 = 6,
    }
}
