/*
 * ICezmejniTermin describes one entry with an IdTermina, a DateTime, the code array SifreStoritev,
 * and the enum-typed Drzava and Status.
 */
using System;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
	public interface ICezmejniTermin
	{
		string IdTermina { get; set; }
		DateTime Datum { get; set; }
		/// <summary>
		/// As an array, SifreStoritev can list several codes in one entry, or it can be null.
		/// </summary>
		string[] SifreStoritev { get; set; }
		S41CezmejniTerminDrzava Drzava { get; set; }
		string DelovisceNaziv { get; set; }
		string DelovisceOpis { get; set; }
		S40CezmejniTerminStatus Status { get; set; }
		string Opombe { get; set; }
		string LokacijaOpis { get; set; }
	}
}
