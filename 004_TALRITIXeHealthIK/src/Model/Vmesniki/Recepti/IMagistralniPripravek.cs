/*
 * A preparation identified by code and name, with its recipe held as a single free-text string.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    public interface IMagistralniPripravek
    {
        string Sifra { get; set; }
        string Naziv { get; set; }
        string Receptura { get; set; }
    }
}
