/*
 * Contract for one contraindication entry: an Odgovor string, a StopnjaKontraindikacije, and its
 * MonografijaKontraindikacije.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IKontraindikacijaPodatki
    {
        string Odgovor { get; set; }
        Model.Interakcije.StopnjaKontraindikacije Stopnja { get; set; }
        Model.Interakcije.MonografijaKontraindikacije Monografija { get; set; }
    }
}
