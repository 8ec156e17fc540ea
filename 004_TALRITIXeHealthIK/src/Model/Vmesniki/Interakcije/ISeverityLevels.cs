namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	/// <summary>
	/// The selected value and the listed severitylevel values of a contraindication monograph.
	/// </summary>
	public interface ISeverityLevels
	{
		string selected { get; set; }
		string[] severitylevel { get; set; }
	}
}
