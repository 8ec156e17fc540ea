namespace TALRITIX.eHealth.IK {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Web.Services.WebServiceBindingAttribute(Name="conversationBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public interface IConversationService : TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        string newConversation(TALRITIX.eHealth.IK.conversationService.ConversationRequestType conversationRequest);
        
        TALRITIX.eHealth.IK.conversationService.ConversationRecordType[] searchConversations(TALRITIX.eHealth.IK.conversationService.ConversationSearchType conversationSearchRequest);
        
        TALRITIX.eHealth.IK.conversationService.SystemMessageRecordType[] searchSystemMessages(TALRITIX.eHealth.IK.conversationService.SystemMessagesSearchType systemMessagesSearchRequest);
        
        TALRITIX.eHealth.IK.conversationService.SystemMessageRecordType[] markSystemMessagesAsRead(TALRITIX.eHealth.IK.conversationService.SystemMessagesSearchType systemMessagesSearchRequest);
    }
}
