namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
	#region using


	#endregion

	/// <summary>
	/// Predstavlja vmesnik za izpis dokumenta
	/// </summary>
	public interface IInfoTerminNapotnica
    {
		/// <summary>
		/// Opis treh možnih izidov poteka rezervacije [NAPOTNICA_POTRJENA|NAPOTNICA_POTRJENA_TOREJ|NAPOTNICA_ZAVRNJENA]
		/// </summary>
		string Opis { get; set; }
	
		/// <summary>
		/// Seznam identifikacijskih številk napotnic, ki ustrezajo preverjenim kriterijem. V primeru, da na voljo ni napotnic, je seznam prazen.
		/// </summary>
		string[] SeznamNapotnicaId { get; set; }

		/// <summary>
		/// Seznam rezerviranih terminov [BPI-POZIV-17]. Samo v primeru potrjevanja termina na večih napotnicah.
		/// </summary>
		string[] SeznamTerminId { get; set; }
	}
}
