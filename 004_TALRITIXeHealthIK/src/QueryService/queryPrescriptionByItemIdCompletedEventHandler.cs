namespace TALRITIX.eHealth.IK.QueryService
{
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void queryPrescriptionByItemIdCompletedEventHandler(object sender, queryPrescriptionByItemIdCompletedEventArgs e);
}
