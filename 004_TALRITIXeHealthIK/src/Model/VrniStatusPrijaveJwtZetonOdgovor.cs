/*
 * Carries the same fields as VrniStatusPrijaveJwtOdgovor and adds the Jwt string, but names the
 * refresh expiry JwtRefreshTokenExpiration instead of RefreshTokenExpiration, so the two types do
 * not share a property name for that value; it derives from Odgovor and is exposed to COM through
 * IVrniStatusPrijaveJwtZetonOdgovor.
 */
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>In contrast to VrniStatusPrijaveJwtOdgovor this object does include JWT itself.</summary>
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("6E174258-B5DA-4BC1-A3BA-13922DCA7EF4")]
    public class VrniStatusPrijaveJwtZetonOdgovor : Odgovor, TALRITIX.eHealth.IK.Model.Vmesniki.IVrniStatusPrijaveJwtZetonOdgovor
    {
        public bool JePrijavljen { get; set; }
        public string IdBPI { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string B64EncodedClientCert { get; set; }
        public TALRITIX.eHealth.IK.Model.Enum.S35VirCertifikata VirCertifikata { get; set; }
        public EHealthBase.NullableDateTime JwtTokenExpiration { get; set; }
        public EHealthBase.NullableDateTime JwtRefreshTokenExpiration { get; set; }
        public string Jwt { get; set; }
    }
}
