/*
 * Data shape of one patient in a SiNCP search reply. Its members match the search request member
 * for member, but its nested address and identifier classes are separate types, so a member added
 * to one side does not appear on the other. BirthDate is nullable.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.External.Messages.SiNCP
{
    /// <summary>
    /// SiNCP patient as JSON: one patient of the search reply.
    /// </summary>
    public class SincpResponsePatientSearch
    {
        public string GivenName { get; set; }
        public string FamilyName { get; set; }
        public string Gender { get; set; }
        public DateTime? BirthDate { get; set; }
        public SincpResponsePatientSearchAddress Address { get; set; }
        public SincpResponsePatientSearchIdentifier[] Identifiers { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }

        public class SincpResponsePatientSearchAddress
        {
            public string Street { get; set; }
            public string PostalCode { get; set; }
            public string City { get; set; }
            public string Country { get; set; }
        }

        public class SincpResponsePatientSearchIdentifier
        {
            public string System { get; set; }
            public string Value { get; set; }
        }
    }
}
