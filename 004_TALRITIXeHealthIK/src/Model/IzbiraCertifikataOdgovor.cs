using System;
using TALRITIX.eHealth.IK.Model.Certifikati;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu: 'CertifikatPodpisa'
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B31E818A-EE4B-44B2-AA26-0D45783100D7")]
    public class IzbiraCertifikataOdgovor : Odgovor, IIzbiraCertifikataOdgovor
    {
        /// <summary>
        /// Base64 zapisan RAW certifikat izbran za podpisovanje
        /// </summary>
        public string Base64RawData { get; set; }

        /// <summary>
        /// Podatki o izbranem certifikatu
        /// </summary>
        public CertifikatPodrobnosti CertifikatPodrobnosti { get; set; }
    }
}
