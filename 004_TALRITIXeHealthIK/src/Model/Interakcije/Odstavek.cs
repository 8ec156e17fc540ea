/*
 * Holds one Tekst string as a COM-visible object; Komentar keeps its paragraphs as a plain string
 * array, not as Odstavek objects.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("3F8B70FF-0A86-4DF0-B311-318575CB4DAE")]
  public class Odstavek : IOdstavek
  {
    public string Tekst { get; set; }
  }
}
