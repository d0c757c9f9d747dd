/*
 * Builds a production summary CSV from schedule results, either as one Total row per location or
 * split by resource. A writer method opens a UTF-8 file and streams rows from a row generator. The
 * generator yields the header, then calls GetNumbersFromResults to aggregate material movements
 * and ancillary work into dictionaries keyed by period and location, plus the resource name in the
 * split report. It then walks the periods, the sorted mining locations and the sorted fill
 * locations to emit mining, ancillary and fill rows. The header array is yielded first and then
 * reused as the shared buffer for mining and fill rows, so each row must be written before the
 * enumerator advances.
 */
namespace MineSched.PublishResults.StandardReports.CSV
{
    using MineSched.Expression;
    using MineSched.Results.Helpers;
    using MineSched.Results.Helpers.Material;
    using MineSched.Results.Tables;
    using MineSched.Results.Tables.Reading;
    using MineSched.Results.Types;
    using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
    using MineSched.Results.Types.LocationTypes;
    using MineSched.Results.Types.MaterialTypes;
    using MineSched.Results.Types.MaterialMovementTypes;
    using MineSched.Results.Types.ResourceTypes;
    using MineSched.Util.IO;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds the results reader, the number format and the ordered list of measures that fixes the
    /// quality columns. That one list drives both the header and every mining or fill row, which
    /// keeps the columns aligned.
    /// </summary>
    public class ProductionSummaryCSV
    {
        private readonly string numberFormat;
        private readonly IScheduleResultsReader results;
        /// <summary>
        /// List order is column order: volume, mass, length, then the remaining material measures
        /// from the material table.
        /// </summary>
        private readonly List<Measure> qualitiesToReport = new List<Measure>();
        private readonly IFormatProvider formatProvider;

        public ProductionSummaryCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
            numberFormat = StandardReports.NumberFormat;
            qualitiesToReport.Add(StandardMeasure.Volume);
            qualitiesToReport.Add(StandardMeasure.Mass);
            qualitiesToReport.Add(StandardMeasure.Length);

            // Filtering out StandardMeasure keeps volume, mass and length from appearing twice,
            // and AncillaryActivityMeasure values are left out of the material columns.
            foreach (var measure in results.MaterialTable.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
            {
                qualitiesToReport.Add(measure);
            }
        }

