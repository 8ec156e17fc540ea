namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	/// <summary>
	/// The selected value and the listed breastfeedingaap values of a contraindication monograph.
	/// </summary>
	public interface IBreastFeedingAaps
	{
		string selected { get; set; }
		string[] breastfeedingaap { get; set; }
	}
}
