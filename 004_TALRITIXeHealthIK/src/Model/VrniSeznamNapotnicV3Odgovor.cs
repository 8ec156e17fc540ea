using System;
using System.Collections.Generic;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniSeznamNapotnicV3'
    /// 
    /// <para>
    /// Opis: Vrne zbirni seznam napotnic z povezanimi informacijami in statusom.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("02C055D6-F02C-4516-9BE8-BC38BC35F339")]
    public class VrniSeznamNapotnicV3Odgovor : Odgovor, IVrniSeznamNapotnicV3Odgovor
    {
        /// <summary>
        /// List med seboj povezanih napotnic, ki predstavljajo logičnega duhovanija te napotnice.
        /// </summary>
        public PovzetekNapotniceV3[] Napotnice { get; set; }
    }
}
