using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Vrsta vizualizacijske transformacije. The description is the "tip" passed to the
    /// transformation and transformation version services.
    /// </summary>
    public enum VrstaTransformacije
    {
        [Description("P")]
        PaketReceptov,

        [Description("I")]
        IzdajaZdravil,

        [Description("PP")]
        RazveljavitevPaketaReceptov,

        [Description("PI")]
        StornacijaIzdajeZdravil,

        [Description("RP")]
        ZavrnitevPaketaReceptov
    }
}
