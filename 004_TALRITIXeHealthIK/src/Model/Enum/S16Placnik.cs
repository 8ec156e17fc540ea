namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// Plačnik (S16) tabela 11.
    /// </summary>
    public enum S16Placnik
    {
        /// <summary>
        /// Ničelna
        /// </summary>
        [Description("")]
        Null = 0,

        /// <summary>
        /// Oseba
        /// </summary>
        [Description("Oseba")]
        Oseba,

        /// <summary>
        /// UPB
        /// </summary>
        [Description("UPB")]
        UPB,

        /// <summary>
        /// MO
        /// </summary>
        [Description("MO")]
        MO,

        /// <summary>
        /// Drugo
        /// </summary>
        [Description("Drugo")]
        Drugo
    }

}
