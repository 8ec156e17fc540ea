/*
 * Declares the version 3 referral and appointment operations. It uses the same string-request,
 * string-result pattern as the version 1 and 2 interface, but its security header is typed with
 * SecurityTokenCosV3. Most operations take a version number and the request text. SubmitReferral
 * instead takes the referral and a byte signature as separate arguments, and GetReferral is the
 * only call returning referral XML through an out parameter. InitConnection is redeclared with
 * `new` so that both of its arguments are optional.
 */
namespace TALRITIX.eHealth.IK
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using TALRITIX.eHealth.IK.Services;

    /// <summary>
    /// Operations of version 3 of the referral and appointment service, as COSServiceAdapterV3 offers them.
    /// </summary>
    public interface ICOSWebServiceV3 : ISecurityHeader<TALRITIX.eHealth.IK.Services.eNarocanje.SecurityTokenCosV3>, IConnectionInitializer
    {
        /// <summary>
        /// The certificate may be left out: the connection then goes on with the cookies of the
        /// sign-in alone.
        /// </summary>
        new void InitConnection(X509Certificate2 certificate = null, CookieContainer cookieContainer = null);

        /// <summary>
        /// Realisation and its cancellation take just the version and the request text.
        /// </summary>
        string AppointmentRealisation(int version, string request);

        string CancelAppointmentRealisation(int version, string request);

        string GetReferralChanges(int version, string request);

        string GetGuidelineForProcedure(int version, string request);

        string CancelAdmission(int version, string request);

        string SendMessage(int version, string request);

        /// <summary>
        /// The COS-suffixed calls here, together with the prereservation, booking and
        /// cancel-reservation calls further down, share the version-plus-request shape.
        /// </summary>
        string GetFreeSlotForProcedureCOS(int version, string request);

        /// <summary>
        /// The create, update and cancel appointment calls each act on the request text as a whole.
        /// </summary>
        string CreateAppointments(int version, string request);

        string UpdateAppointments(int version, string request);

        string CancelAppointments(int version, string request);

        string CreateReferralAttachment(int version, string request);

        /// <summary>
        /// The only operation in this interface that gives back referral XML through an out
        /// parameter.
        /// </summary>
        string GetReferral(int version, string request, out string referralXml);

        string GetReferralList(int version, string request);

        string GetReferralPdf(int version, string request);

        /// <summary>
        /// A new referral id is fetched separately, ahead of SubmitReferral.
        /// </summary>
        string GetNewReferralId(int version, string request);

        /// <summary>
        /// Takes the referral text and its signature bytes as their own arguments, next to the
        /// request, instead of one combined payload.
        /// </summary>
        string SubmitReferral(int version, string request, string referral, byte[] signature);

        string CreateAdmission(int version, string request);

        string GetReferralAttachment(int version, string request);

        string GetReferralAttachmentList(int version, string request);

        string UpdateReferralAttachment(int version, string request);

        string DeleteReferralAttachment(int version, string request);

        string GetAppointment(int version, string request);

        string GetAppointmentsForPatient(int version, string request);

        string GetPrereservationForProcedureCOS(int version, string request);

        string BookReservationCOS(int version, string request);

        string CancelReservationCOS(int version, string request);

        /// <summary>
        /// The task calls (create, close and list) take the version and the request text only.
        /// </summary>
        string CreateTask(int version, string request);

        string CloseTask(int version, string request);

        string GetTasksList(int version, string request);

        string UpdateUrgencyTypeCode(int version, string request);

        string UpdateReferralValidity(int version, string request);

        /// <summary>
        /// Takes no version argument, and neither does GetReferralTimeline below.
        /// </summary>
        string SubmitCrossborderSlot(string request);

        string GetReferralTimeline(string request);

        string GetAppointmentPdf(int version, string request);

        string GetAEUCandidates(int version, string request);

        string GetAppointmentsForReordering(int version, string request);

        string ReferralTerminationWarning(int version, string request);

        /// <summary>
        /// Shares the version-plus-request signature with the warning call above.
        /// </summary>
        string ReferralTermination(int version, string request);
    }
}
