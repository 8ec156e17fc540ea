/*
 * Extends the shared Pacient type with an array of SiNCPPatientId entries, each pairing a class
 * code with an identifier.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("58fb9c2a-d7c9-40c8-b76f-a34c8285824d")]
    public class SiNCPPatient : EHealthBase.Pacient, ISiNCPPatient
    {
        public SiNCPPatientId[] SiNCPPatientIds { get; set; }
    }
}
