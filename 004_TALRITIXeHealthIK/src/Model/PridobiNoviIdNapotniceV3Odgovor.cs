using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'PridobiNoviIdNapotniceV3'
    /// 
    /// <para>
    /// Opis: Pridobi nov ID napotnice.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4076356E-6C4D-4D0E-9D08-62DBE3701054")]
    public class PridobiNoviIdNapotniceV3Odgovor : Odgovor, IPridobiNoviIdNapotniceV3Odgovor
    {
        /// <summary>
        /// Id dokumenta napotnice.
        /// </summary>
        public string IdNapotnice { get; set; }

        /// <summary>
        /// Id enolicni napotnice.
        /// </summary>
        public string IhEnolicniId { get; set; }
    }
}
