/*
 * Lists the types of referral document, with a plain referral at 0 and seven DN kinds from 1 to 7.
 * Each member carries both XmlValue and XmlValueNumeric, holding the same digit text as its
 * integer value.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S51NapotniDokumentTip
    {
        /// <summary>
        /// Unlike the other enums here, zero is a real choice with its own XmlValue "0". A
        /// default-initialised field of this type therefore reads as Napotitev rather than as
        /// unset.
        /// </summary>
        [Description("Napotitev"), XmlValue(Value = "0"), XmlValueNumeric(Value = "0")]
        Napotitev = 0,

        [Description("DN - delovna terapija"), XmlValue(Value = "1"), XmlValueNumeric(Value = "1")]
        DNDelovnaTerapija = 1,

        [Description("DN - nega na domu"), XmlValue(Value = "2"), XmlValueNumeric(Value = "2")]
        DNNegaNaDomu = 2,

        [Description("DN - storitve psihologa, logopeda, defektologa"), XmlValue(Value = "3"), XmlValueNumeric(Value = "3")]
        DNPsihologLogopedDefektolog = 3,

        [Description("DN - rentgensko slikanje"), XmlValue(Value = "4"), XmlValueNumeric(Value = "4")]
        DNRentgenskoSlikanje = 4,

        [Description("DN - laboratorijske in druge storitve"), XmlValue(Value = "5"), XmlValueNumeric(Value = "5")]
        DNLabInDrugo = 5,

        [Description("DN - farmacevtsko svetovanje"), XmlValue(Value = "6"), XmlValueNumeric(Value = "6")]
        DNFarmacevtskoSvetovanje = 6,

        [Description("DN - fizioterapija"), XmlValue(Value = "7"), XmlValueNumeric(Value = "7")]
        DNFizioterapija = 7
    }
}
