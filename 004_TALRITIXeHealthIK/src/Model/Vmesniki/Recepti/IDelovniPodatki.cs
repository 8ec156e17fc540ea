/*
 * Working state of a prescription: status code, remaining repeat count, validity date, and the
 * invalidation reason with the invalidator's Bpi ids and names for both person and institution.
 */
using System;

using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    public interface IDelovniPodatki
    {
        S07StatusRecepta Status { get; set; }
        int SteviloPreostalihPonovitev { get; set; }
        DateTime DatumVeljavnosti { get; set; }
        string RazlogRazveljavitve { get; set; }
        string IdBPIRazveljavitelja { get; set; }
        string NazivRazveljavitelja { get; set; }
        string IdBPIInstitucijaRazveljavitelja { get; set; }
        string NazivInstitucijeRazveljavitelja { get; set; }
    }
}
