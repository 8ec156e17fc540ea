namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

    using TALRITIX.eHealth.IK.Model.Interakcije;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik, ki mora vsebovati metode za pregled kontraindikacij - posebej za zdravilo.
    /// </summary>
    public interface IKontraindikacije2024Zdravilo
    {
        /// <summary>
        /// Id zdravila
        /// </summary>
        string ZdraviloId { get; set; }

        /// <summary>
        /// Naziv zdravila
        /// </summary>
        string ZdraviloNaziv { get; set; }

        /// <summary>
        /// PodatkiNosecnost
        /// </summary>
        Kontraindikacije2024PodatkiNosecnost PodatkiNosecnost { get; set; }

        /// <summary>
        /// PodatkiDojenje
        /// </summary>
        Kontraindikacije2024PodatkiDojenje PodatkiDojenje { get; set; }

        /// <summary>
        /// PodatkiStarost
        /// </summary>
        Kontraindikacije2024PodatkiStarost PodatkiStarost { get; set; }

        /// <summary>
        /// PodatkiSpol
        /// </summary>
        Kontraindikacije2024PodatkiSpol PodatkiSpol { get; set; }
    }
}
