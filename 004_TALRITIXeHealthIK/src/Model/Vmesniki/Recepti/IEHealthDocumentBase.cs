/*
 * Common header of a document: a type code, a string id and the document date.
 */
using System;

using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    public interface IEHealthDocumentBase
    {
        S01TipDokumenta TipDokumenta { get; set; }
        string Id { get; set; }
        DateTime DatumDokumenta { get; set; }
    }
}
