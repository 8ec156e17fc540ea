/*
 * Declares the settings for how a visible PDF signature looks as read-write properties, with no
 * behaviour of its own.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.DigitalniPodpisi
{
	/// <summary>
	/// Izgled vidnega podpisa v PDF dokumentu.
	/// </summary>
	public interface IPdfPodpisIzgled
	{
		string Slika { get; set; }
		string ImePdfSlojaZaPodpis { get; set; }
		string PodpisNamen { get; set; }
		string FizicnaLokacija { get; set; }
		/// <summary>
		/// The interface enforces no range on the font size.
		/// </summary>
		int FontVelikost { get; set; }
		string FontIme { get; set; }
		bool PodpisnikViden { get; set; }
		bool IzdajateljCertifikataViden { get; set; }
		bool VeljavnostCertifikataVidna { get; set; }
		bool SerijskaStCertifikataVidna { get; set; }
		bool CasPodpisaViden { get; set; }
		bool PodpisnikVImenuViden { get; set; }
		string OriginalniPodpisnik { get; set; }
	}
}
