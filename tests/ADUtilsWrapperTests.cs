/*
 * Tests the directory wrapper from its factory against a test directory at a fixed domain. They
 * cover password checks, group lookup with nested membership, the single-sign-on group check, and
 * turning the data code of an LDAP extended error into a user message. The wrapper reports
 * failures in two ways: AuthenticateUser returns them as a status and message, while the group
 * lookups throw InvalidOperationException, whose message Error captures. The last theory calls the
 * static Execution parser and message table directly and needs no server.
 */
using System;
using System.Linq;
using ADUtilsWrapper;
using Xunit;

namespace Tests
{
    // Runs against the test directory of stubs/setup-20-directory.sh (samba AD DC on 127.0.0.1:389,
    // domain ehealth.test). Under Mono, DirectoryEntry reads LDAP://ehealth.test/RootDSE as the base DN "RootDSE"
    // (refused by the server), so the jobs name the domain "ehealth.test/?", whose path Mono's LDAP URL
    // parser takes as the root DSE.
    public class ADUtilsWrapperTests
    {
        /// <summary>
        /// Every test but the first passes this domain; the first uses a domain that cannot
        /// resolve, so it needs no directory at all.
        /// </summary>
        const string Domain = "ehealth.test/?";
        // Mono binds with a simple bind, which AD takes for a user principal name, not a bare account name.
        const string Ana = "ana@ehealth.test";

        static I_ADUtilsWrapper Create() => new ADUtilsWrapperFactory().CreateInstance();

        /// <summary>
        /// Returns null when the call completes, or the message of an InvalidOperationException.
        /// Any other exception type escapes and fails the test, so a returned message also shows
        /// that the wrapper raised its failure as that type.
        /// </summary>
        static string Error(Func<object> call)
        {
            try { call(); return null; }
            catch (InvalidOperationException e) { return e.Message; }
        }

        [Fact]
        public void AuthenticateUser_UnknownDomain_Fails()
        {
            var wrapper = new ADUtilsWrapperFactory().CreateInstance();
            // An unreachable domain must not throw: the result carries false and a non-empty
            // message, whatever its wording.
            var odgovor = wrapper.AuthenticateUser("unknown-domain.invalid", "user", "pass");
            Assert.False(odgovor.OperationStatus);
            Assert.False(string.IsNullOrEmpty(odgovor.ErrorMessage));
        }

        [Fact]
        public void AuthenticateUser_AcceptsRightPasswordOnly()
        {
            var wrapper = Create();
            var right = wrapper.AuthenticateUser(Domain, Ana, "Geslo.Ana1");
            Assert.True(right.OperationStatus, right.ErrorMessage);
            // A successful bind leaves ErrorMessage null, not an empty string.
            Assert.Null(right.ErrorMessage);

            var wrong = wrapper.AuthenticateUser(Domain, Ana, "wrong");
            Assert.False(wrong.OperationStatus);
            // The expected text is the general LDAP error behind a fixed prefix, not one of the
            // messages the theory below maps from extended data codes.
            Assert.Equal("LDAP napaka (splošna): Invalid Credentials", wrong.ErrorMessage);
        }

        [Fact]
        public void GetGroupsForDomainUser_FindsUserAndRejectsUnknown()
        {
            var wrapper = Create();
            var groups = wrapper.GetGroupsForDomainUser(Domain, "ana");
            // infSSO through Zdravniki, found by the in-chain rule.
            Assert.Equal(new[] { "Zdravniki", "infSSO" }, groups.Select(g => g.SamAccountName).OrderBy(n => n, StringComparer.Ordinal));
            // Each group must carry both the DNS domain name and the NetBIOS name; joining them
            // with a space lets one assertion check both.
            Assert.All(groups, g => Assert.Equal("ehealth.test EHEALTH", g.DomainName + " " + g.DomainNetBiosName));
            // An unknown account throws with its own message rather than yielding an empty list.
            Assert.Equal("Neveljavno/neznano uporabniško ime.", Error(() => wrapper.GetGroupsForDomainUser(Domain, "nobody")));
        }

        [Fact]
        public void IsSsoEnabledForDomainUser_LooksUpDefaultGroup()
        {
            var wrapper = Create();
            Assert.Equal("infSSO", wrapper.GetDefaultSsoLadpGroupName());
            // The two-argument calls check the default group named just above; one test account
            // reaches it through a nested group, the other not at all.
            Assert.True(wrapper.IsSsoEnabledForDomainUser(Domain, "ana"));
            Assert.False(wrapper.IsSsoEnabledForDomainUser(Domain, "bojan"));
            // A group that does not exist throws rather than returning false.
            Assert.Equal("Neveljavno/neznano ime uporabniške skupine.", Error(() => wrapper.IsSsoEnabledForDomainUser(Domain, "ana", "nosuchgroup")));
        }

        [Theory]
        [InlineData("525", "Neveljavno uporabniško ime ali geslo!")]
        [InlineData("52e", "Neveljavno uporabniško ime ali geslo!")]
        [InlineData("530", "Prijava trenutno ni dovoljena!")]
        [InlineData("531", "Prijava na tej delovni postaji ni dovoljena!")]
        [InlineData("532", "Veljavnost gesla je potekla!")]
        [InlineData("533", "Uporabniški račun je onemogočen!")]
        [InlineData("534", "Prijava na tej delovni postaji ni dovoljena!")]
        [InlineData("701", "Veljavnost uporabniškega računa je potekla!")]
        [InlineData("773", "Potrebno je ponastaviti geslo!")]
        [InlineData("775", "Uporabniški račun je zaklenjen!")]
        [InlineData("52f", null)]
        public void ExtendedErrorData_MapsToMessage(string data, string expected)
        {
            // The parser must return exactly the text between "data " and the next comma, for
            // example "52e" from "…, data 52e, v4563".
            var extended = $"80090308: LdapErr: DSID-0C090334, comment: AcceptSecurityContext error, data {data}, v4563";
            var code = Execution.ParseDirectoryServicesCOMExceptionExtendedErrorMessageData(extended);
            Assert.Equal(data, code);
            // 525 and 52e share one message, as do 531 and 534; a code with no mapping, such as
            // 52f, gives null rather than a generic text.
            Assert.Equal(expected, Execution.GetErrorMessageFromExtendedErrorMessageData(code));
        }
    }
}
