/*
 * A SiNCPDocument that refers to a dispensation both by its CDA data string and by its handle,
 * together with a pharmacist; the patient and institution come from the base class.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("f250cd3e-3d52-43e4-bea4-fb4ee0a432f5")]
    public class SiNCPDispensationDiscard : SiNCPDocument, ISiNCPDispensationDiscard
    {
        public string DispensationCdaDocumentData { get; set; }
        public SiNCPDocumentHandle DispensationDocumentHandle { get; set; }
        public SiNCPPharmacist Pharmacist { get; set; }
    }
}
