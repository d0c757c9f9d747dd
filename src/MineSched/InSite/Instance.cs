using MineSched.InSite.DiscoveryServiceRef;

namespace MineSched.InSite
{
    /// <summary>
    /// An instance database as the discovery service lists it.
    /// </summary>
    class Instance : IDatabaseInstance
    {
        CInstance instance;

        public Instance(CInstance instance)
        {
            this.instance = instance;
        }

        public string Name { get { return this.instance.Name; } }

        public string ODataServiceUri { get { return this.instance.ODataServiceUri; } }
    }
}
