using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniProsteBlokTermine'
    /// 
    /// <para>
    /// Opis: Vrne prostih termine izvajalcev glede na določen vzrok.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7FBAE64D-DF8C-47EA-BAFD-182D203B8316")]
    public class VrniProsteBlokTermineOdgovor : Odgovor, IVrniProsteBlokTermineOdgovor
    {
        /// <summary>
        /// Prostih termine izvajalcev glede na določen vzrok.
        /// </summary>
        public ProstiTermin[] ProstiTermini { get; set; }
    }
}
