/*
 * Declares a lookup of the material classes that belong to one group key of type TGroupKey.
 */
using System.Collections.Generic;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.PublishResults.CustomReports.Aggregators
{
    public interface IMaterialClassesProvider<TGroupKey>
    {
        IEnumerable<MaterialClass> GetMaterialClasses(TGroupKey key);
    }
}
