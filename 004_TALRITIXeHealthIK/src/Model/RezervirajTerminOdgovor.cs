using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'RezervirajTermin'
    /// 
    /// <para>
    /// Opis: Sporoči ali je prosti termin rezerviran.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3BC2EC7E-EEEA-4C2E-AB92-7A7E0A6D6E07")]
    public class RezervirajTerminOdgovor : Odgovor, IRezervirajTerminOdgovor
    {
        /// <summary>
        /// Instanca Rezerviranega termina.
        /// </summary>
        public RezerviranTermin RezerviranTermin { get; set; }
    }
}
