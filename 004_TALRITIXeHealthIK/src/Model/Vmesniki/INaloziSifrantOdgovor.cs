/*
 * Reply that adds only a Sifrant string to IOdgovor's status and messages.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
	using TALRITIX.eHealth.IK.Model;

	public interface INaloziSifrantOdgovor : IOdgovor
	{
		string Sifrant { get; set; }
	}
}
