/*
 * Top-level result of a contraindication check: one KontraindikacijaZdravilo array plus Napaka,
 * IdTransakcije, Status and NeznanaZdravila. Like AnalizaInterakcij, and unlike the WADA and
 * SLOADO results, it holds NeznanaZdravila as full Recepti.Zdravila.Zdravilo objects.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("96625EE4-6C8B-4298-95ED-52F5780F41BC")]
  public class Kontraindikacije : IKontraindikacije
  {
    public string Napaka { get; set; }
    public Recepti.Zdravila.Zdravilo[] NeznanaZdravila { get; set; }
    public string IdTransakcije { get; set; }
    public Status Status { get; set; }
    public KontraindikacijaZdravilo[] KontraindikacijeZdravilo { get; set; }
  }
}
