/*
 * Read-write contract for one message search result, with the same members as
 * ISistemskoSporociloRezultatIskanja apart from the last.
 */
using System;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
	#region MODELS

	// ReSharper disable once InconsistentNaming
	public interface ISporociloRezultatIskanja
	{
		string Sporocilo { get; set; }
		string PosiljateljBPI { get; set; }
		string PosiljateljNaziv { get; set; }
		string InstitucijaPosiljateljaBPI { get; set; }
		string InstitucijaPosiljateljaNaziv { get; set; }

		DateTime CasSporocila { get; set; }

		string PredpisId { get; set; }
		string PacientId { get; set; }
		string PacientNaziv { get; set; }
		/// <summary>
		/// TipKonzultacije takes the place of the system-message variant's TipSistemskegaSporocila.
		/// </summary>
		TipKonzultacije TipKonzultacije { get; set; }
	}

	#endregion
}
