/*
 * A dispensing document that extends IEHealthDocumentBase with an institution, a pharmacist, a
 * patient and an array of dispensed items.
 */
using System;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    public interface IIzdajaZdravila : IEHealthDocumentBase
    {
        /// <summary>
        /// The new modifier hides the base members; one public property per name serves both
        /// interfaces, while explicit implementations could return different values depending on
        /// which interface is used.
        /// </summary>
        new S01TipDokumenta TipDokumenta { get; set; }
        new string Id { get; set; }
        new DateTime DatumDokumenta { get; set; }
        Institucija Institucija { get; set; }
        Farmacevt Farmacevt { get; set; }
        Pacient Pacient { get; set; }
        IzdanoZdravilo[] IzdanaZdravila { get; set; }
    }
}
