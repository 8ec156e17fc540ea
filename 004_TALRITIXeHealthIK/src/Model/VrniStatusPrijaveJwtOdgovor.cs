/*
 * Odgovor subclass with a JePrijavljen flag, IdBPI, Id and Name strings, a client certificate kept
 * as a Base64 string, its S35VirCertifikata source and nullable expiry times for the JWT and its
 * refresh token; COM clients use IVrniStatusPrijaveJwtOdgovor.
 */
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>In contrast to other implementations this object does not include JWT itself.</summary>
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("EF450803-842E-464C-9F43-656026BB0AF1")]
    public class VrniStatusPrijaveJwtOdgovor : Odgovor, TALRITIX.eHealth.IK.Model.Vmesniki.IVrniStatusPrijaveJwtOdgovor
    {
        public bool JePrijavljen { get; set; }
        public string IdBPI { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string B64EncodedClientCert { get; set; }
        public TALRITIX.eHealth.IK.Model.Enum.S35VirCertifikata VirCertifikata { get; set; }
        public EHealthBase.NullableDateTime JwtTokenExpiration { get; set; }
        public EHealthBase.NullableDateTime RefreshTokenExpiration { get; set; }
    }
}
