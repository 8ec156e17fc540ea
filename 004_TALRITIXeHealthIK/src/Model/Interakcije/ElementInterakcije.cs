/*
 * One side of an Interakcija (Element1 or Element2), carrying several identifiers, names, the
 * Ucinkovina array from the Recepti.Zdravila model, and a FarmacevtskaOblika code and name.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class ElementInterakcije : IElementInterakcije
  {
    public string CbzSifra { get; set; }
    public string GlobalniId { get; set; }
    public string Ime { get; set; }
    public string GenericniId { get; set; }
    public string ZnamkaId { get; set; }
    public string CbzNaziv { get; set; }
    public Recepti.Zdravila.Ucinkovina[] Ucinkovine { get; set; }
    /// <summary>
    /// This is an int, so it reads 0 rather than null when it was never set.
    /// </summary>
    public int FarmacevtskaOblikaKoda { get; set; }
    public string FarmacevtskaOblikaNaziv { get; set; }
  }
}
