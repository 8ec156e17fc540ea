namespace TALRITIX.eHealth.IK.Model.Vmesniki {
    using TALRITIX.eHealth.IK.Model.Recepti;
    using TALRITIX.eHealth.IK.Model.Enum;

    /// <summary>
    /// Odgovor, ki ga vrača metoda za pregled revizijske sledi izdanih receptov in napotnic.
    /// Vsebuje tudi status odgovora in morebitna sporočila.
    /// </summary>
    public interface IPregledRevizijskeSlediOdgovor : IOdgovor {
        /// <summary>
        /// Status odgovora (uspešen/neuspešen)
        /// </summary>
        S11StatusOperacije Status { get; set; }
        /// <summary>
        /// Seznam sporočil, ki so nastala med obdelavo zahteve
        /// </summary>
        Sporocilo [] SeznamSporocil { get; set; }

        /// <summary>
        /// Seznam zadetkov revizijske sledi.
        /// </summary>
        RevizijskaSledRezultatIskanja[] Rezultati { get; set; }
    }
}
