/*
 * Carries one system message from a search result: who sent it, from which institution, when, and
 * about which prescription and patient, plus its TipSistemskegaSporocila. Every member is a plain
 * auto-property with no checks or defaults, so unset strings stay null and CasSporocila stays
 * DateTime.MinValue.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see this object only through
    /// ISistemskoSporociloRezultatIskanja.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E2AD08DD-039C-4E25-9EC1-58B1D54B852F")]
    public class SistemskoSporociloRezultatIskanja : ISistemskoSporociloRezultatIskanja
    {
        public string Sporocilo { get; set; }

        /* Posiljatelj sporocila */
        public string PosiljateljBPI { get; set; }
        public string PosiljateljNaziv { get; set; }

        /* Institucija posiljatelja */
        public string InstitucijaPosiljateljaBPI { get; set; }
        public string InstitucijaPosiljateljaNaziv { get; set; }

        /* Cas posiljanja sistemskega sporocila */
        public DateTime CasSporocila { get; set; }

        /* ID predpisa zdravila */
        public string PredpisId { get; set; }

        /* ID pacienta */
        public string PacientId { get; set; }

        /* Ime in priimek pacienta */
        public string PacientNaziv { get; set; }

        /* Vrsta sistemskega sporocila */
        public TipSistemskegaSporocila TipSistemskegaSporocila { get; set; }
    }
}
