/*
 * Text column listing, for each key, the names of the resources the provider gives for it.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.PublishResults.CustomReports
{
    public class ResourcesByKey<TKey> : TextListByKey<TKey>
    {
        public ResourcesByKey(IResourcesProvider<TKey> resourcesProvider)
        {
            this.resourcesProvider = resourcesProvider;
        }

        public IEnumerable<Resource> GetResources(TKey key)
        {
            return resourcesProvider.GetResources(key);
        }

        public override string[] GetTextListValues(TKey key)
        {
            // Distinct uses the default string comparison, so names that differ only in case stay
            // separate.
            return this.GetResources(key).Select(r => r.Name).Distinct().ToArray();
        }

        private readonly IResourcesProvider<TKey> resourcesProvider;
    }
}
