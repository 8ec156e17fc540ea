/*
 * Lists the S14RazlogObravnave values, pairing each with a Description, a string XmlValue code
 * and, where present, an XmlValueNumeric code that equals the member's integer value.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
  public enum S14RazlogObravnave
  {
      /// <summary>
      /// Null has empty Description and XmlValue strings and no XmlValueNumeric code.
      /// </summary>
      [Description("")]
      [XmlValue(Value ="")]
      Null = 0,
      [Description("Bolezen - preventiva")]
      [XmlValue(Value = "at0.0.4")]
      [XmlValueNumeric(Value = "1")]
      BolezenPreventiva = 1,
      [Description("Poškodba izven dela")]
      [XmlValue(Value = "at0.0.5")]
      [XmlValueNumeric(Value = "2")]
      PoskodbaIzvenDela = 2,
      [Description("Poklicna bolezen")]
      [XmlValue(Value = "at0.0.6")]
      [XmlValueNumeric(Value = "3")]
      PoklicnaBolezen = 3,
      [Description("Poškodba pri delu")]
      [XmlValue(Value = "at0.0.7")]
      [XmlValueNumeric(Value = "4")]
      PoskodbaPriDelu = 4,
      [Description("Poškodba po tretji osebi izven dela")]
      [XmlValue(Value = "at0.0.8")]
      [XmlValueNumeric(Value = "5")]
      PoskodbaPoTretjiOsebiIzvenDela = 5,
      /// <summary>
      /// Member 6 is marked Obsolete and carries neither XmlValue nor XmlValueNumeric; its Obsolete
      /// message points to 7, and Transplantacija at 7 holds both codes.
      /// </summary>
      [Description("Transplantacija, se ne uporablja (eNaročanje, 06.09.2022, v3.32")]
      [System.Obsolete("Spremenjeno na 7 (eNaročanje, 06.09.2022, v3.32")]
      Transplantacija_SeNeUporablja = 6,
      [Description("Transplantacija")]
      [XmlValue(Value = "at0.0.9")]
      [XmlValueNumeric(Value = "7")]
      Transplantacija = 7,
  }
}
