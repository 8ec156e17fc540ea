using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'InterpretacijaKontraindikacij'
    /// 
    /// <para>
    /// Opis: Vrne dokument: PDF.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C4D3BCAE-3D7D-4727-B254-EF355E2FCE8D")]
    public class InterpretacijaKontraindikacijOdgovor : Odgovor, IInterpretacijaKontraindikacijOdgovor
    {
        /// <summary>
        /// Predstavlja binarno datoteko PDF.
        /// </summary>
        public byte[] PdfDokument { get; set; }
    }
}
