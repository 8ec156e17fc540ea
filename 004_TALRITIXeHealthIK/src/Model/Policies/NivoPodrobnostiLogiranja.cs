namespace TALRITIX.eHealth.IK.Model.Policies
{
    /// <summary>
    /// Values of Konfiguracija.NivoLogiranja: 1 to 4 are Debug, Info, Warn and Error (Logger).
    /// </summary>
    public static class NivoPodrobnostiLogiranja
    {
        /// <summary>
        /// Vsa, tudi najpodrobnejša sporočila (Debug).
        /// </summary>
        public const int VsaPotankoSporocila = 1;

        /// <summary>
        /// Samo napake (Error).
        /// </summary>
        public const int SamoNapake = 4;
    }
}
