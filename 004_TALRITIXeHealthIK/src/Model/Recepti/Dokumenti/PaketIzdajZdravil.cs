/*
 * Groups several IzdajaZdravila documents under one DatumPaketa; unlike the documents it holds, it
 * does not derive from EHealthDocumentBase.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Dokumenti
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5FFC6FE8-A8E0-4CEB-B756-050DD0F68640")]
    public class PaketIzdajZdravil : IPaketIzdajZdravil
    {
        public IzdajaZdravila[] IzdajeZdravil { get; set; }
        public DateTime DatumPaketa { get; set; }
    }
}
