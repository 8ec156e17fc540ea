/*
 * Contact and location details of an office, all as free strings, so nothing here enforces a
 * format for postal code, phone, fax or email.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface IPisarna
    {
        string SpletniNaslov { get; set; }
        string DelovniCas { get; set; }
        string Naslov { get; set; }
        string Kraj { get; set; }
        string PostnaStevilka { get; set; }
        string EMail { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
    }
}
