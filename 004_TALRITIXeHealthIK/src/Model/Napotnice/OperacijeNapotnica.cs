/*
 * Three Napotnice operation kinds; Oddaja is 0, so it is the default.
 */
namespace TALRITIX.eHealth.IK.Model.Napotnice
{
	public enum OperacijeNapotnica
	{
		Oddaja,
		Popravek,
		Razveljavitev
	}
}
