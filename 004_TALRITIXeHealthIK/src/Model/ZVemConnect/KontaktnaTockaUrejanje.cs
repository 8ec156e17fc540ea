/*
 * Serializable set of fields keyed by an integer Id and a version id string; it matches
 * KontaktnaTockaDodajanje with an Id added, and ToString writes everything as one braced line.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BBE57E9E-4F41-4447-AEBA-298922D2FE97")]
    public class KontaktnaTockaUrejanje : IKontaktnaTockaUrejanje
    {
        /// <summary>
        /// Value type, so an unset Id is 0 and prints as Id = 0, never as (null).
        /// </summary>
        public int Id { get; set; }
        public string KontaktneTockeVerzijaId { get; set; }
        public S70ZVemConnectKontaktniPodatkiVrsta Vrsta { get; set; }
        public string Vrednost { get; set; }
        public bool KontaktnaTockaZaInstitucijo { get; set; }
        public string InstitucijaNaziv { get; set; }
        public S72ZVemConnectKontaktniPodatkiInstitucijaTip InstitucijaTip { get; set; }

        /// <summary>
        /// Each string field goes through ?? so a null appears as (null). The enums and the bool go
        /// through string.Format and print as names or as True or False. The closing brace follows
        /// InstitucijaTip with no space, for example '... InstitucijaTip = Y}'.
        /// </summary>
        public override string ToString()
        {
            return "KontaktnaTockaUrejanje = { " +
                string.Format("Id = {0}, ", Id) +
                "KontaktneTockeVerzijaId = " + (KontaktneTockeVerzijaId ?? "(null)") + ", " +
                string.Format("Vrsta = {0}, ", Vrsta) +
                "Vrednost = " + (Vrednost ?? "(null)") + ", " +
                string.Format("KontaktnaTockaZaInstitucijo = {0}, ", KontaktnaTockaZaInstitucijo) +
                "InstitucijaNaziv = " + (InstitucijaNaziv ?? "(null)") + ", " +
                string.Format("InstitucijaTip = {0}", InstitucijaTip) +
                "}";
        }
    }
}
