/*
 * Abstract serializable base that gives each derived document a type, an identifier and a document
 * date, and implements the shared document interface.
 */
using System;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Dokumenti
{
    [Serializable]
    public abstract class EHealthDocumentBase : Vmesniki.Recepti.IEHealthDocumentBase
    {
        public S01TipDokumenta TipDokumenta { get; set; }
        public String Id { get; set; }
        public DateTime DatumDokumenta { get; set; }
    }
}
