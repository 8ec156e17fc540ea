/*
 * Adds no members to Farmacevt; it only gives it its own COM class identity and ISiNCPPharmacist.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2de31db4-c18e-4bb9-80be-05e7c4a7b9c9")]
    public class SiNCPPharmacist : Farmacevt, ISiNCPPharmacist
    {
    }
}
