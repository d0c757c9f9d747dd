/*
 * Text column listing, for each key, the values of one text user parameter across that key's
 * mining locations. Locations come from the provider, and only MiningLocation entries are kept.
 * Each kept location's value is looked up in the shared parameter-value table, and duplicates are
 * removed afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Helpers;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.PublishResults.CustomReports
{
    public class TextUserParameterByKey<TKey> : TextListByKey<TKey>
    {
        private readonly TextUserParameter textUserParameter;
        private readonly ILocationsProvider<TKey> locationsProvider;
        private readonly MiningLocationUserParameterValues userParameterValues;

        public TextUserParameterByKey(TextUserParameter textUserParameter,
            ILocationsProvider<TKey> locationsProvider,
            MiningLocationUserParameterValues userParameterValues)
        {
            this.textUserParameter = textUserParameter;
            this.locationsProvider = locationsProvider;
            this.userParameterValues = userParameterValues;
        }

        public IEnumerable<string> GetTextUserParameterValues(TKey key)
        {
            // Deferred: the provider is called only when enumeration starts, and OfType drops
            // other location types and nulls.
            foreach (MiningLocation location in locationsProvider.GetLocations(key).OfType<MiningLocation>())
            {
                yield return userParameterValues[location, textUserParameter];
            }
        }

        public override string[] GetTextListValues(TKey key)
        {
            return this.GetTextUserParameterValues(key).Distinct().ToArray();
        }
    }
}
