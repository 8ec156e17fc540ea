/*
 * Declares the referral and appointment calls as string-in, string-out operations. Nearly every
 * operation takes a version number first and the request as a string. The create, update, get and
 * signed-cancel referral calls also return the referral XML through an out parameter. The
 * interface combines a security header typed with the eNarocanje SecurityToken and the connection
 * initializer. It redeclares InitConnection with `new` so that both of its arguments are optional
 * and a caller can invoke it with no arguments.
 */
namespace TALRITIX.eHealth.IK
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using TALRITIX.eHealth.IK.Services;

    /// <summary>
    /// Operations of versions 1 and 2 of the referral and appointment service, as COSServiceAdapter offers them.
    /// </summary>
    public interface ICOSWebService : ISecurityHeader<TALRITIX.eHealth.IK.Services.eNarocanje.SecurityToken>, IConnectionInitializer
    {
        /// <summary>
        /// The certificate may be left out: the connection then goes on with the cookies of the
        /// sign-in alone.
        /// </summary>
        new void InitConnection(X509Certificate2 certificate = null, CookieContainer cookieContainer = null);

        /// <summary>
        /// The free-slot, prereservation, booking and cancel-reservation calls each take only the
        /// version and the request text.
        /// </summary>
        string GetFreeSlotForProcedure(int version, string request);

        string GetPrereservationForProcedure(int version, string request);

        string BookReservation(int version, string request);

        string CancelReservation(int version, string request);

        string GetAppointmentsForPatient(int version, string request);

        /// <summary>
        /// Besides the string result, this gives back referral XML through referralXml.
        /// UpdateReferral and UpdateReferralWithSign take the same referral and request pair.
        /// </summary>
        string CreateReferral(int version, string referral, string request, out string referralXml);

        string UpdateReferral(int version, string referral, string request, out string referralXml);

        string UpdateReferralWithSign(int version, string referral, string request, out string referralXml);

        /// <summary>
        /// This is the only operation here that takes its payload as raw bytes instead of a string.
        /// </summary>
        string SignDocument(int version, Byte[] signedDocument, string request);

        string CancelReferral(int version, string request);

        /// <summary>
        /// Like GetReferral, this returns referral XML through an out parameter next to the string
        /// result.
        /// </summary>
        string CancelReferralWithSign(int version, string request, out string referralXml);

        string AppointmentCreatedForReferral(int version, string request);

        string AppointmentRescheduled(int version, string request);

        string CancelAppointmentForReferral(int version, string request);

        string GetAppointment(int version, string request);

        string PatientAdmittedForReferral(int version, string request);

        string CancelAdmissionForReferral(int version, string request);

        string ReferralUsed(int version, string request);

        string CancelReferralUsage(int version, string request);

        /// <summary>
        /// The attachment operations, from create through delete, follow the plain version and
        /// request shape.
        /// </summary>
        string CreateReferralAttachment(int version, string request);

        string GetReferralAttachmentList(int version, string request);

        string GetReferralAttachment(int version, string request);

        string UpdateReferralAttachment(int version, string request);

        string DeleteReferralAttachment(int version, string request);

        string GetReferral(int version, string request, out string referralXml);

        string GetReferralList(int version, string request);

        string GetGuidelineForProcedure(int version, string request);

        string PingTest(int version, string request);

        string GetReferralPdf(int version, string request);

        string UpdateReferralValidity(int version, string request);

        /// <summary>
        /// Takes no version argument, and neither does GetReferralTimeline below.
        /// </summary>
        string SubmitCrossborderSlot(string request);

        string GetReferralTimeline(string request);

        string GetAppointmentPdf(int version, string request);

        /// <summary>
        /// The warning call and ReferralTermination share the same signature, version plus request.
        /// </summary>
        string ReferralTerminationWarning(int version, string request);

        string ReferralTermination(int version, string request);
    }
}
