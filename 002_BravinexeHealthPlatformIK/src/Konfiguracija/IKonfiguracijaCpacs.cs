/*
 * Settings contract for CPACS services: a query URL, a SAML token version string and on/off
 * switches.
 */
namespace Bravinex.eHealthPlatform.IK.Konfiguracija
{
    /// <summary>
    /// Konfiguracija CPACS storitev.
    /// </summary>
    public interface IKonfiguracijaCpacs
    {
        string UrlPoizvedbe { get; set; }
        bool DisableClientCertificate { get; set; }
        /// <summary>
        /// Kept apart from DisableClientCertificate, so unset and false can be told apart.
        /// </summary>
        bool DisableClientCertificateSpecified { get; set; }
        string SamlAvtZetonRazlicica { get; set; }
        bool DisableUserMessages { get; set; }
        bool DisableUserMessagesSpecified { get; set; }
    }
}
