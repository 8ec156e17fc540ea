using System;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'InterpretacijaSLOADO'
    /// 
    /// <para>
    /// Opis: Vrne dokument: PDF
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FB795491-1241-4E33-95FE-EA886A94571A")]
    public class InterpretacijaSLOADOOdgovor : Odgovor, IInterpretacijaSLOADOOdgovor
    {
        /// <summary>
        /// Predstavlja binarno datoteko PDF.
        /// </summary>
        public byte[] PdfDokument { get; set; }
    }
}
