using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'RazveljaviDokumentV2'
    /// 
    /// <para>
    /// Opis: Razveljavi XML dokument.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FFD10A90-2668-4F48-9B08-748DCF868736")]
    public class RazveljaviDokumentV2Odgovor: Odgovor
    {
        /// <summary>
        /// Uses the same result and referralXML pair as PopraviDokumentOdgovor and
        /// UstvariDokumentOdgovor, including the exact field names.
        /// </summary>
        public String result;
        public String referralXML;
    }
}
