using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'PodpisiDokument'
    /// 
    /// <para>
    /// Opis: Podpise XmlDsig napotnico.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("22159B03-C874-45E0-9AFF-8A1E2BA07BF6")]
    public class PodpisiDokumentOdgovor: Odgovor
    {
        /// <summary>
        /// Unlike the other document responses here, this one carries only result and has no
        /// referralXML field.
        /// </summary>
        public String result;
    }
}
