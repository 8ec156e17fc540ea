/*
 * Koda and Naziv pair naming the section of a WADAZdravilo, exposed to COM only through
 * IWADASekcija.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class WADASekcija : IWADASekcija
  {
    public string Koda { get; set; }
    public string Naziv { get; set; }
  }
}
