using System;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor: 'VrniRezerviranTermin'
    /// 
    /// <para>
    /// Opis: Metoda vrne podrobnosti o rezerviranem terminu.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3FDC422F-D311-47FF-8E36-56CF549F8456")]
    public class VrniRezerviranTerminOdgovor : Odgovor, IVrniRezerviranTerminOdgovor
    {
        /// <summary>
        /// Instanca rezervriranega termina.
        /// </summary>
        public RezerviranTermin Termin { get; set; }
    }
}
