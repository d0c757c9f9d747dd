using MineSched.Model;

namespace MineSched.Model {

    /// <summary>Resource that mines underground</summary>
    public class UndergroundProductionResource : ProductionResource {

        /// <summary>Create a new resource</summary>
        public UndergroundProductionResource() {}
    }
}
