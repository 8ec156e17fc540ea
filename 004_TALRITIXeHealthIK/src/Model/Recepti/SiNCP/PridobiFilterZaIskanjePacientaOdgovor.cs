/*
 * Extends Odgovor with a single SiNCPPatientSearchFilter, IskalniFilter, exposed to COM only
 * through IPridobiFilterZaIskanjePacientaOdgovor.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c4b3c5f2-4c81-4808-92e0-2954b99ae956")]
    public class PridobiFilterZaIskanjePacientaOdgovor: Odgovor, IPridobiFilterZaIskanjePacientaOdgovor
    {
        public SiNCPPatientSearchFilter IskalniFilter { get; set; }
    }
}
