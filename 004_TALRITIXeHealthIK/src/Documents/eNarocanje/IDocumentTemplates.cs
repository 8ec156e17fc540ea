namespace TALRITIX.eHealth.IK.Documents.eNarocanje
{
    /// <summary>
    /// Referral XML templates: the version-dependent root and the section fragments the creators
    /// fill in.
    /// </summary>
    public interface IDocumentTemplates
    {
        string ReferralRoot { get; }

        string PersonalDemographics { get; }

        string PersonalInsurance { get; }

        string ProfessionalDemographics { get; }

        string RealizatorDemographics { get; }

        string RealizatorInstitution { get; }

        string RealizatorOrganisation { get; }

        string PatientContact { get; }

        string PatientContactAddress { get; }

        string PatientContactTelecom { get; }

        string ReferralSummary { get; }

        string ReferralInjury { get; }

        string ReferralAppointment { get; }

        string AdministrativeData { get; }
    }
}
