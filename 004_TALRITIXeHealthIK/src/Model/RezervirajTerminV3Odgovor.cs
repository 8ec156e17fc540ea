using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'RezervirajTerminV3'
    /// 
    /// <para>
    /// Opis: Sporoči ali je prosti termin rezerviran.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0D3318E6-EA77-4F1E-A504-29F7FD425845")]
    public class RezervirajTerminV3Odgovor : Odgovor, IRezervirajTerminV3Odgovor
    {
        /// <summary>
        /// Instanca Rezerviranega termina.
        /// </summary>
        public RezerviranTerminV3 RezerviranTermin { get; set; }
    }
}
