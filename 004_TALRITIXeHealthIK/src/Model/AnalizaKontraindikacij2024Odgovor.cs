using System;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'AnalizaKontraindikacij2024'
    /// 
    /// <para>
    /// Opis: Vrne izide analize kontraindikacij
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("197F778B-9466-4895-BDC4-B9BD42FF488C")]
    public class AnalizaKontraindikacij2024Odgovor : Odgovor, IAnalizaKontraindikacij2024Odgovor
    {

        /// <summary>
        /// Analiza kontraindikacij ob preverjanja S26 in S16
        /// </summary>
        public Kontraindikacije2024 Kontraindikacije { get; set; }
    }
}
