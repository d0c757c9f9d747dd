namespace MineSched.InSite.DiscoveryServiceRef {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.gemcomsoftware.com/2010/04/insite/Management", ConfigurationName="DiscoveryServiceRef.IDiscoveryService")]
    public interface IDiscoveryService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.gemcomsoftware.com/2010/04/insite/Management/IDiscoveryService/G" +
            "etInstances", ReplyAction="http://services.gemcomsoftware.com/2010/04/insite/Management/IDiscoveryService/G" +
            "etInstancesResponse")]
        MineSched.InSite.DiscoveryServiceRef.CInstance[] GetInstances();
    }
    
}
