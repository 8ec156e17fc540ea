namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	/// <summary>
	/// The selected value and the listed breastfeedingrating values of a contraindication monograph.
	/// </summary>
	public interface IBreastFeedingRatings
	{
		string selected { get; set; }
		string[] breastfeedingrating { get; set; }
	}
}
