/*
 * Holds the SAML, JWT and JWT-refresh addresses as plain read-write strings; because the class
 * generates no class interface, COM callers reach them only through IKonfiguracijaEuez.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Konfiguracija
{
	public interface IKonfiguracijaEuez
	{
		string UrlSaml { get; set; }

		string UrlJwt { get; set; }

		string UrlJwtRefresh { get; set; }
	}

    /// <summary>
    /// Same rules as Konfiguracija: COM sees only IKonfiguracijaEuez.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    public class KonfiguracijaEuez : IKonfiguracijaEuez
    {
        #region IKonfiguracijaEuez Implementation

        public string UrlSaml { get; set; }
        public string UrlJwt { get; set; }
        public string UrlJwtRefresh { get; set; }

        #endregion
    }
}
