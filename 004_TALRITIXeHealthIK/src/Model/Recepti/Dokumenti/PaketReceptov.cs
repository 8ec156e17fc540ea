/*
 * Builds on EHealthDocumentBase and carries an Institucija, a Zdravnik, a Pacient and the
 * PredpisanoZdravilo items, tagged with its own document type and a fixed package version.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Dokumenti
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C49BA168-1153-42E0-808B-41EE629577CE")]
    public class PaketReceptov : EHealthDocumentBase, IPaketReceptov
    {
        /// <summary>
        /// The field is readonly and only the constructor assigns it, so every instance carries 1.0
        /// and no caller can change it.
        /// </summary>
        public readonly string VerzijaPaketaReceptov;

        public PaketReceptov()
        {
            VerzijaPaketaReceptov = "1.0";
            TipDokumenta = S01TipDokumenta.PaketReceptov;
        }

        public Institucija Institucija { get; set; }
        public Zdravnik Zdravnik { get; set; }
        public Pacient Pacient { get; set; }
        public PredpisanoZdravilo[] PredpisanaZdravila { get; set; }
    }
}
