using System;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IKontraindikacijeFilter
	{
		DateTime DatumRojstva { get; set; }
		StopnjaKontraindikacije StarostStopnja { get; set; }
		/// <summary>
		/// PricakovanDatumRojstva has no level property of its own.
		/// </summary>
		DateTime PricakovanDatumRojstva { get; set; }
		S08Spol Spol { get; set; }
		StopnjaKontraindikacije SpolStopnja { get; set; }
		bool Nosecnost { get; set; }
		StopnjaKontraindikacije NosecnostStopnja { get; set; }
		bool Dojenje { get; set; }
		StopnjaKontraindikacije DojenjeStopnja { get; set; }
		/// <summary>
		/// InfoZdravila is the only flag without a matching level property.
		/// </summary>
		bool InfoZdravila { get; set; }
	}
}
