/*
 * Contract for one side of an interaction: several string identifiers and names, the list of
 * Ucinkovina, and a pharmaceutical form.
 */
using System;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IElementInterakcije
    {
        String CbzSifra { get; set; }
        String GlobalniId { get; set; }
        String Ime { get; set; }
        String GenericniId { get; set; }
        String ZnamkaId { get; set; }
        String CbzNaziv { get; set; }
        Ucinkovina[] Ucinkovine { get; set; }
        /// <summary>
        /// The form is held twice, once as an int code and once as a name string, and implementers
        /// must keep the two consistent.
        /// </summary>
        int FarmacevtskaOblikaKoda { get; set; }
        String FarmacevtskaOblikaNaziv { get; set; }
    }
}
