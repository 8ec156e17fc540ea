using System;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniRezerviraneTerminePacienta'
    /// 
    /// <para>
    /// Opis: Vrne rezervirane termine pacienta.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("19517D69-5E25-4529-94FC-6B66A6D5C341")]
    public class VrniRezerviraneTerminePacientaOdgovor : Odgovor, IVrniRezerviraneTerminePacientaOdgovor
    {
        /// <summary>
        /// Rezervirani termini pacienta.
        /// </summary>
        public RezerviranTermin[] Termini { get; set; }
    }
}
