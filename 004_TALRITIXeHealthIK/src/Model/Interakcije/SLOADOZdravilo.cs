/*
 * Flat record for one item in AnalizaSLOADO.Zdravila. It mixes identifiers (Id, KodaCbz,
 * EanOznaka, KodaAtc), name variants, an application quantity, packaging, boolean precaution flags
 * and several SLOADOSifrant coded fields, and lists its Ucinkovine as SLOADOUcinkovina entries. No
 * member is computed; the code that fills the object sets every value.
 */
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("3D366EC1-88A6-403D-A68C-17D0D935A6ED")]
  public class SLOADOZdravilo : ISLOADOZdravilo
  {
    public string Id { get; set; }
    public string KodaCbz { get; set; }
    public string ImeZdravila { get; set; }
    public string PoimenovanjeZdravila { get; set; }
    public string KratkoPoimenovanjeZdravila { get; set; }
    public string EanOznaka { get; set; }
    public bool OglasevanjeDovoljeno { get; set; }
    public bool Originator { get; set; }
    public string FarmacevtskaOblika { get; set; }
    /// <summary>
    /// A float that reads 0 when unset; its unit is held separately in EnotaZaAplikacijo.
    /// </summary>
    public float KolicinaZaAplikacijo { get; set; }
    public SLOADOSifrant EnotaZaAplikacijo { get; set; }
    public SLOADOSifrant PotUporabe { get; set; }
    public string Pakiranje { get; set; }
    /// <summary>
    /// The four PrevidnostniUkrep flags are independent bools that default to false, so an unset
    /// flag looks the same as an explicit false.
    /// </summary>
    public bool PrevidnostniUkrepIzdajaNaPosebniZdravniskiRecept { get; set; }
    public bool PrevidnostniUkrepAbsolutnaPrepovedUpravljanjaVozil { get; set; }
    public bool PrevidnostniUkrepRelativnaPrepovedUpravljanjaVozil { get; set; }
    public bool PrevidnostniUkrepOmejenaKolicinaEnkratneIzdaje { get; set; }
    public string KodaAtc { get; set; }
    /// <summary>
    /// Status is free text and StatusResnost is a separate int; nothing in this class keeps the two
    /// consistent.
    /// </summary>
    public string Status { get; set; }
    public int StatusResnost { get; set; }
    /// <summary>
    /// IzjemaTekst is a separate string, and setting Izjema to true does not require it to be
    /// filled.
    /// </summary>
    public bool Izjema { get; set; }
    public string IzjemaTekst { get; set; }
    public string PosebnaOpozorila { get; set; }
    public SLOADOSifrant StatusTekmovanja { get; set; }
    public SLOADOSifrant Postopek { get; set; }
    public SLOADOSifrant PravniStatus { get; set; }
    public SLOADOSifrant PrisotnostNaTrgu { get; set; }
    public SLOADOSifrant RezimIzdaje { get; set; }
    public SLOADOUcinkovina[] Ucinkovine { get; set; }
  }
}
