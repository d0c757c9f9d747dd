using MineSched.Model;
namespace MineSched.Model {

    /// <summary>A mining resource that can develop</summary>
    public class DevelopmentResource : MiningResource {

        /// <summary>Create a new resource</summary>
        public DevelopmentResource() {
            // Development resources measure initial output by length.
            InitialProductionUnits = "LENGTH";
        }
    }
}
