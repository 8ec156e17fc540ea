/*
 * Supplies the XML template strings, kept as project resources, from which referral documents are
 * assembled. Only the root template depends on the version given to the constructor; each section
 * template returns the same resource whatever the version. The class is exposed to COM under a
 * ProgID, as DocumentLookup is.
 */
using TALRITIX.eHealth.IK.Properties;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Documents.eNarocanje
{

    [ProgId("eNarocanje.DocumentTemplates")]
    public class DocumentTemplates : IDocumentTemplates
    {

        private readonly IDocumentLookup lookup;
        private int version;

        public DocumentTemplates(IDocumentLookup lookup, int version)
        {
            this.lookup = lookup;
            this.version = version;
        }

        public string ReferralRoot
        {
            get
            {
                // Versions 3 and 2 each have their own root template; any other value, including
                // 1, 0 or a negative number, falls back to ReferralTemplate.
                if (version == 3)
                {
                    return Resources.ReferralV3Template;
                }
                else if (version == 2)
                {
                    return Resources.ReferralV2Template;
                }
                else
                {
                    return Resources.ReferralTemplate;
                }
            }
        }

        /// <summary>
        /// From here on each property maps straight to one resource, whatever the version.
        /// </summary>
        public string PersonalDemographics => Resources.PersonalDemographicsTemplate;

        public string PersonalInsurance => Resources.PersonalInsuranceTemplate;

        public string ProfessionalDemographics => Resources.ProfessionalDemographicsTemplate;

        public string RealizatorDemographics => Resources.RealizatorDemographicsTemplate;

        public string RealizatorInstitution => Resources.RealizatorInstitutionTemplate;

        public string RealizatorOrganisation => Resources.RealizatorOrganisationTemplate;

        public string PatientContact => Resources.PatientContactTemplate;

        public string PatientContactAddress => Resources.PatientContactAddressTemplate;

        /// <summary>
        /// Returns TelecomsTemplate; the resource name differs from the property name.
        /// </summary>
        public string PatientContactTelecom => Resources.TelecomsTemplate;

        public string ReferralSummary => Resources.ReferralSummaryTemplate;

        public string ReferralInjury => Resources.ReferralInjuryTemplate;

        public string ReferralAppointment => Resources.ReferralAppointmentTemplate;

        public string AdministrativeData => Resources.AdministrativeDataTemplate;

    }

}
