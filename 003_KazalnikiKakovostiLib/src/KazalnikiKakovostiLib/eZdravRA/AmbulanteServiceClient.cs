namespace KazalnikiKakovostiLib.eZdravRA {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AmbulanteServiceClient : System.ServiceModel.ClientBase<IAmbulanteService>, IAmbulanteService {
        public AmbulanteServiceClient() {
        }
        
        public AmbulanteServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AmbulanteServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AmbulanteServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public AmbulanteServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ImportXML(string xmlStream) {
            return base.Channel.ImportXML(xmlStream);
        }
    }
}
