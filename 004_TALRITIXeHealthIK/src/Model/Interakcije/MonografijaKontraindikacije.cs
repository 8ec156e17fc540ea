/*
 * XmlSerializer model of a contraindication monograph whose root element is monograph. Text blocks
 * map to Komentar, and five selector elements map to small classes that each hold a selected
 * attribute plus a string array. Stopnja and StopnjaPlacentalTransfer turn the selected text into
 * enums by exact, case-sensitive comparison, and fall back to a default when the selector is
 * missing or its text is not listed.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("0B48A577-EDBB-487D-9EB9-9CDDC8BB4596"), XmlRoot("monograph")]
  public class MonografijaKontraindikacije : IMonografijaKontraindikacije
  {
    /// <summary>
    /// The comment element is read into Komentar, whose para children become paragraphs.
    /// </summary>
    [XmlElement("comment")]
    public Komentar Komentar { get; set; }

    /// <summary>
    /// No XmlElement attribute, so the XML element name is exactly the property name; that is why
    /// these five properties are lowercase, and renaming one changes the XML mapping.
    /// </summary>
    public SeverityLevels severitylevels { get; set; }

    public PlacentalTransfers placentaltransfers { get; set; }

    /// <summary>
    /// Only severitylevels and placentaltransfers are converted to enums in this class; the three
    /// breast-feeding selectors stay as raw strings.
    /// </summary>
    public BreastFeedingAaps breastfeedingaaps { get; set; }

    public BreastFeedingExcreteds breastfeedingexcreteds { get; set; }

    public BreastFeedingRatings breastfeedingratings { get; set; }

    [XmlElement("disclaimer")]
    public Komentar Opombe { get; set; }
    [XmlElement("copyright")]
    public Komentar Pravice { get; set; }
    [XmlElement("alert")]
    public Komentar Opozorila { get; set; }

    /// <summary>
    /// Computed from severitylevels.selected. It is get-only, so XmlSerializer neither writes nor
    /// reads it. For example, "Use cautiously" gives Previdno, while "use cautiously", any other
    /// text or a missing selector falls through to Informativno.
    /// </summary>
    public StopnjaKontraindikacije Stopnja
    {
      get
      {
				if (severitylevels != null)
				{
					if (severitylevels.selected == "Informational")
					{
						return StopnjaKontraindikacije.Informativno;
					}
					if (severitylevels.selected == "Use cautiously")
					{
						return StopnjaKontraindikacije.Previdno;
					}
					if (severitylevels.selected == "Extreme caution")
					{
						return StopnjaKontraindikacije.SkrajnoPrevidno;
					}
					if (severitylevels.selected == "Not recommended")
					{
						return StopnjaKontraindikacije.Odsvetovano;
					}
					if (severitylevels.selected == "Contraindicated")
					{
						return StopnjaKontraindikacije.Kontraindikacija;
					}
				}
        // A missing selector and an unknown value both return Informativno, the same as an
        // explicit "Informational", so callers cannot tell these cases apart.
        return StopnjaKontraindikacije.Informativno;
      }
    }

    /// <summary>
    /// Same scheme applied to placentaltransfers.selected: "Unknown", "No", "Yes" and "Maybe" map
    /// to Neznano, Ne, Da and Morda.
    /// </summary>
    public StopnjaPlacentalTransfer StopnjaPlacentalTransfer
    {
      get
      {
				if (placentaltransfers != null)
				{
					if (placentaltransfers.selected == "Unknown")
					{
						return StopnjaPlacentalTransfer.Neznano;
					}
					if (placentaltransfers.selected == "No")
					{
						return StopnjaPlacentalTransfer.Ne;
					}
					if (placentaltransfers.selected == "Yes")
					{
						return StopnjaPlacentalTransfer.Da;
					}
					if (placentaltransfers.selected == "Maybe")
					{
						return StopnjaPlacentalTransfer.Morda;
					}
				}
				// Missing or unrecognised text gives Neznano, the same as an explicit "Unknown".
				return StopnjaPlacentalTransfer.Neznano;
      }
    }
  }

	/// <summary>
	/// The five selector classes share one shape: the selected XML attribute holds a single value,
	/// and the repeated child elements fill a string array with no wrapper element.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.None), Guid("06C1D901-6572-4167-A8E2-4B11C97F1E70")]
	public class SeverityLevels : ISeverityLevels
	{
		[XmlAttribute("selected")]
		public string selected { get; set; }
		[XmlElement("severitylevel")]
		public string[] severitylevel { get; set; }
	}

	[Serializable, ClassInterface(ClassInterfaceType.None), Guid("65002BE1-D530-4186-ABEF-15901A3F2129")]
	public class PlacentalTransfers : IPlacentalTransfers
	{
		[XmlAttribute("selected")]
		public string selected { get; set; }
		[XmlElement("placentaltransfer")]
		public string[] placentaltransfer { get; set; }
	}

	[Serializable, ClassInterface(ClassInterfaceType.None), Guid("DCCE6FA2-E7AC-4944-8A29-FE3838E8C415")]
	public class BreastFeedingAaps : IBreastFeedingAaps
	{
		[XmlAttribute("selected")]
		public string selected { get; set; }
		[XmlElement("breastfeedingaap")]
		public string[] breastfeedingaap { get; set; }
	}

	[Serializable, ClassInterface(ClassInterfaceType.None), Guid("CF9236DB-88BF-404A-9802-47F9EEECCEA0")]
	public class BreastFeedingExcreteds : IBreastFeedingExcreteds
	{
		[XmlAttribute("selected")]
		public string selected { get; set; }
		[XmlElement("breastfeedingexcreted")]
		public string[] breastfeedingexcreted { get; set; }
	}

	[Serializable, ClassInterface(ClassInterfaceType.None), Guid("747A9188-D42D-433E-A422-7F8A7ED4F419")]
	public class BreastFeedingRatings : IBreastFeedingRatings
	{
		[XmlAttribute("selected")]
		public string selected { get; set; }
		[XmlElement("breastfeedingrating")]
		public string[] breastfeedingrating { get; set; }
	}

}
