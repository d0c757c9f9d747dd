/*
 * Masks the fields of a five-part bench report key that the grouping hides, so that rows differing
 * only in hidden columns group together. Transform swaps each hidden field for a fixed
 * placeholder. Equals and GetHashCode both work on the transformed keys, and Comparer hands out
 * this same instance as the grouping comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.PublishResults.CustomReports;
using MineSched.Reflection;
using MineSched.Results;
using MineSched.Results.Helpers;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Model;
using BenchReportKey = System.Tuple<MineSched.Results.Types.Period, MineSched.Results.Types.LocationTypes.Location, string, double, MineSched.Results.Types.MaterialTypes.MaterialClass>;

namespace MineSched.Logic.Outputs.CustomReports
{
    internal class BenchReportGroupKeyTransformer : IEqualityComparer<BenchReportKey>, IGroupKeyTransformer<BenchReportKey>
    {
        /// <summary>
        /// Placeholders are shared static instances, so every masked key holds the same object in a
        /// hidden field, and two keys match on that field whatever equality its type defines.
        /// </summary>
        private static readonly Period EmptyPeriod = new Period(1, default(DateTime), default(DateTime));
        private static readonly Location EmptyLocation = new ProductionLocation();

        private static readonly string EmptyPolygon = string.Empty;
        private static readonly MaterialClass EmptyMaterial = new MaterialClass();
        
        private const double EmptyElevation = 0;
        private readonly BenchReportGrouping grouping;
        private readonly bool usePeriodField;

        public BenchReportGroupKeyTransformer(BenchReportGrouping grouping, bool usePeriodField = true)
        {
            this.grouping = grouping;
            this.usePeriodField = usePeriodField;
        }

        public BenchReportKey Transform(BenchReportKey key)
        {
            // Period visibility is read from the first group column rather than from a named
            // field, and passing usePeriodField as false masks the period whatever the grouping
            // shows.
            var period = usePeriodField && grouping.GetGroupColumns().First().Visible ? key.Item1 : EmptyPeriod;
            var location = grouping[GroupingFields.Location].Visible ? key.Item2: EmptyLocation;
            var polygon = grouping[GroupingFields.Group].Visible ? key.Item3: EmptyPolygon;
            var elevation = grouping[GroupingFields.Elevation].Visible ? key.Item4 : EmptyElevation;
            var materialClass = grouping[GroupingFields.Material].Visible ? key.Item5 : EmptyMaterial;
            return new BenchReportKey(period, location, polygon, elevation, materialClass);
        }

        public bool Equals(BenchReportKey k1, BenchReportKey k2) 
        {
            var key1 = Transform(k1);
            var key2 = Transform(k2);
            return (key1 == null && key2 == null) || (key1 != null && key1.Equals(key2));
        }

        public int GetHashCode(BenchReportKey k1) 
        {
            var key = Transform(k1);
            // Hashes the transformed key, so keys that Equals treats as equal get the same hash.
            // For example, two keys that differ only in elevation while Elevation is hidden both
            // hash with elevation 0.
            return key.Item1.GetHashCode()
                    ^ key.Item2.GetHashCode()
                    ^ key.Item3.GetHashCode()
                    ^ key.Item4.GetHashCode()
                    ^ key.Item5.GetHashCode();
        }

        public IEqualityComparer<BenchReportKey> Comparer { get { return this; } }
        
    }
}
