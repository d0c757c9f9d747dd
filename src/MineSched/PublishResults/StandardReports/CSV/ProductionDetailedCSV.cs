/*
 * Builds CSV production reports from schedule results, with one row for each period's movements
 * out of a mining block or into a fill block, keyed by location, block, material class and, in one
 * variant, resource. Both public writers open a UTF-8 writer and hand a lazily generated row
 * sequence to CSVTools.SaveCSV. The first row is the title array, and every later row reuses that
 * same array, refilled cell by cell before each yield, so each row must be written before the next
 * one is requested. Movements are bucketed by period and by row key through GetMovementGroups,
 * where row objects act as dictionary keys through their composed strings. Mining rows use
 * pre-swell material with block factors unapplied, fill rows use moved material, and rows with no
 * positive volume are dropped.
 */
using System.IO;
using System.Text;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Util.IO;

namespace MineSched.PublishResults.StandardReports.CSV
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Results.Types.LocationTypes.BlockTypes;
    using Maths;
    using Util.MineSchedTasks;

    /// <summary>
    /// The three caches are built once from the results reader and read by the row writers: block
    /// fractions for the fraction cell, block factors for mining quantities, and text parameter
    /// values for the text columns.
    /// </summary>
    public class ProductionDetailedCSV
    {
        private readonly IScheduleResultsReader results;
        private readonly IFormatProvider formatProvider;
        private readonly string numberFormat;

        public ProductionDetailedCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
            // Read once here and used for every quantity and destination-portion cell.
            numberFormat = StandardReports.NumberFormat;
            blockFractionCache = new BlockFractionsCache(results);
            blockFactors = new MiningLocationBlockFactorCache(results);
            textParameterValues = new MiningLocationUserParameterValues(this.results);
        }

        /// <summary>
        /// Writes one row per block and material class with destination columns, and the Resource
        /// cell always reads "Total".
        /// </summary>
        public void WriteNoResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(writer, GetProductionDetailedRows(periodFrom, periodTo), null);
            }
        }

        /// <summary>
        /// Writes one row per block, material class and resource, without destination columns.
        /// </summary>
        public void WriteWithResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(writer, GetProductionDetailedResourcesRows(periodFrom, periodTo), null);
            }
        }

        /// <summary>
        /// Column order is visible stockpiles by name, then processes by name, then fill locations
        /// by name. Titles and destination cells both call this method, so headings and values line
        /// up only because both get the same order. Material sent to a hidden stockpile has no
        /// column.
        /// </summary>
        private IEnumerable<Location> GetDestinationLocations()
        {
            var locations = new List<Location>();
            locations.AddRange(results.LocationTable.Stockpiles.Where(s => !s.Hidden).OrderBy(s => s.Name));
            locations.AddRange(results.LocationTable.Processes.OrderBy(p => p.Name));
            locations.AddRange(results.LocationTable.FillLocations.OrderBy(f => f.Name));
            return locations;
        }

        #region Production detailed

        /// <summary>
        /// Base row key. Equality and hashing use the composed string, so two rows built from
        /// different movements become one dictionary key when their fields print alike. For
        /// example, period 3 at "Pit1" gives "3,Pit1", adding material "Ore" gives "3,Pit1,Ore",
        /// and block group "G" number 12 then gives "3,Pit1,Ore,G,12".
        /// </summary>
        private class ProductionDetailedRow : IComparable<ProductionDetailedRow>
        {
            public readonly Period Period;
            public readonly Location Location;
            /// <summary>
            /// Each subclass keeps its own private toString and Format. The base constructor calls
            /// its own non-virtual Format, so it never reads subclass fields that are not yet set.
            /// </summary>
            private readonly string toString;

            private string Format()
            {
                return String.Concat(Period.Number, ",", Location.Name);
            }

            public ProductionDetailedRow(Period period, Location location)
            {
                Period = period;
                Location = location;
                // Composed once at construction, so Period and Location must be set and must not
                // change afterwards.
                toString = Format();
            }

            /// <summary>
            /// Orders by period number, then by location through CompareObjectOrString keyed on the
            /// name.
            /// </summary>
            public virtual int CompareTo(ProductionDetailedRow other)
            {
                return Compare(this, other);
            }

            private static int Compare(ProductionDetailedRow x, ProductionDetailedRow y)
            {
                int result = x.Period.Number.CompareTo(y.Period.Number);
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(x.Location, y.Location, l => l.Name);
                return result;
            }

            public override bool Equals(object obj)
            {
                // Compares string forms, which GetHashCode mirrors, so equal keys in
                // GetMovementGroups share one movement list.
                return obj.ToString() == ToString();
            }

            public override int GetHashCode()
            {
                return ToString().GetHashCode();
            }

            public override string ToString()
            {
                return toString;
            }
        }

        /// <summary>
        /// Adds the material class name to the key.
        /// </summary>
        private class ProductionDetailedWithMaterialRow : ProductionDetailedRow, IComparable<ProductionDetailedWithMaterialRow>
        {
            public readonly MaterialClass MaterialClass;
            private readonly string toString;

            private string Format()
            {
                return base.ToString() + "," + MaterialClass.Name;
            }

            public ProductionDetailedWithMaterialRow(Period period, Location location, MaterialClass materialClass)
                : base(period, location)
            {
                MaterialClass = materialClass;
                toString = Format();
            }

            /// <summary>
            /// Only delegates to the base, so ordering at this level uses period and location
            /// alone.
            /// </summary>
            public virtual int CompareTo(ProductionDetailedWithMaterialRow other)
            {
                return base.CompareTo(other);
            }

            public override string ToString()
            {
                return toString;
            }
        }

        /// <summary>
        /// Keyed by the movement's source location and source block, plus the block group and
        /// number in its string form.
        /// </summary>
        private class ProductionDetailedMiningRow : ProductionDetailedWithMaterialRow, IComparable<ProductionDetailedMiningRow>
        {
            public readonly MiningBlock MiningBlock;
            private readonly string toString;

            private string Format()
            {
                return base.ToString() + "," + MiningBlockGroup + "," + MiningBlockNumber;
            }

            public ProductionDetailedMiningRow(MaterialMovement record)
                : base(record.Period, record.SourceLocation, record.MaterialClass)
            {
                MiningBlock = record.SourceBlock;
                toString = Format();
            }

            public int MiningBlockNumber { get { return MiningBlock.Number; } }
            public string MiningBlockGroup { get { return MiningBlock.Group; } }

            /// <summary>
            /// After period and location, orders by block number and then by material class index.
            /// Block group does not take part in the ordering.
            /// </summary>
            public virtual int CompareTo(ProductionDetailedMiningRow other)
            {
                var result = base.CompareTo(other);
                if (result == 0) result = MiningBlockNumber.CompareTo(other.MiningBlockNumber);
                if (result == 0) result = MaterialClassComparer.ByIndex.Compare(MaterialClass, other.MaterialClass);
                return result;
            }

            public override string ToString()
            {
                return toString;
            }
        }

        /// <summary>
        /// Adds the resource name to the mining key, so movements of one block split by resource.
        /// </summary>
        private class ProductionDetailedMiningResourceRow : ProductionDetailedMiningRow, IComparable<ProductionDetailedMiningResourceRow>
        {
            public readonly Resource Resource;
            private readonly string toString;

            private string Format()
            {
                return base.ToString() + "," + Resource.Name;
            }

            public ProductionDetailedMiningResourceRow(MaterialMovement record)
                : base(record)
            {
                Resource = record.Resource;
                toString = Format();
            }

            /// <summary>
            /// Ties after the mining order are broken by resource, compared by name through
            /// CompareObjectOrString.
            /// </summary>
            public int CompareTo(ProductionDetailedMiningResourceRow other)
            {
                var result = base.CompareTo(other);
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(Resource, other.Resource, r => r.Name);
                return result;
            }

            public override string ToString()
            {
                return toString;
            }
        }

        /// <summary>
        /// Keyed by the movement's destination location and destination block. The group text comes
        /// from the block subset's LegacyName.
        /// </summary>
        private class ProductionDetailedFillRow : ProductionDetailedWithMaterialRow, IComparable<ProductionDetailedFillRow>
        {
            public readonly FillBlock FillBlock;
            private readonly string toString;

            private string Format()
            {
                return base.ToString() + "," + FillBlockGroup + "," + FillBlockNumber;
            }

            public ProductionDetailedFillRow(MaterialMovement record)
                : base(record.Period, record.DestinationLocation, record.MaterialClass)
            {
                FillBlock = record.DestinationBlock;
                toString = Format();
            }

            public int FillBlockNumber { get { return FillBlock.Number; } }
            public string FillBlockGroup { get { return FillBlock.Subset.LegacyName; } }

            /// <summary>
            /// Orders by period and location, then fill block number, then material class index.
            /// </summary>
            public virtual int CompareTo(ProductionDetailedFillRow other)
            {
                var result = base.CompareTo(other);
                if (result == 0) result = FillBlockNumber.CompareTo(other.FillBlockNumber);
                if (result == 0) result = MaterialClassComparer.ByIndex.Compare(MaterialClass, other.MaterialClass);
                return result;
            }

            public override string ToString()
            {
                return toString;
            }
        }

        /// <summary>
        /// Adds the resource name to the fill key.
        /// </summary>
        private class ProductionDetailedFillResourceRow : ProductionDetailedFillRow, IComparable<ProductionDetailedFillResourceRow>
        {
            public readonly Resource Resource;
            private readonly string toString;

            private string Format()
            {
                return base.ToString() + "," + Resource.Name;
            }

            public ProductionDetailedFillResourceRow(MaterialMovement record)
                : base(record)
            {
                Resource = record.Resource;
                toString = Format();
            }

            /// <summary>
            /// Ties after the fill order are broken by resource name through CompareObjectOrString.
            /// </summary>
            public int CompareTo(ProductionDetailedFillResourceRow other)
            {
                var result = base.CompareTo(other);
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(Resource, other.Resource, r => r.Name);
                return result;
            }

            public override string ToString()
            {
                return toString;
            }
        }

        #endregion

        /// <summary>
        /// Walks every movement once and keeps those whose period lies in the inclusive range
        /// periodFrom..periodTo and that pass the predicate. It buckets them first by period number
        /// and then by the key the factory builds. Keys that are equal share one list: for example,
        /// two period-2 Ore movements from block G 5 of "Pit1" both produce "2,Pit1,Ore,G,5" and
        /// land in one two-item list. Periods with no kept movement have no entry at all.
        /// </summary>
        internal static Dictionary<int, Dictionary<T, List<MaterialMovement>>> GetMovementGroups<T>(IScheduleResultsReader results, int periodFrom, int periodTo, Func<MaterialMovement, T> factory, Func<MaterialMovement, bool> isValidMaterialMovement)
        {
            var periodGroups = new Dictionary<int, Dictionary<T, List<MaterialMovement>>>();

            foreach (var record in results.MaterialMovementTable.MaterialMovement)
            {
                var periodNumber = record.Period.Number;
                if (periodNumber < periodFrom || periodNumber > periodTo) continue;
                if (!isValidMaterialMovement(record)) continue;

                Dictionary<T, List<MaterialMovement>> periodGroup;
                // The inner dictionary for a period is created on that period's first kept
                // movement.
                if (!periodGroups.TryGetValue(record.Period.Number, out periodGroup))
                {
                    periodGroup = new Dictionary<T, List<MaterialMovement>>();
                    periodGroups[record.Period.Number] = periodGroup;
                }

                // A new key object is built for every record, and Equals and GetHashCode on the
                // composed string merge it with an existing key.
                var oreTypeGroup = factory(record);

                List<MaterialMovement> oreGroupRecords;
                if (!periodGroup.TryGetValue(oreTypeGroup, out oreGroupRecords))
                {
                    oreGroupRecords = new List<MaterialMovement>();
                    periodGroup[oreTypeGroup] = oreGroupRecords;
                }

                oreGroupRecords.Add(record);
            }

            return periodGroups;
        }

        /// <summary>
        /// A row is written only when the class volume is above zero by more than the
        /// Smidgen.Within00005 tolerance, so zero, negative and near-zero groups are skipped.
        /// </summary>
        private bool ShouldWriteRow(CombinedQuantity material, MaterialClass materialClass)
        {
            bool result = true;
            if (Smidgen.Within00005.LessOrEqual(material[materialClass, StandardMeasure.Volume].Value, 0.0))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Every cell writer takes the next free index and returns the one after its last cell, so
        /// the writers chain in title order.
        /// </summary>
        private int WritePeriodInfo(string[] values, ProductionDetailedRow row, int index)
        {
            values[index++] = row.Period.Number.ToString(formatProvider);
            values[index++] = StandardReports.FormatPeriodDate(results, row.Period.StartDate);
            values[index++] = StandardReports.FormatPeriodDate(results, row.Period.EndDate);

            return index;
        }

        /// <summary>
        /// Writes five cells: activity, location name, resource, quantity and units. Activity is
        /// "MINING" or "FILL" by row type, and it stays empty for any other type.
        /// </summary>
        private int WriteLocationResourceAndActivityInfo(string[] values, ProductionDetailedRow row, int index)
        {
            string activityProduced = string.Empty;

            if (row is ProductionDetailedMiningRow)
            {
                activityProduced = "MINING";
            }
            else if (row is ProductionDetailedFillRow)
            {
                activityProduced = "FILL";
            }

            values[index++] = activityProduced;
            values[index++] = row.Location.Name;

            string resource = "Total";

            // Resource rows derive from mining or fill rows, so only they replace "Total" with
            // their resource name.
            if (row is ProductionDetailedMiningResourceRow)
            {
                resource = ((ProductionDetailedMiningResourceRow)row).Resource.Name;
            }
            else if (row is ProductionDetailedFillResourceRow)
            {
                resource = ((ProductionDetailedFillResourceRow)row).Resource.Name;
            }

            values[index++] = resource;
            // Quantity is always written as "0", and the units cell is left empty.
            values[index++] = "0";
            values[index++] = string.Empty; // units

            return index;
        }

        /// <summary>
        /// Callers pass only mining or fill rows, so one of these branches sets block before its
        /// Number and centres are read below.
        /// </summary>
        private int WriteGroupAndBlockInfo(string[] values, ProductionDetailedRow row, int index)
        {
            string blockGroup = string.Empty;
            Block block = null;

            if (row is ProductionDetailedMiningRow)
            {
                var miningRow = (ProductionDetailedMiningRow)row;
                blockGroup = miningRow.MiningBlockGroup;
                block = miningRow.MiningBlock;
            }
            else if (row is ProductionDetailedFillRow)
            {
                var fillRow = (ProductionDetailedFillRow)row;
                blockGroup = fillRow.FillBlockGroup;
                block = fillRow.FillBlock;
            }

            double fraction = 1;
            // Resource checks must come before the plain mining and fill checks. Resource rows are
            // also mining or fill rows, and they would otherwise get the whole-block fraction
            // instead of the per-resource fraction.
            if (row is ProductionDetailedMiningResourceRow)
            {
                var miningRow = (ProductionDetailedMiningResourceRow)row;
                fraction = blockFractionCache.GetTotalBlockFractionResource(row.Period, row.Location, miningRow.MiningBlock, miningRow.Resource);
            }
            else if (row is ProductionDetailedFillResourceRow)
            {
                var fillRow = (ProductionDetailedFillResourceRow)row;
                fraction = blockFractionCache.GetTotalBlockFractionResource(row.Period, row.Location, fillRow.FillBlock, fillRow.Resource);
            }
            else if (row is ProductionDetailedMiningRow)
            {
                var miningRow = (ProductionDetailedMiningRow)row;
                fraction = blockFractionCache.GetTotalBlockFraction(row.Period, row.Location, miningRow.MiningBlock);
            }
            else if (row is ProductionDetailedFillRow)
            {
                var fillRow = (ProductionDetailedFillRow)row;
                fraction = blockFractionCache.GetTotalBlockFraction(row.Period, row.Location, fillRow.FillBlock);
            }

            values[index++] = blockGroup;
            values[index++] = block.Number.ToString();
            // Drops trailing zeros and keeps up to 16 decimals, so 0.25 prints as "0.25" and 1
            // prints as "1".
            values[index++] = fraction.ToString("0.################", formatProvider);
            // Y goes under "Northing", X under "Easting" and Z under "Elevation", each with three
            // decimals, matching the title order.
            values[index++] = block.YCentre.ToString("F3", formatProvider);
            values[index++] = block.XCentre.ToString("F3", formatProvider);
            values[index++] = block.ZCentre.ToString("F3", formatProvider);

            return index;
        }

        #region Work with and produce quantities, financial and user parameter values

        /// <summary>
        /// A numeric user parameter weighted by mass or volume falls back to its BackgroundValue
        /// when that weighting quantity is zero. For example, a mass-weighted grade on a group with
        /// zero mass gives the background grade. All other measures return the stored value.
        /// </summary>
        private double GetMeasureValue(CombinedQuantity material, MaterialClass mc, MaterialMeasure q)
        {
            double value = material[mc, q].Value;

            var npq = q as NumericUserParameter;
            if (npq != null)
            {
                if (q.WeightBy == WeightingType.Mass && material[mc, StandardMeasure.Mass].IsZero)
                {
                    value = npq.BackgroundValue;
                }
                else if (q.WeightBy == WeightingType.Volume && material[mc, StandardMeasure.Volume].IsZero)
                {
                    value = npq.BackgroundValue;
                }
            }

            return value;
        }

        /// <summary>
        /// Writes the material name, then standard measures as raw values, then every measure that
        /// is neither standard nor ancillary through GetMeasureValue. These are the same filters
        /// and order the titles use, so the cells stay aligned with their headings.
        /// </summary>
        private int WriteQuantities(string[] values, MaterialClass mc, CombinedQuantity material, int index, IMaterialTableReader materialFamily)
        {
            values[index++] = mc.Name;

            foreach (var m in materialFamily.StandardMeasures)
            {
                values[index++] = material[mc, m].Value.ToString(numberFormat, formatProvider);
            }

            // all other measures but standard and ancilliary
            foreach (var m in materialFamily.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
            {
                values[index++] = GetMeasureValue(material, mc, m).ToString(numberFormat, formatProvider);
            }
            return index;
        }

        /// <summary>
        /// Writes one cell per text user parameter. Mining locations get their looked-up value, and
        /// any other location, such as a fill location, gets an empty cell.
        /// </summary>
        private int WriteTextParameters(string[] values, Location location, int index)
        {
            foreach (var utp in results.MaterialTable.TextUserParameters)
            {
                if (location is MiningLocation)
                {
                    values[index++] = textParameterValues[(MiningLocation)location, utp];
                }
                else
                {
                    values[index++] = string.Empty;
                }
            }
            return index;
        }

        /// <summary>
        /// Portions are computed from this row's movements only. A destination column with no
        /// movement from this group gets "0".
        /// </summary>
        private int WriteDestinationPortions(string[] values, MaterialClass materialClass, IEnumerable<MaterialMovement> movements, int index)
        {
            var destinationPortions = CalculateDestinationPortions(materialClass, new MaterialMovementContainer(movements));
            foreach (var d in GetDestinationLocations())
            {
                if (destinationPortions.ContainsKey(d)) values[index++] = destinationPortions[d].ToString(numberFormat, formatProvider);
                else values[index++] = "0";
            }

            return index;
        }

        /// <summary>
        /// The cell order here must match GetProductionDetailedRowTitles. The values array is the
        /// title array, so its length matches only when includeDestinations is the same flag used
        /// to build the titles.
        /// </summary>
        private void WriteProductionDetailedRow(string[] values, ProductionDetailedWithMaterialRow productionRow, IEnumerable<MaterialMovement> movements, CombinedQuantity material, bool includeDestinations)
        {
            int index = 0;

            index = WritePeriodInfo(values, productionRow, index);
            index = WriteLocationResourceAndActivityInfo(values, productionRow, index);
            index = WriteGroupAndBlockInfo(values, productionRow, index);
            index = WriteQuantities(values, productionRow.MaterialClass, material, index, results.MaterialTable);
            index = WriteTextParameters(values, productionRow.Location, index);


            if (includeDestinations)
            {
                index = WriteDestinationPortions(values, productionRow.MaterialClass, movements, index);
            }
        }

        #endregion

        #region RowGenerators

        /// <summary>
        /// Fifteen fixed headings, then standard measures, other non-ancillary measures, text
        /// parameters and, when asked, destination names. This is the exact count the row writers
        /// fill.
        /// </summary>
        private string[] GetProductionDetailedRowTitles(bool includeDestinations)
        {
            var titles = new List<string>
            {
                "Period Number",
                "Start Date",
                "End Date",
                "Activity",
                "Mining Location",
                "Resource",
                "Quantity",
                "Quantity Units",
                "Polygon",
                "Block",
                "Fraction Mined",
                "Northing",
                "Easting",
                "Elevation",
                "Material"
            };
            // standard measures
            titles.AddRange(results.MaterialTable.StandardMeasures.Select(m => m.Name));

            // all other measures but standard and ancilliary
            titles.AddRange(results.MaterialTable.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)).Select(q => q.Name));

            foreach (var utp in results.MaterialTable.TextUserParameters)
            {
                titles.Add(utp.Name);
            }

            if (includeDestinations)
            {
                foreach (var d in GetDestinationLocations())
                {
                    titles.Add(d.Name);
                }
            }

            return titles.ToArray();
        }

        private IEnumerable<string[]> GetProductionDetailedRows(int periodFrom, int periodTo)
        {
            var titles = GetProductionDetailedRowTitles(true);
            yield return titles;

            // The title array is reused as the row buffer once it has been yielded, so the title
            // row must be written before the next row is requested.
            var values = titles;
            // A movement from a production location into a fill location passes both predicates
            // and shows up as a mining row and as a fill row.
            var miningGroups = GetMovementGroups(results, periodFrom, periodTo, record => new ProductionDetailedMiningRow(record), record => record.SourceLocation is ProductionLocation);
            var fillGroups = GetMovementGroups(results, periodFrom, periodTo, record => new ProductionDetailedFillRow(record), record => record.DestinationLocation is FillLocation);

            // Periods are visited in ascending order, with mining rows before fill rows within a
            // period. Periods with no kept movements produce no rows.
            for (int period = periodFrom; period <= periodTo; period++)
            {
                if (miningGroups.ContainsKey(period))
                {
                    // The default comparer for the key type picks that type's IComparable
                    // implementation, so the most specific CompareTo sets the row order.
                    var locationGroups = miningGroups[period].OrderBy(item => item.Key);
                    foreach (var locationGroup in locationGroups)
                    {
                        var productionRow = locationGroup.Key;
                        var movements = locationGroup.Value;
                        var material = new MaterialMovementContainer(movements).MaterialMovedBeforeSwell;
                        // The pre-swell quantity has this period's block factors for the mining
                        // location removed. The cast needs every mining row's source location to
                        // be a MiningLocation.
                        material = blockFactors.Unapply(productionRow.Period, (MiningLocation)productionRow.Location, material);

                        if (ShouldWriteRow(material, productionRow.MaterialClass))
                        {
                            // Mining and fill rows both write the destination columns, so no
                            // trailing cell keeps an earlier row's value.
                            WriteProductionDetailedRow(values, productionRow, movements, material, true);
                            yield return values;
                        }
                    }
                }

                if (fillGroups.ContainsKey(period))
                {
                    var locationGroups = fillGroups[period].OrderBy(item => item.Key);
                    foreach (var locationGroup in locationGroups)
                    {
                        var productionRow = locationGroup.Key;
                        var movements = locationGroup.Value;
                        // Fill rows use the moved quantity as is, without swell or block-factor
                        // adjustment.
                        var material = new MaterialMovementContainer(movements).MaterialMoved;

                        if (ShouldWriteRow(material, productionRow.MaterialClass))
                        {
                            WriteProductionDetailedRow(values, productionRow, movements, material, true);
                            yield return values;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as GetProductionDetailedRows, but with resource-level keys and without
        /// destination columns in either the titles or the rows.
        /// </summary>
        private IEnumerable<string[]> GetProductionDetailedResourcesRows(int periodFrom, int periodTo)
        {
            var titles = GetProductionDetailedRowTitles(false);
            yield return titles;

            var values = titles;
            var miningGroups = GetMovementGroups(results, periodFrom, periodTo, record => new ProductionDetailedMiningResourceRow(record), record => record.SourceLocation is ProductionLocation);
            var fillGroups = GetMovementGroups(results, periodFrom, periodTo, record => new ProductionDetailedFillResourceRow(record), record => record.DestinationLocation is FillLocation);

            for (int period = periodFrom; period <= periodTo; period++)
            {
                if (miningGroups.ContainsKey(period))
                {
                    var locationGroups = miningGroups[period].OrderBy(item => item.Key);
                    foreach (var locationGroup in locationGroups)
                    {
                        var productionRow = locationGroup.Key;
                        var movements = locationGroup.Value;
                        var material = new MaterialMovementContainer(movements).MaterialMovedBeforeSwell;
                        material = blockFactors.Unapply(productionRow.Period, (MiningLocation)productionRow.Location, material);

                        if (ShouldWriteRow(material, productionRow.MaterialClass))
                        {
                            WriteProductionDetailedRow(values, productionRow, movements, material, false);
                            yield return values;
                        }
                    }
                }

                if (fillGroups.ContainsKey(period))
                {
                    var locationGroups = fillGroups[period].OrderBy(item => item.Key);
                    foreach (var locationGroup in locationGroups)
                    {
                        var productionRow = locationGroup.Key;
                        var movements = locationGroup.Value;
                        var material = new MaterialMovementContainer(movements).MaterialMoved;

                        if (ShouldWriteRow(material, productionRow.MaterialClass))
                        {
                            WriteProductionDetailedRow(values, productionRow, movements, material, false);
                            yield return values;
                        }
                    }
                }
            }
        }

        #endregion

        #region Destination calculation

        /// <summary>
        /// Each destination's portion is its cumulated class volume divided by the group's total
        /// class volume. For example, with 100 moved, 60 to a crusher and 40 to a stockpile give
        /// 0.6 and 0.4. Only destinations present in the container get entries.
        /// </summary>
        private static Dictionary<Location, double> CalculateDestinationPortions(MaterialClass materialClass, MaterialMovementContainer movementContainer)
        {
            var result = new Dictionary<Location, double>();
            double totalVolume = movementContainer.MaterialMoved[materialClass, StandardMeasure.Volume].Value;
            foreach (var d in movementContainer.Destinations)
            {
                var volumeToDestination = movementContainer.GetMaterialMovedToDestination(d, MaterialMovementContainer.CumulateBehaviour.Cumulate)[materialClass, StandardMeasure.Volume].Value;
                result.Add(d, volumeToDestination / totalVolume);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Built in the constructor from the same results reader and never replaced afterwards.
        /// </summary>
        private readonly BlockFractionsCache blockFractionCache;
        private readonly MiningLocationBlockFactorCache blockFactors;
        private readonly MiningLocationUserParameterValues textParameterValues;
    }
}
