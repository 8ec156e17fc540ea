namespace KazalnikiKakovostiLib.eZdravRA {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="eZdravRA.IAmbulanteService")]
    public interface IAmbulanteService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAmbulanteService/ImportXML", ReplyAction="http://tempuri.org/IAmbulanteService/ImportXMLResponse")]
        string ImportXML(string xmlStream);
    }
}
