using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'SpremeniStatusRecepta'
    /// 
    /// <para>
    /// Opis: Spremeni status določenega recepta določene izdaje v določenem paketu receptov.
    /// </para>
    /// <para>
    /// <b>Avtorizacija:</b> zdravnik, „jaz sem“ ali izdajatelj
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8609B3F3-0A9A-4CC9-8238-F6C9CB6E2B5B")]
    public class SpremeniStatusReceptaOdgovor : Odgovor, ISpremeniStatusReceptaOdgovor
    {
        /// <summary>
        /// ID izdaje zdravila
        /// </summary>
        public string IzdajaZdravilaId { get; set; }
    }
}
