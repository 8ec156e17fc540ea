namespace TALRITIX.eHealth.IK.Model
{
	/// <summary>
	/// Okolje, za katero velja naslov storitve (AppEnvironment)
	/// </summary>
	public enum Environment
	{
		/// <summary>
		/// Produkcija
		/// </summary>
		Production,

		/// <summary>
		/// Test
		/// </summary>
		Test,

		/// <summary>
		/// Razvoj
		/// </summary>
		Development,
	}
}
