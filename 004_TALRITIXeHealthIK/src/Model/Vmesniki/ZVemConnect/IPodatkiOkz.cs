/*
 * Top-level record that ties a patient identifier to its MedicationItem array. It also carries an
 * int Version, an update time, status text, issuer administrative data, list-wide management notes
 * and a DocumentIdentifier.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using System;
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.ZVemConnect;
    
    public interface IPodatkiOkz
    {
        int Version { get; set; }

        /// <summary>
        /// A plain DateTime, unlike the NullableDateTime used for UpdatedAt on each MedicationItem.
        /// </summary>
        DateTime UpdatedAt { get; set; }

        IdentifierSystemValue PatientIdentifier { get; set; }

        string Status { get; set; }

        AdministrativeDataOfIssuerOrganization AdministrativeData { get; set; }

        MedicationItem[] Medications { get; set; }

        MedicationManagement MedicationManagement { get; set; }

        DocumentIdentifier DocumentIdentifier { get; set; }
    }
}
