using System;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'IsciSistemskaSporocila'
    /// 
    /// <para>
    /// Opis: Vrne seznam sistemskih sporočil, ki povezano z paketi receptov.
    /// </para>
    /// <para>
    /// <b>Avtorizacija:</b> zdravnik, „jaz sem“, skrbnik predpisovanja zdravil ali izdajatelj
    /// </para>
    /// <para>
    /// <b>Zahteva:</b> <see cref="TALRITIX.eHealth.IK.Model.Recepti.SistemskoSporociloSearchCriteria"/>
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("684D49C9-0301-4C56-AD0B-1441E0811FCE")]
    public class IsciSistemskaSporocilaOdgovor : Odgovor, IIsciSistemskaSporocilaOdgovor
    {
        /// <summary>
        /// Urejen seznam sistemskih sporočil po datumu in času nastanka
        /// </summary>
        public SistemskoSporociloRezultatIskanja[] Rezultat { get; set; }
    }
}
