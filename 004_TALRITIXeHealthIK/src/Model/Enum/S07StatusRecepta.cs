namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// Status recepta (S07) tabela 5.
    /// </summary>
    public enum S07StatusRecepta
    {
        /// <summary>
        /// Ničelna
        /// </summary>
        [Description("")]
        Null,

        /// <summary>
        /// Predpisan
        /// </summary>
        [Description("Predpisan")]
        Predpisan,

        /// <summary>
        /// Porabljen
        /// </summary>
        [Description("Porabljen")]
        Porabljen,

        /// <summary>
        /// Razveljavljen
        /// </summary>
        [Description("Razveljavljen")]
        Razveljavljen,

        /// <summary>
        /// Delno porabljen
        /// </summary>
        [Description("Delno porabljen")]
        DelnoPorabljen,

        /// <summary>
        /// Delno porabljen/razveljavljen
        /// </summary>
        [Description("Delno porabljen/razveljavljen")]
        DelnoPorabljenRazveljavljen,

        /// <summary>
        /// V pripravi
        /// </summary>
        [Description("V pripravi")]
        VPripravi,

        /// <summary>
        /// V izdajanju
        /// </summary>
        [Description("V izdajanju")]
        VIzdajanju,

        /// <summary>
        /// Zavrnjen
        /// </summary>
        [Description("Zavrnjen")]
        Zavrnjen,

        /// <summary>
        /// Delno porabljen/zavrnjen
        /// </summary>
        [Description("Delno porabljen/zavrnjen")]
        DelnoPorabljenZavrnjen,

        /// <summary>
        /// Umaknjen
        /// </summary>
        [Description("Umaknjen")]
        Umaknjen,

        /// <summary>
        /// Pretečena veljavnost
        /// </summary>
        [Description("Pretečena veljavnost")]
        PretecenaVeljavnost,

        /// <summary>
        /// Za brisanje: marks an unused entry of the caller's status array; the search filter
        /// leaves it out.
        /// </summary>
        [Description("Za brisanje")]
        ZaBrisanje
    }

}
