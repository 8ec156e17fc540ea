/*
 * Forwards a set of string-based operations to a generated SOAP proxy. The proxy is built with the
 * given IVarnostnaShema and points at the referral URL from the current IKConfig. A subscription
 * to configuration changes keeps that URL up to date on the same proxy instance. Each operation
 * writes the raw request to the debug log, passes its arguments to the proxy unchanged, and
 * returns the proxy's reply after ConvertToUtf8. The subscription lives on a static event, so
 * Dispose must be called to release the adapter.
 */
namespace TALRITIX.eHealth.IK
{
    using log4net;
    using TALRITIX.eHealth.IK.COSWebServiceV3;
    using TALRITIX.eHealth.IK.Konfiguracija;
    using TALRITIX.eHealth.IK.Services;
    using TALRITIX.eHealth.IK.Services.eNarocanje;
    using TALRITIX.eHealth.IK.VarnostnaShema;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// The proxy is held in ws, which this class assigns in its constructor but does not declare.
    /// The class only adds logging, URL tracking and response conversion around the proxy's own
    /// methods.
    /// </summary>
    public class COSServiceAdapterV3 : BaseServiceAdapter<CosWebServicePublicV3>, ICOSWebServiceV3, ISecurityHeader<SecurityTokenCosV3>, IConnectionInitializer, IDisposable
    {
        /// <summary>
        /// One logger is shared by all instances and named after this class, resolved through
        /// reflection when the type is initialised.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Stopwatch stopwatch;

