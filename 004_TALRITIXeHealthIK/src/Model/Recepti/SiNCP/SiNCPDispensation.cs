/*
 * A SiNCPDocument that points to its prescription through PrescriptionDocumentHandle and names the
 * pharmacist and one dispensed medicine; the patient, institution and date come from the base
 * class.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("76168c43-bd44-488f-b605-f31a0bb2e41c")]
    public class SiNCPDispensation : SiNCPDocument, ISiNCPDispensation
    {
        public SiNCPDocumentHandle PrescriptionDocumentHandle { get; set; }
        public SiNCPPharmacist Pharmacist { get; set; }
        public SiNCPDispensedMedicine DispensedMedicine { get; set; }
    }
}
