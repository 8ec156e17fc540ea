using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'IsciSporocila'
    /// 
    /// <para>
    /// Opis: Vrne seznam sporočil, ki povezano z paketi receptov.
    /// </para>
    /// <para>
    /// <b>Avtorizacija:</b> zdravnik, „jaz sem“, skrbnik predpisovanja zdravil ali izdajatelj
    /// </para>
    /// <para>
    /// <b>Zahteva:</b> <see cref="TALRITIX.eHealth.IK.Model.SporociloSearchCriteria"/>
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3E249EB5-0542-433C-8B88-FD067342935F")]
    public class IsciSporocilaOdgovor : Odgovor, IIsciSporocilaOdgovor
    {
        /// <summary>
        /// Urejen seznam sporočil po datumu in času nastanka
        /// </summary>
        public SporociloRezultatIskanja[] Rezultat { get; set; }
    }
}
