/*
 * Contract for one item's contraindications: three identifying strings plus four separate lists of
 * contraindication entries.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IKontraindikacijaZdravilo
    {
        String Zdravilo { get; set; }

        String Naziv { get; set; }

        String DodatniNaziv { get; set; }

        Model.Interakcije.KontraindikacijaPodatki[] Nosecnost { get; set; }

        Model.Interakcije.KontraindikacijaPodatki[] Dojenje { get; set; }

        Model.Interakcije.KontraindikacijaPodatki[] Starost { get; set; }

        Model.Interakcije.KontraindikacijaPodatki[] Spol { get; set; }
    }
}
