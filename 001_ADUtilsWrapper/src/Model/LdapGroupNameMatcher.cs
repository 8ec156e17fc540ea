using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper.Model
{
    /// <summary>
    /// Matcher kojom se definira polje nad kojim se matcha programer definirano ciljno polje.
    /// </summary>
    [Guid("9145ACC7-8933-42FE-BD47-F8D8FBF390EA")]
    public enum LdapGroupNameMatcher
    {
        /// <summary>
        /// Each value names the LdapGroup property that is compared; COM clients pass the numbers
        /// directly, so keep them fixed.
        /// </summary>
        CN = 0,
        SamAccountName = 1,
        Name = 2,
        DistinguishedName = 3
    }
}
