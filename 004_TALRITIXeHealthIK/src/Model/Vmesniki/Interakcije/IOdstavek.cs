/*
 * IOdstavek exposes a single settable string, Tekst, and nothing else.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IOdstavek
	{
		string Tekst { get; set; }
	}
}
