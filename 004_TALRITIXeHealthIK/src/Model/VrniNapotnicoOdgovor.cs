using System;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniNapotnico'
    /// 
    /// <para>
    /// Opis: Vrne dokumentacijo evidenčnega primera skupaj z digitalnim podpisom spoštevajoč XMLDsig standard.
    /// V primeru če je s strani pacienta unesena v UMS lahko z digitalnim podpisom preverite tudi pravnost samega dokumenta.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("098128E2-821E-4BA0-8ABC-95605E450DEB")]
    public class VrniNapotnicoOdgovor : Odgovor, IVrniNapotnicoOdgovor
    {
        /// <summary>
        /// Instanca objekta Napotnica.
        /// </summary>
        public Napotnica Napotnica { get; set; }
        /// <summary>
        /// Digitalni podpis (XmlDsig) dokumentacije evidenčnega primera
        /// </summary>
        public string Podpis { get; set; }
        /// <summary>
        /// Dokumentacija evidenčnega primera
        /// </summary>
        public string Dokument { get; set; }
        /// <summary>
        /// Datum od kdaj je zaupanja vredna dokumentacija veljavna.
        /// </summary>
        public NullableDateTime DatumOd { get; set; }
        /// <summary>
        /// Datum do kdaj je zaupanja vredna dokumentacija veljavna.
        /// </summary>
        public NullableDateTime DatumDo { get; set; }
        /// <summary>
        /// Šifra zdravstvene storitve.
        /// </summary>
        public string VZS { get; set; }
        /// <summary>
        /// Status napotnice.
        /// </summary>
        public S26StatusNapotnice StatusNapotnice { get; set; }
    }
}
