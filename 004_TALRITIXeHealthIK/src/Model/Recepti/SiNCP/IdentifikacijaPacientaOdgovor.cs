/*
 * Extends Odgovor with an array of SiNCPPatient records, exposed to COM only through
 * IIdentifikacijaPacientaOdgovor.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("08382452-f55a-445c-9467-bd813fb7fe3a")]
    public class IdentifikacijaPacientaOdgovor : Odgovor, IIdentifikacijaPacientaOdgovor
    {
        public SiNCPPatient[] Pacienti { get; set; }
    }
}
