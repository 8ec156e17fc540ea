namespace TALRITIX.eHealth.IK.COSWebServiceV3 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdatePatientContactCompletedEventHandler(object sender, UpdatePatientContactCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateReferralValidityCompletedEventHandler(object sender, UpdateReferralValidityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateUrgencyTypeCodeCompletedEventHandler(object sender, UpdateUrgencyTypeCodeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateReferralAttachmentCompletedEventHandler(object sender, UpdateReferralAttachmentCompletedEventArgs e);
}