        /// <summary>
        /// Rows come lazily from the iterator and are consumed inside the using block, so all
        /// aggregation runs while the file is open.
        /// </summary>
        public void WriteNoResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, System.Text.Encoding.UTF8))
            {
                CSVTools.SaveCSV(writer, GetProductionSummaryRows(periodFrom, periodTo));
            }
        }

        /// <summary>
        /// Same as WriteNoResources, but the rows come from the generator whose keys include the
        /// resource name.
        /// </summary>
        public void WriteWithResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, System.Text.Encoding.UTF8))
            {
                CSVTools.SaveCSV(writer, GetProductionSummaryResourcesRows(periodFrom, periodTo));
            }
        }

        /// <summary>
        /// Nine fixed columns, then one per reported quality, then one per text user parameter.
        /// Example: with two extra measures and one text parameter, the header has 9 + 5 + 1 = 15
        /// columns. The mining and fill writers fill the positions in this same order.
        /// </summary>
        private string[] GetProductionSummaryRowTitles()
        {
            var titles = new List<string>();

            titles.Add("Period Number");
            titles.Add("Start Date");
            titles.Add("End Date");

            titles.Add("Activity");
            titles.Add("Mining Location");
            titles.Add("Resource");

            titles.Add("Quantity");
            titles.Add("Quantity Units");
            titles.Add("Material");

            titles.AddRange(qualitiesToReport.Select(q => q.Name));
            titles.AddRange(results.MaterialTable.TextUserParameters.Select(p => p.Name));

            return titles.ToArray();
        }

        /// <summary>
        /// The keys omit the resource, so movements by all resources at one location and period
        /// fold into a single Total entry.
        /// </summary>
        private IEnumerable<string[]> GetProductionSummaryRows(int periodFrom, int periodTo)
        {
            var materialFamily = results.MaterialTable;

            var textParameterValues = new MiningLocationUserParameterValues(results);
            var titles = GetProductionSummaryRowTitles();
            // This same array is later passed in as the row buffer, so its contents are
            // overwritten once the header has been consumed.
            yield return titles;

            Dictionary<Tuple<int, string, string>, Quantity> ancillaryWork;
            Dictionary<Tuple<int, string>, ImmutableCombinedQuantity> miningWork;
            Dictionary<Tuple<int, string>, ImmutableCombinedQuantity> fillWork;
            string[] sortedActivities;
            MiningLocation[] sortedMiningLocations;
            FillLocation[] sortedFillLocations;
            Resource[] sortedResources;

            // Mining and fill keys are (period, location name); ancillary keys add the activity
            // name.
            GetNumbersFromResults(periodFrom, periodTo,
                (period, location, resource) => Tuple.Create(period, location.Name),
                (period, location, activity, resource) => Tuple.Create(period, location.Name, activity),
                out ancillaryWork,
                out miningWork,
                out fillWork,
                out sortedActivities,
                out sortedMiningLocations,
                out sortedFillLocations,
                out sortedResources);

            for (int period = periodFrom; period <= periodTo; ++period)
            {
                // Period numbers start at 1 while the table index starts at 0, so period 1 reads
                // index 0.
                var resultsPeriod = results.PeriodTable.Periods[period - 1];

                // Each location's mining rows come before its ancillary rows, and fill locations
                // follow all mining locations within the period.
                foreach (var location in sortedMiningLocations)
                {
                    foreach (var row in WriteMiningRows(textParameterValues, materialFamily, resultsPeriod, titles, miningWork, location, period)) yield return row;
                    //mining ancillary
                    foreach (var row in WriteAncillaryRows(sortedActivities, ancillaryWork, location, resultsPeriod)) yield return row;
                }

                foreach (var location in sortedFillLocations)
                {
                    foreach (var row in WriteFillRows(materialFamily, resultsPeriod, titles, fillWork, location, period)) yield return row;
                }
            }
        }

        /// <summary>
        /// Aggregates periods periodFrom to periodTo inclusive into dictionaries, using the
        /// caller's key functions so one body serves both the Total and per-resource reports. It
        /// also collects the distinct activities, mining locations, fill locations and resources it
        /// sees, each returned sorted so row order does not depend on hash set or table order.
        /// </summary>
        private void GetNumbersFromResults<TMiningKey, TAncillaryKey>(
            int periodFrom,
            int periodTo,
            Func<int, Location, Resource, TMiningKey> getMiningKey,
            Func<int, Location, string, Resource, TAncillaryKey> getAncillaryKey,
            out Dictionary<TAncillaryKey, Quantity> ancillaryWork,
            out Dictionary<TMiningKey, ImmutableCombinedQuantity> miningWork,
            out Dictionary<TMiningKey, ImmutableCombinedQuantity> fillWork,
            out string[] sortedActivities,
            out MiningLocation[] sortedMiningLocations,
            out FillLocation[] sortedFillLocations,
            out Resource[] sortedResources)
        {
            // Hash sets remove duplicates before sorting, since one location or resource appears
            // in many records.
            var miningLocations = new HashSet<MiningLocation>();
            var fillLocations = new HashSet<FillLocation>();
            var activities = new HashSet<string>();
            var resources = new HashSet<Resource>();

            miningWork = new Dictionary<TMiningKey, ImmutableCombinedQuantity>();
            fillWork = new Dictionary<TMiningKey, ImmutableCombinedQuantity>();
            ancillaryWork = new Dictionary<TAncillaryKey, Quantity>();

            // Movements leaving a production location count as mining. The query is lazy and only
            // runs in the loop below. When the key omits the resource, Period, Resource and
            // location come from the group's first record, while Material combines every record in
            // the group, measured before swell.
            var resumedMining =
            from record in results.MaterialMovementTable.MaterialMovement //materialMovements
            let period = record.Period.Number
            where period >= periodFrom && period <= periodTo
            let productionLocation = record.SourceLocation as ProductionLocation
            where productionLocation != null
            orderby period, productionLocation.Name //enforce order even within a location
            group record by getMiningKey(period, productionLocation, record.Resource)
            into byPeriodAndLocation
            let firstAndOut = byPeriodAndLocation.First()
            select new
            {
                Period = firstAndOut.Period,
                Resource = firstAndOut.Resource,
                ProductionLocation = (ProductionLocation)firstAndOut.SourceLocation,
                Material = new MaterialMovementContainer(byPeriodAndLocation).MaterialMovedBeforeSwell,
            };

            // Fill is keyed by the destination location and uses MaterialMoved rather than the
            // before-swell amount used for mining.
            var resumedFill =
            from record in results.MaterialMovementTable.MaterialMovement
            let period = record.Period.Number
            where period >= periodFrom && period <= periodTo
            let fillLocation = record.DestinationLocation as FillLocation
            where fillLocation != null
            orderby period, fillLocation.Name //enforce order even within a location
            group record by getMiningKey(period, fillLocation, record.Resource)
            into byPeriodAndLocation
            let firstAndOut = byPeriodAndLocation.First()
            select new
            {
                Period = firstAndOut.Period,
                Resource = firstAndOut.Resource,
                FillLocation = (FillLocation)firstAndOut.DestinationLocation,
                Material = new MaterialMovementContainer(byPeriodAndLocation).MaterialMoved,
            };

            // Location-level ancillary work, with WorkCompleted summed over every record that
            // shares a key.
            var resumedMiningLocationAncillary =
            from record in results.ActivityTable.LocationAncillaryActivityWork
            let period = record.Period.Number
            where period >= periodFrom && period <= periodTo
            let productionLocation = record.Location
            where productionLocation != null
            orderby period, productionLocation.Name //enforce order even within a location
            group record by getAncillaryKey(period, productionLocation, record.Activity.Name, record.Resource)
            into byPeriodAndLocation
            let firstAndOut = byPeriodAndLocation.First()
            select new
            {
                Period = firstAndOut.Period,
                Resource = firstAndOut.Resource,
                Activity = firstAndOut.Activity.Name,
                ProductionLocation = firstAndOut.Location,
                Material = byPeriodAndLocation.Sum(w => w.WorkCompleted),
            };

            // Group-level ancillary work takes its name from AncillaryActivity instead of Activity
            // but is otherwise shaped like the location query, so the two can be concatenated.
            var resumedMiningLocationGroupAncillary =
            from record in results.ActivityTable.GroupAncillaryActivityWork
            let period = record.Period.Number
            where period >= periodFrom && period <= periodTo
            let productionLocation = record.Location
            where productionLocation != null
            orderby period, productionLocation.Name //enforce order even within a location
            group record by getAncillaryKey(period, productionLocation, record.AncillaryActivity.Name, record.Resource)
            into byPeriodAndLocation
            let firstAndOut = byPeriodAndLocation.First()
            select new
            {
                Period = firstAndOut.Period,
                Resource = firstAndOut.Resource,
                Activity = firstAndOut.AncillaryActivity.Name,
                ProductionLocation = firstAndOut.Location,
                Material = byPeriodAndLocation.Sum(w => w.WorkCompleted),
            };

            // When both sources yield the same key, the group entry is processed second and its
            // value replaces the location one in ancillaryWork.
            var resumedMiningAndLocationAncillary = resumedMiningLocationAncillary.Concat(resumedMiningLocationGroupAncillary);

            foreach (var row in resumedMining)
            {
                miningLocations.Add(row.ProductionLocation);
                resources.Add(row.Resource);
                // Each key appears only once per query because the query groups by it, so within
                // mining this assignment does not overwrite.
                miningWork[getMiningKey(row.Period.Number, row.ProductionLocation, row.Resource)] = row.Material;
            }

            foreach (var row in resumedFill)
            {
                fillLocations.Add(row.FillLocation);
                resources.Add(row.Resource);
                fillWork[getMiningKey(row.Period.Number, row.FillLocation, row.Resource)] = row.Material;
            }

            foreach (var row in resumedMiningAndLocationAncillary)
            {
                var quantity = new AncillaryActivityMeasure("");
                // A location with only ancillary work still joins the mining locations. It
                // therefore gets ancillary rows, while WriteMiningRows finds no mining entry for
                // it and writes nothing.
                miningLocations.Add(row.ProductionLocation);
                activities.Add(row.Activity);
                resources.Add(row.Resource);
                // The summed work becomes a Quantity whose measure is an AncillaryActivityMeasure.
                ancillaryWork[getAncillaryKey(row.Period.Number, row.ProductionLocation, row.Activity, row.Resource)] = Quantity.FromAggregate(row.Material, quantity);
            }

            // Activities sort by plain string order; locations and resources sort by name.
            sortedActivities = activities.OrderBy(a => a).ToArray();
            sortedMiningLocations = miningLocations.OrderBy(a => a.Name).ToArray();
            sortedFillLocations = fillLocations.OrderBy(a => a.Name).ToArray();
            sortedResources = resources.OrderBy(a => a.Name).ToArray();
        }

        /// <summary>
        /// Total variant: looks up (period, location name), writes nothing if the location had no
        /// mining in that period, and fills the resource column with Total.
        /// </summary>
        private IEnumerable<string[]> WriteMiningRows(MiningLocationUserParameterValues textParameterValues, IMaterialTableReader materialFamily, Period resultsPeriod, string[] values, Dictionary<Tuple<int, string>, ImmutableCombinedQuantity> miningWork, MiningLocation location, int period)
        {
            ImmutableCombinedQuantity material;
            if (miningWork.TryGetValue(Tuple.Create(period, location.Name), out material))
            {
                //mining total
                foreach (var row in WriteMiningRow(materialFamily, textParameterValues, material, "Total", values, location, resultsPeriod)) yield return row;
            }
        }

        /// <summary>
        /// Per-resource variant: the lookup adds the resource name, so only resources that moved
        /// material out of this location in the period produce rows.
        /// </summary>
        private IEnumerable<string[]> WriteMiningRows(MiningLocationUserParameterValues textParameterValues, IMaterialTableReader materialFamily, Period resultsPeriod, string[] values, Dictionary<Tuple<int, string, string>, ImmutableCombinedQuantity> miningWork, MiningLocation location, int period, Resource resource)
        {
            ImmutableCombinedQuantity material;
            if (miningWork.TryGetValue(Tuple.Create(period, location.Name, resource.Name), out material))
            {
                foreach (var row in WriteMiningRow(materialFamily, textParameterValues, material, resource.Name, values, location, resultsPeriod)) yield return row;
            }
        }

        /// <summary>
        /// Total fill variant: no entry for (period, location name) means no rows for that
        /// location.
        /// </summary>
        private IEnumerable<string[]> WriteFillRows(IMaterialTableReader materialFamily, Period resultsPeriod, string[] values, Dictionary<Tuple<int, string>, ImmutableCombinedQuantity> fillWork, FillLocation location, int period)
        {
            ImmutableCombinedQuantity material;
            if (fillWork.TryGetValue(Tuple.Create(period, location.Name), out material))
            {
                foreach (var row in WriteFillRow(materialFamily, material, "Total", values, location, resultsPeriod)) yield return row;
            }
        }

        /// <summary>
        /// Per-resource fill variant, keyed by period, location name and resource name.
        /// </summary>
        private IEnumerable<string[]> WriteFillRows(IMaterialTableReader materialFamily, Period resultsPeriod, string[] values, Dictionary<Tuple<int, string, string>, ImmutableCombinedQuantity> fillWork, FillLocation location, int period, Resource resource)
        {
            ImmutableCombinedQuantity material;
            if (fillWork.TryGetValue(Tuple.Create(period, location.Name, resource.Name), out material))
            {
                foreach (var row in WriteFillRow(materialFamily, material, resource.Name, values, location, resultsPeriod)) yield return row;
            }
        }

        /// <summary>
        /// Emits one row for each activity that has work at this location in the period, following
        /// the sorted activity order passed in.
        /// </summary>
        private IEnumerable<string[]> WriteAncillaryRows(IEnumerable<string> activities, Dictionary<Tuple<int, string, string>, Quantity> ancillaryWork, MiningLocation location, Period period)
        {
            //we can't return an array cached above on the stack, so we have to create a new array every time.
            //IT IS CRITICAL THAT ALL COLUMNS CREATED ABOVE ARE ALSO CREATED IN THE STRING ARRAYS BELOW
            var values = new string[8];

            // The buffer has exactly the eight columns from Period Number to Quantity Units, so
            // ancillary rows stop there and carry no material or quality columns. The date slots
            // are set once, and slots 3 to 7 are rewritten by every WriteAncillaryRow call.
            var i = 0;
            values[i++] = period.Number.ToString(formatProvider);
            values[i++] = StandardReports.FormatPeriodDate(results, period.StartDate);
            values[i++] = StandardReports.FormatPeriodDate(results, period.EndDate);

            //insert the activity after the dates
            var startIndex = i;

            // The same array is yielded for every activity, so a consumer that kept rows instead
            // of writing each one would see only the last activity's values.
            foreach (var activity in activities)
            {
                Quantity quantity;
                if (ancillaryWork.TryGetValue(Tuple.Create(period.Number, location.Name, activity), out quantity))
                {
                    yield return WriteAncillaryRow(location, quantity, "Total", values, activity, startIndex);
                }
            }
        }

        /// <summary>
        /// Per-resource variant: the key adds the resource name, and the resource column holds that
        /// name instead of Total.
        /// </summary>
        private IEnumerable<string[]> WriteAncillaryRows(IEnumerable<string> activities, Dictionary<Tuple<int, string, string, string>, Quantity> ancillaryWork, MiningLocation location, Period period, Resource resource)
        {
            //we can't return an array cached above on the stack, so we have to create a new array every time.
            //IT IS CRITICAL THAT ALL COLUMNS CREATED ABOVE ARE ALSO CREATED IN THE STRING ARRAYS BELOW
            var values = new string[8];

            var i = 0;
            values[i++] = period.Number.ToString(formatProvider);
            values[i++] = StandardReports.FormatPeriodDate(results, period.StartDate);
            values[i++] = StandardReports.FormatPeriodDate(results, period.EndDate);

            //insert the activity after the dates
            var startIndex = i;

            foreach (var activity in activities)
            {
                Quantity quantity;
                if (ancillaryWork.TryGetValue(Tuple.Create(period.Number, location.Name, activity, resource.Name), out quantity))
                {
                    yield return WriteAncillaryRow(location, quantity, resource.Name, values, activity, startIndex);
                }
            }
        }

        /// <summary>
        /// Fills slots from startIndex (3) onward with activity, location, resource, quantity and
        /// units, and returns the caller's array itself. Example: an activity named Drill whose
        /// units are also named Drill gets an empty units column; with units named m, it gets m.
        /// </summary>
        private string[] WriteAncillaryRow(MiningLocation location, Quantity quantity, string resourceName, string[] values, string activity, int startIndex)
        {
            var i = startIndex;
            values[i++] = activity;
            values[i++] = location.Name;
            values[i++] = resourceName;
            values[i++] = quantity.Value.ToString(numberFormat, formatProvider);
            values[i++] = string.Equals(activity, quantity.Units.Name) ? string.Empty : quantity.Units.Name;
            //leave the rest of the fields blank
            return values;
        }

        /// <summary>
        /// Writes the eight leading columns once, with quantity fixed at 0 and blank units. It then
        /// yields one row per material class whose volume exceeds 0.0001, resetting i to startIndex
        /// so each class overwrites the Material, quality and text parameter slots. Example: a
        /// class with volume 0.00005 is skipped, while one with 2.5 is written. Because values is
        /// the header array, its length equals the 9 + qualities + text parameter positions written
        /// here.
        /// </summary>
        private IEnumerable<string[]> WriteMiningRow(IMaterialTableReader materialFamily, MiningLocationUserParameterValues textParameterValues, ImmutableCombinedQuantity allResourcesMaterial, string resourceName, string[] values, MiningLocation location, Period period)
        {
            var i = 0;
            values[i++] = period.Number.ToString(formatProvider);
            values[i++] = StandardReports.FormatPeriodDate(results, period.StartDate);
            values[i++] = StandardReports.FormatPeriodDate(results, period.EndDate);
            values[i++] = "MINING";
            values[i++] = location.Name;
            values[i++] = resourceName;
            values[i++] = "0";
            values[i++] = "";
            var startIndex = i;

            foreach (var materialClass in materialFamily.MaterialClasses)
            {
                i = startIndex;
                values[i++] = materialClass.Name;
                // A skipped class still leaves its name in the Material slot, but the next class
                // overwrites it before any yield.
                if (allResourcesMaterial[materialClass, StandardMeasure.Volume].Value > 0.0001)
                {
                    foreach (var measure in qualitiesToReport)
                    {
                        // Values follow the qualitiesToReport order, matching the header.
                        values[i++] = allResourcesMaterial[materialClass, measure].Value.ToString(numberFormat, formatProvider);
                    }

                    foreach (var param in results.MaterialTable.TextUserParameters)
                    {
                        // Text parameter values are looked up per mining location, so every
                        // material row of a location repeats the same values.
                        values[i++] = textParameterValues[location, param];
                    }

                    // The same array is yielded for each material class and overwritten by the
                    // next one.
                    yield return values;
                }
            }
        }

        /// <summary>
        /// Like WriteMiningRow, but with "FILL" as the activity and no text parameter values.
        /// Those trailing columns are written as blanks in the shared array.
        /// </summary>
        private IEnumerable<string[]> WriteFillRow(IMaterialTableReader materialFamily, ImmutableCombinedQuantity allResourcesMaterial, string resourceName, string[] values, FillLocation location, Period period)
        {
            var i = 0;
            values[i++] = period.Number.ToString(formatProvider);
            values[i++] = StandardReports.FormatPeriodDate(results, period.StartDate);
            values[i++] = StandardReports.FormatPeriodDate(results, period.EndDate);
            values[i++] = "FILL";
            values[i++] = location.Name;
            values[i++] = resourceName;
            values[i++] = "0";
            values[i++] = "";
            var startIndex = i;

            foreach (var materialClass in materialFamily.MaterialClasses)
            {
                i = startIndex;
                values[i++] = materialClass.Name;
                // Same volume threshold as mining: classes at or below 0.0001 produce no row.
                if (allResourcesMaterial[materialClass, StandardMeasure.Volume].Value > 0.0001)
                {
                    foreach (var measure in qualitiesToReport)
                    {
                        values[i++] = allResourcesMaterial[materialClass, measure].Value.ToString(numberFormat, formatProvider);
                    }

                    foreach (var param in results.MaterialTable.TextUserParameters)
                    {
                        values[i++] = string.Empty;
                    }

                    yield return values;
                }
            }
        }

        /// <summary>
        /// Per-resource report: every key includes the resource name, and each location's rows are
        /// grouped by resource in name order. Within one resource, the mining rows come before the
        /// ancillary rows.
        /// </summary>
        private IEnumerable<string[]> GetProductionSummaryResourcesRows(int periodFrom, int periodTo)
        {
            var materialFamily = results.MaterialTable;

            var textParameterValues = new MiningLocationUserParameterValues(results);
            var titles = GetProductionSummaryRowTitles();
            yield return titles;

            Dictionary<Tuple<int, string, string, string>, Quantity> ancillaryWork;
            Dictionary<Tuple<int, string, string>, ImmutableCombinedQuantity> miningWork;
            Dictionary<Tuple<int, string, string>, ImmutableCombinedQuantity> fillWork;
            string[] sortedActivities;
            MiningLocation[] sortedMiningLocations;
            FillLocation[] sortedFillLocations;
            Resource[] sortedResources;

            GetNumbersFromResults(periodFrom, periodTo,
                (period, location, resource) => Tuple.Create(period, location.Name, resource.Name),
                (period, location, activity, resource) => Tuple.Create(period, location.Name, activity, resource.Name),
                out ancillaryWork,
                out miningWork,
                out fillWork,
                out sortedActivities,
                out sortedMiningLocations,
                out sortedFillLocations,
                out sortedResources);

            for (int period = periodFrom; period <= periodTo; ++period)
            {
                // Same lookup as the Total report, from 1-based period numbers to a 0-based index.
                var resultsPeriod = results.PeriodTable.Periods[period - 1];

                foreach (var location in sortedMiningLocations)
                {
                    foreach (var resource in sortedResources)
                    {
                        foreach (var row in WriteMiningRows(textParameterValues, materialFamily, resultsPeriod, titles, miningWork, location, period, resource)) yield return row;
                        //mining ancillary
                        foreach (var row in WriteAncillaryRows(sortedActivities, ancillaryWork, location, resultsPeriod, resource)) yield return row;
                    }
                }

                // Every fill location is paired with every resource, but only pairs with an entry
                // in fillWork produce rows.
                foreach (var location in sortedFillLocations)
                {
                    foreach (var resource in sortedResources)
                    {
                        //fill
                        foreach (var row in WriteFillRows(materialFamily, resultsPeriod, titles, fillWork, location, period, resource)) yield return row;
                    }
                }
            }
        }
    }
}
