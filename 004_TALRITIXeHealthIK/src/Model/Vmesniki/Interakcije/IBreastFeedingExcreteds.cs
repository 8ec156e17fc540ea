namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	/// <summary>
	/// The selected value and the listed breastfeedingexcreted values of a contraindication monograph.
	/// </summary>
	public interface IBreastFeedingExcreteds
	{
		string selected { get; set; }
		string[] breastfeedingexcreted { get; set; }
	}
}
