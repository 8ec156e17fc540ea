/*
 * Pairs a prescription identifier with a dispensation PIN as two plain strings; it stands alone
 * and does not derive from SiNCPDocument.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8daaa929-a32d-4460-bf57-70f735026060")]
    public class SiNCPDispensationPin : ISiNCPDispensationPin
    {
        public string PrescriptionId { get; set; }
        public string DispensationPin { get; set; }
    }
}
