/*
 * Serializable root object that ties the other types in this namespace together. It holds a
 * version and an update time, a patient identifier, a status string, administrative data, an array
 * of MedicationItem, one set of management notes and a document identifier.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F3F4FA17-B97C-4A43-87AD-713E8F99A303")]
    public class PodatkiOkz : IPodatkiOkz
    {
        public int Version { get; set; }

        /// <summary>
        /// Plain DateTime, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime UpdatedAt { get; set; }

        public IdentifierSystemValue PatientIdentifier { get; set; }

        public string Status { get; set; }

        public AdministrativeDataOfIssuerOrganization AdministrativeData { get; set; }

        public MedicationItem[] Medications { get; set; }

        public MedicationManagement MedicationManagement { get; set; }

        public DocumentIdentifier DocumentIdentifier { get; set; }
    }
}
