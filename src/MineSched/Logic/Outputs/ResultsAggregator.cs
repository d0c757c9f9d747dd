/*
 * Turns stored schedule results into one value per period for a reporting column.
 * GetValuesInPeriodForColumn sends a column whose Quality names an activity to a sum of matching
 * ancillary work. Every other column takes the material path: rows from the removed, added or
 * balance lists are filtered by cached sets of allowed location, text-parameter, material and
 * resource names. The surviving rows are grouped and cumulated per period together with their
 * hauls, then passed to the quality function of the ResultsValueCalculator. The name-set cache
 * lives as long as the aggregator and is shared by every column it evaluates.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Haulage;
using MineSched.Logic.Outputs.SeriesCollectors;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Model.Results.Material;

#endregion

namespace MineSched.Logic.Outputs
{
    public class ResultsAggregator
    {
        private readonly ScheduleDefinition schedule;
        private readonly int minPeriod;
        private readonly int maxPeriod;
        private readonly IMaterialResults materialResults;
        private readonly ResultsValueCalculator calculator;

        /// <summary>
        /// Per-period cumulated material that also carries the destination hauls computed from the
        /// same period's blocks.
        /// </summary>
        internal class HauledMaterialByPeriod : MaterialByPeriod
        {
            public IEnumerable<CalculatedHaul> Hauls { get; set; }
        }

        /// <summary>
        /// Reads results for the scenario through a ResultsFromResultsReader limited to the given
        /// period range; the internal constructor accepts any IMaterialResults source instead.
        /// </summary>
        public ResultsAggregator(Scenario scenario, int minPeriod, int maxPeriod)
            : this(scenario.ScheduleDefinition, minPeriod, maxPeriod, new ResultsFromResultsReader(scenario, minPeriod, maxPeriod))
        {
        }

        internal ResultsAggregator(ScheduleDefinition schedule, int minPeriod, int maxPeriod, IMaterialResults materialResults)
        {
            this.schedule = schedule;
            this.minPeriod = minPeriod;
            this.maxPeriod = maxPeriod;
            this.materialResults = materialResults;

            // The value calculator is built over the result source's own Periods. It supplies both
            // CanEvaluate's check and the per-quality functions used by the material path.
            this.calculator = new ResultsValueCalculator(schedule, materialResults.Periods);
        }

        /// <summary>
        /// Allowed-name sets keyed case-insensitively by category and filter text. Each distinct
        /// filter is evaluated against the schedule once per aggregator and reused by later
        /// columns.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, bool>> cachedNames = new Dictionary<string, Dictionary<string, bool>>(StringComparer.CurrentCultureIgnoreCase);

        public int MinPeriod { get { return minPeriod; } }

        public int MaxPeriod { get { return maxPeriod; } }

        private ScheduleDefinition Schedule { get { return schedule; } }

        public bool CanEvaluate(IReportingColumn column)
        {
            // A null column can't be evaluated; otherwise the calculator decides by whether it has
            // a quantity for the column's Quality.
            return column != null && calculator.HasQuantity(column.Quality);
        }

        public Dictionary<int, double?> GetValuesInPeriodForColumn(IReportingColumn column)
        {
            // A quality that matches an activity name is treated as ancillary work; any other
            // quality is read from material results.
            Activity activityDefinition = GetActivity(column.Quality);
            if (activityDefinition == null)
            {
                return GetValuesInPeriodForColumnForMaterial(column);
            }

            return GetValuesInPeriodForColumnForActivity(column);
        }

        private Dictionary<int, double?> GetValuesInPeriodForColumnForActivity(IReportingColumn column)
        {
            Dictionary<int, double?> valuesInPeriod = new Dictionary<int, double?>();
            string text = column.TextParameters.ToString();
            // A blank text-parameter expression leaves the filter null, which lets every work item
            // through.
            TextParametersFilter textParamFilter = !string.IsNullOrWhiteSpace(text) ? new TextParametersFilter(Schedule, text) : null;

            foreach (var ancillaryWork in materialResults.AncillaryWork)
            {
                if (Scenario.NameEqualityComparer.Equals(column.Quality, ancillaryWork.Activity))
                {
                    string location = ancillaryWork.Location;
                    if (column.ProductionStockpileAndFillLocations.AcceptItem(location) && column.Resources.AcceptItem(ancillaryWork.Resource))
                    {
                        Dictionary<string, string> textParameters = ancillaryWork.TextParameters;
                        // Work items without text parameters pass regardless of the filter.
                        // Otherwise the filter looks up each parameter it references and sees null
                        // when that parameter is absent.
                        if (textParamFilter == null || textParameters == null || textParamFilter.AcceptItem(textParamName => GetValueOrNull(textParameters, textParamName)))
                        {
                            double? value;
                            // On a miss TryGetValue leaves value null, so the first item starts
                            // from 0; e.g. two items of 2.5 and 1.5 in period 3 give
                            // valuesInPeriod[3] = 4.0.
                            valuesInPeriod.TryGetValue(ancillaryWork.Period, out value);
                            value = (value ?? 0) + ancillaryWork.Work;
                            valuesInPeriod[ancillaryWork.Period] = value;
                        }
                    }
                }
            }

            return valuesInPeriod;
        }

        private string GetValueOrNull(Dictionary<string, string> textParameters, string textParamName)
        {
            string value;
            textParameters.TryGetValue(textParamName, out value);
            return value;
        }

        private Activity GetActivity(string name)
        {
            return Schedule.ActivitySetup.Activities.Where(a => Scenario.NameEqualityComparer.Equals(a.Name, name)).FirstOrDefault();
        }

        private Dictionary<int, double?> GetValuesInPeriodForColumnForMaterial(IReportingColumn column)
        {
            // Resource-level rows are only needed when the column restricts resources; with the
            // All filter the plain movement lists suffice.
            var byPeriod = column.Resources.Equals(FilterHelper.All) ? GetAggregatedValues(column) : GetAggregatedValuesByResource(column);
            var getValue = calculator.GetFunctionForQuality(column.Quality);
            var result = new Dictionary<int, double?>();

            foreach (var row in byPeriod)
            {
                // Only periods within MinPeriod..MaxPeriod, inclusive at both ends, produce
                // entries; periods with no rows get no key at all.
                if (row.Period >= minPeriod && row.Period <= maxPeriod)
                {
                    try
                    {
                        // If a calculation throws, getValue is swapped for a function returning
                        // null, so that period and every later one yield null. Rows arrive in
                        // ascending period order, so a failure in period 2 of 1..3 keeps period
                        // 1's value and gives null for 2 and 3.
                        result[row.Period] = getValue(row);
                    }
                    catch (Exception)
                    {
                        // this can happen when some calculations fail
                        getValue = _ => null;
                        result[row.Period] = getValue(row);
                    }
                }
            }

            return result;
        }

        private static Dictionary<string, bool> FigureOutAllowedNames<T>(ItemFilter filter, params IEnumerable<T>[] lists) where T : INamedObject
        {
            // The result is used as a set: every accepted, non-empty name maps to true, and
            // duplicates across lists collapse into one key. Lookups on it are case-sensitive.
            var result = new Dictionary<string, bool>();

            foreach (var list in lists)
            {
                foreach (var item in list)
                {
                    if (!string.IsNullOrEmpty(item.Name) && filter.AcceptItem(item))
                    {
                        result[item.Name] = true;
                    }
                }
            }

            return result;
        }

        private Dictionary<string, bool> GetOrCreateCachedNames(string category, ItemFilter filter, Func<ItemFilter, Dictionary<string, bool>> factory)
        {
            Dictionary<string, bool> result;
            // The category prefix keeps equal filter text from colliding between categories. A
            // null filter contributes empty text, and filters are told apart only by their
            // ToString text.
            string key = string.Format("{0}-{1}", category, filter != null ? filter.ToString() : string.Empty);
            if (!cachedNames.TryGetValue(key, out result))
            {
                // The factory runs only on a miss; its result is stored and shared by reference
                // with later callers.
                result = factory(filter);
                cachedNames[key] = result;
            }

            return result;
        }

        private IEnumerable<MaterialByPeriod> GetAggregatedValues(IReportingColumn column)
        {
            MaterialList<MaterialByPeriodClassLocation> reader;
            if (column.Movement == CustomReportMaterialMovement.Removed)
            {
                reader = materialResults.Removed;
            }
            else if (column.Movement == CustomReportMaterialMovement.Added)
            {
                reader = materialResults.Added;
            }
            else if (column.Movement == CustomReportMaterialMovement.Balance)
            {
                reader = materialResults.Balance;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Unknown movement type {0}", column.Movement));
            }

            Dictionary<string, bool> calculateGrades;
            // calculateGrades receives the allowed material classes, which AggregateByPeriod uses
            // to choose between graded and ungraded cumulation.
            var rows = GetFilteredRows(column, reader, out calculateGrades);
            var byPeriod = AggregateByPeriod(rows, calculateGrades);

            return byPeriod;
        }

        private IEnumerable<MaterialByPeriod> GetAggregatedValuesByResource(IReportingColumn column)
        {
            // Only removed material has resource-detailed rows. For Added and Balance the column
            // falls back to GetAggregatedValues, so the resource filter is not applied.
            if (column.Movement != CustomReportMaterialMovement.Removed)
            {
                return GetAggregatedValues(column);
            }

            var rows = GetFilteredRowsByResource(column, materialResults.RemovedDetailed);
            // Grading uses the same cached allowed-material set that GetFilteredRows hands out.
            var byPeriod = AggregateByPeriod(rows, GetOrCreateCachedNames("materials", column.Materials, filter => GeologicalSourceHelper.GetAllowedMaterialClasses(schedule, filter)));

            return byPeriod;
        }

        private IEnumerable<MaterialByPeriodClassLocation> GetFilteredRows(IReportingColumn column, IEnumerable<MaterialByPeriodClassLocation> source, out Dictionary<string, bool> calculateGrades)
        {
            var dev = schedule.DevelopmentSetup.Design;
            var allowedProdNames = GetOrCreateCachedNames("prod_locations", column.ProductionStockpileAndFillLocations, filter => FigureOutAllowedNames<INamedObject>(filter, schedule.Locations, schedule.Stockpiles, schedule.Processes));
            var allowedDevNames = GetOrCreateCachedNames("dev_names", column.DevelopmentLocations, filter => FigureOutAllowedNames<Heading>(filter, dev.Headings));
            // A new filter object is built on each call, but the cache keys on its text, so equal
            // expressions reuse one name set.
            var textParamFilter = new TextParametersFilter(Schedule, column.TextParameters.ToString());
            var allowedTextNames = GetOrCreateCachedNames("text_names", textParamFilter, filter => FigureOutAllowedNames<INamedObject>(filter, dev.Headings, schedule.Locations, schedule.Stockpiles, schedule.Processes));
            var allowedMaterials = GetOrCreateCachedNames("materials", column.Materials, filter => GeologicalSourceHelper.GetAllowedMaterialClasses(schedule, filter));
            var allMaterials = column.Materials.Equals(FilterHelper.All);
            // A row passes when its location is an allowed production, stockpile or process name
            // or an allowed development heading. It must also be in the text-parameter set, and
            // its material class must be allowed unless the material filter is All. The query is
            // deferred and runs only when AggregateByPeriod enumerates it.
            var result = from row in source
                         where ((allowedProdNames.ContainsKey(row.Location) || allowedDevNames.ContainsKey(row.Location)) &&
                                allowedTextNames.ContainsKey(row.Location) &&
                                (allMaterials || allowedMaterials.ContainsKey(row.MaterialClass)))
                         select row;

            calculateGrades = allowedMaterials;
            return result;
        }

        private IEnumerable<MaterialByPeriodClassLocationBenchGroupResource> GetFilteredRowsByResource(IReportingColumn column, MaterialList<MaterialByPeriodClassLocationBenchGroupResource> source)
        {
            var dev = schedule.DevelopmentSetup.Design;
            var allowedProdNames = GetOrCreateCachedNames("prod_locations", column.ProductionStockpileAndFillLocations, filter => FigureOutAllowedNames<INamedObject>(filter, schedule.Locations, schedule.Stockpiles, schedule.Processes));
            var allowedDevNames = GetOrCreateCachedNames("dev_names", column.DevelopmentLocations, filter => FigureOutAllowedNames<Heading>(filter, dev.Headings));
            var textParamFilter = new TextParametersFilter(Schedule, column.TextParameters.ToString());
            var allowedTextNames = GetOrCreateCachedNames("text_names", textParamFilter, filter => FigureOutAllowedNames<INamedObject>(filter, dev.Headings, schedule.Locations, schedule.Stockpiles, schedule.Processes));
            var allowedMaterials = GetOrCreateCachedNames("materials", column.Materials, filter => GeologicalSourceHelper.GetAllowedMaterialClasses(schedule, filter));
            // Resource names come from MiningResourcesWithActuals; the other name sets are shared
            // with GetFilteredRows through the same cache keys.
            var allowedResources = GetOrCreateCachedNames("resources", column.Resources, filter => FigureOutAllowedNames<MiningResource>(filter, schedule.MiningResourcesWithActuals));
            var allMaterials = column.Materials.Equals(FilterHelper.All);
            var allResources = column.Resources.Equals(FilterHelper.All);
            // Same tests as GetFilteredRows plus the row's resource, which is skipped when the
            // resource filter is All.
            var result = from row in source
                         where ((allowedProdNames.ContainsKey(row.Location) || allowedDevNames.ContainsKey(row.Location)) &&
                                allowedTextNames.ContainsKey(row.Location) &&
                                (allMaterials || allowedMaterials.ContainsKey(row.MaterialClass)) &&
                                (allResources || allowedResources.ContainsKey(row.Resource)))
                         select row;

            return result;
        }

        private IEnumerable<MaterialByPeriod> AggregateByPeriod(IEnumerable<MaterialByPeriodClassLocation> blocks, Dictionary<string, bool> calculateGrades)
        {
            // Groups blocks by period and yields them in ascending period order. Being an
            // iterator, it filters and cumulates nothing until the caller enumerates it.
            foreach (var byPeriod in
                from block in blocks
                group block by block.Period
                    into byPeriod
                    select new { byPeriod.Key, Blocks = byPeriod.ToArray() }
                        into b
                    orderby b.Key
                    select b)
            {
                var current = new HauledMaterialByPeriod { Period = byPeriod.Key };
                foreach (var block in byPeriod.Blocks)
                {
                    // Blocks whose class maps to true in calculateGrades are cumulated with grades
                    // in a first pass; the remaining blocks go through CumulateFromNoGrades in a
                    // second pass.
                    if (calculateGrades[block.MaterialClass])
                    {
                        current.CumulateFrom(block);
                    }
                }

                foreach (var block in byPeriod.Blocks)
                {
                    if (!calculateGrades[block.MaterialClass])
                    {
                        current.CumulateFromNoGrades(block);
                    }
                }

                // Hauls are worked out from every block of the period, whatever its grade setting,
                // and are materialized so the yielded row keeps a fixed array.
                current.Hauls = calculator.TkmCalculator.GetDestinationHauls(byPeriod.Blocks).ToArray();
                yield return current;
            }
        }
    }
}
