using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Tip frekvence jemanja. Exchanged by member name (the unit of the rate quantity); an unknown unit reads as Ostalo.
    /// </summary>
    public enum TipFrekvence
    {
        [Description("ostalo")]
        Ostalo = 0,

        [Description("enkratno")]
        Enkratno,

        [Description("po potrebi")]
        PoPotrebi,

        [Description("x na dan")]
        NaDan,

        [Description("x na teden")]
        NaTeden,

        [Description("x na mesec")]
        NaMesec,

        [Description("ur")]
        NaUre
    }
}
