using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'PopraviDokumentV2'
    /// 
    /// <para>
    /// Opis: Popravi XML z napotnico.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("63000B5D-CAFE-40F8-B5CC-9A08ED8EBA87")]
    public class PopraviDokumentV2Odgovor: Odgovor
    {
        /// <summary>
        /// Public field names form this Serializable type's serialized shape, so renaming either
        /// changes what serializers read and write.
        /// </summary>
        public String result;
        public String referralXML;

    }
}
