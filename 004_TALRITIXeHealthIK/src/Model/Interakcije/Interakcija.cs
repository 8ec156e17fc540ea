/*
 * One interaction between two ElementInterakcije with a StopnjaTveganja;
 * AnalizaInterakcij.PoisciMonografijo uses its DokumentId to find the matching Monografija.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class Interakcija : IInterakcija
  {
    public ElementInterakcije Element1 { get; set; }
    public ElementInterakcije Element2 { get; set; }
    public StopnjaTveganja StopnjaTveganja { get; set; }
    public string DokumentId { get; set; }
    public string Filter { get; set; }
  }
}
