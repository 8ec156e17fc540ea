/*
 * IDelovniPodatki exposes only one settable S26StatusNapotnice property, Status.
 */
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
	public interface IDelovniPodatki
	{
		S26StatusNapotnice Status { get; set; }
	}
}
