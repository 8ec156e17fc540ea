/*
 * Defines the settings classes whose root, Konfiguracija, FileWatcherZVemConnect's constructor
 * receives. They are shaped for XmlSerializer and reachable from COM through interfaces. Each int
 * or bool setting is paired with an XmlIgnore'd Specified flag, which XmlSerializer sets when the
 * element is present and checks when writing. An unset value can therefore be told apart from a
 * real 0 or false. Strings and nested section objects have no flag and are simply null when
 * absent.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.DigSig.PinCaching;

namespace TALRITIX.eHealth.IK.Konfiguracija
{
    /// <summary>
    /// With ClassInterfaceType.None on the class, any COM client of Konfiguracija reaches its
    /// properties only through this interface, so a property added to the class alone stays hidden
    /// from such clients.
    /// </summary>
    public interface IKonfiguracija
    {
        int NivoLogiranja { get; set; }

        /// <summary>
        /// The flags are part of the contract so interface callers can mark a value as set. Setting
        /// NivoLogiranja alone leaves this false, and the value is then left out when written to
        /// XML.
        /// </summary>
        bool NivoLogiranjaSpecified { get; set; }

        string ImenikLogiranja { get; set; }

        bool CasovnaDiagnostika { get; set; }

        bool CasovnaDiagnostikaSpecified { get; set; }

        bool NamestiVTKorenskaPotrdila { get; set; }

        bool NamestiVTKorenskaPotrdilaSpecified { get; set; }

        bool NamestiPKKorenskaPotrdila { get; set; }

        bool NamestiPKKorenskaPotrdilaSpecified { get; set; }

        bool RegistrirajPKPotrdilo { get; set; }

        bool RegistrirajPKPotrdiloSpecified { get; set; }

        string UrlVarnostnaShema { get; set; }

        int CakajNaSpletnoStoritev { get; set; }

        bool CakajNaSpletnoStoritevSpecified { get; set; }

        bool PinCachingEnabled { get; set; }

        bool PinCachingEnabledSpecified { get; set; }

        /// <summary>
        /// Marked Obsolete here and on the class, so uses are flagged at build time, but it remains
        /// part of the contract and of the XML shape.
        /// </summary>
        [Obsolete]
        PinCacherImplementation PinCacherImplementation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        [Obsolete]
        bool PinCacherImplementationSpecified { get; set; }

        int PinManagerResponseDelayMs { get; set; }

        bool PinManagerResponseDelayMsSpecified { get; set; }

        bool PinManagerCheckThreadEnabled { get; set; }

        bool PinManagerCheckThreadEnabledSpecified { get; set; }

        KonfiguracijaEuez KonfiguracijaEuez { get; set; }

        KonfiguracijaRecepti KonfiguracijaRecepti { get; set; }

        KonfiguracijaInterakcije KonfiguracijaInterakcije { get; set; }

        KonfiguracijaNapotnice KonfiguracijaNapotnice { get; set; }

        KonfiguracijaZVemConnect KonfiguracijaZVemConnect { get; set; }

        int CakajNaOdgovor { get; set; }

        bool CakajNaOdgovorSpecified { get; set; }

        string LokalnaMapa { get; set; }

        string OddaljenaMapa { get; set; }

        bool IzbrisiDatotekoPoBranju { get; set; }

        bool IzbrisiDatotekoPoBranjuSpecified { get; set; }

        bool OmogociOddaljenoDelo { get; set; }

        bool OmogociOddaljenoDeloSpecified { get; set; }
    }

    /// <summary>
    /// Besides Url, it holds separate base URLs and API paths for two further services; its two
    /// bools follow the root's Specified rule.
    /// </summary>
    public interface IKonfiguracijaInterakcije
    {
        string Url { get; set; }

        string InterakcijeClientId { get; set; }

        string KontraindikacijeClientId { get; set; }

        string WADAClientId { get; set; }

        bool Http10Protokol { get; set; }

        bool Http10ProtokolSpecified { get; set; }

        bool NewApi2024 { get; set; }

        bool NewApi2024Specified { get; set; }

        string UrlClinicalDecision { get; set; }

        string UrlClinicalDecisionApiPathInterakcije { get; set; }

        string UrlClinicalDecisionApiPathKontraindikacije { get; set; }

        string UrlSloado { get; set; }

        string UrlSloadoApiPathAuth { get; set; }

        string UrlSloadoApiPathDrug { get; set; }

        string SloadoApiAuthUsername { get; set; }

        string SloadoApiAuthPassword { get; set; }
    }

    public interface IKonfiguracijaRecepti
    {
        string UrlPoizvedbe { get; set; }

        string UrlPredpis { get; set; }

        string UrlIzdaja { get; set; }

        string UrlSporocila { get; set; }

        string UrlAudit { get; set; }

        string UrlSincp { get; set; }

        bool OmogociPreklicPodpisa { get; set; }

        bool OmogociPreklicPodpisaSpecified { get; set; }

        string SamlAvtZetonRazlicica { get; set; }
    }

    /// <summary>
    /// ClassInterface(None) stops COM from generating a class interface. XmlSerializer relies on
    /// the implicit public parameterless constructor and the public get/set properties.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    public class Konfiguracija : IKonfiguracija
    {
        #region IKonfiguracija Implementation

        public int NivoLogiranja { get; set; }
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML while XmlSerializer still uses it by the
        /// Name+Specified convention. After reading &lt;NivoLogiranja&gt;3&lt;/NivoLogiranja&gt;
        /// the value is 3 and the flag true; with the element missing they are 0 and false.
        /// </summary>
        [XmlIgnore]
        public bool NivoLogiranjaSpecified { get; set; }
        public string ImenikLogiranja { get; set; }
        public bool CasovnaDiagnostika { get; set; }
        [XmlIgnore]
        public bool CasovnaDiagnostikaSpecified { get; set; }
        public bool NamestiVTKorenskaPotrdila { get; set; }
        [XmlIgnore]
        public bool NamestiVTKorenskaPotrdilaSpecified { get; set; }
        public bool NamestiPKKorenskaPotrdila { get; set; }
        [XmlIgnore]
        public bool NamestiPKKorenskaPotrdilaSpecified { get; set; }
        public bool RegistrirajPKPotrdilo { get; set; }
        [XmlIgnore]
        public bool RegistrirajPKPotrdiloSpecified { get; set; }
        public string UrlVarnostnaShema { get; set; }
        public int CakajNaSpletnoStoritev { get; set; }
        [XmlIgnore]
        public bool CakajNaSpletnoStoritevSpecified { get; set; }
        public bool PinCachingEnabled { get; set; }
        [XmlIgnore]
        public bool PinCachingEnabledSpecified { get; set; }
        [Obsolete] public PinCacherImplementation PinCacherImplementation { get; set; }
        [XmlIgnore, Obsolete] public bool PinCacherImplementationSpecified { get; set; }
        public int PinManagerResponseDelayMs { get; set; }
        [XmlIgnore]
        public bool PinManagerResponseDelayMsSpecified { get; set; }
        public bool PinManagerCheckThreadEnabled { get; set; }
        [XmlIgnore]
        public bool PinManagerCheckThreadEnabledSpecified { get; set; }
        /// <summary>
        /// Sections are child elements: a null section is omitted on write and stays null on read
        /// when its element is missing.
        /// </summary>
        public KonfiguracijaEuez KonfiguracijaEuez { get; set; }
        public KonfiguracijaRecepti KonfiguracijaRecepti { get; set; }
        public KonfiguracijaInterakcije KonfiguracijaInterakcije { get; set; }
        public KonfiguracijaNapotnice KonfiguracijaNapotnice { get; set; }
        public KonfiguracijaZVemConnect KonfiguracijaZVemConnect { get; set; }
        public int CakajNaOdgovor { get; set; }
        [XmlIgnore]
        public bool CakajNaOdgovorSpecified { get; set; }
        public string LokalnaMapa { get; set; }
        public string OddaljenaMapa { get; set; }
        public bool IzbrisiDatotekoPoBranju { get; set; }
        [XmlIgnore]
        public bool IzbrisiDatotekoPoBranjuSpecified { get; set; }
        public bool OmogociOddaljenoDelo { get; set; }
        [XmlIgnore]
        public bool OmogociOddaljenoDeloSpecified { get; set; }

        #endregion
    }

    [Serializable, ClassInterface(ClassInterfaceType.None)]
    public class KonfiguracijaInterakcije : IKonfiguracijaInterakcije
    {
        #region IKonfiguracijaInterakcije Implementation

        public string Url { get; set; }
        public string InterakcijeClientId { get; set; }
        public string KontraindikacijeClientId { get; set; }
        public string WADAClientId { get; set; }
        public bool Http10Protokol { get; set; }
        /// <summary>
        /// Http10Protokol and NewApi2024 are the only value-type settings in this class, so only
        /// they have Specified flags.
        /// </summary>
        [XmlIgnore]
        public bool Http10ProtokolSpecified { get; set; }
        public bool NewApi2024 { get; set; }
        [XmlIgnore]
        public bool NewApi2024Specified { get; set; }
        public string UrlClinicalDecision { get; set; }
        public string UrlClinicalDecisionApiPathInterakcije { get; set; }
        public string UrlClinicalDecisionApiPathKontraindikacije { get; set; }
        public string UrlSloado { get; set; }
        public string UrlSloadoApiPathAuth { get; set; }
        public string UrlSloadoApiPathDrug { get; set; }
        public string SloadoApiAuthUsername { get; set; }
        public string SloadoApiAuthPassword { get; set; }

        #endregion
    }

    [Serializable, ClassInterface(ClassInterfaceType.None)]
    public class KonfiguracijaRecepti : IKonfiguracijaRecepti
    {
        #region IKonfiguracijaRecepti Implementation

        public string UrlPoizvedbe { get; set; }
        public string UrlPredpis { get; set; }
        public string UrlIzdaja { get; set; }
        public string UrlSporocila { get; set; }
        public string UrlAudit { get; set; }
        public string UrlSincp { get; set; }
        public bool OmogociPreklicPodpisa { get; set; }
        /// <summary>
        /// If this stays false, OmogociPreklicPodpisa is not written even when true, because
        /// XmlSerializer skips a member whose Specified partner is false.
        /// </summary>
        [XmlIgnore]
        public bool OmogociPreklicPodpisaSpecified { get; set; }
        public string SamlAvtZetonRazlicica { get; set; }

        #endregion
    }
}
