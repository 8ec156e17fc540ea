/*
 * Holds one catalog entry as a code, a description and an extra description, exposed to COM only
 * through IEHealthCatalogValue.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
	[Serializable()]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B4D021D1-D3DD-4CED-8DAF-9B6E251CE100")]
    public class EHealthCatalogValue : IEHealthCatalogValue
    {
		public string Sifra { get; set; }
		public string Opis { get; set; }
		public string DodatniOpis { get; set; }
	}
}
