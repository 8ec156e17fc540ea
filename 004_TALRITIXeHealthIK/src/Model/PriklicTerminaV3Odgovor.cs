using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'PriklicTerminaV3'
    /// 
    /// <para>
    /// Opis: Vrne prostih termine izvajalcev glede na določen vzrok.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EC6A2C99-008A-4D27-8890-6F2005D3E754")]
    public class PriklicTerminaV3Odgovor : Odgovor, IPriklicTerminaV3Odgovor
    {
        /// <summary>
        /// Prostih termine izvajalcev glede na določen vzrok.
        /// </summary>
        public ProstiTerminV3[] ProstiTermini { get; set; }
    }
}
