using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'PridobiDokumetZaId'
    /// 
    /// <para>
    /// Opis: Vrne dokument po ID-ju.
    /// </para>
    /// <para>
    /// <b>Avtorizacija:</b> „jaz sem“ - pacient
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B962C05A-FB5A-43A7-AF23-543A317BCC16")]
    public class PridobiDokumentZaIdOdgovor : Odgovor, IPridobiDokumentZaIdOdgovor
    {
        /// <summary>
        /// Html dokument.
        /// </summary>
        public string HtmlDokument { get; set;}
    }
}
