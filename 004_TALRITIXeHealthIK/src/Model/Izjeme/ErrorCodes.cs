// ReSharper disable InconsistentNaming
// ReSharper disable IdentifierTypo

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    /// <summary>
    /// String constants for error codes. Because they are const, their values are compiled into
    /// each caller, so changing a value means rebuilding every referencing assembly, while renaming
    /// a constant only affects source.
    /// </summary>
    public class ErrorCodes
    {
        /// <summary>
        /// These codes have no prefix, and each value equals its constant name except
        /// UnknownDocType.
        /// </summary>
        public const string AddNewRole = "AddNewRole";
        public const string RemoteFileTimeout = "RemoteFileTimeout";
        /// <summary>
        /// The value contains spaces and differs from the name, so any text match must use the
        /// value, not the name.
        /// </summary>
        public const string UnknownDocType = "Unknown doc type";
        public const string NoPrescriptionItems = "NoPrescriptionItems";
        public const string NoDispenseItems = "NoDispenseItems";
        public const string SignatureCanceled = "SignatureCanceled";
        public const string UserNotLoggedIn = "UserNotLoggedIn";
        public const string InstitutionNotAuthorized = "InstitutionNotAuthorized";
        public const string DocumentAlreadyRevoked = "DocumentAlreadyRevoked";
        public const string RevokeNotAllowed = "RevokeNotAllowed";
        public const string SignatureMismatch = "SignatureMismatch";
        public const string UserMessagesNotHandled = "UserMessagesNotHandled";

        /// <summary>
        /// In the COS_ group every value repeats its constant name exactly.
        /// </summary>
        public const string COS_GeneralError = "COS_GeneralError";
        public const string COS_CommunicationError = "COS_CommunicationError";
        public const string COS_CommunicationServiceNotAvailable = "COS_CommunicationServiceNotAvailable";
        public const string COS_IHCommunicationServiceNotAvailable = "COS_IHCommunicationServiceNotAvailable";
        public const string COS_XMLSchemaError = "COS_XMLSchemaError";
        public const string COS_DataValidationError = "COS_DataValidationError";
        public const string COS_RequiredFieldEmpty = "COS_RequiredFieldEmpty";
        public const string COS_DataFormatError = "COS_DataFormatError";
        public const string COS_MedicalDataValidationError = "COS_MedicalDataValidationError";
        public const string COS_AgeRestriction = "COS_AgeRestriction";
        public const string COS_DiagnosisRestriction = "COS_DiagnosisRestriction";
        public const string COS_GenderRestriction = "COS_GenderRestriction";
        public const string COS_EOrderingNotAllowed = "COS_EOrderingNotAllowed";
        public const string COS_EOrderingUrgencyCodeNotAllowed = "COS_EOrderingUrgencyCodeNotAllowed";
        public const string COS_MedicalProcedureNotActive = "COS_MedicalProcedureNotActive";
        public const string COS_InvalidReferralStatus = "COS_InvalidReferralStatus";
        public const string COS_InvalidAppointmentStatus = "COS_InvalidAppointmentStatus";
        public const string COS_InvalidAppointmentMedicalFacility = "COS_InvalidAppointmentMedicalFacility";
        public const string COS_EOrderingAfterFirstRealisationNotAllowed = "COS_EOrderingAfterFirstRealisationNotAllowed";
        public const string COS_PermissionError = "COS_PermissionError";

        /// <summary>
        /// The single VS_ code, whose value equals its name.
        /// </summary>
        public const string VS_AuthenticateError = "VS_AuthenticateError";

        /// <summary>
        /// In the CERT_ group the values equal the names.
        /// </summary>
        public const string CERT_NoSelection = "CERT_NoSelection";
        public const string CERT_NotFound = "CERT_NotFound";
        public const string CERT_NotValid = "CERT_NotValid";
        public const string CERT_IssuerNotQualified = "CERT_IssuerNotQualified";
        public const string CERT_NoPrivateKey = "CERT_NoPrivateKey";
        /// <summary>
        /// SincpInternal, SloadoInternal and ClinicalDecisionInternal match their names.
        /// </summary>
        public const string SincpInternal = "SincpInternal";
        public const string SloadoInternal = "SloadoInternal";
        /// <summary>
        /// The value is upper case with underscores, unlike the constant name, so it cannot be
        /// derived from the name.
        /// </summary>
        public const string ZVemConnectInternal = "ZVEM_CONNECT_INTERNAL";
        public const string ClinicalDecisionInternal = "ClinicalDecisionInternal";
    }
}
