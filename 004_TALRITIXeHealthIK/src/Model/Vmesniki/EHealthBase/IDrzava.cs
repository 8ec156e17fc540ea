/*
 * Contract for a code-and-name pair, Sifra and Naziv, both settable strings.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase
{
    public interface IDrzava
    {
        string Sifra { get; set; }
        string Naziv { get; set; }
    }
}
