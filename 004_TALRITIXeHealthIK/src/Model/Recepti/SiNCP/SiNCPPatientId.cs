/*
 * Holds one patient identifier as two strings, a ClassCode alongside the Id, and is used as an
 * element of SiNCPPatient.SiNCPPatientIds.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a6b4748d-51cc-48ec-87ed-9819a9b83628")]
    public class SiNCPPatientId: ISiNCPPatientId
    {
        public string ClassCode { get; set; }
        public string Id { get; set; }
    }
}
