namespace TALRITIX.eHealth.IK.Model.Enum
{
	/// <summary>
	/// S01 - Tip dokumenta.
	/// </summary>
	public enum S01TipDokumenta
	{
		/// <summary>
		/// Paket receptov.
		/// </summary>
		PaketReceptov = 1,

		/// <summary>
		/// Izdaja zdravila.
		/// </summary>
		IzdajaZdravila = 2,

		/// <summary>
		/// Napotnica.
		/// </summary>
		Napotnica = 3,

		/// <summary>
		/// Delovni nalog.
		/// </summary>
		DelovniNalog = 4
	}
}
