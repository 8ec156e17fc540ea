namespace TALRITIX.eHealth.IK {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Web.Services.WebServiceBindingAttribute(Name="prescribeBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public interface IPrescribeService : TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#cancelPrescriptionOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("cancelPrescriptionResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        string cancelPrescriptionOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType cancelPrescriptionRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#rejectPrescriptionOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("rejectPrescriptionResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        string rejectPrescriptionOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType rejectPrescriptionRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#preparePrescriptionOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("preparePrescriptionResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        TALRITIX.eHealth.IK.CDAWrapper preparePrescriptionOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string preparePrescriptionRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#prescribeWithSignatureOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("prescribeResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        string prescribeWithSignatureOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType prescribeWithSignatureRequest);
    }
}
