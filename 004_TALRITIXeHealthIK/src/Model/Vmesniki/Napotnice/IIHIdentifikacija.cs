/*
 * IIHIdentifikacija holds three string identifiers: Id, EnolicniId and RepozitorijEnolicniId.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
	public interface IIHIdentifikacija
	{
		string Id { get; set; }
		string EnolicniId { get; set; }
		string RepozitorijEnolicniId { get; set; }
	}
}
