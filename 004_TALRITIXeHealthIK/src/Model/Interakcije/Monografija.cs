/*
 * Text of one interaction monograph, stored as separate string sections from Naslov to Opombe. Its
 * DokumentId is what AnalizaInterakcij.PoisciMonografijo compares against Interakcija.DokumentId.
 * It has no XmlSerializer attributes, unlike the other monograph classes.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("CD3654C4-F408-40D5-8D79-CE3AC9494FCF")]
  public class Monografija : IMonografija
  {
    public string Naslov { get; set; }
    public string Tveganje { get; set; }
    public string Povzetek { get; set; }
    public string Resnost { get; set; }
    public string Nastop { get; set; }
    public string Zanesljivost { get; set; }
    public string Priporocila { get; set; }
    public string Clani { get; set; }
    public string Razlaga { get; set; }
    public string Opombe { get; set; }
    public string DokumentId { get; set; }
  }
}
