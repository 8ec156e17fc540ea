namespace TALRITIX.eHealth.IK {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Web.Services.WebServiceBindingAttribute(Name="queryBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public interface IQueryService : TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryPrescriptionById", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        TALRITIX.eHealth.IK.QueryService.PrescriptionInfo queryPrescriptionById([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryPrescriptionByGeneratedId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        TALRITIX.eHealth.IK.QueryService.PrescriptionInfo queryPrescriptionByGeneratedId([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryDispenseById", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        TALRITIX.eHealth.IK.QueryService.PrescriptionInfo queryDispenseById([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryDispenseByItemId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        TALRITIX.eHealth.IK.QueryService.PrescriptionInfo queryDispenseByItemId([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryPrescriptionByItemId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        TALRITIX.eHealth.IK.QueryService.PrescriptionInfo queryPrescriptionByItemId([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#customQuery", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("customQueryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        string customQuery([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#customQueryExtended", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("customQueryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        string customQueryExtended([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#ping", RequestNamespace="http://www.mz.gov.si/eprescription", ResponseNamespace="http://www.mz.gov.si/eprescription", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        [System.Web.Services.WebMethodAttribute()]
        string ping();

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#cbzData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("cbzDataResp", Namespace="http://www.mz.gov.si/eprescription")]
        [System.Web.Services.WebMethodAttribute()]
        string cbzData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string cbzDataReq);
    }
}
