/*
 * Adds no members to Zdravnik; it only gives it its own COM class identity and the ISiNCPDoctor
 * interface.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a38dca41-9090-4f9f-8830-2092d7de22c9")]
    public class SiNCPDoctor : Zdravnik, ISiNCPDoctor
    {

    }
}
