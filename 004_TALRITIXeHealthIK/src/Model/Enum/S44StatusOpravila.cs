/*
 * Task status with XmlValue 1 and 2; member Aktivno shows the Description "Odprto" (open), so its
 * name and display text differ.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S44StatusOpravila
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,
        [XmlValue(Value = "1")]
        [Description("Odprto")]
        Aktivno = 1,
        [XmlValue(Value = "2")]
        [Description("Zaključeno")]
        Zakljuceno = 2,
    }
}
