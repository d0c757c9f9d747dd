using System.Collections.Generic;
using System.Linq;
using MineSched.Model.Haulage;

namespace MineSched.Logic.Haulage
{
    /// <summary>
    /// Helps <see cref="HaulLineCollection"/> instances in other assemblies (MineSched.Base)
    /// </summary>
    public class HaulLineCollectionHelper : IHaulLineCollectionHelper
    {

        public string GetDefaultCollectionName(HaulLineCollection.Types type)
        {
            if(type == HaulLineCollection.Types.Bench)
            {
                return HaulLineCollection.DefaultBenchCollectionName;              
            }
            else
            {
                return HaulLineCollection.DefaultCollectionName;

            }
        }

        /// <summary>
        /// Checks whether a <see cref="HaulLineCollection"/> is in use by a <see cref="HaulRoute"/>
        /// </summary>
        /// <param name="collection">collection to be checked for it's usage</param>
        /// <param name="haulRoutes">the collection of haul routes to check against</param>
        /// <param name="haulRouteUsesIt">outputs the haul route which uses this collection, if found</param>
        public bool IsCollectionInUse(HaulLineCollection collection, IEnumerable<HaulRoute> haulRoutes, out HaulRoute haulRouteUsesIt)
        {

            // Set before the loop so the output is null when no route matches or the sequence is
            // empty.
            haulRouteUsesIt = null; 

            foreach(var haulRoute in haulRoutes)
            {
                // Bench collections are checked first; ramp collections come from the lines of
                // both the full and empty legs.
                if (haulRoute.BenchLineCollections.Contains(collection) || GetRampCollections(haulRoute).Contains(collection))
                {
                    // Only the first matching route is reported, even if later ones also use the
                    // collection.
                    haulRouteUsesIt = haulRoute;
                    return true;
                }
            }

            return false;         
        }

        private IEnumerable<HaulLineCollection> GetRampCollections(HaulRoute haulRoute)
        {
            return haulRoute.FullHaulLines.Select(l => l.Collection).Concat(haulRoute.EmptyHaulLines.Select(l => l.Collection)).Distinct();
        }
    }
}
