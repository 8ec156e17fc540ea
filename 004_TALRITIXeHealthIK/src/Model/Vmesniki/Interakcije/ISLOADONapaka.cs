namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    /// <summary>
    /// Predstavlja seznam napak SLOADO.
    /// </summary>
    public interface ISLOADONapaka
    {
        /// <summary>
        /// Tip napake
        /// </summary>
        int Tip { get; set; }

        /// <summary>
        /// Vrednost napake
        /// </summary>
        string Vrednost { get; set; }

        /// <summary>
        /// Sporočilo napake
        /// </summary>
        string Sporocilo { get; set; }

    }
}
