/*
 * IWADAZdravilo uses the concrete classes WADAResnost, WADAUcinkovina, WADASekcija and
 * MonografijaWADA rather than their interfaces, so implementations are bound to those types.
 */
using TALRITIX.eHealth.IK.Model.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IWADAZdravilo
	{
		string KodaCBZ { get; set; }
		string Status { get; set; }
		string RazredOpozorila { get; set; }
		string Tip { get; set; }
		WADAResnost Resnost { get; set; }
		WADAUcinkovina Ucinkovina { get; set; }
		/// <summary>
		/// The two bool flags are set separately from the Status string.
		/// </summary>
		bool DovoljenoIzvenTekmovanj { get; set; }
		bool DovoljenoZaZenske { get; set; }
		WADASekcija Sekcija { get; set; }
		string Koda { get; set; }
		string Opozorilo { get; set; }
		MonografijaWADA Monografija { get; set; }
	}
}
