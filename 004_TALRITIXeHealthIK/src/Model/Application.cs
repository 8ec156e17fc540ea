namespace TALRITIX.eHealth.IK.Model
{
	/// <summary>
	/// Aplikacija za katero se pridobiva JWT preko endpointa /aai/login
	/// </summary>
	public enum Application
	{
		/// <summary>
		/// eRecepti
		/// </summary>
		ERecepti,

		/// <summary>
		/// eNarocanje
		/// </summary>
		ENarocanje,

		/// <summary>
		/// zVem Connect
		/// </summary>
		ZVemConnect,
	}
}
