using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    /// <summary>
    /// Da/ne option of a document. Null means not given (nothing is written); every value other
    /// than Da is written as "false".
    /// </summary>
    public enum Opcija
    {
        [Description("")]
        Null = 0,

        [Description("Nedoločeno")]
        Nedoloceno,

        [Description("Da")]
        Da,

        [Description("Ne")]
        Ne
    }
}
