/*
 * IMonografijaWADA holds five settable Komentar sections and no other members.
 */
using TALRITIX.eHealth.IK.Model.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IMonografijaWADA
	{
		Komentar Naziv { get; set; }
		Komentar Opozorila { get; set; }
		Komentar Komentar { get; set; }
		Komentar Opombe { get; set; }
		Komentar Pravice { get; set; }
	}
}
