using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'PopraviDokument'
    /// 
    /// <para>
    /// Opis: Popravi XML z napotnico.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DDC4A823-464E-4585-B915-5E29ACE24508")]
    public class PopraviDokumentOdgovor: Odgovor
    {
        /// <summary>
        /// Fields, not properties; with ClassInterfaceType.None, COM clients see only members of
        /// interfaces this type implements.
        /// </summary>
        public String result;
        public String referralXML;
    }
}
