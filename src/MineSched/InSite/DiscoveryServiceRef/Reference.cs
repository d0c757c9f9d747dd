// The client half of the InSite discovery service reference (the service contract is in
// IDiscoveryService.cs): the instance data contract, the channel and the client.
namespace MineSched.InSite.DiscoveryServiceRef {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CInstance", Namespace="http://services.gemcomsoftware.com/2010/04/insite/Management")]
    public partial class CInstance : object {
        
        private string NameField;
        
        private string ODataServiceUriField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ODataServiceUri {
            get {
                return this.ODataServiceUriField;
            }
            set {
                this.ODataServiceUriField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IDiscoveryServiceChannel : MineSched.InSite.DiscoveryServiceRef.IDiscoveryService, System.ServiceModel.IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DiscoveryServiceClient : System.ServiceModel.ClientBase<MineSched.InSite.DiscoveryServiceRef.IDiscoveryService>, MineSched.InSite.DiscoveryServiceRef.IDiscoveryService {
        
        public DiscoveryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MineSched.InSite.DiscoveryServiceRef.CInstance[] GetInstances() {
            return base.Channel.GetInstances();
        }
    }
}
