using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Konfiguracija
{
	/// <summary>
	/// Konfiguracija eNarocanje
	/// </summary>
	public interface IKonfiguracijaNapotnice
	{
		string UrlNapotnice { get; set; }

		string ApiKey { get; set; }

		bool NovaVizualizacija { get; set; }

		string HealthcareProviderSpecificIndex { get; set; }

		/// <summary>
		/// WebServicesVersion is an int with no allowed values fixed by this interface.
		/// </summary>
		int WebServicesVersion { get; set; }

		string SamlAvtZetonRazlicica { get; set; }
	}

    /// <summary>
    /// Same rules as Konfiguracija: COM sees only IKonfiguracijaNapotnice. The bool and int settings carry XSpecified flags, as in Konfiguracija.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    public class KonfiguracijaNapotnice : IKonfiguracijaNapotnice
    {
        #region IKonfiguracijaNapotnice Implementation

        public string UrlNapotnice { get; set; }
        public string ApiKey { get; set; }
        public bool NovaVizualizacija { get; set; }
        [XmlIgnore]
        public bool NovaVizualizacijaSpecified { get; set; }
        public string HealthcareProviderSpecificIndex { get; set; }
        public int WebServicesVersion { get; set; }
        [XmlIgnore]
        public bool WebServicesVersionSpecified { get; set; }
        public string SamlAvtZetonRazlicica { get; set; }

        #endregion
    }
}
