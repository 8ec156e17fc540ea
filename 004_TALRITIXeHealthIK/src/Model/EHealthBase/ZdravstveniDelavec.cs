/*
 * Serializable health worker record, marked for COM access only through its interface, with
 * identifiers, contact data and title parts. Zdravnik derives from it, and GetNaziv builds a
 * display name from the title and name parts.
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
    [Guid( "E7195D35-9EAB-4B27-8CDC-88FCE4640CAF" )]
    public class ZdravstveniDelavec : Vmesniki.EHealthBase.IZdravstveniDelavec
    {
        public String IdBPI { get; set; }
        public String ZzzsId { get; set; }
        public String Ime { get; set; }
        public String Priimek { get; set; }
        public String Telefon { get; set; }
        public String Email { get; set; }
        public String Predpona { get; set; }
        public String Pripona { get; set; }
        public S53VirPodatkov VirPodatkov { get; set; }

        /// <summary>
        /// Prints "Ime Priimek (IdBPI)/(ZzzsId), VirPodatkov: value", and any null string field
        /// prints as empty.
        /// </summary>
        public override string ToString()
        {
            return String.Format( "{0} {1} ({2})/({3}), VirPodatkov: {4}", Ime, Priimek, IdBPI, ZzzsId, VirPodatkov.ToString() );
        }

        /// <summary>
        /// Returns null when both Ime and Priimek are empty. Otherwise it joins Predpona, Ime,
        /// Priimek and Pripona with single spaces, skips empty parts and trims the outer spaces.
        /// For example, "dr.", "A" and "B" give "dr. A B". A null Predpona first yields " A B",
        /// which trims to "A B".
        /// </summary>
        public string GetNaziv()
        {
            string naziv = null;

            if( string.IsNullOrEmpty( Ime ) && string.IsNullOrEmpty( Priimek ) ) return null;

            naziv = Predpona;
            if( !string.IsNullOrEmpty( Ime ) ) naziv = naziv + " " + Ime;
            if( !string.IsNullOrEmpty( Priimek ) ) naziv = naziv + " " + Priimek;
            if( !string.IsNullOrEmpty( Pripona ) ) naziv = naziv + " " + Pripona;

            return ( naziv ?? string.Empty ).TrimStart( new char[] { ' ' } ).TrimEnd( new char[] { ' ' } );
        }
    }
}
