/*
 * Data source choices, numbered 0 to 3 by declaration order, each with only a display description
 * and no XML code.
 */
using System;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S53VirPodatkov
    {
        [Description("Neznano")]
        Neznano = 0,
        [Description("Lokalni sistem")]
        LokalniSistem,
        [Description("ZZZS On-line")]
        ZZZS,
        [Description("RDSP")]
        RDSP
    }
}
