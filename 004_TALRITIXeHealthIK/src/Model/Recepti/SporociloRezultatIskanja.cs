/*
 * Carries one message from a search result with the same sender, institution, time, prescription
 * and patient members as SistemskoSporociloRezultatIskanja. It is classified by TipKonzultacije
 * instead of TipSistemskegaSporocila. No member has logic, and unset values keep their type
 * defaults.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    /// <summary>
    /// COM clients reach this object only through ISporociloRezultatIskanja.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1B7879CE-9F26-4E97-B355-13CC43685AAF")]
    public class SporociloRezultatIskanja : ISporociloRezultatIskanja
    {
        /// <summary>
        /// Holds the message text, with no null or length check made here.
        /// </summary>
        public string Sporocilo { get; set; }

        /* Posiljatelj sporocila */
        public string PosiljateljBPI { get; set; }
        public string PosiljateljNaziv { get; set; }

        /* Institucija posiljatelja */
        public string InstitucijaPosiljateljaBPI { get; set; }
        public string InstitucijaPosiljateljaNaziv { get; set; }

        /* Cas posiljanja sporocila */
        public DateTime CasSporocila { get; set; }

        /* ID predpisa zdravila */
        public string PredpisId { get; set; }

        /* ID pacienta */
        public string PacientId { get; set; }

        /* Ime in priimek pacienta */
        public string PacientNaziv { get; set; }

        /* Tip konzultacije */
        public TipKonzultacije TipKonzultacije { get; set; }
    }
}
