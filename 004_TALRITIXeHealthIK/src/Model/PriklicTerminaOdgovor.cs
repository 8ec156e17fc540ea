using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'PriklicTermina'
    /// 
    /// <para>
    /// Opis: Vrne prostih termine izvajalcev glede na določen vzrok.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("01D566D2-2D78-481E-9CCD-9F72EF976E5F")]
    public class PriklicTerminaOdgovor : Odgovor, IPriklicTerminaOdgovor
    {
        /// <summary>
        /// Prostih termine izvajalcev glede na določen vzrok.
        /// </summary>
        public ProstiTermin[] ProstiTermini { get; set; }
    }
}
