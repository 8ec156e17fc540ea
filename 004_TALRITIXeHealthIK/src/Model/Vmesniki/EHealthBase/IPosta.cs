/*
 * Contract for a code-and-name pair, Sifra and Naziv, with the same shape as IDrzava.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase
{
    public interface IPosta
    {
        string Sifra { get; set; }
        string Naziv { get; set; }
    }
}
