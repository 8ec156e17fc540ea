/*
 * Serializable institution record, marked for COM access only through its interface, that holds
 * identifiers, contact data and an address. It builds a one-line address from that data, and
 * ToString uses it.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "264D9CD4-B159-46B3-81AC-61D9E9A762E4" )]
    public class Institucija : Vmesniki.EHealthBase.IInstitucija
    {
        public int Id { get; set; }
        public String IdBPI { get; set; }
        public String IdSpecificenBPI { get; set; }
        public String Naziv { get; set; }
        public String SpletnaStranURL { get; set; }
        public String KodaLokacije { get; set; }
        public String Telefon { get; set; }
        public Naslov Naslov { get; set; }

        /// <summary>
        /// Builds "Ulica HisnaStevilka, Sifra Naziv, Drzava" from Naslov, for example "Cesta 5,
        /// 1000 Kraj, Drzava". A missing Posta or Drzava leaves empty gaps but keeps the
        /// separators. A null Naslov returns null.
        /// </summary>
        public String CelotenNaslov
        {
            get
            {
                if( Naslov != null )
                {
                    return String.Format( "{0} {1}, {2} {3}, {4}",
                        Naslov.Ulica,
                        Naslov.HisnaStevilka,
                        Naslov.Posta == null ? null : Naslov.Posta.Sifra,
                        Naslov.Posta == null ? null : Naslov.Posta.Naziv,
                        Naslov.Drzava == null ? null : Naslov.Drzava.Naziv
                    );
                }
                else return null;
            }
        }
        public String SifraDejavnosti1 { get; set; }
        public String SifraDejavnosti2 { get; set; }

        /// <summary>
        /// Renders "Naziv, address (IdBPI)". String.Format prints a null address as empty, so the
        /// comma and space after the name remain.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "{0}, {1} ({2})", Naziv, CelotenNaslov, IdBPI );
        }
    }
}
