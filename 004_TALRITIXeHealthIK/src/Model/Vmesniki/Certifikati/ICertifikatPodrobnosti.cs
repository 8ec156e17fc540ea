/*
 * Contract for certificate details: raw data as a Base64 string, serial number, fingerprint,
 * subject, issuer, and a validity window bounded by two DateTime values.
 */
using System;
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Certifikati
{
    public interface ICertifikatPodrobnosti
    {
        String Base64RawData { get; set; }
        String SerijskaStevilka { get; set; }
        String PrstniOdtis { get; set; }
        String IzdanoZa { get; set; }
        String Izdajatelj { get; set; }
        DateTime VeljavnostOd { get; set; }
        DateTime VeljavnostDo { get; set; }
    }
}
