using System;
using System.Collections.Generic;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniSeznamNapotnic'
    /// 
    /// <para>
    /// Opis: Vrne zbirni seznam napotnic z povezanimi informacijami in statusom.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F74EF11F-20AE-431C-9155-42551DDDDC4B")]
    public class VrniSeznamNapotnicOdgovor : Odgovor, IVrniSeznamNapotnicOdgovor
    {
        /// <summary>
        /// List med seboj povezanih napotnic, ki predstavljajo logičnega duhovanija te napotnice.
        /// </summary>
        public PovzetekNapotnice[] Napotnice { get; set; }
    }
}
