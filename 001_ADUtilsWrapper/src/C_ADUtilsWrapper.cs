/*
 * Checks user credentials against an Active Directory domain and holds the bind setup that the
 * domain lookups use. Public entry points resolve the domain through GetDomainDirectoryEntry,
 * which reads the server's RootDSE anonymously, builds a naming-context URI and confirms it with
 * DomainExists. Only then does it hand back an entry bound with the configured credentials.
 * AuthenticateUser rebinds that entry with the user's own credentials and runs a search, and
 * Execution turns any failure into a failed response object. The bind fields are set once at
 * construction, so an instance built without them acts as a default-credential client.
 */
using ADUtilsWrapper.Model;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace ADUtilsWrapper
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F5065CF8-B596-49D7-8B3E-FE3B97C86570")]
    public partial class C_ADUtilsWrapper : I_ADUtilsWrapper
    {
        internal const string msgInvalidUser = "Invalid user";
        /// <summary>
        /// Appended to the host by AuthenticateUserOld2 when SSL is requested, e.g. "example.local"
        /// becomes "example.local:636".
        /// </summary>
        internal const string ldapPort = ":636";
        internal const string ldapUriProtocol = "LDAP://";
        internal const string ldapRootDse = "RootDSE";

        /// <summary>
        /// Group name the SSO checks use whenever the caller passes a null, empty or whitespace
        /// group name.
        /// </summary>
        internal const string defaultSsoLdapGroupName = "infSSO";

        /// <summary>
        /// Null only for instances made by the parameterless constructor; UseBindCredentials tests
        /// exactly this to choose the default-credential path.
        /// </summary>
        private readonly NetworkCredential bindCredentials;

        private readonly bool bindAnonymous;

        /// <summary>
        /// These record whether the caller passed null, so the bind getters return null instead of
        /// whatever NetworkCredential reports for that value.
        /// </summary>
        private readonly bool bindUsernameIsNull;
        private readonly bool bindPasswordIsNull;

        internal C_ADUtilsWrapper()
        {
            Log($"ADUtilsWrapper {typeof(C_ADUtilsWrapper).Assembly.GetName().Version}");
        }

        /// <summary>
        /// Always creates a credentials object, even for a null username and password, so every
        /// instance built here takes the bind branch of DomainExists.
        /// </summary>
        internal C_ADUtilsWrapper(string bindUsername, string bindPassword, bool bindAnonymous)
            : this()
        {
            this.bindCredentials = new NetworkCredential(bindUsername, bindPassword);
            if (bindUsername == null)
            {
                bindUsernameIsNull = true;
            }
            if (bindPassword == null)
            {
                bindPasswordIsNull = true;
            }

            this.bindAnonymous = bindAnonymous;
        }

        private bool UseBindCredentials()
        {
            return bindCredentials != null;
        }

        /// <summary>
        /// True for unbound instances or when the anonymous flag was set; inside DomainExists only
        /// the flag matters, because that branch already requires credentials.
        /// </summary>
        private bool UseBindAnonymous()
        {
            return !UseBindCredentials() || bindAnonymous;
        }

        /// <summary>
        /// Yields null for unbound instances and for a username given as null, otherwise the stored
        /// name; DirectoryEntry receives this as its username argument.
        /// </summary>
        private String GetBindUsername()
        {
            if (!UseBindCredentials() || bindUsernameIsNull)
            {
                return null;
            }
            return bindCredentials.UserName;
        }

        private String GetBindPassword()
        {
            if (!UseBindCredentials() || bindPasswordIsNull)
            {
                return null;
            }
            return bindCredentials.Password;
        }

        public ADUtilsOdgovor AuthenticateUser(string domain, string username, string password)
        {
            return AuthenticateUser(domain, username, password, useSSL: false);
        }

        public ADUtilsOdgovor AuthenticateUser(string domain, string username, string password, bool useSSL)
        {
            return AuthenticateUser(domain, username, password, useSSL, ADUtilsAuthType.Negotiate);
        }

        /// <summary>
        /// Succeeds when a search under the domain entry, bound with the user's own credentials,
        /// returns anything; a rejected bind surfaces from FindOne as an exception, which
        /// ExecuteAndHandleErrors turns into OperationStatus false with a message. Every check runs
        /// inside the action, so a bad argument also comes back as a failed response and is not
        /// thrown.
        /// </summary>
        public ADUtilsOdgovor AuthenticateUser(string domain, string username, string password, bool useSSL, ADUtilsAuthType authType)
        {
            return Execution.ExecuteAndHandleErrors<ADUtilsOdgovor>(
                () =>
                {
                    // The domain is resolved first, so an unknown domain is reported even when the
                    // username is also missing.
                    using (var domainDirectoryEntry = GetDomainDirectoryEntry(domain))
                    {
                        if (domainDirectoryEntry == null)
                        {
                            throw new InvalidOperationException("Neveljavno/neznano ime domene.");
                        }
                        if (String.IsNullOrWhiteSpace(username))
                        {
                            throw new ArgumentException("Uporabniško ime mora biti podano.", nameof(username));
                        }
                        if (password == null)
                        {
                            throw new ArgumentException("Geslo mora biti podano.", nameof(password));
                        }
                        // An anonymous bind would let the search succeed without checking the
                        // password; with SSL the type is ignored anyway, because
                        // AuthTypeToAuthenticationType returns Encryption.
                        if (authType == ADUtilsAuthType.Anonymous && !useSSL)
                        {
                            throw new ArgumentException("Anonimna prijava ne preverja gesla.", nameof(authType));
                        }

                        domainDirectoryEntry.Username = username;
                        domainDirectoryEntry.Password = password;
                        domainDirectoryEntry.AuthenticationType = AuthTypeToAuthenticationType(authType, useSSL);

                        using (var searcher = new DirectorySearcher(domainDirectoryEntry))
                        {
                            var foundEntry = searcher.FindOne();

                            if (foundEntry == null)
                            {
                                throw new InvalidOperationException("Poizvedba ni vrnila ustreznega odgovora.");
                            }

                            return true;
                        }
                    }
                },
                (resultObject, odgovor) =>
                {
                    // Leaves OperationStatus at the true that ExecuteAndHandleErrors set; a throw
                    // here would be caught and turned into a failed response.
                    if (resultObject == null)
                    {
                        throw new InvalidOperationException("Poizvedba ni vrnila ustreznega odgovora.");
                    }
                }
            );
        }

        /// <summary>
        /// Checks credentials with a raw LDAP bind instead of a search; returns an empty string on
        /// success and a formatted error text when the bind or setup throws.
        /// </summary>
        public String AuthenticateUserOld2(string domain, string username, string password, bool useSSL, ADUtilsAuthType authType)
        {
            var _domain = String.IsNullOrWhiteSpace(domain) ? String.Empty : domain.Trim();

            // Out-of-range enum values fall back to Negotiate before the cast to AuthType below,
            // which maps by the underlying number.
            if (!Enum.IsDefined(typeof(ADUtilsAuthType), authType))
            {
                authType = ADUtilsAuthType.Negotiate;
            }

            if (useSSL)
            {
                _domain += ldapPort;
            }

            try
            {
                using (var connection = new LdapConnection(_domain))
                {
                    // The trimmed domain also serves as the credential's domain part; a blank
                    // domain gives an empty one and a server string of "" or ":636".
                    var credential = new NetworkCredential(username, password, String.IsNullOrWhiteSpace(domain) ? String.Empty : domain.Trim());

                    connection.SessionOptions.QueryClientCertificate = delegate (LdapConnection conn, byte[][] trustAuthorities)
                    {
                        return null;
                    };
                    connection.SessionOptions.SecureSocketLayer = useSSL;
                    connection.SessionOptions.ProtocolVersion = 3;
                    connection.AuthType = (AuthType)authType;

                    // Bind throws LdapException on rejected credentials, so reaching the next line
                    // means the bind was accepted.
                    connection.Bind(credential);
                }
                return String.Empty;
            }
            catch (LdapException ex)
            {
                return $"{ex.Message} ({ex.ErrorCode}: {ex.ServerErrorMessage})";
            }
            catch (Exception ex)
            {
                return "Unexpected error (" + ex.GetType()?.ToString() + "): " + ex.Message;
            }
        }

        /// <summary>
        /// Validates through a domain PrincipalContext; true yields an empty string, false yields
        /// msgInvalidUser, and any exception becomes an error text.
        /// </summary>
        public String AuthenticateUserOld1(string domain, string username, string password)
        {
            try
            {
                using (var domainCtx = new PrincipalContext(ContextType.Domain, domain))
                {
                    return domainCtx.ValidateCredentials(username, password) ? String.Empty : msgInvalidUser;
                }
            }
            catch (Exception ex)
            {
                return "Unexpected error (" + ex.GetType()?.ToString() + "): " + ex.Message;
            }
        }

        /// <summary>
        /// SSL takes precedence: with useSSL set the result is Encryption alone, whatever authType
        /// is. Without SSL, Basic maps to None and every other value, undefined ones included, maps
        /// to Secure.
        /// </summary>
        internal AuthenticationTypes AuthTypeToAuthenticationType(ADUtilsAuthType authType, bool useSSL)
        {
            if (useSSL)
            {
                return AuthenticationTypes.Encryption;
            }

            switch (authType)
            {
                case ADUtilsAuthType.Anonymous:
                    return AuthenticationTypes.Anonymous;
                case ADUtilsAuthType.Basic:
                    return AuthenticationTypes.None;
                case ADUtilsAuthType.Negotiate:
                case ADUtilsAuthType.Ntlm:
                case ADUtilsAuthType.Digest:
                    return AuthenticationTypes.Secure;
                default:
                    return AuthenticationTypes.Secure;
            }
        }

        private DirectoryEntry GetDomainDirectoryEntry(string domain)
        {
            domain = domain?.Trim();
            var domainUri = ldapUriProtocol + domain;
            bool domainExists = false;

            try
            {
                var defaultLdapRootDseUri = ldapUriProtocol + String.Join("", domain ?? "", "/").TrimStart('/') + ldapRootDse;
                Log(defaultLdapRootDseUri);

                // RootDSE is read anonymously whatever the bind setup; a missing attribute makes
                // Value null and the ToString call throws, which the catch below turns into a null
                // result.
                using (var directoryEntry = new DirectoryEntry(defaultLdapRootDseUri, null, null, AuthenticationTypes.Anonymous))
                {
                    var defaultNamingContext = directoryEntry.Properties["defaultNamingContext"].Value.ToString();
                    Log(defaultNamingContext);
                    var dnsHostName = directoryEntry.Properties["dnsHostName"].Value.ToString();
                    Log(dnsHostName);

                    domainUri = ldapUriProtocol + String.Join("", dnsHostName ?? "", "/").TrimStart('/') + defaultNamingContext;
                    Log(domainUri);

                    domainExists = this.DomainExists(domainUri);
                }
            }
            catch (Exception ex)
            {
                Log("GetDomainDirectoryEntry EXCEPTION: " + ex.Message);
            }

            // The caller owns and disposes the returned entry; null means the domain could not be
            // confirmed.
            return domainExists ? new DirectoryEntry(domainUri, GetBindUsername(), GetBindPassword()) : null;
        }

        [Obsolete]
        private String GetCurrentDomainName()
        {
            using (var entry = new DirectoryEntry("LDAP://RootDSE"))
            {
                return entry.Properties["defaultNamingContext"][0].ToString();
            }
        }

        [Obsolete]
        private String GetCurrentDomainPath()
        {
            return ldapUriProtocol + GetCurrentDomainName();
        }

        [Obsolete]
        private Domain GetDomain(string ldapName)
        {
            return Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, ldapName));
        }

        /// <summary>
        /// Unbound instances use DirectoryEntry.Exists; bound ones force a bind by reading
        /// NativeObject, using the configured account or an anonymous bind.
        /// </summary>
        internal bool DomainExists(String ldapUri)
        {
            if (!UseBindCredentials())
            {
                Log("DomainExists: " + ldapUri);
                return DirectoryEntry.Exists(ldapUri);
            }
            else
            {
                Log("DomainExists (bind): " + ldapUri);
                using (var directoryEntry = new DirectoryEntry(ldapUri, GetBindUsername(), GetBindPassword(), UseBindAnonymous() ? AuthenticationTypes.Anonymous : AuthenticationTypes.Secure))
                {
                    try
                    {
                        var obj = directoryEntry.NativeObject;
                        return true;
                    }
                    catch (COMException ex)
                    {
                        Log("DomainExists EXCEPTION: " + ex.Message);
                        // Only these three COM error codes count as a missing domain; any other
                        // COM error propagates, and GetDomainDirectoryEntry's catch then reports
                        // the domain as unknown.
                        if (ex.ErrorCode == -2147016656 || ex.ErrorCode == -2147024893 || ex.ErrorCode == -2147022676)
                        {
                            return false;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the last value whose runtime type is exactly T, so subclasses do not match; with
        /// no match the result is null, and for a value-type T the cast of that null throws.
        /// </summary>
        public static T getLdapPropertyValue<T>(PropertyValueCollection property)
        {
            object value = null;
            foreach (var item in property)
            {
                if (item != null && item.GetType().Equals(typeof(T)))
                {
                    value = item;
                }
            }
            return (T)value;
        }

        [Obsolete]
        private IEnumerable<LdapGroup> GetUsersGroupsAllDomains(DirectoryEntry de, string ldapDomainName)
        {
            var groups = new List<LdapGroup>();

            Domain d;
            TrustRelationshipInformationCollection trusts;

            de.RefreshCache(new string[] { "canonicalName", "objectSid", "distinguishedName" });
            var deUserDN = de.Properties["distinguishedName"].Value.ToString();
            var deDomainfQDN = de.Properties["canonicalName"].Value.ToString();
            var deUserAtuhSID = new SecurityIdentifier((byte[])de.Properties["objectSid"].Value, 0).ToString();

            //
            // The user's domain
            //
            var currentlyLoggedInUserDomain = deDomainfQDN.Substring(0, deDomainfQDN.IndexOf("/", System.StringComparison.Ordinal));
            // The user's domain is the canonicalName text before its first slash, e.g.
            // "example.local/Users/jdoe" gives "example.local".
            d = Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, currentlyLoggedInUserDomain, GetBindUsername(), GetBindPassword()));
            var checkedTrustedDomains = new List<string>();

            // Forest domains are recorded so the trust pass below skips them.
            foreach (Domain dchild in d.Forest.Domains)
            {
                checkedTrustedDomains.Add(dchild.Name);

                using (var search = new DirectorySearcher
                {
                    SearchRoot = new DirectoryEntry(ldapUriProtocol + dchild.Name),
                    Filter = $"(&(objectClass=group)(member={deUserDN}))",
                    PropertiesToLoad = { "msDS-PrincipalName", "cn", "sAMAccountName", "name", "distinguishedName" }
                }.FindAll())
                {
                    foreach (SearchResult res in search)
                    {
                        // DomainNetBiosName is msDS-PrincipalName up to the backslash, e.g.
                        // "EXAMPLE\Admins" gives "EXAMPLE"; a group missing any loaded attribute
                        // makes the [0] index throw.
                        groups.Add(new LdapGroup
                        {
                            DomainName = dchild.Name,
                            DomainNetBiosName = res.Properties["msDS-PrincipalName"][0].ToString().Substring(0, res.Properties["msDS-PrincipalName"][0].ToString().IndexOf("\\", System.StringComparison.Ordinal)),
                            CN = res.Properties["cn"][0].ToString(),
                            SamAccountName = res.Properties["sAMAccountName"][0].ToString(),
                            Name = res.Properties["name"][0].ToString(),
                            DistinguishedName = res.Properties["distinguishedName"][0].ToString()
                        });
                    }
                }
            }

            //
            // Additional domain trusts for this domain
            //
            trusts = d.GetAllTrustRelationships();
            if (trusts.Count == 0)
            {
                return groups;
            }

            foreach (TrustRelationshipInformation tri in trusts)
            {
                // An outbound-only trust means that domain does not trust the user's domain, so
                // its groups cannot hold the user.
                if (checkedTrustedDomains.Contains(tri.TargetName) ||
                    tri.TrustDirection == TrustDirection.Outbound)
                {
                    continue;
                }

                var trustedDomainEntry = new DirectoryEntry(ldapUriProtocol + tri.TargetName);
                trustedDomainEntry.RefreshCache(new string[] { "distinguishedName" });
                var trustedDomainDN = trustedDomainEntry.Properties["distinguishedName"].Value.ToString();
                // Users from another forest appear in the trusting domain as a
                // ForeignSecurityPrincipals object named by their SID, so membership is searched
                // by that DN.
                var foreignUserDN = $"CN={deUserAtuhSID},CN=ForeignSecurityPrincipals,{trustedDomainDN}";

                using (var search = new DirectorySearcher
                {
                    SearchRoot = trustedDomainEntry,
                    Filter = $"(&(objectClass=group)(member={foreignUserDN}))",
                    PropertiesToLoad = { "msDS-PrincipalName", "cn", "sAMAccountName", "name", "distinguishedName" }
                }.FindAll())
                {
                    foreach (SearchResult res in search)
                    {
                        groups.Add(new LdapGroup
                        {
                            DomainName = tri.TargetName,
                            DomainNetBiosName = res.Properties["msDS-PrincipalName"][0].ToString().Substring(0, res.Properties["msDS-PrincipalName"][0].ToString().IndexOf("\\", System.StringComparison.Ordinal)),
                            CN = res.Properties["cn"][0].ToString(),
                            SamAccountName = res.Properties["sAMAccountName"][0].ToString(),
                            Name = res.Properties["name"][0].ToString(),
                            DistinguishedName = res.Properties["distinguishedName"][0].ToString()
                        });
                    }
                }
            }

            return groups;
        }

        private void Log(String logLine)
        {
        }
    }
}
