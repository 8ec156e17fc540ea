/*
 * Odgovor subclass with the JePrijavljen flag, IdBPI, Id, Name, a Base64-encoded client
 * certificate and its S35VirCertifikata source, plus IsFarmacevt and IsSestraAdministrator flags,
 * and no token or expiry fields, unlike the Jwt variants.
 */
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("9D73152F-8DAE-475D-9DC3-C3B76EF6F8C5")]
    public class VrniStatusPrijaveOdgovor : Odgovor, TALRITIX.eHealth.IK.Model.Vmesniki.IVrniStatusPrijaveOdgovor
    {
        public bool JePrijavljen { get; set; }
        public string IdBPI { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string B64EncodedClientCert { get; set; }
        public TALRITIX.eHealth.IK.Model.Enum.S35VirCertifikata VirCertifikata { get; set; }
        public bool IsFarmacevt { get; set; }
        public bool IsSestraAdministrator { get; set; }
    }
}
