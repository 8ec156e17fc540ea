/*
 * Describes one medicine by its national code, its names, its ingredients, its pharmaceutical
 * form, its ATC code and its application unit, or by a MagistralniPripravek instead. ToString
 * picks a label through a fixed order of checks, and GetPoimenovanje returns the short name when
 * one is set and the full name otherwise.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Zdravila
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5C007F1F-F871-438B-AFD2-1EED65168564")]
    public class Zdravilo : IZdravilo
    {
        public string NacionalnaSifra { get; set; }
        public string PoimenovanjeZdravila { get; set; }
        public string KratkoPoimenovanjeZdravila { get; set; }
        public Ucinkovina[] Ucinkovine { get; set; }
        public int FarmacevtskaOblikaKoda { get; set; }
        public string FarmacevtskaOblikaNaziv { get; set; }
        public MagistralniPripravek MagistralniPripravek { get; set; }
        public string AtcOznaka { get; set; }
        public string AtcNaziv { get; set; }
        public string OsnovnaEnotaZaAplikacijoKolicina { get; set; }
        public string OsnovnaEnotaZaAplikacijoEnota { get; set; }
        public string OsnovnaEnotaZaAplikacijoOznaka { get; set; }
        public string OsnovnaEnotaZaAplikacijoNaziv { get; set; }
        public string OsnovnaEnotaZaAplikacijoKratekNaziv { get; set; }

        public override string ToString()
        {
            // The MagistralniPripravek is used only when no national code is set; Sifra "M1",
            // Naziv "Cream" and Receptura "R2" give "M1 - Cream (R2)", and an empty Sifra drops
            // the "M1 - " prefix.
            if (MagistralniPripravek != null && string.IsNullOrEmpty(NacionalnaSifra))
            {
                return string.Format("{0}{1}{2}",
                    string.IsNullOrEmpty(MagistralniPripravek.Sifra) ? string.Empty : MagistralniPripravek.Sifra + " - ",
                    MagistralniPripravek.Naziv,
                    string.IsNullOrEmpty(MagistralniPripravek.Receptura) ? string.Empty : " (" + MagistralniPripravek.Receptura + ")");
            }
                
            // Any non-empty ingredient list, even one with a single entry, replaces the code and
            // name with a fixed label, and this check runs before the national code is used.
            if (Ucinkovine != null && Ucinkovine.Length > 0)
            {
                return "Učinkovine (INN)";
            }
            // With no ingredients, code 123 and short name "Abc" give "123 Abc"; a null code
            // leaves a leading space.
            return string.Format("{0} {1}", NacionalnaSifra, GetPoimenovanje());
        }

        public string GetPoimenovanje()
        {
            return !string.IsNullOrEmpty(KratkoPoimenovanjeZdravila) ? KratkoPoimenovanjeZdravila : PoimenovanjeZdravila;
        }
    }
}
