/*
 * Adds no members: it reuses IzdanoZdravilo unchanged and only gives it its own COM identity and
 * the ISiNCPDispensedMedicine interface.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("782d52f5-ef70-4653-a837-a071c67d0b46")]
    public class SiNCPDispensedMedicine : IzdanoZdravilo, ISiNCPDispensedMedicine
    {
    }
}
