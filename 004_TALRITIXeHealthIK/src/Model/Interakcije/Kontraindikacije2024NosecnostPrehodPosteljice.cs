/*
 * Records whether a drug crosses the placenta as 1 yes, 2 no or 3 maybe, with 0 for no data, which
 * is also the default value.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    public enum Kontraindikacije2024NosecnostPrehodPosteljice
    {

        [Description("Yes - prehaja skozi posteljico")]
        Da = 1,

        [Description("No - ne prehaja skozi posteljico")]
        Ne = 2,

        [Description("Maybe - morda prehaja")]
        Morda = 3,

        [Description("No Information Available - ni podatkov")]
        NiPodatka = 0,
    }
}
