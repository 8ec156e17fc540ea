/*
 * IKartoteka lists fifteen string sections, from Tezave to PregledOdzivov, and each one can be set
 * on its own.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
	public interface IKartoteka
	{
		string Tezave { get; set; }
		string OdnosneStudije { get; set; }
		string PotekZdravljenja { get; set; }
		string Zdravila { get; set; }
		string Alergije { get; set; }
		string ZgodovinaPreteklihBolezni { get; set; }
		string Operacije { get; set; }
		string Cepljenja { get; set; }
		string DruzinskaAnamneza { get; set; }
		string DruzbenoOzadje { get; set; }
		/// <summary>
		/// VitalniZnaki is a plain string, so any measured values it holds have no numeric type
		/// here.
		/// </summary>
		string VitalniZnaki { get; set; }
		string TelesniPregled { get; set; }
		string PredlogZdravljenja { get; set; }
		string PodrobnaNavodila { get; set; }
		string PregledOdzivov { get; set; }
	}
}
