/*
 * Builds and feeds the filtered aggregators behind custom report columns. Callers first request
 * one aggregator per code group and column through the Get methods, each of which wraps the
 * column's filters in a closure and registers the result in this object's lists.
 * ReadValuesFromResults then streams stockpile starting balances, material movements and ancillary
 * activity work from the schedule results into every registered aggregator, once for each group
 * key the shared grouping assigns to the row. Each aggregator's filter decides, per key, whether
 * and how the row counts, combining resource, location, material class, period and the group key's
 * own location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Results.Helpers;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.Tables;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.PublishResults.CustomReports;
using MineSched.Results.Types;
using Resource = MineSched.Results.Types.ResourceTypes.Resource;

namespace MineSched.Logic.Outputs.CustomReports
{
    /// <summary>
    /// Owns the registered aggregators for one report grouping; an aggregator obtained after
    /// ReadValuesFromResults has run receives none of the values from that read.
    /// </summary>
    class Aggregators<TKey>
    {
        /// <summary>
        /// Shared by every filter built here: it maps rows to group keys and maps each key back to
        /// an optional location and period.
        /// </summary>
        private readonly ICustomReportOutputGrouping<TKey> grouping;
        /// <summary>
        /// Movement aggregators from GetSimpleAggregator and GetAddAndSubtractAggregator, fed with
        /// material movements and starting balances.
        /// </summary>
        private readonly List<GroupedValueAggregator<TKey>> aggregators = new List<GroupedValueAggregator<TKey>>();
        /// <summary>
        /// Fed only with ancillary activity work, never with material movements.
        /// </summary>
        private readonly List<AncillaryActivityWorkAggregator<TKey>> ancillaryAggregators = new List<AncillaryActivityWorkAggregator<TKey>>();
        private readonly IGroupKeyTransformer<TKey> keyTransformer;

        public Aggregators(ICustomReportOutputGrouping<TKey> grouping, IGroupKeyTransformer<TKey> keyTransformer)
        {
            this.grouping = grouping;
            this.keyTransformer = keyTransformer;
        }
        
        public void ReadValuesFromResults(IScheduleResultsReader results)
        {
            // Starting balances reach only cumulative aggregators whose key type is Period; for
            // any other TKey the OfType filter matches nothing and the inner loop is empty.
            foreach (var startingBalance in StockpileProgress.GetStockpileStartingBalances(results.LocationTable.Stockpiles, results.MaterialMovementTable.StartingSockpileBalances))
            {
                foreach (var aggregator in aggregators.OfType<CumulativeGroupedValueAggregator<Period>>())
                {
                    aggregator.AddStartingBalance(startingBalance.Key, startingBalance.Value);
                }
            }

            // Each movement is offered to every aggregator once per group key; the aggregator's
            // own filter decides whether it counts, so a movement with two keys can be counted
            // twice by one aggregator.
            foreach (var movement in results.MaterialMovementTable.MaterialMovement)
            {
                foreach (var aggregator in aggregators)
                {
                    foreach (var gk in grouping.GetKeysForMovement(movement))
                    {
                        aggregator.Add(gk, movement);
                    }
                }
            }

            // Location-level work and group-level work below go through the same keys and
            // aggregators, so both kinds add into the same totals.
            foreach (var work in results.ActivityTable.LocationAncillaryActivityWork)
            {
                foreach (var aggregator in ancillaryAggregators)
                {
                    foreach (var gk in grouping.GetKeysForWork(work))
                    {
                        aggregator.Add(gk, work);
                    }
                }
            }

            foreach (var work in results.ActivityTable.GroupAncillaryActivityWork)
            {
                foreach (var aggregator in ancillaryAggregators)
                {
                    foreach (var gk in grouping.GetKeysForWork(work))
                    {
                        aggregator.Add(gk, work);
                    }
                }
            }
        }

        /// <summary>
        /// Note that this aggregator always includes movements between the given location and
        /// all other locations.
        /// </summary>
        public SimpleGroupedValueAggregator<TKey> GetSimpleAggregator(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, Location location = null)
        {
            // A fresh CodeGroupAndColumn per call, so its location and resource caches belong to
            // this aggregator's filter alone.
            var codeGroupAndColumn = new CodeGroupAndColumn(codeGroup, column);
            var ret = new SimpleGroupedValueAggregator<TKey>(this.keyTransformer);
            // The location filter looks only at the source location, while the group-key check
            // accepts either end. For example, with key location A, a movement from A to B passes
            // that check, and so does one from B to A if B passes the source filter.
            ret.SetFilter((k, m) =>
                    IncludeResource(m.Resource, codeGroupAndColumn)
                    && (location != null ? m.SourceLocation == location : IncludeLocation(codeGroupAndColumn, m.SourceLocation))
                    && (grouping.GetLocation(k) == null || grouping.GetLocation(k) == m.SourceLocation || grouping.GetLocation(k) == m.DestinationLocation)
                    && IncludeMaterialClass(codeGroupAndColumn, m.MaterialClass)
            );
            aggregators.Add(ret);
            return ret;
        }

        public AddAndSubtractGroupedValueAggregator<TKey> GetAddAndSubtractAggregator(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, Func<TKey, IEnumerable<TKey>> groupKeysFunc, Location location = null)
        {
            var codeGroupAndColumn = new CodeGroupAndColumn(codeGroup, column);
            AddAndSubtractGroupedValueAggregator<TKey> ret = null;
            // Removed counts a movement by its source location and Added by its destination. Delta
            // keeps a running balance. Any other mode returns null and registers nothing.
            if (column.MaterialMovement == CustomReportMaterialMovement.Removed)
            {
                var an = new NonCumulativeGroupedValueAggregator<TKey>(keyTransformer);
                ret = an;
                an.SetFilter((gk, m) => DecideHowToIncludeRow(codeGroupAndColumn, location, m.SourceLocation, m, gk));
            }
            else if (column.MaterialMovement == CustomReportMaterialMovement.Added)
            {
                var sn = new NonCumulativeGroupedValueAggregator<TKey>(keyTransformer);
                ret = sn;
                sn.SetFilter((gk, m) => DecideHowToIncludeRow(codeGroupAndColumn, location, m.DestinationLocation, m, gk));
            }
            else if (column.MaterialMovement == CustomReportMaterialMovement.Delta)
            {
                // groupKeysFunc is handed only to the cumulative aggregator; the Removed and Added
                // aggregators do not use it.
                var delta = new CumulativeGroupedValueAggregator<TKey>(groupKeysFunc, keyTransformer);
                ret = delta;
                // With a fixed location X: a movement X to X counts as added with swell and
                // removed without swell, Y to X as added with swell, X to Y as removed without
                // swell, and Y to Z is ignored.
                delta.SetFilter((gk, m) =>
                    {
                        if (!IncludeResource(m.Resource, codeGroupAndColumn) || !includeMaterialForKey(gk, m, location))
                        {
                            return HowToIncludeRow.Ignore;
                        }
                        var destinationIncluded = location != null ? m.DestinationLocation == location : IncludeLocation(codeGroupAndColumn, m.DestinationLocation);
                        var sourceIncluded = location != null ? m.SourceLocation == location : IncludeLocation(codeGroupAndColumn, m.SourceLocation);
                        if (destinationIncluded && sourceIncluded)
                        {
                            return HowToIncludeRow.AddWithSwellAndRemoveNoSwell;
                        }
                        if (destinationIncluded)
                        {
                            return HowToIncludeRow.AddWithSwell;
                        }
                        if (sourceIncluded)
                        {
                            return HowToIncludeRow.RemoveNoSwell;
                        }
                        return HowToIncludeRow.Ignore;
                    },
                    s => location != null ? s == location : IncludeLocation(codeGroupAndColumn, s)
                );
            }

            if (ret != null)
            {
                aggregators.Add(ret);
            }
            return ret;
        }

        public AncillaryActivityWorkAggregator<TKey> GetAncillaryAggregator(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, Func<TKey, IEnumerable<TKey>> getKeysUsedForCumulativeBalance, Location targetLocation, ActivityType targetActivity)
        {
            var codeGroupAndColumn = new CodeGroupAndColumn(codeGroup, column);
            // The groupName argument of the work callback is not used by this filter.
            var ret = new AncillaryActivityWorkAggregator<TKey>((gk, activity, location, groupName, resource) => 
                DecideHowToIncludeRow(codeGroupAndColumn, targetLocation, targetActivity, location, activity, resource, gk)
            );
            ancillaryAggregators.Add(ret);
            return ret;
        }

        /// <summary>
        /// Ancillary counterpart of the movement filter: work counts only when it belongs to the
        /// column's activity and passes the same resource, location and group-key location tests.
        /// </summary>
        private bool DecideHowToIncludeRow(CodeGroupAndColumn codeGroupAndColumn, Location columnLocation, ActivityType columnActivity, Location workLocation, ActivityType workActivity, Resource workResource, TKey gk)
        {
            var groupKeyLocation = grouping.GetLocation(gk);
            // Activity types are compared with ==, so the work must carry the column's activity
            // exactly.
            if (columnActivity != workActivity)
            {
                return false;
            }
            var resourceIncluded = codeGroupAndColumn.IncludeResource(workResource);
            var locationIncluded = columnLocation != null ? (workLocation == columnLocation) : codeGroupAndColumn.IncludeLocation(workLocation);
            // A null column location or key location imposes no constraint. For example, key
            // location A with column location B rejects the work even when the work is at B.
            var columnLocationSameAsGroupKeyLocation = groupKeyLocation == null || columnLocation == null || groupKeyLocation == columnLocation;
            // Null work location passes this test; it can still fail locationIncluded, because
            // IncludeLocation returns false for null.
            var workLocationSameAsGroupKeyLocation = groupKeyLocation == null || workLocation == null || groupKeyLocation == workLocation;

            if (resourceIncluded
                &&  locationIncluded
                &&  columnLocationSameAsGroupKeyLocation // only allow one of the work location or group key to be the target
                &&  workLocationSameAsGroupKeyLocation
            )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Determines how to visit a material movement for the non-cumulative aggregator in order to get scenarios
        /// right when the column is restricted to a certain location
        /// </summary>
        private HowToIncludeRow DecideHowToIncludeRow(CodeGroupAndColumn codeGroupAndColumn, Location columnLocation, Location movementLocation, MaterialMovement m, TKey gk)
        {
            var groupKeyLocation = grouping.GetLocation(gk);
            // Passing the column location means the key-versus-column location test inside
            // includeMaterialForKey applies only when the column is fixed to a location.
            var materialIncluded = includeMaterialForKey(gk, m, columnLocation);
            var resourceIncluded = codeGroupAndColumn.IncludeResource(m.Resource);
            var locationIncluded = columnLocation != null ? (movementLocation == columnLocation) : codeGroupAndColumn.IncludeLocation(movementLocation);
            var columnLocationSameAsGroupKeyLocation = groupKeyLocation == null || columnLocation == null || groupKeyLocation == columnLocation;
            var movementLocationSameAsGroupKeyLocation = groupKeyLocation == null || movementLocation == null || groupKeyLocation == movementLocation;

            // All five conditions must hold. Removed columns count the source side without swell and
            // added columns the destination side with swell, as the balance does.
            // The movement is counted as a positive amount either way; for added columns this
            // method is told the destination location instead of the source.
            if (materialIncluded
                && resourceIncluded
                && locationIncluded
                && columnLocationSameAsGroupKeyLocation // only allow one of the movement location or group key to be the target
                && movementLocationSameAsGroupKeyLocation
            )
            {
                return codeGroupAndColumn.Column.MaterialMovement == CustomReportMaterialMovement.Removed
                    ? HowToIncludeRow.AddNoSwell
                    : HowToIncludeRow.AddWithSwell;
            }
            else
            {
                return HowToIncludeRow.Ignore;
            }
        }

        /// <summary>
        /// Checks key-level conditions for a movement: the key's period, if any, must match by
        /// period number, and the grouping's own material test must pass.
        /// </summary>
        private bool includeMaterialForKey(TKey gk, MaterialMovement m, Location requiredLocation)
        {
            var gkLocation = grouping.GetLocation(gk);
            var gkPeriod = grouping.GetPeriod(gk);
            return
                    (gkPeriod == null
                     || gkPeriod.Number == m.Period.Number)
                    && (gkLocation == null || requiredLocation == null || (requiredLocation == gkLocation
                    && (gkLocation == m.SourceLocation || gkLocation == m.DestinationLocation)))
                    && grouping.IncludeMaterialForKey(gk, m);
        }

        /// <summary>
        /// Pairs a code group with one column and caches filter answers per location and resource,
        /// because each movement is tested once for every key and every aggregator.
        /// </summary>
        private class CodeGroupAndColumn
        {
            private CustomReportCodeGroup codeGroup;
            private CustomReportColumnDefinition column;
            private readonly Dictionary<Location, bool> includedLocations = new Dictionary<Location, bool>();
            private readonly Dictionary<Resource, bool> includedResources = new Dictionary<Resource, bool>();
            private readonly bool includeNullResource;

            public CodeGroupAndColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column)
            {
                this.codeGroup = codeGroup;
                this.column = column;
                // A null resource is accepted only when the column's resource filter prints the
                // same as the all-items filter; the comparison is on the ToString output.
                this.includeNullResource = column.Resources.ToString() == FilterHelper.All.ToString();
            }

            public CustomReportColumnDefinition Column
            {
                get
                {
                    return column;
                }
            }
            
            public bool IncludeMaterialClass(MaterialClass mc)
            {
                return column.Materials.AcceptItem(mc.Name);
            }

            public bool IncludeLocation(Location location)
            {
                bool isIncluded;
                // Null is rejected before the cache lookup, because a Dictionary throws on a null
                // key.
                if (ReferenceEquals(location, null))
                {
                    return false;
                }
                if (!includedLocations.TryGetValue(location, out isIncluded))
                {
                    var isDevelopment = location is DevelopmentLocation;
                    // Development locations use only the development filters, and all other
                    // locations use the production, stockpile and fill filters; in each case both
                    // the column filter and the code group's global filter must accept the name.
                    isIncluded = ((!isDevelopment && location != null && column.ProductionStockpileAndFillLocationFilter.AcceptItem(location.Name) && codeGroup.GlobalProductionStockpileAndFillLocationFilter.AcceptItem(location.Name)) || (isDevelopment && column.DevelopmentLocationFilter.AcceptItem(location.Name) && codeGroup.GlobalDevelopmentLocationFilter.AcceptItem(location.Name)));
                    // Cached by Location key, so the answer is computed once per location for this
                    // column and relies on Location's equality.
                    includedLocations[location] = isIncluded;
                }
                return isIncluded;
            }

            public bool IncludeResource(Resource resource)
            {
                bool isIncluded;
                if (ReferenceEquals(resource, null))
                {
                    return includeNullResource;
                }
                if (!includedResources.TryGetValue(resource, out isIncluded))
                {
                    // Resources are matched by name against the column filter only; the code group
                    // adds no resource filter.
                    isIncluded = column.Resources.AcceptItem(resource.Name);
                    includedResources[resource] = isIncluded;
                }
                return isIncluded;
            }
        }

        /// <summary>
        /// Thin wrappers that keep the filter lambdas short; each forwards to the given
        /// CodeGroupAndColumn and its caches.
        /// </summary>
        private bool IncludeResource(Resource resource, CodeGroupAndColumn codeGroupAndColumn)
        {
            return codeGroupAndColumn.IncludeResource(resource);
        }

        private bool IncludeLocation(CodeGroupAndColumn codeGroupAndColumn, Location location)
        {
            return codeGroupAndColumn.IncludeLocation(location);
        }

        private bool IncludeMaterialClass(CodeGroupAndColumn codeGroupAndColumn, MaterialClass mc)
        {
            return codeGroupAndColumn.IncludeMaterialClass(mc);
        }
    }
}
