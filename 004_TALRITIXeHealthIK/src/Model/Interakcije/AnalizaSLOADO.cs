/*
 * A COM-visible result holder with a fixed Guid, reached through IAnalizaSLOADO; it reports
 * NeznanaZdravila as plain strings and uses an array of SLOADONapaka entries rather than one
 * Napaka string.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("C04E69E7-57BE-4E10-BBEB-402C55B86C6A")]
  public class AnalizaSLOADO : IAnalizaSLOADO
  {
    public SLOADOZdravilo[] Zdravila { get; set; }
    public string[] NeznanaZdravila { get; set; }
    public SLOADONapaka[] Napake { get; set; }
  }
}
