namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// Tip terapije (S13) tabela 10.
    /// </summary>
    public enum S13TipTerapije
    {
        /// <summary>
        /// Ničelna
        /// </summary>
        [Description("")]
        Null,

        /// <summary>
        /// Akutna
        /// </summary>
        [Description("Akutna")]
        Akutna,

        /// <summary>
        /// Kronična
        /// </summary>
        [Description("Kronična")]
        Kronicna,
    }

}
