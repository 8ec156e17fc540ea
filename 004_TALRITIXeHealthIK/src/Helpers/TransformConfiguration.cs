using TALRITIX.eHealth.IK.Konfiguracija;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Naslovi in verzije XSLT transformacij eRecepti. Naslova storitev sta izpeljana iz trenutne
    /// konfiguracije eRecepti: osnovni naslov (do zadnje '/') naslova poizvedb, ki mu je dodana pot
    /// storitve, tako kot IKConfig sestavi naslove storitev iz Deployments.
    /// </summary>
    internal static class TransformConfiguration
    {
        /// <summary>
        /// Verzija, ki se uporabi, ce verzije ni mogoce pridobiti s storitve.
        /// </summary>
        internal const string TransformationVersionDefault = "1";

        /// <summary>
        /// Verzija transformacije predpisa (tip p).
        /// </summary>
        internal static string TransformationVersionP { get; set; }

        /// <summary>
        /// Verzija transformacije izdaje (tip i).
        /// </summary>
        internal static string TransformationVersionI { get; set; }

        /// <summary>
        /// Verzija transformacije preklica predpisa (tip pp).
        /// </summary>
        internal static string TransformationVersionPP { get; set; }

        /// <summary>
        /// Verzija transformacije preklica izdaje (tip pi).
        /// </summary>
        internal static string TransformationVersionPI { get; set; }

        /// <summary>
        /// Verzija transformacije zavrnitve predpisa (tip rp).
        /// </summary>
        internal static string TransformationVersionRP { get; set; }

        /// <summary>
        /// Naslov storitve, ki vrne XSLT transformacijo.
        /// </summary>
        internal static string TransformationUrl => BaseUrl + IKConfig.TransformationServicePath;

        /// <summary>
        /// Naslov storitve, ki vrne verzijo XSLT transformacije.
        /// </summary>
        internal static string TransformationVersionUrl => BaseUrl + IKConfig.TransformationVersionServicePath;

        private static string BaseUrl
        {
            get
            {
                string url = IKConfig.Konfiguracija?.KonfiguracijaRecepti?.UrlPoizvedbe ?? string.Empty;
                return url.Substring(0, url.LastIndexOf('/') + 1);
            }
        }

        /// <summary>
        /// Nastavi vse verzije na privzeto vrednost.
        /// </summary>
        internal static void Initialize()
        {
            TransformationVersionP = TransformationVersionDefault;
            TransformationVersionI = TransformationVersionDefault;
            TransformationVersionPP = TransformationVersionDefault;
            TransformationVersionPI = TransformationVersionDefault;
            TransformationVersionRP = TransformationVersionDefault;
        }
    }
}
