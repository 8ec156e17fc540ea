using System;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// Vsebuje dokument s tipom ehealth:Prescription (Recepti).
    /// </summary>
    public interface IPaketReceptov : IEHealthDocumentBase
    {
        /// <summary>
        /// Obvezen podatek o vrsti dokumenta.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Tabela 1 - Tipi dokumentov.
        /// Alternativa: EDMC tabela SubmitTypeValue - (izbira "eRecept List").
        /// </remarks>
        S01TipDokumenta TipDokumenta { get; set; }

        /// <summary>
        /// Lokalni identifikator paketa s strani IK. Omejitev 60 znakov
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Datum dokumenta.
        /// </summary>
        /// <remarks>
        /// Datum in čas (zapis kot v UTC - [Letnica]-[Mesec]-[Dan]T[Ura]:[Minute]:[Sekunde] - 2011-06-29T09:00:00+01:00) izdaje dokumenta. Vnese se na strani PI.
        /// </remarks>
        DateTime DatumDokumenta { get; set; }

        /// <summary>
        /// Objekt institucija.
        /// </summary>
        /// <remarks>
        /// Podatki o izdajateljski instituciji.
        /// </remarks>
        Institucija Institucija { get; set; }

        /// <summary>
        /// Objekt zdravnik.
        /// </summary>
        /// <remarks>
        /// Podatki o predpisovalcu (informacije o predpisovalcu v pacientovi DKK).
        /// </remarks>
        Zdravnik Zdravnik { get; set; }

        /// <summary>
        /// Objekt pacient.
        /// </summary>
        /// <remarks>
        /// Vsebuje podatke o pacientu.
        /// </remarks>
        Pacient Pacient { get; set; }

        /// <summary>
        /// Objekt IPredpisanoZdravilo
        /// </summary>
        /// <remarks>
        /// Vsebuje seznam dokumentov ehealth:PrescriptionMedicationItem.
        /// </remarks>
        PredpisanoZdravilo[] PredpisanaZdravila { get; set; }
    }
}
