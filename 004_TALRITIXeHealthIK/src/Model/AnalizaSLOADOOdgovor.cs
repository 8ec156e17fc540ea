using System;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'AnalizaSLOADO'
    /// 
    /// <para>
    /// Opis: Vrne izide analize SLOADO
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E889DF8C-5F89-4A01-B6F8-E41C425C2BA5")]
    public class AnalizaSLOADOOdgovor : Odgovor, IAnalizaSLOADOOdgovor
    {

        /// <summary>
        /// Analiza interakcij ob preverjanja S26 in S16
        /// </summary>
        public AnalizaSLOADO AnalizaSLOADO { get; set; }
    }
}
