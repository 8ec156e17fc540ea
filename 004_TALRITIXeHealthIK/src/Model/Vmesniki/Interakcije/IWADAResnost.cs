/*
 * IWADAResnost pairs an integer Raven with the strings Koda and Naziv.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IWADAResnost
	{
		int Raven { get; set; }
		string Koda { get; set; }
		string Naziv { get; set; }
	}
}
