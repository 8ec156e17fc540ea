/*
 * Extends the field set of VrniStatusPrijaveOdgovor, including IsFarmacevt and
 * IsSestraAdministrator, with a SamlZeton string and its nullable SamlZetonVeljavnost; it is its
 * own Odgovor subclass rather than a subclass of that type, so the shared fields are declared
 * again, and COM reaches them through IVrniStatusPrijaveSamlZetonOdgovor.
 */
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("86AF6090-8380-48D2-B268-E3036F915DAF")]
    public class VrniStatusPrijaveSamlZetonOdgovor : Odgovor, TALRITIX.eHealth.IK.Model.Vmesniki.IVrniStatusPrijaveSamlZetonOdgovor
    {
        public bool JePrijavljen { get; set; }
        public string IdBPI { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string B64EncodedClientCert { get; set; }
        public TALRITIX.eHealth.IK.Model.Enum.S35VirCertifikata VirCertifikata { get; set; }
        public bool IsFarmacevt { get; set; }
        public bool IsSestraAdministrator { get; set; }
        public EHealthBase.NullableDateTime SamlZetonVeljavnost { get; set; }
        public string SamlZeton { get; set; }
    }
}
