/*
 * Declares the operations of an AD helper identified by a fixed Guid for COM interop:
 * authenticating a domain user, listing that user's LDAP groups, and checking SSO eligibility
 * through group membership. Authentication results come back as ADUtilsOdgovor, except the two Old
 * variants, which return a String.
 */
using ADUtilsWrapper.Model;
using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper
{
    [Guid("53C96EA6-10C5-4DE8-93D5-698F085B7C7E")]
    public interface I_ADUtilsWrapper
    {
        ADUtilsOdgovor AuthenticateUser(String domain, String username, String password);

        ADUtilsOdgovor AuthenticateUser(String domain, String username, String password, Boolean useSSL);

        ADUtilsOdgovor AuthenticateUser(String domain, String username, String password, Boolean useSSL, ADUtilsAuthType authType);

        String AuthenticateUserOld1(String domain, String username, String password);

        String AuthenticateUserOld2(String domain, String username, String password, Boolean useSSL, ADUtilsAuthType authType);

        LdapGroup[] GetGroupsForDomainUser(String domain, String username);

        String GetDefaultSsoLadpGroupName();

        Boolean IsSsoEnabledForDomainUser(String domain, String username);

        Boolean IsSsoEnabledForDomainUser(String domain, String username, String ssoGroupName);

        /// <summary>
        /// The matcher selects which LdapGroup field, such as CN or DistinguishedName, is compared
        /// with ssoGroupName.
        /// </summary>
        Boolean IsSsoEnabledForDomainUser(String domain, String username, String ssoGroupName, LdapGroupNameMatcher ssoGroupNameMatcher);
    }
}
