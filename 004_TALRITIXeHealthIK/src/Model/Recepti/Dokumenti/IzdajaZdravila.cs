/*
 * Builds on EHealthDocumentBase and bundles an Institucija, a Farmacevt, a Pacient and an array of
 * IzdanoZdravilo items into one document.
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
    [Guid("48891FEF-6180-4054-95EE-615A9A54A214")]
    public class IzdajaZdravila : EHealthDocumentBase, IIzdajaZdravila
    {
        public IzdajaZdravila()
        {
            // The constructor sets the inherited TipDokumenta, so each new instance is already
            // tagged with its document kind and callers need not set it.
            TipDokumenta = S01TipDokumenta.IzdajaZdravila;
        }

        public Institucija Institucija { get; set; }
        public Farmacevt Farmacevt { get; set; }
        public Pacient Pacient { get; set; }
        public IzdanoZdravilo[] IzdanaZdravila { get; set; }
    }
}
