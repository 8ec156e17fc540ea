/*
 * Declares the replies for submitting Napotnice documents and attachments. Each extends IOdgovor,
 * so each carries Status and SeznamSporocil, and each adds an IHIdentifikacija.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
	using TALRITIX.eHealth.IK.Model;
	using TALRITIX.eHealth.IK.Model.EHealthBase;
	using TALRITIX.eHealth.IK.Model.Napotnice;
	using TALRITIX.eHealth.IK.Model.Enum;

	public interface IOddajaNapotnegaDokumentaV3Odgovor : IOdgovor
	{
		string IdNapotnice { get; set; }
		NullableDateTime DatumKreiranjaNapotnice { get; set; }
		IHIdentifikacija IhIdentifikacija { get; set; }
	}

	public interface IOddajaDokumentaOdgovor : IOdgovor
	{
		/// <summary>
		/// Dokument and Podpis repeat the pair in IPodpisOdgovor, but this interface does not
		/// extend it.
		/// </summary>
		string Dokument { get; set; }
		string Podpis { get; set; }
		string DocumentId { get; set; }
		NullableDateTime DatumKreiranjaDokumenta { get; set; }
		IHIdentifikacija IhIdentifikacija { get; set; }
	}

	public interface IOddajaPrilogeOdgovor : IOdgovor
	{
		IHIdentifikacija IhIdentifikacija { get; set; }
	}
}
