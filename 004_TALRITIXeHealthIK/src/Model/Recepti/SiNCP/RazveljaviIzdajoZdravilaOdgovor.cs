/*
 * Has the same shape as OddajIzdajoZdravilaOdgovor: it extends Odgovor with CDA document data as a
 * string and a SiNCPDocumentHandle, RazveljavitevIzdajeZdravilaIdentifikacija.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("ffacdf41-eaed-4026-896a-c2dc988304bf")]
    public class RazveljaviIzdajoZdravilaOdgovor: Odgovor, IRazveljaviIzdajoZdravilaOdgovor
    {
        public string SincpCdaDocumentData { get; set; }
        public SiNCPDocumentHandle RazveljavitevIzdajeZdravilaIdentifikacija { get; set; }
    }
}
