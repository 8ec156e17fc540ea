using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniUrlZaOddajoVlogeOdgovor'
    /// 
    /// <para>
    /// Opis: Url na katerem se zaupanja vredna dokumentacija oddaja v banko dokumentov
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("78C98C15-02C6-4816-9F0B-0766D83108AB")]
    public class VrniUrlZaOddajoVlogeOdgovor : Odgovor, IVrniUrlZaOddajoVlogeOdgovor
    {
        /// <summary>
        /// Url za oddajo vloge
        /// </summary>
        public string Url { get; set; }
    }
}
