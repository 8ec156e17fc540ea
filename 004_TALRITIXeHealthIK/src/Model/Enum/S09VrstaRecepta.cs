namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// Vrsta recepta (S09) tabela 6.
    /// </summary>
    public enum S09VrstaRecepta
    {
        /// <summary>
        /// Ničelna
        /// </summary>
        [Description("")]
        Null,

        /// <summary>
        /// Posebni
        /// </summary>
        [Description("Posebni")]
        Posebni,

        /// <summary>
        /// Privatni
        /// </summary>
        [Description("Privatni")]
        Privatni
    }
}
