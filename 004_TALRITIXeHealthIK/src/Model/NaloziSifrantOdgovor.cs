using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'NaloziSifrant'
    /// 
    /// <para>
    /// Opis: Vrne zakriptiran oziroma zašifriran šifrant.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake se vrne opis napake v XML obliki.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CF90245E-51AA-465C-9F50-7A202022A080")]
    public class NaloziSifrantOdgovor : Odgovor, INaloziSifrantOdgovor
    {
        #region IOdgovor Members

        /// <summary>
        /// Zakriptiran šifrant na datotečnem sistemu ustanove
        /// </summary>
        public string Sifrant { get; set; }

        #endregion
    }
}
