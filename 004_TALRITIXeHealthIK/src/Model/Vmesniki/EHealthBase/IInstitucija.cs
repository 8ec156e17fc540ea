/*
 * Contract for an institution record: a numeric Id, two BPI identifiers, contact data, two
 * activity codes and a structured address.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase
{
    public interface IInstitucija
    {
        Int32 Id { get; set; }
        string IdBPI { get; set; }
        string IdSpecificenBPI { get; set; }
        string Naziv { get; set; }

        string SpletnaStranURL { get; set; }

        string KodaLokacije { get; set; }

        string Telefon { get; set; }

        Model.EHealthBase.Naslov Naslov { get; set; }
        /// <summary>
        /// CelotenNaslov has only a getter, so callers read it while each implementer decides how
        /// to produce it.
        /// </summary>
        string CelotenNaslov { get; }
        string SifraDejavnosti1 { get; set; }
        string SifraDejavnosti2 { get; set; }
    }
}
