/*
 * IIzvajalec combines a Zdravnik and an Institucija from EHealthBase with an S32VrstaNapotitve and
 * the JavnaMreza flag.
 */
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
	public interface IIzvajalec
	{
		Zdravnik Zdravnik { get; set; }
		Institucija Institucija { get; set; }
		S32VrstaNapotitve VrstaNapotitve { get; set; }
		bool JavnaMreza { get; set; }
	}
}
