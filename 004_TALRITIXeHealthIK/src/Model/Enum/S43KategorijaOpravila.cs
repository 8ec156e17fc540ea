/*
 * Task category, either request (1) or notice (2), each XmlValue equal to its number; 0 marks an
 * unset value.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S43KategorijaOpravila
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,
        [XmlValue(Value = "1")]
        [Description("Zahteva")]
        Zahteva = 1,
        [XmlValue(Value = "2")]
        [Description("Obvestilo")]
        Obvestilo = 2,
    }
}
