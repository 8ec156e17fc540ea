/*
 * Builds SOAP security headers whose signature is kept in a SecureString apart from the rest of
 * the token text, and joins the two only when the token value is read. The base class serializes
 * the result as UTF-8 bytes by filling a placeholder. The JWT class appends the signature after a
 * dot and does the same for a refresh token. The internal fields must be set before the header is
 * serialized.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using log4net;
using TALRITIX.eHealth.IK.Helpers;

namespace TALRITIX.eHealth.IK.Services
{
    /// <summary>
    /// XmlInclude lets XmlSerializer accept these derived classes wherever a SecurityTokenBase is
    /// declared.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(eNarocanje.SecurityToken))]
    [XmlInclude(typeof(eNarocanje.SecurityTokenCosV3))]
    [XmlInclude(typeof(SecurityToken))]
    public abstract class SecurityTokenBase : SoapHeader
    {
        /// <summary>
        /// The logger is obtained for SecurityTokenBase itself, so derived classes share it.
        /// </summary>
        protected static readonly ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The signature is excluded from both binary and XML serialization and enters the output
        /// only through the Token getters.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        internal SecureString TokenSignature;

        [NonSerialized]
        [XmlIgnore]
        internal string TokenWithoutSignature;

        public byte[] Token
        {
            get
            {
                try
                {
                    using (var signature = new SecureStringToStringMarshaler(TokenSignature))
                    {
                        // A null signature yields null; otherwise every "@SignatureValue" is
                        // replaced, so "<S>@SignatureValue</S>" with signature "abc" becomes the
                        // UTF-8 bytes of "<S>abc</S>". A null TokenWithoutSignature with a
                        // non-null signature throws here.
                        return signature.String == null ? null : Encoding.UTF8.GetBytes(TokenWithoutSignature.Replace("@SignatureValue", signature.String));
                    }
                }
                catch (Exception exception)
                {
                    // Any failure, including one inside the marshaler, is logged with details and
                    // surfaces as an ApplicationException that carries no inner exception.
                    Log.Error("Napaka pri vzpostavljanju varnostnih parametrov zahteve.", exception);
                    throw new ApplicationException("Napaka pri vzpostavljanju varnostnih parametrov zahteve.");
                }
            }
            // XmlSerializer writes only properties with a public setter, so this empty one lets
            // Token serialize; assigned values are dropped.
            set
            {
                // Specified da je na serializaciji samo geter in ne seter
            }
        }

        public string IdBPI { get; set; }
        public string UserName { get; set; }
        public string IdBPIOrganization { get; set; }
        public string OrganizationName { get; set; }

        public bool ReturnSignature { get; set; }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [XmlType(Namespace = "http://www.mz.gov.si/eprescription")]
    [DesignerCategory("code")]
    [XmlRoot("SecurityTokenHeader", Namespace = "http://www.mz.gov.si/eprescription", IsNullable = false)]
    public class SecurityToken : SecurityTokenBase
    {
    }

    [Serializable]
    public class SecurityTokenJwt : SecurityTokenBase
    {
        [NonSerialized]
        [XmlIgnore]
        internal SecureString RefreshTokenSignature;

        [NonSerialized]
        [XmlIgnore]
        internal string RefreshTokenWithoutSignature;

        /// <summary>
        /// Hides the byte[] Token with a compact "header.payload.signature" string; being internal
        /// and XmlIgnore, it is not written to XML.
        /// </summary>
        [XmlIgnore]
        internal new string Token
        {
            get
            {
                try
                {
                    using (var signature = new SecureStringToStringMarshaler(TokenSignature))
                    {
                        // The result is null unless both halves exist; "eyJh.eyJz" with signature
                        // "c2ln" gives "eyJh.eyJz.c2ln".
                        if (signature.String == null || TokenWithoutSignature == null)
                        {
                            return null;
                        }

                        return TokenWithoutSignature + "." + signature.String;
                    }
                }
                catch (Exception exception)
                {
                    Log.Error("Napaka pri vzpostavljanju varnostnih parametrov zahteve.", exception);
                    throw new ApplicationException("Napaka pri vzpostavljanju varnostnih parametrov zahteve.");
                }
            }
            set
            {
                // Specified da je na serializaciji samo geter in ne seter
            }
        }

        /// <summary>
        /// Assembled like Token but from the refresh fields, so each token is set independently.
        /// </summary>
        [XmlIgnore]
        internal string RefreshToken
        {
            get
            {
                try
                {
                    using (var signature = new SecureStringToStringMarshaler(RefreshTokenSignature))
                    {
                        if (signature.String == null || RefreshTokenWithoutSignature == null)
                        {
                            return null;
                        }

                        return RefreshTokenWithoutSignature + "." + signature.String;
                    }
                }
                catch (Exception exception)
                {
                    Log.Error("Napaka pri vzpostavljanju varnostnih parametrov zahteve.", exception);
                    throw new ApplicationException("Napaka pri vzpostavljanju varnostnih parametrov zahteve.");
                }
            }
            set
            {
                // Specified da je na serializaciji samo geter in ne seter
            }
        }
    }
}
