using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
  [Serializable, ClassInterface(ClassInterfaceType.None), Guid("50FF3ACA-63FE-4E2F-8A0B-7CD8CDC47E02")]
  public class KontraindikacijeFilter : IKontraindikacijeFilter
  {
    /// <summary>
    /// DateTime is a value type and cannot be null, so each date has a paired bool that records
    /// whether a value was supplied.
    /// </summary>
    private DateTime datumRojstva;
    private bool datumRojstvaSpecified;
    private DateTime pricakovanDatumRojstva;
    private bool pricakovanDatumRojstvaSpecified;

    public DateTime DatumRojstva
    {
      get { return datumRojstva; }
      // Any assignment, even default(DateTime), marks the date as specified, and nothing in this
      // class sets the flag back to false.
      set
      {
        datumRojstva = value;
        datumRojstvaSpecified = true;
      }
    }

    /// <summary>
    /// Read-only, so the flag can only change by assigning DatumRojstva.
    /// </summary>
    public bool DatumRojstvaSpecified
    {
      get { return datumRojstvaSpecified; }
    }

    public StopnjaKontraindikacije StarostStopnja { get; set; }

    public DateTime PricakovanDatumRojstva
    {
      get { return pricakovanDatumRojstva; }
      // Same pattern as DatumRojstva: any assignment sets PricakovanDatumRojstvaSpecified to true.
      set
      {
        pricakovanDatumRojstva = value;
        pricakovanDatumRojstvaSpecified = true;
      }
    }

    public bool PricakovanDatumRojstvaSpecified
    {
      get { return pricakovanDatumRojstvaSpecified; }
    }

    public S08Spol Spol { get; set; }

    public StopnjaKontraindikacije SpolStopnja { get; set; }

    /// <summary>
    /// These bools default to false, so an unset flag reads the same as an explicit false.
    /// </summary>
    public bool Nosecnost { get; set; }

    public StopnjaKontraindikacije NosecnostStopnja { get; set; }

    public bool Dojenje { get; set; }

    public StopnjaKontraindikacije DojenjeStopnja { get; set; }

    public bool InfoZdravila { get; set; }
  }
}
