using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// S04 - Vrsta zdravnika. Exchanged by member name.
    /// </summary>
    public enum S04VrstaZdravnika
    {
        [Description("")]
        Null = 0,

        [Description("Osebni zdravnik")]
        Osebni,

        [Description("Nadomestni zdravnik")]
        Nadomestni,

        [Description("Pooblaščeni zdravnik")]
        Pooblasceni
    }
}
