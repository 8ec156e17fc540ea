/*
 * Extends Odgovor with CDA document data held as a string and a SiNCPDocumentHandle that
 * identifies the dispensation; COM sees it only through its interface.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b997117e-718c-4adf-b5b7-38756355b618")]
    public class OddajIzdajoZdravilaOdgovor: Odgovor, IOddajIzdajoZdravilaOdgovor
    {
        public string SincpCdaDocumentData { get; set; }
        public SiNCPDocumentHandle IzdajaZdravilaIdentifikacija { get; set; }
    }
}
