using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Tip sistemskega sporočila. 1 and 2 are set from the service's flag (R and U); 0 for any other.
    /// </summary>
    public enum TipSistemskegaSporocila
    {
        [Description("")]
        Null = 0,

        [Description("Prebrano")]
        Prebrano = 1,

        [Description("Neprebrano")]
        Neprebrano = 2
    }
}
