/*
 * Holds one LDAP group's name fields as plain auto-properties with no validation, and renders them
 * as text; with ClassInterfaceType.None, COM clients reach the members through ILdadpGroup.
 */
using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper.Model
{
    /// <summary>
    /// Klasa koja predstavlja LdapGroup.
    /// </summary>
    [Guid("8225C296-198D-47D3-9DA2-13DF1B6F5B92")]
    [ClassInterface(ClassInterfaceType.None)]
    public class LdapGroup : ILdadpGroup
    {
        public String DomainName { get; set; }
        public String DomainNetBiosName { get; set; }
        public String CN { get; set; }
        public String SamAccountName { get; set; }
        public String Name { get; set; }
        public String DistinguishedName { get; set; }

        /// <inheritdoc cref="object.ToString"/>
        public override String ToString()
        {
            // Splits the text over two lines, domain fields first and group names second; a null
            // property concatenates as empty text, so a partly filled group still prints every
            // label.
            return "DomainName=" + DomainName + ", DomainNetBiosName=" + DomainNetBiosName + Environment.NewLine +
            "CN=" + CN + ", SamAccountName=" + SamAccountName + ", Name=" + Name + ", DistinguishedName=" + DistinguishedName;
        }
    }
}
