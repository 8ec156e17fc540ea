namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
	/// <summary>
	/// The selected value and the listed placentaltransfer values of a contraindication monograph.
	/// </summary>
	public interface IPlacentalTransfers
	{
		string selected { get; set; }
		string[] placentaltransfer { get; set; }
	}
}
