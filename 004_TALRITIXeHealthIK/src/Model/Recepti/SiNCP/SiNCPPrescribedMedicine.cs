/*
 * Adds no members to PredpisanoZdravilo, so it carries the full prescribed-medicine data under its
 * own COM identity and ISiNCPPrescribedMedicine.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("77f65955-93e6-4009-9452-a7ee7c44c6ad")]
    public class SiNCPPrescribedMedicine : PredpisanoZdravilo, ISiNCPPrescribedMedicine
    {
    }
}
