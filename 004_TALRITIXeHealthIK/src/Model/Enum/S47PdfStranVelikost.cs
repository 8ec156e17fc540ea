/*
 * PDF page size, A4 or A5; numbering starts at 1, and each XmlValue and Description equals the
 * member name.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S47PdfStranVelikost
    {
        [XmlValue(Value = "A4")]
        [Description("A4")]
        A4 = 1,
        [XmlValue(Value = "A5")]
        [Description("A5")]
        A5 = 2,
    }
}
