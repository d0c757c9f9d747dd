/*
 * Declares helper operations on haul line collections: a default name for each collection type,
 * and a check of a collection against haul routes that also hands back a route through an out
 * parameter.
 */
using System.Collections.Generic;
using MineSched.Model.Haulage;

namespace MineSched.Logic.Haulage
{
    public interface IHaulLineCollectionHelper
    {
        string GetDefaultCollectionName(HaulLineCollection.Types type);

        bool IsCollectionInUse(HaulLineCollection collection, IEnumerable<HaulRoute> haulRoutes,
            out HaulRoute haulRouteUsesIt);
    }
}
