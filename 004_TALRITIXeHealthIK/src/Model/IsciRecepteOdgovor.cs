using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'IsciRecepte'
    /// 
    /// <para>
    /// Opis: Vrne seznam receptov po podanih kriterijih.
    /// </para>
    /// <para>
    /// <b>Avtorizacija:</b> „jaz sem“ – pacient
    /// </para>
    /// <para>
    /// <b>Zahteva:</b> <see cref="TALRITIX.eHealth.IK.Model.Recepti.SearchCriteria"/>
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C4ABFF6B-73E5-4A8C-8E6A-11C239B0F34A")]
    public class IsciRecepteOdgovor : Odgovor, IIsciRecepteOdgovor
    {
        /// <summary>
        /// Seznam receptov z lastnostmi: <see cref="TALRITIX.eHealth.IK.Model.Recepti.Recept"/> 
        /// </summary>
        public ReceptRezultatIskanja[] Rezultat { get; set; }
    }
}
