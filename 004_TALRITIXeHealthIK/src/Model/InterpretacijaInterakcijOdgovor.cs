using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'InterpretacijaInterakcij'
    /// 
    /// <para>
    /// Opis: Vrne dokument: PDF in OcenaTveganja.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F497CC2E-C2AF-4C9F-8191-D4C0B3CDAD7B")]
    public class InterpretacijaInterakcijOdgovor : Odgovor, IInterpretacijaInterakcijOdgovor
    {
        /// <summary>
        /// Predstavlja binarno datoteko PDF.
        /// </summary>
        public byte[] PdfDokument { get; set; }
        /// <summary>
        /// Predstavlja oceno tveganja.
        /// </summary>
        public int OcenaTveganja { get; set; }
    }
}
