namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
	using TALRITIX.eHealth.IK.Model.Enum;

	/// <summary>
	/// Base of the Odgovor replies; each inherits this status and message list.
	/// </summary>
	public interface IOdgovor
	{
		S11StatusOperacije Status { get; set; }
		Sporocilo[] SeznamSporocil { get; set; }
	}
}
