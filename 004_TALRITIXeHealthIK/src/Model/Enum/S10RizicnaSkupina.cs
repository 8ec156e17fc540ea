namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// Rizična skupina osebe (S10) tabela 7.
    /// </summary>
    public enum S10RizicnaSkupina
    {
        /// <summary>
        /// Ničelna
        /// </summary>
        [Description("")]
        Null,

        /// <summary>
        /// Dojenček
        /// </summary>
        [Description("Dojenček")]
        Dojencek,

        /// <summary>
        /// Starostnik
        /// </summary>
        [Description("Starostnik")]
        Starostnik = 3,

        /// <summary>
        /// Nosečnica
        /// </summary>
        [Description("Nosečnica")]
        Nosecnica,

        /// <summary>
        /// Športnik
        /// </summary>
        [Description("Športnik")]
        Sportnik,

        /// <summary>
        /// Otrok od 1. do 6. leta
        /// </summary>
        [Description("Otrok od 1. do 6. leta")]
        Otrok1_6,

        /// <summary>
        /// Otrok od 7. do 14. leta
        /// </summary>
        [Description("Otrok od 7. do 14. leta")]
        Otrok7_14,

        /// <summary>
        /// Dojenje
        /// </summary>
        [Description("Dojenje")]
        Dojenje
    }

}
