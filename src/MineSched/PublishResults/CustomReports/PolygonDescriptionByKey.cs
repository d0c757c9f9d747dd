/*
 * Produces, for each key, the descriptions of the polygons or solids tied to the key's production
 * locations, read from the description field named by dfield. GetTextListValues gathers the
 * descriptions location by location and removes repeats. The base class then joins them with
 * spaces, dropping blank entries.
 */
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using System.Linq;

namespace MineSched.PublishResults.CustomReports
{
    public class PolygonDescriptionByKey<TKey> : TextListByKey<TKey>
    {
        private readonly ILocationsProvider<TKey> locationProvider;
        private readonly IPolygonOrSolidProvider<TKey> polygonOrSolidProvider;
        private readonly IPolygonDescriptionProvider polygonDescriptionProvider;
        private readonly string dfield;

        public PolygonDescriptionByKey(ILocationsProvider<TKey> locationProvider, IPolygonOrSolidProvider<TKey> polygonOrSolidProvider, IPolygonDescriptionProvider polygonDescriptionProvider, string dfield)
        {
            this.locationProvider = locationProvider;
            this.polygonOrSolidProvider = polygonOrSolidProvider;
            this.polygonDescriptionProvider = polygonDescriptionProvider;
            this.dfield = dfield;
        }

        public System.Collections.Generic.IEnumerable<string> GetLocationValue(TKey key, ProductionLocation location)
        {
            var polygonsAndSolids = this.polygonOrSolidProvider.GetPolygonOrSolidNames(key);

            // Of the key's (location, name) pairs, only those whose first item equals this
            // location are kept. Each name's description is then looked up under dfield, and
            // repeats within the location are removed.
            return polygonsAndSolids.Where(p => p.Item1 == location).Select(p => this.polygonDescriptionProvider.GetPolygonDescription(location, p.Item2, this.dfield)).Distinct();
        }

        public override string[] GetTextListValues(TKey key)
        {
            var locations = locationProvider.GetLocations(key).OfType<ProductionLocation>();
            // Null or empty descriptions become empty strings. Distinct then collapses repeats
            // across locations, keeping the first occurrence, and the blank entry is dropped when
            // the base class joins the list.
            var polygonDescriptions = locations.SelectMany(
                drillholeLocation => GetLocationValue(key, drillholeLocation), (drillholeLocation, value) =>
                    string.IsNullOrEmpty(value) ? string.Empty : value);

            return polygonDescriptions.Distinct().ToArray();
        }
    }
}
