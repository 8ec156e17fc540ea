/*
 * One contraindication finding: an Odgovor string, a StopnjaKontraindikacije and a parsed
 * MonografijaKontraindikacije. Stopnja here is set separately from the Stopnja computed by the
 * monograph.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("BB48D70D-866C-4232-B28E-6A98ED2E6063")]
  public class KontraindikacijaPodatki : IKontraindikacijaPodatki
  {
    public string Odgovor { get; set; }
    public StopnjaKontraindikacije Stopnja { get; set; }
    public MonografijaKontraindikacije Monografija { get; set; }
  }
}
