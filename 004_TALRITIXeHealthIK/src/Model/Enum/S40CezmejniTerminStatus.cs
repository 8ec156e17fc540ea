/*
 * Status of a cross-border appointment: active (1), cancellation (2) or change (3), each XmlValue
 * matching its number; 0 is the unset default and has no XmlValue.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S40CezmejniTerminStatus
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,
        [XmlValue(Value = "1")]
        [Description("Aktiven")]
        Aktiven = 1,
        [XmlValue(Value = "2")]
        [Description("Preklic")]
        Preklic = 2,
        [XmlValue(Value = "3")]
        [Description("Sprememba")]
        Sprememba = 3,
    }
}
