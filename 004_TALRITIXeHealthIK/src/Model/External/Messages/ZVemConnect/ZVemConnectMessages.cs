/*
 * Plain property classes that model zVEM Connect messages: a generic answer envelope, the approved
 * medication list with its nested administrative, dosage and timing parts, and the patient-contact
 * query result with the add, update and delete requests. The classes hold no logic, and callers
 * fill or read them. The contact requests tie back to the query result through VersionId, and
 * through ContactPointId, which has the same int type as ContactPoint.Id.
 */
using System;
using System.Collections.Generic;
using TALRITIX.eHealth.IK.Model.Izjeme;

namespace TALRITIX.eHealth.IK.Model.External.Messages.ZVemConnect
{
    /// <summary>
    /// Envelope of every zVEM Connect answer: success flag, the operation's data and the errors.
    /// </summary>
    public class ZVemConnectServiceResponseGeneric
    {
        public bool Success { get; set; }
        /// <summary>
        /// Typed as object, so reading it as one of the data classes below, such as the
        /// approved-medication or contact result, takes a cast or conversion by the caller. The
        /// envelope itself does not record which class applies.
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// Array of the nested error type declared in ZVemConnectIzjema. Nothing here ties it to
        /// Success, so a consumer decides how to treat a false Success that comes with a null or
        /// empty array.
        /// </summary>
        public ZVemConnectIzjema.ZVemConnectError[] Errors { get; set; }
    }

    /// <summary>
    /// Data of /medication/api/v2/okz/{id}/approved: the patient's approved medication list.
    /// </summary>
    public class ZVemConnectServiceResponseGetMedicationOkzApproved
    {
        public int Version { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null, while
        /// MedicationItem.UpdatedAt is nullable and can show that the value is absent.
        /// </summary>
        public DateTime UpdatedAt { get; set; }
        public OkzSystemValue PatientIdentifier { get; set; }
        public string Status { get; set; }
        public OkzAdministrativeData AdministrativeDataOfIssuerOrganization { get; set; }
        public OkzDocumentIdentifier DocumentIdentifier { get; set; }
        public OkzMedicationManagement MedicationManagement { get; set; }
        /// <summary>
        /// Not initialised by the class, so it stays null until assigned, and code that walks it
        /// has to allow for null.
        /// </summary>
        public List<MedicationItem> MedicationList { get; set; }
    }

    public class OkzSystemValue
    {
        public string System { get; set; }
        public string Value { get; set; }
    }

    public class OkzTypeValue
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }

    public class OkzNameSystemValue
    {
        public string Name { get; set; }
        public string System { get; set; }
        public string Value { get; set; }
    }

