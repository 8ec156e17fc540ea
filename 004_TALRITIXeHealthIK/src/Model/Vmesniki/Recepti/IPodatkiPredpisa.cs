using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// Vsebuje informacije o predpisovalcu v pacientovi DKK.
    /// </summary>
    public interface IPodatkiPredpisa
    {
        /// <summary>
        /// Objekt zdravnik.
        /// </summary>
        /// <remarks>
        /// Vsebuje zdravnikov, ki je izdal recept.
        /// </remarks>
        Zdravnik Zdravnik { get; set; }

        /// <summary>
        /// Objekt zdravilo.
        /// </summary>
        /// <remarks>
        /// Vsebuje uporabljeno zdravilo.
        /// </remarks>
        Zdravilo Zdravilo { get; set; }

        /// <summary>
        /// Objekt lokacija.
        /// </summary>
        /// <remarks>
        /// Vsebuje informacije o objektu, kjer je zdravnik izdal recept.
        /// </remarks>
        Institucija Institucija { get; set; }
        
        /// <summary>
        /// Obvezen podatek o vrsti predpisa.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Tabela 15 - Tipi programov zdravljenja.
        /// EDMC: Refset -Participation Act Type Value Set.
        /// </remarks>
        S15TipPredpisa TipPredpisa { get; set; }
        
        /// <summary>
        /// Obvezen podatek o predpisani količini zdravila.
        /// </summary>
        /// <remarks>
        /// Če se predpisana količina zdravila meri v mg, ml, IE, µg, so v polju decimalna mesta.Če se predpisana količina meri v kosih, se v to polje zapiše 4.
        /// Primeri:
        /// - 126.50
        /// - 4.00
        /// </remarks>
        decimal PredpisanaKolicinaZdravila { get; set; }
        
        /// <summary>
        /// Obvezen podatek o enoti mere standardne količine, npr. mg, ml, kosov, ...
        /// </summary>
        /// <remarks>
        /// Teh sistem: Enote.
        /// EDMC: refset SubstanceUnit.
        /// </remarks>
        string PredpisanaEnotaMere { get; set; }

        /// <summary>
        /// Frekvenca jemanja na dan.
        /// </summary>
        int Frekvenca { get; set; }

        /// <summary>
        /// Tip frekvence (na uro, dan, teden, mesec itd.).
        /// </summary>
        TipFrekvence TipFrekvence { get; set; }

        /// <summary>
        /// Jemanje glede na hrano.
        /// </summary>
        JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }
    }
}
