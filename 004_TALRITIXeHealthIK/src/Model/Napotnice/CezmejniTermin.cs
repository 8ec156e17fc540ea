/*
 * Plain data for a cross-border appointment, exposed to COM through its interface, with a ToString
 * that gives a one-line summary.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2030344B-7CE5-4841-9C4B-52FEA937B852")]
    public class CezmejniTermin : Vmesniki.Napotnice.ICezmejniTermin
    {
        public string IdTermina { get; set; }
        public DateTime Datum { get; set; }
        public string[] SifreStoritev { get; set; }
        public S41CezmejniTerminDrzava Drzava { get; set; }
        public string DelovisceNaziv { get; set; }
        public string DelovisceOpis { get; set; }
        public S40CezmejniTerminStatus Status { get; set; }
        public string Opombe { get; set; }
        public string LokacijaOpis { get; set; }

        /// <summary>
        /// Formats Datum as dd.MM.yyyy HH:mm:ss and joins SifreStoritev with commas, printing "/"
        /// when it is null. Drzava and Status are written as enum names, while LokacijaOpis,
        /// DelovisceOpis and Opombe are left out.
        /// </summary>
        public override string ToString()
        {
            return String.Format("ID: {0}, Datum: {1}, Sifre storitev: {2}, Država: {3}, Status: {4}, Naziv delovišča: {5}",
                                IdTermina, 
                                Datum.ToString("dd.MM.yyyy HH:mm:ss"),
                                ((SifreStoritev != null) ? String.Join(", ", SifreStoritev) : "/"),
                                Drzava.ToString(),
                                Status.ToString(),
                                DelovisceNaziv);
        }
    }
}
