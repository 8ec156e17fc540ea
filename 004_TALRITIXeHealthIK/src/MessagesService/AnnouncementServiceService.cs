/*
 * Calls a SOAP announcements service through SoapHttpClientProtocol.Invoke, using wrapped
 * document/literal messages. One operation lists the announcements for a user, identified by
 * certificate bytes and a service-provider string. The other submits a signature for one
 * announcement and reports two result flags. Each response arrives as an object array whose
 * positions map onto the return or out values. The announcement type mirrors one list item, with
 * its content as base64-encoded bytes and optional validity dates.
 */
namespace TALRITIX.eHealth.IK.MessagesService {
    
    
    /// <summary>
    /// Proxy of the sign-in service's announcements (messages a user must read or sign before
    /// signing in), in the generated style of the other service proxies.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AnnouncementServiceServiceSoapBinding", Namespace="http://vs.mju.si/")]
    public partial class AnnouncementServiceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public AnnouncementServiceService() {
            // The address comes from the application settings; callers may overwrite Url
            // afterwards.
            this.Url = global::TALRITIX.eHealth.IK.Properties.Settings.Default.IKLib_MessagesService_AnnouncementServiceService;
        }
        
        /// <summary>
        /// An empty SOAPAction is sent, and parameters are written as unqualified elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://vs.mju.si/", ResponseNamespace="http://vs.mju.si/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public announcement[] GetAnnouncements([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")] byte[] userCertificate, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serviceProvider) {
            // The array order must match the declared parameter order; the certificate bytes
            // travel as base64Binary.
            object[] results = this.Invoke("GetAnnouncements", new object[] {
                        userCertificate,
                        serviceProvider});
            return ((announcement[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://vs.mju.si/", ResponseNamespace="http://vs.mju.si/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitSignedAnnouncement([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")] byte[] userCertificate, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string announcementId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")] byte[] signature, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool success, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool unknownError) {
            // Only the three inputs are sent; the two flags are out values read back from the
            // response.
            object[] results = this.Invoke("SubmitSignedAnnouncement", new object[] {
                        userCertificate,
                        announcementId,
                        signature});
            // Position 0 of the response is success and position 1 is unknownError, in the order
            // of the response elements.
            success = ((bool)(results[0]));
            unknownError = ((bool)(results[1]));
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vs.mju.si/")]
    public partial class announcement {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long announcementId;
        
        /// <summary>
        /// In the XML this element is named "announcement", but the field is announcement1 because
        /// C# does not allow a member to share its enclosing type's name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("announcement", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] announcement1;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool sigRequired;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime validFrom;
        
        /// <summary>
        /// Following XmlSerializer's Specified convention, validFrom is written only when this is
        /// true, and it is set when the element is read; validToSpecified below works the same way
        /// for validTo.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validFromSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime validTo;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validToSpecified;
    }
}
