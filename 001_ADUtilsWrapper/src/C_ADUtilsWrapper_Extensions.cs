/*
 * Looks up users and groups in a resolved domain and answers whether a user belongs to a group,
 * directly or through nested groups. Each public method first gets the domain entry from
 * GetDomainDirectoryEntry, finds the user by sAMAccountName and the group by name with escaped
 * filters, then runs a membership search with Active Directory's in-chain matching rule. The
 * lookup helpers accept an open domain entry so one bind serves every step; they open and dispose
 * their own only when passed null. Lookup failures surface as null, which the public methods turn
 * into exceptions naming the unknown domain, user or group.
 */
using ADUtilsWrapper.Model;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;

namespace ADUtilsWrapper
{
    public partial class C_ADUtilsWrapper : I_ADUtilsWrapper
    {
        #region LDAP code

        /// <summary>
        /// Escapes the five characters that are special in LDAP filter values as a backslash plus
        /// two hex digits, e.g. "a*(b)" becomes "a\2a\28b\29"; every other character passes through
        /// unchanged, and null stays null.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }

            var escaped = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\':
                        escaped.Append(@"\5c");
                        break;
                    case '*':
                        escaped.Append(@"\2a");
                        break;
                    case '(':
                        escaped.Append(@"\28");
                        break;
                    case ')':
                        escaped.Append(@"\29");
                        break;
                    case '\0':
                        escaped.Append(@"\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Convenience overload that opens and disposes its own domain entry for the lookup.
        /// </summary>
        private DirectoryEntry GetDomainUserDirectoryEntry(string domain, string username)
        {
            return GetDomainUserDirectoryEntry(null, domain, username);
        }

        /// <summary>
        /// Returns the user's entry with its key attributes cached, or null when no account matches
        /// or the search fails. A passed domain entry is borrowed and left open; the returned entry
        /// belongs to the caller, who must dispose it.
        /// </summary>
        private DirectoryEntry GetDomainUserDirectoryEntry(DirectoryEntry domainDirectoryEntry, string domain, string username)
        {
            // using accepts null, so the temporary domain entry is disposed only when this method
            // created it.
            using (var ownDomainDirectoryEntry = domainDirectoryEntry == null ? GetDomainDirectoryEntry(domain) : null)
            {
                if (domainDirectoryEntry == null)
                {
                    domainDirectoryEntry = ownDomainDirectoryEntry;
                }
                if (domainDirectoryEntry == null)
                {
                    throw new InvalidOperationException("Neveljavno/neznano ime domene.");
                }
                // These argument checks sit outside the try below, so they throw to the caller
                // instead of becoming a null result.
                if (String.IsNullOrWhiteSpace(username))
                {
                    throw new ArgumentException("Uporabniško ime mora biti podano.", nameof(username));
                }

                var usernameLdapFilter = EscapeLdapFilterValue(username);

                // Matches sAMAccountName against the escaped value, so a username containing *
                // cannot widen the match; with several hits FindOne keeps the first.
                using (var searcher = new DirectorySearcher(domainDirectoryEntry)
                {
                    Filter = "(sAMAccountName=" + usernameLdapFilter + ")"
                })
                {
                    searcher.PropertiesToLoad.AddRange(new string[] { "canonicalName", "distinguishedName", "objectGuid", "objectSid" });
                    try
                    {
                        var searchResult = searcher.FindOne();
                        DirectoryEntry directoryEntry = null;
                        if (searchResult != null)
                        {
                            directoryEntry = searchResult.GetDirectoryEntry();
                            // RefreshCache loads these attributes onto the entry so that callers'
                            // Properties reads see them.
                            directoryEntry.RefreshCache(new string[] { "canonicalName", "distinguishedName", "objectGuid", "objectSid" });
                        }
                        return directoryEntry;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
        }

        private DirectoryEntry GetDomainGroupDirectoryEntry(string domain, string groupName)
        {
            return GetDomainGroupDirectoryEntry(null, domain, groupName);
        }

        /// <summary>
        /// Same contract as the user lookup, but groups are matched by their name attribute and not
        /// by sAMAccountName.
        /// </summary>
        private DirectoryEntry GetDomainGroupDirectoryEntry(DirectoryEntry domainDirectoryEntry, string domain, string groupName)
        {
            using (var ownDomainDirectoryEntry = domainDirectoryEntry == null ? GetDomainDirectoryEntry(domain) : null)
            {
                if (domainDirectoryEntry == null)
                {
                    domainDirectoryEntry = ownDomainDirectoryEntry;
                }
                if (domainDirectoryEntry == null)
                {
                    throw new InvalidOperationException("Neveljavno/neznano ime domene.");
                }
                if (String.IsNullOrWhiteSpace(groupName))
                {
                    throw new ArgumentException("Ime grupe mora biti podano.", nameof(groupName));
                }

                var groupNameLdapFilter = EscapeLdapFilterValue(groupName);

                // Both objectCategory and objectClass must be group, so only group objects match
                // the name.
                using (var searcher = new DirectorySearcher(domainDirectoryEntry)
                {
                    Filter = $"(&(objectCategory=group)(objectClass=group)(name={groupNameLdapFilter}))"
                })
                {
                    searcher.PropertiesToLoad.AddRange(new string[] { "canonicalName", "distinguishedName", "objectGuid", "objectSid" });
                    try
                    {
                        var searchResult = searcher.FindOne();
                        DirectoryEntry directoryEntry = null;
                        if (searchResult != null)
                        {
                            directoryEntry = searchResult.GetDirectoryEntry();
                            directoryEntry.RefreshCache(new string[] { "canonicalName", "distinguishedName", "objectGuid", "objectSid" });
                        }
                        return directoryEntry;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns every group in the domain's subtree that contains the user directly or through
        /// nested groups, as an empty array when there are none; an unknown domain or user throws
        /// InvalidOperationException.
        /// </summary>
        public LdapGroup[] GetGroupsForDomainUser(string domain, string username)
        {
            using (var domainDirectoryEntry = GetDomainDirectoryEntry(domain))
            {
                if (domainDirectoryEntry == null)
                {
                    throw new InvalidOperationException("Neveljavno/neznano ime domene.");
                }
                using (var userDomainEntryDirectoryEntry = GetDomainUserDirectoryEntry(domainDirectoryEntry, domain, username))
                {
                    if (userDomainEntryDirectoryEntry == null)
                    {
                        throw new InvalidOperationException("Neveljavno/neznano uporabniško ime.");
                    }

                    // The DN is escaped before it enters the filter below, since DNs can contain
                    // characters such as parentheses.
                    var deUserDN = userDomainEntryDirectoryEntry.Properties["distinguishedName"].Value.ToString();
                    var deDomainfQDN = userDomainEntryDirectoryEntry.Properties["canonicalName"].Value.ToString();

                    var groups = new List<LdapGroup>();
                    // 1.2.840.113556.1.4.1941 is Active Directory's in-chain matching rule, which
                    // resolves nested membership on the server in one query; the search starts at
                    // the domain root, so groups outside this domain are not returned.
                    using (var search = new DirectorySearcher(domainDirectoryEntry)
                    {
                        Filter = $"(&(objectCategory=group)(objectClass=group)(member:1.2.840.113556.1.4.1941:={EscapeLdapFilterValue(deUserDN)}))",
                        SearchScope = SearchScope.Subtree
                    })
                    {
                        search.PropertiesToLoad.Add("msDS-PrincipalName");
                        search.PropertiesToLoad.Add("cn");
                        search.PropertiesToLoad.Add("sAMAccountName");
                        search.PropertiesToLoad.Add("name");
                        search.PropertiesToLoad.Add("distinguishedName");
                        search.PropertiesToLoad.Add("canonicalName");
                        using (var searchResult = search.FindAll())
                        {
                            foreach (SearchResult res in searchResult)
                            {
                                // DomainName is the canonicalName text before its first slash and
                                // DomainNetBiosName is the msDS-PrincipalName text before its
                                // backslash, e.g. "example.local/Groups/Admins" and
                                // "EXAMPLE\Admins" give "example.local" and "EXAMPLE"; a group
                                // lacking either attribute or separator throws here.
                                groups.Add(new LdapGroup
                                {
                                    DomainName = res.Properties["canonicalName"][0].ToString().Substring(0, res.Properties["canonicalName"][0].ToString().IndexOf("/", System.StringComparison.Ordinal)),
                                    DomainNetBiosName = res.Properties["msDS-PrincipalName"][0].ToString().Substring(0, res.Properties["msDS-PrincipalName"][0].ToString().IndexOf("\\", System.StringComparison.Ordinal)),
                                    CN = res.Properties["cn"][0].ToString(),
                                    SamAccountName = res.Properties["sAMAccountName"][0].ToString(),
                                    Name = res.Properties["name"][0].ToString(),
                                    DistinguishedName = res.Properties["distinguishedName"][0].ToString()
                                });
                            }
                        }
                    }

                    return groups.ToArray();
                }
            }
        }
        #endregion

        #region Specific methods

        public String GetDefaultSsoLadpGroupName()
        {
            return defaultSsoLdapGroupName;
        }

        /// <summary>
        /// These overloads default to the default group name and SamAccountName matching.
        /// </summary>
        public Boolean IsSsoEnabledForDomainUser(string domain, string username)
        {
            return IsSsoEnabledForDomainUser(domain, username, GetDefaultSsoLadpGroupName());
        }

        public Boolean IsSsoEnabledForDomainUser(string domain, string username, string ssoGroupName)
        {
            return IsSsoEnabledForDomainUser(domain, username, ssoGroupName, LdapGroupNameMatcher.SamAccountName);
        }

        /// <summary>
        /// Blank group names fall back to the default group and other names are trimmed before the
        /// group is found by its name attribute. A missing domain, user or group throws
        /// InvalidOperationException, a failed membership search is rethrown with its message, and
        /// false means the search found no match.
        /// </summary>
        public Boolean IsSsoEnabledForDomainUser(string domain, string username, string ssoGroupName, LdapGroupNameMatcher ssoGroupNameMatcher)
        {
            ssoGroupName = String.IsNullOrWhiteSpace(ssoGroupName) ? GetDefaultSsoLadpGroupName() : ssoGroupName.Trim();
            if (String.IsNullOrWhiteSpace(ssoGroupName))
            {
                throw new ArgumentException("Ime SSO grupe mora biti podano.", nameof(ssoGroupName));
            }

            using (var domainDirectoryEntry = GetDomainDirectoryEntry(domain))
            {
                if (domainDirectoryEntry == null)
                {
                    throw new InvalidOperationException("Neveljavno/neznano ime domene.");
                }
                // Both lookups share the one domain entry, so neither opens its own; both run
                // before the null checks, and the user check comes first.
                using (var userDomainEntryDirectoryEntry = GetDomainUserDirectoryEntry(domainDirectoryEntry, domain, username))
                using (var groupDomainEntryDirectoryEntry = GetDomainGroupDirectoryEntry(domainDirectoryEntry, domain, ssoGroupName))
                {
                    if (userDomainEntryDirectoryEntry == null)
                    {
                        throw new InvalidOperationException("Neveljavno/neznano uporabniško ime.");
                    }
                    if (groupDomainEntryDirectoryEntry == null)
                    {
                        throw new InvalidOperationException("Neveljavno/neznano ime uporabniške skupine.");
                    }

                    var result = Execution.ExecuteAndHandleErrors<ADUtilsOdgovor>
                    (
                        () =>
                        {
                            var userDN = userDomainEntryDirectoryEntry.Properties["distinguishedName"].Value.ToString();
                            var userAuthDomainfQDN = userDomainEntryDirectoryEntry.Properties["canonicalName"].Value.ToString();

                            var groupDN = groupDomainEntryDirectoryEntry.Properties["distinguishedName"].Value.ToString();
                            var groupAuthDomainfQDN = groupDomainEntryDirectoryEntry.Properties["canonicalName"].Value.ToString();

                            // The search is rooted at the group's own entry, so it matches only
                            // when that group, or an object beneath it, holds the user directly or
                            // through nested groups.
                            using (var search = new DirectorySearcher(groupDomainEntryDirectoryEntry))
                            {
                                // Only names are needed because the result is used just as a yes
                                // or no.
                                search.PropertyNamesOnly = true;
                                search.Filter = $"(&(objectCategory=group)(objectClass=group)(member:1.2.840.113556.1.4.1941:={EscapeLdapFilterValue(userDN)}))";
                                search.SearchScope = SearchScope.Subtree;
                                search.PropertiesToLoad.AddRange(new String[] { "objectGuid" });
                                var searchResult = search.FindOne();

                                return searchResult != null;
                            }
                        },
                        (resultObject, odgovor) =>
                        {
                            if (resultObject == null)
                            {
                                throw new InvalidOperationException("Poizvedba ni vrnila ustreznega odgovora.");
                            }
                            // Replaces the true set by ExecuteAndHandleErrors with the actual
                            // membership answer.
                            odgovor.OperationStatus = (bool)resultObject;
                        }
                    );

                    // A false status with a message means the search failed rather than finding no
                    // match, so it is raised as an exception and a failure cannot read as not a
                    // member.
                    if (!result.OperationStatus && !String.IsNullOrWhiteSpace(result.ErrorMessage))
                    {
                        throw new InvalidOperationException(result.ErrorMessage);
                    }

                    return result.OperationStatus;
                }
            }
        }

        [Obsolete]
        private Boolean IsSsoEnabledForDomainUserOld1(string domain, string username, string ssoGroupName, LdapGroupNameMatcher ssoGroupNameMatcher)
        {
            ssoGroupName = String.IsNullOrWhiteSpace(ssoGroupName) ? GetDefaultSsoLadpGroupName() : ssoGroupName.Trim();
            if (String.IsNullOrWhiteSpace(ssoGroupName))
            {
                throw new ArgumentException("Ime SSO grupe mora biti podano.", nameof(ssoGroupName));
            }

            if (!Enum.IsDefined(typeof(LdapGroupNameMatcher), ssoGroupNameMatcher))
            {
                ssoGroupNameMatcher = LdapGroupNameMatcher.SamAccountName;
            }

            var userGroupsAllDomains = GetGroupsForDomainUser(domain, username);

            // No groups at all means not a member, not an error.
            if (userGroupsAllDomains == null || userGroupsAllDomains.Length < 1)
            {
                return false;
            }

            for (int i = 0; i < userGroupsAllDomains.Length; i++)
            {
                var userGroup = userGroupsAllDomains[i];
                if (userGroup != null)
                {
                    switch (ssoGroupNameMatcher)
                    {
                        case LdapGroupNameMatcher.CN:
                            {
                                if (ssoGroupName.Equals(userGroup.CN))
                                {
                                    return true;
                                }
                                break;
                            }
                        case LdapGroupNameMatcher.SamAccountName:
                            {
                                if (ssoGroupName.Equals(userGroup.SamAccountName))
                                {
                                    return true;
                                }
                                break;
                            }
                        case LdapGroupNameMatcher.Name:
                            {
                                if (ssoGroupName.Equals(userGroup.Name))
                                {
                                    return true;
                                }
                                break;
                            }
                        case LdapGroupNameMatcher.DistinguishedName:
                            {
                                if (ssoGroupName.Equals(userGroup.DistinguishedName))
                                {
                                    return true;
                                }
                                break;
                            }
                    }
                }
            }

            return false;
        }

        #endregion

    }
}
