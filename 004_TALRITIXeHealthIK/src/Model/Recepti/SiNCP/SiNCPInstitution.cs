/*
 * Adds no members to Institucija; it only gives it its own COM class identity and the
 * ISiNCPInstitution interface.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("88db9600-bbde-4266-91de-3a672116cf70")]
    public class SiNCPInstitution : Institucija, ISiNCPInstitution
    {
    }
}