    public class OkzCodeLabel
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }

    public class IdentifierName
    {
        public string Name { get; set; }
    }

    public class OkzAdministrativeData
    {
        public string LevelOfService { get; set; }
        public string OrganizationName { get; set; }
        public OkzSystemValue OrganizationIdentifier { get; set; }
        /// <summary>
        /// Nullable, like SeamlessCare below, so a missing approval date or flag stays null instead
        /// of taking a default value.
        /// </summary>
        public DateTime? ApprovedDate { get; set; }
        public bool? SeamlessCare { get; set; }
        public string VzdTierOneCode { get; set; }
        public OkzAuthorizer Authorizer { get; set; }
        public OkzCoordinationDoctor CoordinationDoctor { get; set; }
    }

    public class OkzAuthorizer
    {
        public string Name { get; set; }
        public OkzSystemValue PersonIdentifier { get; set; }
        public OkzTypeValue MobileCommunication { get; set; }
        public OkzTypeValue TelephoneCommunication { get; set; }
        public OkzTypeValue EmailCommunication { get; set; }
    }

    public class OkzCoordinationDoctor
    {
        public string Name { get; set; }
        public OkzSystemValue PersonIdentifier { get; set; }
        public string CoordinationComment { get; set; }
    }

    public class OkzDocumentIdentifier
    {
        public string Id { get; set; }
        public string UniqueId { get; set; }
        public string RepositoryUniqueId { get; set; }
        public string HomeCommunityId { get; set; }
    }

    public class OkzMedicationManagement
    {
        public string AdditionalInstructions { get; set; }
        public string OtherProducts { get; set; }
        public string PharmacistComment { get; set; }
        public string Allergies { get; set; }
    }

    public class MedicationItem
    {
        public DateTime? UpdatedAt { get; set; }
        public string ItemId { get; set; }
        public OkzNameSystemValue Identifier { get; set; }
        public OkzMedication Medication { get; set; }
        public string MethodOfUse { get; set; }
        public string UseAccordingToSchemeOrOther { get; set; }
        public OkzUseMorningNoonEvening UseMorningNoonEvening { get; set; }
        public OkzUseFrequencyOrInterval UseFrequencyOrInterval { get; set; }
        public string AdditionalWarnings { get; set; }
        public string PurposeOfUse { get; set; }
        public string TypeOfChange { get; set; }
        public string CommentOfChange { get; set; }
        public OkzStartEnd OrderDetails { get; set; }
        public string PharmacistNote { get; set; }
    }

    public class OkzMedication
    {
        /// <summary>
        /// Each constituent carries only a name, and the list is null until assigned.
        /// </summary>
        public List<IdentifierName> Constituent { get; set; }
    }

    /// <summary>
    /// Dose split into three time-of-day slots, each a reference that can be null when nothing is
    /// given for that time.
    /// </summary>
    public class OkzUseMorningNoonEvening
    {
        public OkzDosageTimeOfDay DosageMorning { get; set; }
        public OkzDosageTimeOfDay DosageNoon { get; set; }
        public OkzDosageTimeOfDay DosageEvening { get; set; }
    }

    public class OkzDosageTimeOfDay
    {
        public OkzAmount Amount { get; set; }
        public OkzCodeLabel DoseUnit { get; set; }
        public string AdditionalDescription { get; set; }
        public OkzTimeOfDay Timing { get; set; }
    }

    public class OkzTimeOfDay
    {
        public string TimeOfDay { get; set; }
    }

    public class OkzAmount
    {
        /// <summary>
        /// Three nullable values let one type hold either a single amount or a range, and nothing
        /// here enforces which form is set or that MinValue does not exceed MaxValue. For example,
        /// one to two units could arrive as MinValue 1 and MaxValue 2 with Value null.
        /// </summary>
        public double? Value { get; set; }
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }
    }

    public class OkzUseFrequencyOrInterval
    {
        /// <summary>
        /// Dosage and NonDailyTiming are both nullable references, and the class requires neither
        /// of them, so a reader checks each before use.
        /// </summary>
        public OkzDosageFrequencyOrInterval Dosage { get; set; }
        public OkzNonDailyTiming NonDailyTiming { get; set; }
    }

    public class OkzDosageFrequencyOrInterval
    {
        public OkzAmount Amount { get; set; }
        public OkzCodeLabel DoseUnit { get; set; }
        public string AdditionalDescription { get; set; }
        public OkzDailyTiming Timing { get; set; }
    }

    public class OkzDailyTiming
    {
        /// <summary>
        /// DailyFrequency and DailyInterval are separate slots, and either, both or neither may be
        /// filled, since nothing here chooses between them.
        /// </summary>
        public OkzFrequency DailyFrequency { get; set; }
        public OkzInterval DailyInterval { get; set; }
    }

    public class OkzFrequency
    {
        /// <summary>
        /// Same single-value-or-range pattern as OkzAmount, with the unit held as free text.
        /// </summary>
        public double? Frequency { get; set; }
        public double? MinFrequency { get; set; }
        public double? MaxFrequency { get; set; }
        public string FrequencyUnit { get; set; }
    }

    public class OkzInterval
    {
        public double? Interval { get; set; }
        public double? MinInterval { get; set; }
        public double? MaxInterval { get; set; }
        public string IntervalUnit { get; set; }
    }

    public class OkzNonDailyTiming
    {
        /// <summary>
        /// Reuses OkzInterval, the same type that holds the daily interval.
        /// </summary>
        public OkzInterval Interval { get; set; }
        public OkzActivitiesPerTimePeriod ActivitiesPerTimePeriod { get; set; }
    }

    public class OkzActivitiesPerTimePeriod
    {
        public double? ActivitiesPerTimePeriod { get; set; }
        public double? MinActivitiesPerTimePeriod { get; set; }
        public double? MaxActivitiesPerTimePeriod { get; set; }
        public string TimePeriod { get; set; }
    }

    public class OkzStartEnd
    {
        /// <summary>
        /// Both dates are nullable, so an order with no end can leave EndDate null.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }

    /// <summary>
    /// Data of the contact queries and of add/update/delete: the patient's contact points and the
    /// version the next change must name.
    /// </summary>
    public class ZVemConnectServiceResponseGetPatientContacts
    {
        /// <summary>
        /// String version token, and the add, update and delete requests each carry a VersionId of
        /// the same string type.
        /// </summary>
        public string VersionId { get; set; }
        public List<ContactPoint> ContactPoints { get; set; }
    }

    public class ContactPoint
    {
        /// <summary>
        /// Int, matching the ContactPointId of the update and delete requests.
        /// </summary>
        public int Id { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string Value { get; set; }
        public string DisplayValue { get; set; }
        /// <summary>
        /// Non-nullable bools default to false, so here a value that was never set and an explicit
        /// false look the same.
        /// </summary>
        public bool Active { get; set; }
        public bool InstitutionContact { get; set; }
        public string InstitutionName { get; set; }
        public string InstitutionTypeCode { get; set; }
        public string InstitutionTypeDisplay { get; set; }
    }

    public class ZVemConnectServiceRequestAddPatientContact
    {
        public string Type { get; set; }
        public string Value { get; set; }
        public string VersionId { get; set; }
        /// <summary>
        /// Non-nullable, so it reads as false unless set. InstitutionName and InstitutionTypeCode
        /// are plain strings that stay null when not given.
        /// </summary>
        public bool InstitutionContact { get; set; }
        public string InstitutionName { get; set; }
        public string InstitutionTypeCode { get; set; }
    }

    /// <summary>
    /// Inherits every field of the add request, including VersionId, and adds only the id of the
    /// contact point to change.
    /// </summary>
    public class ZVemConnectServiceRequestUpdatePatientContact : ZVemConnectServiceRequestAddPatientContact
    {
        public int ContactPointId { get; set; }
    }

    /// <summary>
    /// Needs only the contact point id and the version, not the contact's type or value.
    /// </summary>
    public class ZVemConnectServiceRequestDeletePatientContact
    {
        public int ContactPointId { get; set; }
        public string VersionId { get; set; }
    }
}
