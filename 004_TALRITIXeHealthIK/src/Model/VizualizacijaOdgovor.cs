/*
 * Odgovor subclass that adds a single Vizualizacija string, seen from COM through
 * IVizualizacijaOdgovor.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("6B784366-08B6-44AC-BA16-8811B58F12BD")]
    public class VizualizacijaOdgovor : Odgovor, IVizualizacijaOdgovor
    {
        public string Vizualizacija { get; set; }
    }
}
