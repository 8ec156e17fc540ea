using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Konfiguracija
{
	/// <summary>
	/// Konfiguracija eZvem Connect
	/// </summary>
	public interface IKonfiguracijaZVemConnect
	{
		/// <summary>
		/// These two strings are the whole zVem Connect configuration.
		/// </summary>
		string BaseUrlZVemConnect { get; set; }

		string InformacijskiSistem { get; set; }
	}

    /// <summary>
    /// Same rules as Konfiguracija: COM sees only IKonfiguracijaZVemConnect.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    public class KonfiguracijaZVemConnect : IKonfiguracijaZVemConnect
    {
        #region IKonfiguracijaZVemConnect Implementation

        public string BaseUrlZVemConnect { get; set; }
        public string InformacijskiSistem { get; set; }

        #endregion
    }
}
