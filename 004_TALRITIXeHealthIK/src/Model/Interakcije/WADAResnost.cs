/*
 * Severity entry for a WADAZdravilo: an int Raven together with Koda and Naziv strings. It has no
 * Guid attribute, so the runtime derives its CLSID.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class WADAResnost : IWADAResnost
  {
    public int Raven { get; set; }
    public string Koda { get; set; }
    public string Naziv { get; set; }
  }
}
