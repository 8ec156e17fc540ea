using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'InterpretacijaWADA'
    /// 
    /// <para>
    /// Opis: Vrne dokument: PDF
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3BF61384-2103-4042-9E6B-89368B22BD80")]
    public class InterpretacijaWADAOdgovor : Odgovor, IInterpretacijaWADAOdgovor
    {
        /// <summary>
        /// Predstavlja binarno datoteko PDF.
        /// </summary>
        public byte[] PdfDokument { get; set; }
    }
}
