/*
 * Supplies the announcements proxy's address as an application-scoped setting; it is read through
 * the settings indexer, so a value configured in the application's settings section takes
 * precedence over the built-in default.
 */
namespace TALRITIX.eHealth.IK.Properties {
    
    
    /// <summary>The announcements proxy's address (applicationSettings may point it elsewhere).</summary>
    internal sealed partial class Settings {
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://portal.health.example/VS.webservices/services/announcements")]
        public string IKLib_MessagesService_AnnouncementServiceService {
            get {
                return ((string)(this["IKLib_MessagesService_AnnouncementServiceService"]));
            }
        }
    }
}
