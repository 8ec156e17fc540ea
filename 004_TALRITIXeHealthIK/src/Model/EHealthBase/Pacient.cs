/*
 * Serializable patient record, marked for COM access only through its interface, that holds
 * identity, insurance, contact and address data. CelotenNaslov and ToString build display text
 * from these fields. The internal phone getters search the TelefonskeStevilke array by phone type
 * and return the number of the first entry that matches.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "48FDFA2F-C808-4209-88FF-FD8ECB598932" )]
    public class Pacient : Vmesniki.Recepti.IPacient
    {
        public String ZZZSId { get; set; }
        public String EMSO { get; set; }
        public String DrugiId { get; set; }
        public String Ime { get; set; }
        public String Ime2 { get; set; }
        public String Priimek { get; set; }
        public String Priimek2 { get; set; }
        public DateTime DatumRojstva { get; set; }
        public int LetoRojstva { get; set; }
        public int MesecRojstva { get; set; }
        public S08Spol Spol { get; set; }
        public String PodlagaZavarovanja { get; set; }
        public S29TipZavarovaneOsebe TipZavarovaneOsebe { get; set; }
        public String RegistrskaStevilkaNosilcaZavarovanja { get; set; }
        public S10RizicnaSkupina[] RizicneSkupine { get; set; }
        public String Telefon { get; set; }
        public String Email { get; set; }
        public Naslov Naslov { get; set; }

        /// <summary>
        /// Uses the same layout as the institution address: "Ulica HisnaStevilka, Sifra Naziv,
        /// Drzava". A null Posta or Drzava gives empty parts, while a null Naslov makes the result
        /// null.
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
        public String SifraDrzave { get; set; }
        public bool Novorojencek { get; set; }
        public TelefonskaStevilka[] TelefonskeStevilke { get; set; }

        public string PisarnaTelefon { get; set; }

        public string PisarnaOpombe { get; set; }

        public string LokacijaOpis { get; set; }

        public string PZZSifraZavarovalnice { get; set; }
        public string PZZSifraZavarovanja { get; set; }
        public string PZZSifraPolice { get; set; }

        public S53VirPodatkov VirPodatkov { get; set; }

        /// <summary>
        /// Adds Ime2 and Priimek2 only when they are non-empty. For example, Ime "A", Ime2 "B" and
        /// Priimek "C" give "A B C (ZZZSId), VirPodatkov: ...". VirPodatkov is printed through the
        /// enum's ToString.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "{0} {1} ({2}), VirPodatkov: {3}", Ime + ( !String.IsNullOrEmpty( Ime2 ) ? " " + Ime2 : "" ), Priimek + ( !String.IsNullOrEmpty( Priimek2 ) ? " " + Priimek2 : "" ), ZZZSId, VirPodatkov.ToString() );
        }
        /// <summary>
        /// Both getters hand off to GetPhoneNumberByType, one asking for S24TipTelefona.Telefon and
        /// the other for MobilniTelefon. Neither getter reads the separate Telefon string property.
        /// </summary>
        internal string GetPhoneNumber()
        {
            return GetPhoneNumberByType( S24TipTelefona.Telefon );
        }
        internal string GetMobilePhoneNumber()
        {
            return GetPhoneNumberByType( S24TipTelefona.MobilniTelefon );
        }

        /// <summary>
        /// Scans the array in order and returns the first number whose TipTelefona matches. A null
        /// array, null entries and no match all give null, and any later entries of the same type
        /// are ignored.
        /// </summary>
        private string GetPhoneNumberByType( S24TipTelefona tipTelefona )
        {
            if( TelefonskeStevilke == null ) return null;
            foreach( TelefonskaStevilka num in TelefonskeStevilke )
            {
                if( num == null ) continue;
                if( num.TipTelefona == tipTelefona ) return num.Stevilka;
            }
            return null;
        }
    }
}
