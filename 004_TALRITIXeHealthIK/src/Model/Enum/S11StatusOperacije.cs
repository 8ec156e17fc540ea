namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Produkcijski EPO status vrnjen klicatelju (S11) tabela 8.
    /// </summary>
    public enum S11StatusOperacije
    {
        /// <summary>
        /// Opravilo se je uspešno evidentiralo
        /// </summary>
        OK = 0,

        /// <summary>
        /// Prišlo je do napake. Pregled zapisov v tabeli ErrorLog
        /// </summary>
        Napaka = 1,

        /// <summary>
        /// PRIŠLO JE do opozorila. Pregled zapisov v tabeli ErrorLog
        /// </summary>
        Opozorilo = 2,

        /// <summary>
        /// Uporabnik ni prijavljen (status prijave)
        /// </summary>
        NiPrijavljen = 3,

        /// <summary>
        /// Operacija je zavrnjena, ker uporabnik ni prijavljen
        /// </summary>
        ZavrnjenaOperacija = 4,

        /// <summary>
        /// Uporabnik ni prijavljen (zVEM Connect)
        /// </summary>
        Neavtoriziran = 5
    }

}
