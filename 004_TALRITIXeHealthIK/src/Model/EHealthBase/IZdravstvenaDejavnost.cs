/*
 * Carries two settable string codes; nothing here ties the second code to the first.
 */
namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
	/// <summary>
	/// Zdravstvena Dejavnost.
	/// </summary>
	public interface IZdravstvenaDejavnost
	{
		string SifraZdravstveneDejavnosti1 { get; set; }

		string SifraZdravstveneDejavnosti2 { get; set; }
	}
}
