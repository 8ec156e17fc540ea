/*
 * One entry in SLOADOZdravilo.Ucinkovine: an Id, three name forms, PosebnaOpozorila text, and two
 * classifications held as SLOADOSifrant, the same coded type that SLOADOZdravilo uses for its own
 * classification fields.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("22F11D1A-66CE-4462-B76E-0862EFF87FCF")]
  public class SLOADOUcinkovina : ISLOADOUcinkovina
  {
    public string Id { get; set; }
    public string Naziv { get; set; }
    public string NazivLat { get; set; }
    public string NazivAng { get; set; }
    public string PosebnaOpozorila { get; set; }
    public SLOADOSifrant KlasifikacijaTekmovanja { get; set; }
    public SLOADOSifrant KlasifikacijaSkupina { get; set; }
  }
}
