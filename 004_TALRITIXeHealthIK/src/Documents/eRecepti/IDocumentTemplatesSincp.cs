/*
 * Declares an internal set of get-only string properties. Most are Node members for patient,
 * doctor and organization names, addresses and telecoms, with a few dispense and substitution
 * members. It extends nothing and is separate from IDocumentTemplates, where the similar parts
 * mostly carry different names, such as PatientAddrNode here against PatientAddressNode there.
 * PatientNameNode, PatientBirthTimeNode, PatientGenderNode and DoctorNameNode appear in both, so a
 * class implementing both contracts serves each of those four with one property.
 */
namespace TALRITIX.eHealth.IK.Documents.eRecepti
{
    internal interface IDocumentTemplatesSincp
    {
        string GeneralNullFlavorNode { get; }

        string PatientIdNode { get; }
        string PatientNameNode { get; }
        string PatientNameFamilyNode { get; }
        string PatientNameGivenNode { get; }
        string PatientNamePrefixNode { get; }
        string PatientBirthTimeNode { get; }
        string PatientGenderNode { get; }
        string PatientLanguageCommunicationNode { get; }
        string PatientAddrNode { get; }
        string PatientAddrCityNode { get; }
        string PatientAddrCountryNode { get; }
        string PatientAddrPostalCodeNode { get; }
        string PatientAddrStateNode { get; }
        string PatientAddrStreetAddressLineNode { get; }
        string PatientTelecomNode { get; }
        /// <summary>
        /// Each telecom node member has a matching UseAttribute member, for the patient, doctor and
        /// organization alike.
        /// </summary>
        string PatientTelecomUseAttribute { get; }

        /// <summary>
        /// These four dispense members drop the Node suffix used elsewhere in this interface.
        /// </summary>
        string DispenseAsContentQuantity { get; }
        string DispenseAsContentQuantityTranslation { get; }
        string DispenseIngredient { get; }
        string DispenseManufacturedOrganization { get; }

        string DoctorTelecomNode { get; }
        string DoctorTelecomUseAttribute { get; }
        string OrganizationTelecomNode { get; }
        string OrganizationTelecomUseAttribute { get; }

        string DoctorNameNode { get; }
        string DoctorNameFamilyNode { get; }
        string DoctorNameGivenNode { get; }
        string DoctorNamePrefixNode { get; }
        string DoctorNameSuffixNode { get; }

        /// <summary>
        /// The organization address repeats the patient address shape above: container, city,
        /// country, postal code, state and street address line members.
        /// </summary>
        string OrganizationAddrNode { get; }
        string OrganizationAddrCityNode { get; }
        string OrganizationAddrCountryNode { get; }
        string OrganizationAddrPostalCodeNode { get; }
        string OrganizationAddrStateNode { get; }
        string OrganizationAddrStreetAddressLineNode { get; }

        string SubstitutionNode { get; }
    }
}
