namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
	/// <summary>
	/// Nullable decimal.
	/// </summary>
	public interface INullableDecimal
	{
		/// <summary>
		/// Vrednost is a non-nullable decimal, so absence can only be shown by the reference
		/// itself.
		/// </summary>
		decimal Vrednost { get; set; }
	}
}
