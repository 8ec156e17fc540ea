/*
 * The single Ucinkovina of a WADAZdravilo, held as Tip, Koda and Naziv strings; WADAZdravilo
 * references one of these, not an array.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class WADAUcinkovina : IWADAUcinkovina
  {
    public string Tip { get; set; }
    public string Koda { get; set; }
    public string Naziv { get; set; }
  }
}
