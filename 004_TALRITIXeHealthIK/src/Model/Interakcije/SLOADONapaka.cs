/*
 * One entry of AnalizaSLOADO.Napake: an int Tip, whose codes are not defined here and which reads
 * 0 when unset, plus Vrednost and Sporocilo strings.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("2C2F281A-B9F1-43DA-B7CD-3E1995113085")]
  public class SLOADONapaka : ISLOADONapaka
  {
    public int Tip { get; set; }
    public string Vrednost { get; set; }
    public string Sporocilo { get; set; }
  }
}
