using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'PrekinitevNapotnice'
    /// 
    /// <para>
    /// Opis: Metoda sporoči da je napotnica prekinjena.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("870B3278-B3E3-4ABE-892B-B8B972841817")]
    public class PrekinitevNapotniceOdgovor : Odgovor, ITerminIzvedenOdgovor
    {
        /// <summary>
        /// Seznam instanc InfoTerminNapotnica,
        /// ki predstavljajo vse termine napotnice.
        /// </summary>
        public InfoTerminNapotnica[] SeznamInfoTerminNapotnica { get; set; }
    }
}
