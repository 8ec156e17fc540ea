using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniProsteBlokTermineV3'
    /// 
    /// <para>
    /// Opis: Vrne prostih termine izvajalcev glede na določen vzrok.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8F4810B3-8247-4E1A-B1BC-9E4D63055B29")]
    public class VrniProsteBlokTermineV3Odgovor : Odgovor, IVrniProsteBlokTermineV3Odgovor
    {
        /// <summary>
        /// Prostih termine izvajalcev glede na določen vzrok.
        /// </summary>
        public ProstiTerminV3[] ProstiTermini { get; set; }
    }
}
