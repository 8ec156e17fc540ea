using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Jemanje glede na hrano. Exchanged by member name (the code of template ...0001.47).
    /// </summary>
    public enum JemanjeGledeNaHrano
    {
        [Description("Neodvisno od hrane")]
        NeodvisnoOdHrane = 0,

        [Description("Na tešče")]
        NaTesce,

        [Description("Pred jedjo")]
        PredJedjo,

        [Description("Med jedjo")]
        MedJedjo,

        [Description("Po jedi")]
        PoJedi,

        [Description("Pred spanjem")]
        PredSpanjem
    }
}
