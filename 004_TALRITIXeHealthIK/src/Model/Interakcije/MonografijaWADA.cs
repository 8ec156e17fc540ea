using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  /// <summary>
  /// Shares the "monograph" root name with MonografijaKontraindikacije. Each section is a Komentar
  /// of para paragraphs.
  /// </summary>
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("BBE57E50-9B38-4DC2-8488-CBDD60B335F5"), XmlRoot("monograph")]
  public class MonografijaWADA : IMonografijaWADA
  {
    [XmlElement("title")]
    public Komentar Naziv { get; set; }
    [XmlElement("alert")]
    public Komentar Opozorila { get; set; }
    [XmlElement("comment")]
    public Komentar Komentar { get; set; }
    [XmlElement("disclaimer")]
    public Komentar Opombe { get; set; }
    [XmlElement("copyright")]
    public Komentar Pravice { get; set; }
  }
}
