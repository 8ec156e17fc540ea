/*
 * Holds the result of an interaction check and is exposed to COM through IAnalizaInterakcij; each
 * Interakcija points to a Monografija through a shared DokumentId, and PoisciMonografijo follows
 * that link.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  /// <summary>
  /// ClassInterfaceType.None means COM clients reach this object only through IAnalizaInterakcij,
  /// so a new member must also be added to that interface to be visible there.
  /// </summary>
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class AnalizaInterakcij : IAnalizaInterakcij
  {
    public Interakcija[] Interakcije { get; set; }
    public Monografija[] Monografije { get; set; }
    public string Napaka { get; set; }
    public Recepti.Zdravila.Zdravilo[] NeznanaZdravila { get; set; }
    public string IdTransakcije { get; set; }
    public Status Status { get; set; }
    /// <summary>
    /// Scans Monografije in order and returns the first entry whose DokumentId equals the
    /// interaction's, using ordinal string ==. Returns null when either input is null or nothing
    /// matches.
    /// </summary>
    public Monografija PoisciMonografijo(Interakcija interakcija)
    {
      if (Monografije != null && interakcija != null)
      {
        foreach (Monografija monografija in Monografije)
        {
          if (monografija.DokumentId == interakcija.DokumentId) return monografija;
        }
      }
      return null;
    }
  }
}
