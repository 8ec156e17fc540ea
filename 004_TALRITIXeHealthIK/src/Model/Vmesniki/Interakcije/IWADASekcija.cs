/*
 * IWADASekcija carries only a settable string pair, Koda and Naziv.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IWADASekcija
	{
		string Koda { get; set; }
		string Naziv { get; set; }
	}
}
