/*
 * Ranks contraindication severity from 1 (established safe) to 6 (contraindicated), so a higher
 * number means a higher risk and values can be compared directly. 0 means no data and is the
 * default value of an unset field.
 */
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    public enum Kontraindikacije2024KontraindikacijaStopnja
    {
        [Description("Category 6 (Contraindicated) - kontraindicirano")]
        Kontraindicirano = 6,
        [Description("Category 5 (High Risk) - visoko tveganje")]
        VisokoTveganje = 5,
        [Description("Category 4 (Potential Risk) - možno tveganje")]
        MoznoTveganje = 4,
        [Description("Category 3 (Uncertain) - negotovo")]
        Negotovo = 3,
        [Description("Category 2 (Presumed Safe) - domnevno varno")]
        DomnevnoVarno = 2,
        [Description("Category 1 (Established Safe) - dokazano varno")]
        DokazanoVarno = 1,
        [Description("No Information Available - ni podatka")]
        NiPodatka = 0,
    }
}
