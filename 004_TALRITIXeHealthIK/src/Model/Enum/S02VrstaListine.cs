using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// S02 - Vrsta listine. Exchanged by member name (the code of template ...0001.1).
    /// </summary>
    public enum S02VrstaListine
    {
        [Description("")]
        Null = 0,

        [Description("Zeleni recept")]
        ZeleniRecept,

        [Description("Beli recept")]
        BeliRecept
    }
}
