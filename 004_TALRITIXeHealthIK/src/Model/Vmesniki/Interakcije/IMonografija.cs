/*
 * IMonografija holds eleven settable string properties, from Naslov to DokumentId, with no typed
 * values among them.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IMonografija
	{
		string Naslov { get; set; }
		string Tveganje { get; set; }
		string Povzetek { get; set; }
		string Resnost { get; set; }
		string Nastop { get; set; }
		string Zanesljivost { get; set; }
		string Priporocila { get; set; }
		string Clani { get; set; }
		string Razlaga { get; set; }
		string Opombe { get; set; }
		string DokumentId { get; set; }
	}
}
