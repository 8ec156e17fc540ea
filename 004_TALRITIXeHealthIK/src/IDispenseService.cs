namespace TALRITIX.eHealth.IK {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Web.Services.WebServiceBindingAttribute(Name="dispenseBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public interface IDispenseService : TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        string nextDispenseId(string nextIdRequestElement);
        
        TALRITIX.eHealth.IK.CDAWrapper prepareDispenseOperation(string prepareDispenseRequest);
        
        string dispenseWithSignatureOperation(TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest);
        
        string cancelDispenseOperation(TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest);
    }
}
