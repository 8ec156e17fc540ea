using System;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor: 'VrniRezerviranTerminV3'
    /// 
    /// <para>
    /// Opis: Metoda vrne podrobnosti o rezerviranem terminu.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5C91EAFB-8A7D-4403-A585-339F63D93BC6")]
    public class VrniRezerviranTerminV3Odgovor : Odgovor, IVrniRezerviranTerminV3Odgovor
    {
        /// <summary>
        /// Instanca rezervriranega termina.
        /// </summary>
        public DetajliTerminaV3 Termin { get; set; }
    }
}
