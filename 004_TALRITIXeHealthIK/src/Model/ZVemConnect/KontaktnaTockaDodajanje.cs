/*
 * Serializable set of the same fields as KontaktnaTockaUrejanje except its integer Id; ToString
 * lists them in declaration order.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("62F0CB2E-88B7-4E5E-8948-2D02677324E3")]
    public class KontaktnaTockaDodajanje : IKontaktnaTockaDodajanje
    {
        public string KontaktneTockeVerzijaId { get; set; }
        public S70ZVemConnectKontaktniPodatkiVrsta Vrsta { get; set; }
        public string Vrednost { get; set; }
        public bool KontaktnaTockaZaInstitucijo { get; set; }
        public string InstitucijaNaziv { get; set; }
        public S72ZVemConnectKontaktniPodatkiInstitucijaTip InstitucijaTip { get; set; }

        /// <summary>
        /// Each string goes through ?? so a null shows as (null), while the enums and the bool
        /// format by name or as True or False and can never show (null). Example: a null version
        /// id, Vrednost abc, a false flag and a null name give '... KontaktneTockeVerzijaId =
        /// (null), Vrsta = X, Vrednost = abc, KontaktnaTockaZaInstitucijo = False, InstitucijaNaziv
        /// = (null), InstitucijaTip = Y}'.
        /// </summary>
        public override string ToString()
        {
            return "KontaktnaTockaDodajanje = { " +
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
