using Newtonsoft.Json;

namespace TALRITIX.eHealth.IK.VarnostnaShema
{
    /// <summary>The token answer of the sign-in service (OAuth 2.0 token response).</summary>
    public class JwtResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }

    /// <summary>The claims of a sign-in token that VarnostnaShemaJwt reads.</summary>
    public class JwtPayload
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("idRizddz")]
        public string IdRizddz { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("roleList")]
        public System.Collections.Generic.List<string> RoleList { get; set; }

        /// <summary>Expiry, seconds since the Unix epoch.</summary>
        [JsonProperty("exp")]
        public long Exp { get; set; }
    }

    /// <summary>An error answer of the sign-in service (OAuth 2.0 error response).</summary>
    public class JsonError
    {
        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }
    }
}
