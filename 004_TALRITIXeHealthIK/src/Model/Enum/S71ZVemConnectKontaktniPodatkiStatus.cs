/*
 * Confirmation states of a contact detail, each paired with a lowercase English XmlValue code;
 * Blokiran maps to blacklisted, and 0 is the unset default.
 */
using System;
using System.ComponentModel;
using TALRITIX.eHealth.IK.Model.Attributes;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S71ZVemConnectKontaktniPodatkiStatus
    {
        [Description("Nedefinirano")]
        [XmlValue(Value = "")]
        Nedefinirano = 0,

        [Description("Nepotrjen")]
        [XmlValue(Value = "unconfirmed")]
        Nepotrjen = 1,

        [Description("Potrjen")]
        [XmlValue(Value = "confirmed")]
        Potrjen = 2,

        [Description("Blokiran")]
        [XmlValue(Value = "blacklisted")]
        Blokiran = 3
    }
}
