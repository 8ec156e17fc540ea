/*
 * Holds a WADA check result: WADAZdravilo entries and NeznanaZdravila as strings, plus the Napaka,
 * IdTransakcije and Status members that AnalizaInterakcij also has.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class AnalizaWADA : IAnalizaWADA
  {
    public WADAZdravilo[] Zdravila { get; set; }
    public string[] NeznanaZdravila { get; set; }
    public string Napaka { get; set; }
    public string IdTransakcije { get; set; }
    public Status Status { get; set; }
  }
}
