/*
 * Adapts the referral and appointment web service proxy to ICOSWebService. The constructor builds
 * the proxy with the security scheme, the referral URL from KonfiguracijaNapotnice and an IK user
 * agent, and subscribes to configuration changes so the URL can be replaced later. Nearly every
 * operation logs its request at debug level, forwards the arguments unchanged through the base ws
 * property, and passes the returned string through ConvertToUtf8. Out parameters are returned
 * exactly as the proxy sets them. Dispose unsubscribes the handler.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Services;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK
{
    public class COSServiceAdapter : BaseServiceAdapter<COSWebService.CosWebServicePublic>, ICOSWebService, ISecurityHeader<TALRITIX.eHealth.IK.Services.eNarocanje.SecurityToken>, IConnectionInitializer, IDisposable
    {
        #region Constructor

        public COSServiceAdapter(IVarnostnaShema varnostnaShema)
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ws = new COSWebService.CosWebServicePublic(varnostnaShema)
            {
                Url = IKConfig.Konfiguracija.KonfiguracijaNapotnice.UrlNapotnice,
                UserAgent = $"IK/{version}"
            };

            // This is a separate instance; the idle-connection timing in the base class uses
            // ConnectionStopwatch instead.
            stopwatch = new Stopwatch();

            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        #endregion


        #region Dispose
        /// <summary>
        /// Only unsubscribes from configuration changes; the proxy itself is not disposed here.
        /// </summary>
        public void Dispose() {
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }
        #endregion
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Applies the new UrlNapotnice only when the configuration, its section and the URL are
        /// all present and non-empty; otherwise the previous URL stays.
        /// </summary>
        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija) {
            if (konfiguracija != null &&
                konfiguracija.KonfiguracijaNapotnice != null &&
                !string.IsNullOrEmpty(konfiguracija.KonfiguracijaNapotnice.UrlNapotnice)) {
                // Later proxy calls use this URL; connections already pooled for the old URL are
                // not closed by this handler.
                ws.Url = konfiguracija.KonfiguracijaNapotnice.UrlNapotnice;
            }
        }

        #region Properties

        public TALRITIX.eHealth.IK.Services.eNarocanje.SecurityToken SecurityTokenHeader
		{
            get
			{
				// Returns the proxy's eNarocanje token type, not the Services.SecurityToken
				// exposed by the audit and SiNCP adapters.
				return ws.SecurityTokenHeader;
			}

		}

        #endregion

        #region Fields

        /// <summary>
        /// Merilnik časa klica storitve.
        /// </summary>
        private readonly Stopwatch stopwatch;

        #endregion

        #region Operations
        public string GetFreeSlotForProcedure(int version, string request)
        {
            // The whole request string is written to the debug log before the call.
            Log.Debug(request);
            string result = ws.GetFreeSlotForProcedure(version, request);
            // If the proxy returns null, ConvertToUtf8 throws, because Encoding.GetBytes rejects
            // null.
            return ConvertToUtf8(result);
        }

        public string GetPrereservationForProcedure(int version, string request)
        {
            Log.Debug(request);
            // Same pattern as GetFreeSlotForProcedure: version and request are passed through
            // without any checks.
            string result = ws.GetPrereservationForProcedure(version, request);
            return ConvertToUtf8(result);
        }

        public string BookReservation(int version, string request)
        {
            Log.Debug(request);
            // Exceptions raised by the proxy propagate to the caller untouched; nothing here
            // retries or wraps them.
            string result = ws.BookReservation(version, request);
            return ConvertToUtf8(result);
        }

        public string CancelReservation(int version, string request)
        {
            Log.Debug(request);
            string result = ws.CancelReservation(version, request);
            return ConvertToUtf8(result);
        }

        public string GetAppointmentsForPatient(int version, string request)
        {
            Log.Debug(request);
            string result = ws.GetAppointmentsForPatient(version, request);
            return ConvertToUtf8(result);
        }

        public string CreateReferral(int version, string referral, string request, out string referralXml)
        {
            // The referral document and the request are logged separately, each with its own
            // prefix, so the two can be told apart in the log.
            Log.Debug("Creating referral document: " + referral);
            Log.Debug("Create referral request: " + request);

            string result = ws.CreateReferral(version, referral, request, out referralXml);
            // Only the returned string goes through ConvertToUtf8; referralXml is handed back
            // exactly as the proxy set it.
            return ConvertToUtf8(result);
        }

        public string UpdateReferral(int version, string referral, string request, out string referralXml)
        {
            Log.Debug("Updating referral document: " + referral);
            Log.Debug("Update referral request: " + request);

            string result = ws.UpdateReferral(version, referral, request, out referralXml);
            return ConvertToUtf8(result);
        }

        public string UpdateReferralWithSign(int version, string referral, string request, out string referralXml)
        {
            Log.Debug("Updating referral document: " + referral);
            // This shares the "Updating referral document" prefix with UpdateReferral; only the
            // second log line tells the two calls apart.
            Log.Debug("Update referral with sign request: " + request);

            string result = ws.UpdateReferralWithSign(version, referral, request, out referralXml);
            return ConvertToUtf8(result);
        }

        public string SignDocument(int version, Byte[] signedDocument, string request)
        {
            Log.Debug(request);
            // Only the request is logged; the signed document bytes are sent to the service
            // without being written to the log.
            string result = ws.SignDocument(version, signedDocument, request);
            return ConvertToUtf8(result);
        }

        public string CancelReferral(int version, string request)
        {
            Log.Debug(request);
            string result = ws.CancelReferral(version, request);
            return ConvertToUtf8(result);
        }

        public string CancelReferralWithSign(int version, string request, out string referralXml)
        {
            Log.Debug(request);
            // Unlike CancelReferral, this variant also returns the referral XML through the out
            // parameter.
            string result = ws.CancelReferralWithSign(version, request, out referralXml);
            return ConvertToUtf8(result);
        }

        public string AppointmentCreatedForReferral(int version, string request)
        {
            Log.Debug(request);
            string result = ws.AppointmentCreatedForReferral(version, request);
            return ConvertToUtf8(result);
        }

        public string AppointmentRescheduled(int version, string request)
        {
            Log.Debug(request);
            string result = ws.AppointmentRescheduled(version, request);
            return ConvertToUtf8(result);
        }

        public string CancelAppointmentForReferral(int version, string request)
        {
            Log.Debug(request);
            string result = ws.CancelAppointmentForReferral(version, request);
            return ConvertToUtf8(result);
        }

        public string GetAppointment(int version, string request)
        {
            Log.Debug(request);
            string result = ws.GetAppointment(version, request);
            return ConvertToUtf8(result);
        }

        public string PatientAdmittedForReferral(int version, string request)
        {
            Log.Debug(request);
            string result = ws.PatientAdmittedForReferral(version, request);
            return ConvertToUtf8(result);
        }

        public string CancelAdmissionForReferral(int version, string request)
        {
            Log.Debug(request);
            string result = ws.CancelAdmissionForReferral(version, request);
            return ConvertToUtf8(result);
        }

        public string ReferralUsed(int version, string request)
        {
            Log.Debug(request);
            string result = ws.ReferralUsed(version, request);
            return ConvertToUtf8(result);
        }

        public string CancelReferralUsage(int version, string request)
        {
            Log.Debug(request);
            string result = ws.CancelReferralUsage(version, request);
            return ConvertToUtf8(result);
        }

        public string CreateReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = ws.CreateReferralAttachment(version, request);
            return ConvertToUtf8(result);
        }

        public string GetReferralAttachmentList(int version, string request)
        {
            Log.Debug(request);
            string result = ws.GetReferralAttachmentList(version, request);
            return ConvertToUtf8(result);
        }

        public string GetReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = ws.GetReferralAttachment(version, request);
            return ConvertToUtf8(result);
        }

        public string UpdateReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = ws.UpdateReferralAttachment(version, request);
            return ConvertToUtf8(result);
        }

        public string DeleteReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = ws.DeleteReferralAttachment(version, request);
            return ConvertToUtf8(result);
        }

        public string GetReferral(int version, string request, out string referralXml)
        {
            Log.Debug(request);
            string result = ws.GetReferral(version, request, out referralXml);
            return ConvertToUtf8(result);
        }

        public string GetReferralList(int version, string request)
        {
            Log.Debug(request);
            string result = ws.GetReferralList(version, request);
            return ConvertToUtf8(result);
        }

        public string GetGuidelineForProcedure(int version, string request)
        {
            Log.Debug(request);
            string result = ws.GetGuidelineForProcedure(version, request);
            return ConvertToUtf8(result);
        }

        public string PingTest(int version, string request)
        {
            // Returns an empty string without logging anything or contacting the service.
            return String.Empty;
        }

        public string GetReferralPdf(int version, string request)
        {
            Log.Debug(request);
            // The PDF comes back as a string and goes through ConvertToUtf8 like any other reply.
            string result = ws.GetReferralPdf(version, request);
            return ConvertToUtf8(result);
        }

        public string UpdateReferralValidity(int version, string request)
        {
            Log.Debug(request);
            string result = ws.UpdateReferralValidity(version, request);
            return ConvertToUtf8(result);
        }

        public string SubmitCrossborderSlot(string request)
        {
            Log.Debug(request);
            // This operation and GetReferralTimeline take no version argument, matching the proxy
            // methods they call.
            string result = ws.SubmitCrossborderSlot(request);
            return ConvertToUtf8(result);
        }

        public string GetReferralTimeline(string request)
        {
            Log.Debug(request);
            string result = ws.GetReferralTimeline(request);
            return ConvertToUtf8(result);
        }

        public string GetAppointmentPdf(int version, string request)
        {
            Log.Debug(request);
            // The proxy method is spelled GetAppointmentPDF, with different letter case from this
            // adapter method.
            string result = ws.GetAppointmentPDF(version, request);
            return ConvertToUtf8(result);
        }

        /// <summary>
        /// Opozorilo pacientu, HCP ali trenutnem nosilcu, da se njegov napotilnica mora v kratkem naslednjem obdobju zaključiti zaradi upoštevanja zakonsko določene velidnosti napotnice.
        /// </summary>
        public string ReferralTerminationWarning(int version, string request)
        {
            // Follows the same log, forward and convert sequence as the other operations.
            Log.Debug(request);
            string result = ws.ReferralTerminationWarning(version, request);
            return ConvertToUtf8(result);
        }

        /// <summary>
        /// Beleženje zaključka validnosti napotnice/vseh prej preklicanih ali zapadlih terminov, ki pripadajo zaključeni napotnici
        /// </summary>
        public string ReferralTermination(int version, string request)
        {
            Log.Debug(request);
            string result = ws.ReferralTermination(version, request);
            return ConvertToUtf8(result);
        }

        /// <summary>
        /// Encodes the string as UTF-8 bytes and reads it back with a StreamReader, whose default
        /// encoding is UTF-8, so the text is decoded with the encoding it was written in. For
        /// example, a reply containing "č" becomes the two bytes of its UTF-8 form and is decoded
        /// back to "č". Closing the reader also closes the underlying MemoryStream.
        /// </summary>
        private string ConvertToUtf8(string result)
        {
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(result));
            StreamReader reader = new StreamReader(stream);
            result = reader.ReadToEnd();
            reader.Close();

            return result;
        }

        #endregion
    }
}
