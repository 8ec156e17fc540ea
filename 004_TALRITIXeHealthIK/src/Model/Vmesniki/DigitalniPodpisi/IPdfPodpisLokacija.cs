/*
 * Describes where a visible PDF signature goes as a rectangle given by two integer corners, with
 * StranSt and the ZadnjaStran, PredZadnjaStran and MilimetriVPiksle flags beside it.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.DigitalniPodpisi
{
	/// <summary>
	/// Lokacija vidnega podpisa v PDF dokumentu.
	/// </summary>
	public interface IPdfPodpisLokacija
	{
		int LevoSpodajX { get; set; }
		int LevoSpodajY { get; set; }
		int DesnoZgorajX { get; set; }
		int DesnoZgorajY { get; set; }
		int StranSt { get; set; }
		bool ZadnjaStran { get; set; }
		bool PredZadnjaStran { get; set; }
		bool MilimetriVPiksle { get; set; }
	}
}
