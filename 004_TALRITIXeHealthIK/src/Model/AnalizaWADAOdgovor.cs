using System;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'AnalizaWADA'
    /// 
    /// <para>
    /// Opis: Vrne izide analize WADA
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("07308610-A498-447E-9AA4-611E59C9C686")]
    public class AnalizaWADAOdgovor : Odgovor, IAnalizaWADAOdgovor
    {

        /// <summary>
        /// Analiza interakcij ob preverjanja S26 in S16
        /// </summary>
        public AnalizaWADA AnalizaWADA { get; set; }
    }
}
