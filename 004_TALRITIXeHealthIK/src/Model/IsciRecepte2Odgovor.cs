using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'IsciRecepte2'
    /// 
    /// <para>
    /// Opis: Vrne seznam receptov po podanih kriterijih.
    /// </para>
    /// <para>
    /// <b>Zahteva:</b> <see cref="TALRITIX.eHealth.IK.Model.Recepti.SearchCriteria2"/>
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BF103487-148E-4D38-942E-AC53CDF258EB")]
    public class IsciRecepte2Odgovor : Odgovor, IIsciRecepte2Odgovor
    {
        /// <summary>
        /// Seznam receptov z lastnostmi: <see cref="TALRITIX.eHealth.IK.Model.Recepti.Recept"/> 
        /// </summary>
        public ReceptRezultatIskanja2[] Rezultat { get; set; }
    }
}
