/*
 * Declares resource lookups for one group key, or of all resources regardless of key.
 */
using System.Collections.Generic;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.PublishResults.CustomReports.Aggregators
{
    public interface IResourcesProvider<TGroupKey>
    {
        IEnumerable<Resource> GetResources(TGroupKey key);
        IEnumerable<Resource> GetAllResources();
    }
}
