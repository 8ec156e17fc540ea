/*
 * Kinds of contact detail, each tied to a lowercase XmlValue code (phone, email, sms); the zero
 * member Nedefinirano is the default and has an empty code.
 */
using System;
using System.ComponentModel;
using TALRITIX.eHealth.IK.Model.Attributes;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S70ZVemConnectKontaktniPodatkiVrsta
    {
        [Description("Nedefinirano")]
        [XmlValue(Value = "")]
        Nedefinirano = 0,

        [Description("Telefon")]
        [XmlValue(Value = "phone")]
        Telefon = 1,

        [Description("E-pošta")]
        [XmlValue(Value = "email")]
        Email = 2,

        [Description("SMS")]
        [XmlValue(Value = "sms")]
        Sms = 3
    }
}
