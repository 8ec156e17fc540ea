namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// S35 - Vir certifikata.
    /// </summary>
    public enum S35VirCertifikata
    {
        /// <summary>
        /// Windows Store
        /// </summary>
        [Description("Windows Store")]
        WindowsStore = 0,

        /// <summary>
        /// Kvalificirano digitalno potrdilo s profesionalne kartice
        /// </summary>
        [Description("Kvalificirano digitalno potrdilo s profesionalne kartice")]
        KDP = 1,

        /// <summary>
        /// Nekvalificirano digitalno potrdilo s profesionalne kartice
        /// </summary>
        [Description("Nekvalificirano digitalno potrdilo s profesionalne kartice")]
        NDP = 2,
    }
}
