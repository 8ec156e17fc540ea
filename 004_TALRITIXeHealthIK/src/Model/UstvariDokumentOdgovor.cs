using TALRITIX.eHealth.IK.Model.Vmesniki;
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'UstvariDokument'
    /// 
    /// <para>
    /// Opis: Ustvari nov XML dokument napotnice in vrne ustvarjen XML dokument.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0C8CC09D-67F5-474D-8AE5-E1DAE5241B89")]
    public class UstvariDokumentOdgovor: Odgovor
    {
        /// <summary>
        /// The class summary says referralXML carries the newly created referral XML document;
        /// result is a separate string beside it.
        /// </summary>
        public String result;
        public String referralXML;
    }
}
