using System;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniRezerviraneTerminePacientaV3'
    /// 
    /// <para>
    /// Opis: Vrne rezervirane termine pacienta.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D8531D12-E629-4CBE-8CE6-29D32664D947")]
    public class VrniRezerviraneTerminePacientaV3Odgovor : Odgovor, IVrniRezerviraneTerminePacientaV3Odgovor
    {
        /// <summary>
        /// Rezervirani termini pacienta.
        /// </summary>
        public DetajliTerminaV3[] Termini { get; set; }
    }
}
