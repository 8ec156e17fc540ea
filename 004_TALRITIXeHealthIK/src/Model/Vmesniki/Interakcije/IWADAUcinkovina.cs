/*
 * IWADAUcinkovina adds a string Tip to the Koda and Naziv pair.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IWADAUcinkovina
	{
		string Tip { get; set; }
		string Koda { get; set; }
		string Naziv { get; set; }
	}
}
