/*
 * Defines settable string fields describing one LDAP group, two for the domain it belongs to and
 * four naming the group itself; LdapGroup implements it.
 */
using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper.Model
{
    /// <summary>
    /// Sucelje LdapGroup.
    /// </summary>
    [Guid("05573F21-C192-47DA-BD64-C2BFBB842172")]
    public interface ILdadpGroup
    {
        String DomainName { get; set; }
        String DomainNetBiosName { get; set; }
        String CN { get; set; }
        String SamAccountName { get; set; }
        String Name { get; set; }
        String DistinguishedName { get; set; }
    }
}
