/*
 * Lists S26StatusNapotnice values, each with a Description, an XmlValue code and an
 * XmlValueNumeric code equal to its integer value.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S26StatusNapotnice
    {
        /// <summary>
        /// Neznan is 0, the default of an unset field; its XmlValue is empty while its numeric code
        /// is "0".
        /// </summary>
        [Description("Neznan")]
        [XmlValue(Value = "")]
        [XmlValueNumeric(Value = "0")]
        Neznan = 0,
        [Description("Izdana")]
        [XmlValue(Value = "at0020")]
        [XmlValueNumeric(Value = "1")]
        Izdana = 1,
        [Description("Vpisana")]
        [XmlValue(Value = "at0022")]
        [XmlValueNumeric(Value = "2")]
        Vpisana = 2,
        [Description("V uporabi")]
        [XmlValue(Value = "at0023")]
        [XmlValueNumeric(Value = "3")]
        VUporabi = 3,
        [Description("Izkoriščena")]
        [XmlValue(Value = "at0024")]
        [XmlValueNumeric(Value = "4")]
        Izkoriscena = 4,
        [Description("Ni izkoriščena")]
        [XmlValue(Value = "at0025")]
        [XmlValueNumeric(Value = "5")]
        NiIzkoriscena = 5,
        /// <summary>
        /// XmlValue codes do not follow member order: Preklicana is 6 but carries at0021, which
        /// sits between the codes of Izdana and Vpisana.
        /// </summary>
        [Description("Preklicana")]
        [XmlValue(Value = "at0021")]
        [XmlValueNumeric(Value = "6")]
        Preklicana = 6,
        [Description("Nedokončana")]
        [XmlValue(Value = "at0026")]
        [XmlValueNumeric(Value = "7")]
        Nedokoncana = 7,
        /// <summary>
        /// Values 8 to 10 are unused; Izvedena jumps to 11, with numeric code "11".
        /// </summary>
        [Description("Izvedena")]
        [XmlValue(Value = "at0027")]
        [XmlValueNumeric(Value = "11")]
        Izvedena = 11
    }
}