        public COSServiceAdapterV3(IVarnostnaShema varnostnaShema) : base()
        {
            string ikVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The URL is read once, from the configuration current at construction time; later
            // changes reach the proxy only through OnConfigurationChanged.
            this.ws = new CosWebServicePublicV3(varnostnaShema)
            {
                Url = IKConfig.Konfiguracija.KonfiguracijaNapotnice.UrlNapotnice,
                UserAgent = string.Format("IK/{0}", ikVersion),
            };
            this.stopwatch = new Stopwatch();
            // The static event keeps a reference to this instance, so the adapter stays reachable
            // and keeps reacting to configuration changes until Dispose removes the handler.
            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        public void Dispose()
        {
            // Only the event handler is removed here; the proxy is not disposed. A second call
            // simply tries to remove a handler that is already gone, which has no effect.
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        /// <summary>
        /// Replaces the proxy URL in place when a new configuration is published. A null
        /// configuration, a missing referral section or an empty URL leaves the previous URL as it
        /// was, so a partial configuration never blanks the endpoint.
        /// </summary>
        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            if (konfiguracija != null && konfiguracija.KonfiguracijaNapotnice != null && !string.IsNullOrEmpty(konfiguracija.KonfiguracijaNapotnice.UrlNapotnice))
            {
                this.ws.Url = konfiguracija.KonfiguracijaNapotnice.UrlNapotnice;
            }
        }

        /// <summary>
        /// Reads the header straight from the proxy on each access, so callers always see whatever
        /// token the proxy currently holds.
        /// </summary>
        public SecurityTokenCosV3 SecurityTokenHeader
        {
            get
            {
                return this.ws.SecurityTokenHeader;
            }
        }

        /// <summary>
        /// Logging happens before the remote call, so the request is recorded even when the proxy
        /// throws. Exceptions are not caught here and reach the caller unchanged; the same shape
        /// repeats in every operation below.
        /// </summary>
        public string AppointmentRealisation(int version, string request)
        {
            // The whole request text goes into the debug log, so anything the request contains
            // appears there when debug logging is enabled.
            Log.Debug(request);
            string result = this.ws.AppointmentRealisation(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CancelAppointmentRealisation(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CancelAppointmentRealisation(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetReferralChanges(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetReferralChanges(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetGuidelineForProcedure(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetGuidelineForProcedure(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CancelAdmission(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CancelAdmission(version, request);
            return this.ConvertToUtf8(result);
        }

        public string SendMessage(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.SendMessage(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetFreeSlotForProcedureCOS(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetFreeSlotForProcedureCOS(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CreateAppointments(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CreateAppointments(version, request);
            return this.ConvertToUtf8(result);
        }

        public string UpdateAppointments(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.UpdateAppointments(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CancelAppointments(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CancelAppointments(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CreateReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CreateReferralAttachment(version, request);
            return this.ConvertToUtf8(result);
        }

        /// <summary>
        /// Only the returned string passes through ConvertToUtf8; referralXml is filled by the
        /// proxy and handed back to the caller exactly as the proxy sets it.
        /// </summary>
        public string GetReferral(int version, string request, out string referralXml)
        {
            Log.Debug(request);
            string result = this.ws.GetReferral(version, request, out referralXml);
            return this.ConvertToUtf8(result);
        }

        public string GetReferralList(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetReferralList(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetReferralPdf(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetReferralPdf(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetNewReferralId(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetNewReferralId(version, request);
            return this.ConvertToUtf8(result);
        }

        /// <summary>
        /// The signature bytes go to the proxy untouched, and the attribute marks that parameter as
        /// base64Binary for XML serialisation. Only request is logged, not the referral text or the
        /// signature.
        /// </summary>
        public string SubmitReferral(int version, string request, string referral, [XmlElement(DataType = "base64Binary")] byte[] signature)
        {
            Log.Debug(request);
            string result = this.ws.SubmitReferral(version, request, referral, signature);
            return this.ConvertToUtf8(result);
        }

        public string CreateAdmission(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CreateAdmission(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetReferralAttachment(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetReferralAttachmentList(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetReferralAttachmentList(version, request);
            return this.ConvertToUtf8(result);
        }

        public string UpdateReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.UpdateReferralAttachment(version, request);
            return this.ConvertToUtf8(result);
        }

        public string DeleteReferralAttachment(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.DeleteReferralAttachment(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetAppointment(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetAppointment(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetAppointmentsForPatient(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetAppointmentsForPatient(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetPrereservationForProcedureCOS(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetPrereservationForProcedureCOS(version, request);
            return this.ConvertToUtf8(result);
        }

        public string BookReservationCOS(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.BookReservationCOS(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CancelReservationCOS(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CancelReservationCOS(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CreateTask(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CreateTask(version, request);
            return this.ConvertToUtf8(result);
        }

        public string CloseTask(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.CloseTask(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetTasksList(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetTasksList(version, request);
            return this.ConvertToUtf8(result);
        }

        public string UpdateUrgencyTypeCode(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.UpdateUrgencyTypeCode(version, request);
            return this.ConvertToUtf8(result);
        }

        public string UpdateReferralValidity(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.UpdateReferralValidity(version, request);
            return this.ConvertToUtf8(result);
        }

        /// <summary>
        /// Unlike most operations, this one and GetReferralTimeline take no version number, and the
        /// proxy receives the request alone.
        /// </summary>
        public string SubmitCrossborderSlot(string request)
        {
            Log.Debug(request);
            string result = this.ws.SubmitCrossborderSlot(request);
            return this.ConvertToUtf8(result);
        }

        public string GetReferralTimeline(string request)
        {
            Log.Debug(request);
            string result = this.ws.GetReferralTimeline(request);
            return this.ConvertToUtf8(result);
        }

        /// <summary>
        /// The adapter method ends in Pdf but the proxy method it calls is GetAppointmentPDF, so
        /// the two names differ in case.
        /// </summary>
        public string GetAppointmentPdf(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetAppointmentPDF(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetAEUCandidates(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetAEUCandidates(version, request);
            return this.ConvertToUtf8(result);
        }

        public string GetAppointmentsForReordering(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.GetAppointmentsForReordering(version, request);
            return this.ConvertToUtf8(result);
        }

        public string ReferralTerminationWarning(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.ReferralTerminationWarning(version, request);
            return this.ConvertToUtf8(result);
        }

        public string ReferralTermination(int version, string request)
        {
            Log.Debug(request);
            string result = this.ws.ReferralTermination(version, request);
            return this.ConvertToUtf8(result);
        }

        /// <summary>
        /// Encodes the text to UTF-8 bytes and reads them back through a StreamReader, whose
        /// default encoding is UTF-8. For example, "č" becomes the two bytes C4 8D and reads back
        /// as "č". A leading U+FEFF character encodes as EF BB BF, which the reader treats as a
        /// byte order mark and drops. A null reply makes Encoding.UTF8.GetBytes throw
        /// ArgumentNullException, so a null response from the proxy surfaces as an exception here.
        /// </summary>
        private string ConvertToUtf8(string result)
        {
            MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(result));
            StreamReader streamReader = new StreamReader(input);
            result = streamReader.ReadToEnd();
            // Closing the reader also closes the MemoryStream it wraps.
            streamReader.Close();
            return result;
        }
    }
}
