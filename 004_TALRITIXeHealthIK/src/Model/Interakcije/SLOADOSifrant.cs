using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    /// <summary>
    /// Šifrant imena in vrednosti iz SLOADO
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("164F3A85-86A1-4EB9-BA82-74B2877643A6")]
    public class SLOADOSifrant : ISLOADOSifrant
    {
        /// <summary>
        /// Zaporedna vrednost šifranta (vrednost posameznega stolpca).
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Oznaka stolpca (v SLOADO bazi).
        /// </summary>
        public string Oznaka { get; set; }

        /// <summary>
        /// Opis vrednosti v stolpcu.
        /// </summary>
        public string Opis { get; set; }
    }
}
