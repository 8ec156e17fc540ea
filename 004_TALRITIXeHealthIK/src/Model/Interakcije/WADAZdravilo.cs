/*
 * One item in AnalizaWADA.Zdravila, keyed by KodaCBZ (capitalised differently from
 * SLOADOZdravilo.KodaCbz). It combines string status fields, WADAResnost, WADAUcinkovina and
 * WADASekcija objects, two permission flags, and a MonografijaWADA whose sections render through
 * Komentar.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class WADAZdravilo : IWADAZdravilo
  {
    public string KodaCBZ { get; set; }
    public string Status { get; set; }
    public string RazredOpozorila { get; set; }
    public string Tip { get; set; }
    public WADAResnost Resnost { get; set; }
    public WADAUcinkovina Ucinkovina { get; set; }
    /// <summary>
    /// Both flags default to false, so an unset value reads as not allowed.
    /// </summary>
    public bool DovoljenoIzvenTekmovanj { get; set; }
    public bool DovoljenoZaZenske { get; set; }
    public WADASekcija Sekcija { get; set; }
    public string Koda { get; set; }
    public string Opozorilo { get; set; }
    public MonografijaWADA Monografija { get; set; }
  }
}
