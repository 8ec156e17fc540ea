using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Tip konzultacije (sporočila zdravniku). 1 and 2 are set from the service's flag (O and N); 0 for any other.
    /// </summary>
    public enum TipKonzultacije
    {
        [Description("")]
        Null = 0,

        [Description("Odgovorjena")]
        Odgovorjena = 1,

        [Description("Neodgovorjena")]
        Neodgovorjena = 2
    }
}
