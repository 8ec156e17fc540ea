/*
 * Request body for a SiNCP patient search, made of demographics plus a nested address and a list
 * of identifiers. BirthDate is nullable, so it can be left unset. The nested types have the same
 * shape as those of the search reply but are separate classes.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.External.Messages.SiNCP
{
    /// <summary>
    /// SiNCP patient as JSON: the search request (demographics and identifiers).
    /// </summary>
    public class SincpRequestPatientSearch
    {
        public string GivenName { get; set; }
        public string FamilyName { get; set; }
        public string Gender { get; set; }
        public DateTime? BirthDate { get; set; }
        public SincpRequestPatientSearchAddress Address { get; set; }
        /// <summary>
        /// Each identifier pairs a System with its Value; this is an array, so it stays null unless
        /// the caller sets it.
        /// </summary>
        public SincpRequestPatientSearchIdentifier[] Identifiers { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }

        public class SincpRequestPatientSearchAddress
        {
            public string Street { get; set; }
            public string PostalCode { get; set; }
            public string City { get; set; }
            public string Country { get; set; }
        }

        public class SincpRequestPatientSearchIdentifier
        {
            public string System { get; set; }
            public string Value { get; set; }
        }
    }
}
