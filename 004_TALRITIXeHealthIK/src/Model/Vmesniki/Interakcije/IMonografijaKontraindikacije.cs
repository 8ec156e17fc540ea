/*
 * IMonografijaKontraindikacije groups settable Komentar sections with lowercase-named properties
 * of the severity, placental-transfer and breast-feeding types, plus two level properties.
 */
using TALRITIX.eHealth.IK.Model.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	public interface IMonografijaKontraindikacije
	{
		Komentar Komentar { get; set; }
		SeverityLevels severitylevels { get; set; }
		PlacentalTransfers placentaltransfers { get; set; }
		BreastFeedingAaps breastfeedingaaps { get; set; }
		BreastFeedingExcreteds breastfeedingexcreteds { get; set; }
		BreastFeedingRatings breastfeedingratings { get; set; }
		/// <summary>
		/// Stopnja and StopnjaPlacentalTransfer have only getters, so callers can read them but
		/// cannot set them through this interface.
		/// </summary>
		StopnjaKontraindikacije Stopnja { get; }
		StopnjaPlacentalTransfer StopnjaPlacentalTransfer { get; }
		Komentar Opombe { get; set; }
		Komentar Pravice { get; set; }
		Komentar Opozorila { get; set; }
	}
}
