using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// S03 - Tip recepta (obnovljivost). Exchanged by member name (the code of template ...0001.2); the service's "Neobnovljivi" is read as Neobnovljiv.
    /// </summary>
    public enum S03TipRecepta
    {
        [Description("")]
        Null = 0,

        [Description("Neobnovljiv")]
        Neobnovljiv,

        [Description("Obnovljiv")]
        Obnovljivi
    }
}
