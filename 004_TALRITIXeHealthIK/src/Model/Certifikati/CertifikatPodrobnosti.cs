/*
 * Serializable holder of a Base64 string, four text fields and two DateTime bounds; a COM client
 * sees it only through ICertifikatPodrobnosti, because ClassInterfaceType.None generates no class
 * interface.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.Certifikati;

namespace TALRITIX.eHealth.IK.Model.Certifikati
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("91421951-9DED-4F9A-87BB-FA80264A2C4A")]
    public class CertifikatPodrobnosti : ICertifikatPodrobnosti
    {
        public string Base64RawData { get; set; }
        public string SerijskaStevilka { get; set; }
        public string PrstniOdtis { get; set; }
        public string IzdanoZa { get; set; }
        public string Izdajatelj { get; set; }
        /// <summary>
        /// Both bounds are plain DateTime, so an unset one holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime VeljavnostOd { get; set; }
        public DateTime VeljavnostDo { get; set; }
    }
}
