using System;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'AnalizaKontraindikacij'
    /// 
    /// <para>
    /// Opis: Vrne izide analize kontraindikacij
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("111BEA61-683F-4C72-9D9A-9E15B8E09233")]
    public class AnalizaKontraindikacijOdgovor : Odgovor, IAnalizaKontraindikacijOdgovor
    {

        /// <summary>
        /// Analiza kontraindikacij ob preverjanja S26 in S16
        /// </summary>
        public Kontraindikacije Kontraindikacije { get; set; }
    }
}
