using System;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'TerminIzveden'
    /// 
    /// <para>
    /// Opis: Metoda sporoči, da je naznačen termin v napotnici izveden in da je bila v parametru NcsSpId posredovana šifra
    /// izvedenega specialističnega pregleda oziroma v NcsVpId šifra kombiniranega specialističnega pregleda skladno z
    /// NCS-jem specialističnih pregledov.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6A058302-0B5B-4BA6-A848-A5452D98F1B7")]
    public class TerminIzvedenOdgovor : Odgovor, ITerminIzvedenOdgovor
    {
        /// <summary>
        /// Seznam instanc InfoTerminNapotnica,
        /// ki predstavljajo vse termine napotnice.
        /// </summary>
        public InfoTerminNapotnica[] SeznamInfoTerminNapotnica { get; set; }
    }
}
