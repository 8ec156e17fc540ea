using System;
using Bravinex.eHealthPlatform.IK.Konfiguracija;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Bravinex.eHealthPlatform.IK.Konfiguracija
{
    /// <summary>
    /// Razred konfiguracije namenjen za konfiguracijo CPACS storitev.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D23DABD5-CBF1-4F56-BD81-41E5D7FD4BF5")]
    public class KonfiguracijaCpacs : IKonfiguracijaCpacs
    {
        /// <summary>
        /// Naslov URL slovenske CPACS storitve za poizvedbo.
        /// </summary>
        public string UrlPoizvedbe { get; set; }

        /// <summary>
        /// Podatek o možnosti dvostranske TLS povezave
        /// </summary>
        public bool DisableClientCertificate { get; set; }

		/// <summary>
		/// XmlSerializer writes DisableClientCertificate only when this is true, and sets it when
		/// reading that element. XmlIgnore keeps this flag itself out of the XML.
		/// </summary>
		[XmlIgnore]
		public bool DisableClientCertificateSpecified { get; set; }

        public string SamlAvtZetonRazlicica { get; set; }

        /// <summary>
        /// Podatek o prenehanju prikazovanja poslovnih sporočil
        /// </summary>
        public bool DisableUserMessages { get; set; }

        /// <summary>
        /// Controls whether DisableUserMessages is written, in the same way.
        /// </summary>
        public bool DisableUserMessagesSpecified { get; set; }
    }
}
