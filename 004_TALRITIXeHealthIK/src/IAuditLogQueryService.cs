namespace TALRITIX.eHealth.IK {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Web.Services.WebServiceBindingAttribute(Name="auditLogQueryBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public interface IAuditLogQueryService : TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        TALRITIX.eHealth.IK.auditLogQueryService.auditItemType[] queryAuditLogForPatient(string auditQueryRequest);
        
        TALRITIX.eHealth.IK.auditLogQueryService.auditItemType[] queryAuditLogForBpi(TALRITIX.eHealth.IK.auditLogQueryService.AuditQueryBPIRequestType auditQueryBPIRequest);
    }
}
