using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'InterpretacijaKontraindikacij2024'
    /// 
    /// <para>
    /// Opis: Vrne dokument: PDF.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("62F1E46E-23B4-4960-98E6-8144D78198B1")]
    public class InterpretacijaKontraindikacij2024Odgovor : Odgovor, IInterpretacijaKontraindikacij2024Odgovor
    {
        /// <summary>
        /// Predstavlja binarno datoteko PDF.
        /// </summary>
        public byte[] PdfDokument { get; set; }
    }
}
