namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
	/// <summary>
	/// Nullable date and time.
	/// </summary>
	public interface INullableDateTime
	{
		System.DateTime Vrednost { get; set; }
	}
}
