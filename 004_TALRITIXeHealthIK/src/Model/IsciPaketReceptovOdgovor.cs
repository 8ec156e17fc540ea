using System;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovo storitve za iskanje paketov receptov
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00746C95-A6D3-44E0-AD50-E1A1B6A80D70")]
    public class IsciPaketReceptovOdgovor : Odgovor, IIsciPaketReceptovOdgovor
    {
        /// <summary>
        /// Lista dobljenih paketov receptov po iskanih kriterijih
        /// </summary>
        public PaketReceptov[] Rezultat { get; set; }
    }
}
