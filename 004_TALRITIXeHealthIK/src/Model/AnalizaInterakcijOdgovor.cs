using System;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'AnalizaInterakcij'
    /// 
    /// <para>
    /// Opis: Vrine izide analize interakcij
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F60FA02D-339F-49FF-B9F4-A9215001B9B1")]
    public class AnalizaInterakcijOdgovor : Odgovor, IAnalizaInterakcijOdgovor
    {

        /// <summary>
        /// Analiza interakcij ob preverjanja S26 in S16
        /// </summary>
        public AnalizaInterakcij AnalizaInterakcij { get; set; }
    }
}
