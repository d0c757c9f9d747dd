/*
 * Base for resources that mine, holding the production units and material filter each resource
 * starts with. New resources are active and accept all materials, and the development and
 * production subclasses set the units to "LENGTH" and "MASS".
 */
using MineSched.Model;

namespace MineSched.Model {
    /// <summary>Resource that can mine</summary>
    public abstract class MiningResource : Resource {

        string _InitialProductionUnits;
        ItemFilter _InitialMaterialsWildcard;

        /// <summary>Create a new resource</summary>
        public MiningResource() {
            Active = true;
            InitialMaterialsWildcard = FilterHelper.All;
        }

        public string InitialProductionUnits {
            get { return _InitialProductionUnits; }
            set {
                _InitialProductionUnits = value;
                RaisePropertyChanged("InitialProductionUnits");
            }
        }

        public ItemFilter InitialMaterialsWildcard {
            // A stored null reads back as FilterHelper.Nothing.
            get { return _InitialMaterialsWildcard ?? FilterHelper.Nothing; }
            set {
                _InitialMaterialsWildcard = value;
                RaisePropertyChanged("InitialMaterialsWildcard");
            }
        }
    }
}
