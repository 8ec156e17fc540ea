/*
 * Forwards conversation and system-message operations to a generated SOAP proxy behind
 * IConversationService. The constructor builds the proxy with the given IVarnostnaShema and points
 * it at the messages URL from the KonfiguracijaRecepti section of the current IKConfig. It also
 * subscribes to configuration changes so that later URL edits apply to the same proxy until
 * Dispose detaches it. Each operation writes a fixed info message before forwarding its request
 * object to the proxy. The three search-type operations also log their search fields at debug
 * level. Results are returned exactly as the proxy gives them, with no conversion.
 */
namespace TALRITIX.eHealth.IK
{
    using log4net;
    using TALRITIX.eHealth.IK.conversationService;
    using TALRITIX.eHealth.IK.Konfiguracija;
    using TALRITIX.eHealth.IK.Services;
    using TALRITIX.eHealth.IK.VarnostnaShema;
    using System;
    using System.Reflection;
    using System.ServiceModel;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The proxy lives in the inherited ws field; this class only assigns it and calls through it.
    /// </summary>
    public class ConversationServiceAdapter : BaseServiceAdapter<conversationService.conversationService>, IConversationService, ISecurityHeader<SecurityToken>, IConnectionInitializer, IDisposable
    {
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ConversationServiceAdapter(IVarnostnaShema varnostnaShema) : base()
        {
            string ikVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The URL is read once at construction, and the User-Agent is IK/ followed by the
            // executing assembly's version, the same form COSServiceAdapterV3 uses.
            this.ws = new conversationService.conversationService(varnostnaShema)
            {
                Url = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlSporocila,
                UserAgent = string.Format("IK/{0}", ikVersion),
            };
            // The static event holds this instance until Dispose removes the handler.
            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        public string newConversation(ConversationRequestType conversationRequest)
        {
            // Only a fixed message is logged for this operation; no request fields are written.
            Log.Info("Calling EER WS operation...");
            return this.ws.newConversation(conversationRequest);
        }

        public ConversationRecordType[] searchConversations(ConversationSearchType conversationSearchRequest)
        {
            Log.Info("Calling EER WS operation...");
            // The request's properties are read before the proxy call, so a null request throws
            // NullReferenceException here rather than reaching the proxy. The labels are not the
            // property names: the value after datumIzbran is datumOdSpecified and the value after
            // tipKonzultacije is status. The twelve placeholders {0} to {11} must stay in step
            // with the twelve arguments.
            Log.Debug(string.Format("idPredpisa = {0}, idPacienta = {1}, poizvedovalecBPI = {2}, poizvedovalecInstitucijaBPI = {3}, datumOd = {4}, datumDo = {5}, datumIzbran = {6}, tipKonzultacije = {7}, tipKonzultacijeSpecified = {8}, datumCasOd = {9}, datumCasDo = {10}, datumCasIzbran = {11}",
                conversationSearchRequest.idPredpisa, conversationSearchRequest.idPacienta, conversationSearchRequest.bpiOseba, conversationSearchRequest.bpiOrganizacija, conversationSearchRequest.datumOd, conversationSearchRequest.datumDo, conversationSearchRequest.datumOdSpecified, conversationSearchRequest.status, conversationSearchRequest.statusSpecified, conversationSearchRequest.datumCasOd, conversationSearchRequest.datumCasDo, conversationSearchRequest.datumCasOdSpecified));
            return this.ws.searchConversations(conversationSearchRequest);
        }

        public SystemMessageRecordType[] searchSystemMessages(SystemMessagesSearchType systemMessagesSearchRequest)
        {
            Log.Info("Calling EER WS operation...");
            // This uses the same layout as the conversation search without the status pair, with
            // ten placeholders matched to ten arguments.
            Log.Debug(string.Format("idPredpisa = {0}, idPacienta = {1}, poizvedovalecBPI = {2}, poizvedovalecInstitucijaBPI = {3}, datumOd = {4}, datumDo = {5}, datumIzbran = {6}, datumCasOd = {7}, datumCasDo = {8}, datumCasIzbran = {9}",
                systemMessagesSearchRequest.idPredpisa, systemMessagesSearchRequest.idPacienta, systemMessagesSearchRequest.bpiOseba, systemMessagesSearchRequest.bpiOrganizacija, systemMessagesSearchRequest.datumOd, systemMessagesSearchRequest.datumDo, systemMessagesSearchRequest.datumOdSpecified, systemMessagesSearchRequest.datumCasOd, systemMessagesSearchRequest.datumCasDo, systemMessagesSearchRequest.datumCasOdSpecified));
            return this.ws.searchSystemMessages(systemMessagesSearchRequest);
        }

        public SystemMessageRecordType[] markSystemMessagesAsRead(SystemMessagesSearchType systemMessagesSearchRequest)
        {
            Log.Info("Calling EER WS operation...");
            // This takes the same search type and logs the same fields as searchSystemMessages,
            // then returns the proxy's array as it is.
            Log.Debug(string.Format("idPredpisa = {0}, idPacienta = {1}, poizvedovalecBPI = {2}, poizvedovalecInstitucijaBPI = {3}, datumOd = {4}, datumDo = {5}, datumIzbran = {6}, datumCasOd = {7}, datumCasDo = {8}, datumCasIzbran = {9}",
                systemMessagesSearchRequest.idPredpisa, systemMessagesSearchRequest.idPacienta, systemMessagesSearchRequest.bpiOseba, systemMessagesSearchRequest.bpiOrganizacija, systemMessagesSearchRequest.datumOd, systemMessagesSearchRequest.datumDo, systemMessagesSearchRequest.datumOdSpecified, systemMessagesSearchRequest.datumCasOd, systemMessagesSearchRequest.datumCasDo, systemMessagesSearchRequest.datumCasOdSpecified));
            return this.ws.markSystemMessagesAsRead(systemMessagesSearchRequest);
        }

        public void Dispose()
        {
            // Only the configuration handler is detached; the proxy itself is left alone.
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            // A null configuration, a missing KonfiguracijaRecepti section or an empty
            // UrlSporocila keeps the current URL rather than clearing it.
            if (konfiguracija != null && konfiguracija.KonfiguracijaRecepti != null && !string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlSporocila))
            {
                this.ws.Url = konfiguracija.KonfiguracijaRecepti.UrlSporocila;
            }
        }

        public SecurityToken SecurityTokenHeader
        {
            // Each access reads the token header directly from the proxy.
            get
            {
                return this.ws.SecurityTokenHeader;
            }
        }
    }
}
