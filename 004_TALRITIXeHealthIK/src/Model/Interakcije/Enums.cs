using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
	#region ENUMS
	// ReSharper disable once InconsistentNaming
	// ReSharper disable once CommentTypo
	public enum StopnjaKontraindikacije
	{
		[Description("Informativno")]
		Informativno,

		[Description("Previdno")]
		Previdno,

		[Description("Skrajno previdno")]
		SkrajnoPrevidno,

		[Description("Odsvetovano")]
		Odsvetovano,

		[Description("Kontraindikacije")]
		Kontraindikacija
	}

	// ReSharper disable once InconsistentNaming
	public enum StopnjaMonografije
	{
		/// <summary>
		/// Default value 0 is BrezMonografije.
		/// </summary>
		BrezMonografije,

		OsnovnaMonografija,

		PolnaMonografija
	}

	// ReSharper disable once InconsistentNaming
	public enum StopnjaTveganja
	{
		/// <summary>
		/// Values run 0 to 4 in letter order, so A is the default.
		/// </summary>
		A,
		B,
		C,
		D,
		X
	}

	// ReSharper disable once InconsistentNaming
	public enum OcenaZanesljivosti
	{
		/// <summary>
		/// Descriptions are the lower-case labels shown to users. Slaba is 0 and the default.
		/// </summary>
		[Description("slaba")]
		Slaba,

		[Description("dobra")]
		Dobra,

		[Description("zelo dobra")]
		ZeloDobra,

		[Description("odlična")]
		Odlicna
	}

	// ReSharper disable once InconsistentNaming
	public enum JakostInterakcije
	{
		/// <summary>
		/// Descriptions are the lower-case labels shown to users. Zanemarljiva is 0 and the default.
		/// </summary>
		[Description("zanemarljiva")]
		Zanemarljiva,

		[Description("majhna")]
		Majhna,

		[Description("zmerna")]
		Zmerna,

		[Description("velika")]
		Velika
	}

	// ReSharper disable once InconsistentNaming
	public enum StopnjaPlacentalTransfer
	{
		Morda,
		Ne,
		Da,
		Neznano
	}

	// ReSharper disable once InconsistentNaming
	public enum NastopInterakcije
	{
		/// <summary>
		/// Null is value 0, so an unset field reads as Null rather than Hitro.
		/// </summary>
		Null,

		[Description("hitro")]
		Hitro,

		[Description("z zamikom")]
		ZZamikom
	}

	// ReSharper disable once InconsistentNaming
	public enum Status
	{
		/// <summary>
		/// OK is 0 and the default. Note that OK is distinct from the analysis outcomes and the two
		/// error states that follow it.
		/// </summary>
		OK,
		PopolnaAnaliza,
		DelnaAnalizaZInterakcijami,
		DelnaAnalizaNiInterakcij,
		NiInterakcij,
		NapakaPriKlicuLexi,
		NapakaPriPrijavi
	}
	#endregion
}
