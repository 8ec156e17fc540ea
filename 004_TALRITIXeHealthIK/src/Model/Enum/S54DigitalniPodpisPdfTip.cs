/*
 * Two PDF signature types: Standard is 0 and so the default, and PAdES is 1. Each description
 * contains \n breaks, so it spans several lines when displayed.
 */
using System;
using System.ComponentModel;
using TALRITIX.eHealth.IK.Model.Attributes;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S54DigitalniPodpisPdfTip
    {
        [Description("Standardni (osnovni) tip podpisa.\nNi skladen z zahtevami PAdES.\nUporablja algoritem SHA-1.")]
        Standard = 0,
        [Description("Napreden digitalni podpis.\nSkladen s standardom PAdES.\nUporablja algoritem SHA-256, ko je to možno (glede na digitalno potrdilo in tip/način hrambe).")]
        PAdES
    }
}
