namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// Način izdaja zdravila (S12) tabela 9.
    /// </summary>
    public enum S12NacinIzdajeZdravila
    {
        /// <summary>
        /// Ničelna
        /// </summary>
        [Description("")]
        Null,

        /// <summary>
        /// Delno
        /// </summary>
        [Description("Delno")]
        Delno,

        /// <summary>
        /// V celoti
        /// </summary>
        [Description("V celoti")]
        VCeloti
    }

}
