using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// S05 - Tip količine zdravila. Exchanged by member name (the code of template ...0001.10).
    /// </summary>
    public enum S05TipKolicineZdravila
    {
        [Description("")]
        Null = 0,

        [Description("Po pakiranju")]
        PoPakiranju,

        [Description("Po odmernih enotah")]
        PoOdmernihEnotah,

        [Description("Po dnevih")]
        PoDnevih
    }
}
