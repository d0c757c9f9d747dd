using MineSched.Model;
namespace MineSched.Model {
    /// <summary>Resource that mines</summary>
    public class ProductionResource : MiningResource {

        /// <summary>Create a new resource</summary>
        public ProductionResource() {
            // Production resources measure initial output by mass.
            InitialProductionUnits = "MASS";
        }
    }
}
