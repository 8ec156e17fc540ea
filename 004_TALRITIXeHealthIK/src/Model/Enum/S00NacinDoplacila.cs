using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// S00 - Način doplačila. Exchanged by member name (the code of template ...0001.28).
    /// </summary>
    public enum S00NacinDoplacila
    {
        [Description("")]
        Null = 0,

        [Description("Zavarovana oseba")]
        ZavarovanaOseba,

        [Description("Zavarovalnica")]
        Zavarovalnica,

        [Description("Proračun")]
        Proracun,

        [Description("Brez doplačila")]
        BrezDoplacila
    }
}
