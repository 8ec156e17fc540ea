using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
	/// <summary>
	/// Per-drug findings. Each category is an array holding one KontraindikacijaPodatki per
	/// finding.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.None), Guid("7DDA00EA-002E-4AE1-9D05-5F6B87919AF7")]
	public class KontraindikacijaZdravilo : IKontraindikacijaZdravilo
	{
		public string Zdravilo { get; set; }
		public string Naziv { get; set; }
		public string DodatniNaziv { get; set; }
		public KontraindikacijaPodatki[] Nosecnost { get; set; }
		public KontraindikacijaPodatki[] Dojenje { get; set; }
		public KontraindikacijaPodatki[] Starost { get; set; }
		public KontraindikacijaPodatki[] Spol { get; set; }
	}
}
