namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
	/// <summary>
	/// Nullable boolean.
	/// </summary>
	public interface INullableBoolean
	{
		bool Vrednost { get; set; }
	}
}
