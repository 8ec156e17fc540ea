/*
 * Reads the "exp" claim from a JWT's payload segment and converts it to a DateTime, rejecting
 * blank or malformed tokens.
 */
using TALRITIX.eHealth.IK.Model.Izjeme;
using Newtonsoft.Json.Linq;
using System;


namespace TALRITIX.eHealth.IK.Helpers
{
    public static class JsonHelper
    {
        public static DateTime GetJwtTokenExpiryTime(this string jwtToken)
        {
            if (string.IsNullOrWhiteSpace(jwtToken)) throw new ArgumentException("Not a JWT token.");

            var splittedToken = jwtToken.Split('.');
            // A JWT is header, payload and signature joined by dots, so exactly three parts are
            // required.
            if (splittedToken.Length != 3) throw new ArgumentException("Invalid JWT token format.");

            var payload = splittedToken[1].FromBase64UrlString();
            var jObj = JObject.Parse(payload);
            // A missing "exp" yields null rather than throwing, so the next check can report it.
            var exp = jObj["exp"]?.Value<long>();

            if (exp == null) throw new SplosnaIzjema("JWT token has no expiry time.");

            return ((long)exp).FromUnixTimeSeconds();
        }
    }
}
