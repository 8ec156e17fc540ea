/*
 * Collects the paragraphs read from repeated para XML elements and joins them into one string;
 * several monograph sections reuse it.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("A37F8DC3-2586-4116-A0FD-EEB800BEA868")]
  public class Komentar : IKomentar
  {
    /// <summary>
    /// XmlElement on an array maps each para child to one item, with no wrapping element.
    /// </summary>
    [XmlElement("para")]
    public string[] Odstavki { get; set; }

    public override string ToString()
    {
      string komentar = string.Empty;
      if (Odstavki != null)
      {
        foreach (string o in Odstavki)
        {
          // A blank line (two CRLFs) separates the paragraphs, so ["A","B"] gives "A\r\n\r\nB".
          // While komentar is still empty, the next paragraph is added without a separator. A null
          // Odstavki gives an empty string.
          komentar += String.IsNullOrEmpty(komentar) ? o : "\r\n\r\n" + o;
        }
      }
      return komentar;
    }
  }
}
