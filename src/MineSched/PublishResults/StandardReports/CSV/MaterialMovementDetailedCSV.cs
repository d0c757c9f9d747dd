/*
 * Writes a detailed CSV report of material movements for an inclusive range of period numbers, in
 * one variant without a resource column and one with it. Movements are first filtered by source
 * and destination location type. They are then grouped under a row key built from period,
 * locations, blocks, material class and haul route (plus resource in the second variant) and
 * ordered by that key. Each group's quantities are combined through MaterialMovementContainer,
 * with block factors unapplied when a mining location feeds anything but a fill location. Groups
 * sent to hidden stockpiles or with no positive volume are dropped. Each surviving group fills one
 * reused string array in header column order, which CSVTools.SaveCSV writes out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Maths;
using MineSched.Results.Helpers.Material;
using MineSched.Util.IO;

namespace MineSched.PublishResults.StandardReports.CSV
{
    internal class MaterialMovementDetailedCSV
    {
        /// <summary>
        /// Grouping key and sort key for one output row; two movements with the same key string
        /// land in the same dictionary group in GetMovementGroups and are combined into one CSV
        /// line.
        /// </summary>
        private class MaterialMovementDetailedRow : IComparable<MaterialMovementDetailedRow>
        {
            public readonly Period Period;
            public readonly Location SourceLocation;
            public readonly Block SourceBlock;
            public readonly Location DestinationLocation;
            public readonly Block DestinationBlock;
            public readonly HaulageRouteExpression HaulageRouteExpression;
            public readonly MaterialClass MaterialClass;
            /// <summary>
            /// Key string built once in the constructor; equality and hashing both compare this
            /// text rather than the referenced objects.
            /// </summary>
            private readonly string toString;

            public MaterialMovementDetailedRow(MaterialMovement record)
            {
                Period = record.Period;
                SourceLocation = record.SourceLocation;
                SourceBlock = record.SourceBlock;
                DestinationLocation = record.DestinationLocation;
                DestinationBlock = record.DestinationBlock;
                HaulageRouteExpression = record.HaulageRouteExpression;
                MaterialClass = record.MaterialClass;
                // Must run after every field above is assigned, because Format reads them; since
                // all fields are readonly the cached string can never go stale.
                toString = Format();
            }

            /// <summary>
            /// Only mining blocks carry a group; any other block type, or no block at all, reports
            /// the literal "0" so the key and the Group column are never empty.
            /// </summary>
            public string SourceBlockGroup
            {
                get
                {
                    MiningBlock miningBlock = SourceBlock as MiningBlock;
                    if (miningBlock != null)
                        return miningBlock.Group;
                    return "0";
                }
            }

            /// <summary>
            /// Joins period number, source name, source group, source block number, destination
            /// name, destination block number, material class name and the short form of the haul
            /// route with commas; a missing block contributes 0 through GetBlockNumber.
            /// </summary>
            private string Format()
            {
                return Period.Number + "," +
                       SourceLocation.Name + "," +
                       SourceBlockGroup + "," +
                       MaterialMovementDetailedCSV.GetBlockNumber(SourceBlock) + "," +
                       DestinationLocation.Name + "," +
                       MaterialMovementDetailedCSV.GetBlockNumber(DestinationBlock) + "," +
                       MaterialClass.Name + "," +
                       StandardReports.FormatHaulRouteName(HaulageRouteExpression.ToString(), false);
            }

            public virtual int CompareTo(MaterialMovementDetailedRow other)
            {
                return Compare(this, other);
            }

            /// <summary>
            /// Orders by period number, then source location, source block number, destination
            /// location, destination block number, material class index and finally haul route,
            /// each step used only when every earlier one ties.
            /// </summary>
            private static int Compare(MaterialMovementDetailedRow x, MaterialMovementDetailedRow y)
            {
                int result = x.Period.Number.CompareTo(y.Period.Number);
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(x.SourceLocation, y.SourceLocation, l => l.Name);
                if (result == 0)
                {
                    int xNumber = MaterialMovementDetailedCSV.GetBlockNumber(x.SourceBlock);
                    result = xNumber.CompareTo(MaterialMovementDetailedCSV.GetBlockNumber(y.SourceBlock));
                }
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(x.DestinationLocation, y.DestinationLocation, l => l.Name);
                if (result == 0) result = MaterialMovementDetailedCSV.GetBlockNumber(x.DestinationBlock).CompareTo(MaterialMovementDetailedCSV.GetBlockNumber(y.DestinationBlock));
                if (result == 0) result = MaterialClassComparer.ByIndex.Compare(x.MaterialClass, y.MaterialClass);
                // Route expressions are compared through their text, formatted the same short way
                // as in the key, so routes with identical text tie.
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(x.HaulageRouteExpression.ToString(), y.HaulageRouteExpression.ToString(), h => StandardReports.FormatHaulRouteName(h.ToString(), false));
                return result;
            }

            public override string ToString()
            {
                return this.toString;
            }

            /// <summary>
            /// ToString is virtual, so for the resource subclass this compares the longer key that
            /// includes the resource name, which makes resource rows group per resource.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj.ToString() == ToString();
            }

            /// <summary>
            /// Hash follows the same virtual key text as Equals so that dictionary grouping stays
            /// consistent for both row types.
            /// </summary>
            public override int GetHashCode()
            {
                return ToString().GetHashCode();
            }
        }

        /// <summary>
        /// Row key for the variant with a Resource column; it extends the base key with the
        /// resource so that movements by different resources stay in separate groups.
        /// </summary>
        private class MaterialMovementDetailedResourceRow : MaterialMovementDetailedRow, IComparable<MaterialMovementDetailedResourceRow>
        {
            public readonly Resource Resource;
            /// <summary>
            /// Separate from the base class's private field of the same name; the base one still
            /// holds the key without the resource.
            /// </summary>
            private readonly string toString;

            public MaterialMovementDetailedResourceRow(MaterialMovement record)
                : base(record)
            {
                Resource = record.Resource;
                toString = Format();
            }

            private string Format()
            {
                // Appends the resource name directly to the base key text; a movement with no
                // resource gets exactly the base key.
                return base.ToString() + (Resource == null ? string.Empty : Resource.Name);
            }

            /// <summary>
            /// OrderBy on this type uses this overload, so rows first sort as in the base
            /// comparison and then by resource, with no resource before any resource and two
            /// resources ordered by culture-sensitive name comparison.
            /// </summary>
            public int CompareTo(MaterialMovementDetailedResourceRow other)
            {
                int result = base.CompareTo(other);
                if (result == 0)
                {
                    if (this.Resource == null && other.Resource == null)
                    {
                        result = 0;
                    }
                    else if (this.Resource != null && other.Resource == null)
                    {
                        result = 1;
                    }
                    else if (this.Resource == null && other.Resource != null)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = this.Resource.Name.CompareTo(other.Resource.Name);
                    }
                }
                return result;
            }

            public override string ToString()
            {
                return this.toString;
            }
        }

        private readonly IScheduleResultsReader results;
        /// <summary>
        /// Culture used for every number written, including period numbers, block numbers,
        /// coordinates and measure values.
        /// </summary>
        private readonly IFormatProvider formatProvider;
        private readonly string numberFormat;
        /// <summary>
        /// Built from the same results reader and used to convert mining quantities back out of
        /// block-factored form in the row loops.
        /// </summary>
        private readonly MiningLocationBlockFactorCache blockFactors;

        public MaterialMovementDetailedCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
            this.numberFormat = StandardReports.NumberFormat;
            this.blockFactors = new MiningLocationBlockFactorCache(results);
        }

        /// <summary>
        /// The row sequence is lazy, so all grouping and quantity work happens while SaveCSV
        /// enumerates inside the using block, before the writer is disposed.
        /// </summary>
        public void WriteNoResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (TextWriter writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(writer, GetMaterialMovementDetailedRows(periodFrom, periodTo));
            }
        }

        public void WriteWithResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (TextWriter writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
                CSVTools.SaveCSV(writer, GetMaterialMovementDetailedResourcesRows(periodFrom, periodTo));
        }

        /// <summary>
        /// The order here must match the order in which WriteSourceInfo, WriteResourceInfo,
        /// WriteDestinationInfo and WriteQuantities fill values. Without resources that is 16 fixed
        /// columns followed by one column per measure; the resource variant adds a Resource column
        /// after Z Source.
        /// </summary>
        private string[] GetMaterialMovementRowTitles(bool includeResources)
        {
            var rows = new List<string>();
            rows.Add("Period Number");
            rows.Add("Start Date");
            rows.Add("End Date");
            rows.Add("Source");
            rows.Add("Group");
            rows.Add("Block Source");
            rows.Add("Y Source");
            rows.Add("X Source");
            rows.Add("Z Source");
            if (includeResources)
            {
                rows.Add("Resource");
            }
            rows.Add("Destination");
            rows.Add("Block Destination");
            rows.Add("Y Destination");
            rows.Add("X Destination");
            rows.Add("Z Destination");
            rows.Add("Haul Route");
            rows.Add("Material");
            rows.AddRange(results.MaterialTable.StandardMeasures.Select(m => m.Name));
            // Uses the same filter as WriteQuantities, so the header and data rows end up with the
            // same number of measure columns.
            foreach (MaterialMeasure m in results.MaterialTable.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
            {
                rows.Add(m.Name);
            }
            return rows.ToArray();
        }

        /// <summary>
        /// The header array is yielded and then reused as the buffer for every data row, so each
        /// yielded array must be consumed before the next item is requested.
        /// </summary>
        private IEnumerable<string[]> GetMaterialMovementDetailedRows(int periodFrom, int periodTo)
        {
            IMaterialTableReader materialFamily = results.MaterialTable;
            string[] columns = GetMaterialMovementRowTitles(false);
            yield return columns;
            // Rows come from a dictionary, so OrderBy with the key's CompareTo gives the report
            // its stable, sorted order.
            var movementGroups = GetMovementGroups(results, periodFrom, periodTo, @record => new MaterialMovementDetailedRow(@record));
            foreach (KeyValuePair<MaterialMovementDetailedRow, List<MaterialMovement>> item in movementGroups.OrderBy(item => item.Key))
            {
                var movementRow = item.Key;
                var movements = item.Value;
                CombinedQuantity material;
                // Mining sources going anywhere but a fill location report pre-swell quantities
                // with the period's block factors for that mining location unapplied; every other
                // pair reports the plain moved quantities.
                if(movementRow.SourceLocation is MiningLocation && !(movementRow.DestinationLocation is FillLocation))
                {
                    material = new MaterialMovementContainer(movements).MaterialMovedBeforeSwell;
                    material = blockFactors.Unapply(movementRow.Period, (MiningLocation)movementRow.SourceLocation, material);
                }
                else
                {
                    material = new MaterialMovementContainer(movements).MaterialMoved;
                }
                // Filling the buffer happens only for kept rows, so a dropped group leaves the
                // previous row's values in place but never yields them again.
                if(ShouldWriteRow(movementRow, material, movementRow.MaterialClass))
                {
                    int index = 0;
                    index = WriteSourceInfo(columns, movementRow, index);
                    index = WriteDestinationInfo(columns, movementRow, index);
                    WriteQuantities(columns, movementRow.MaterialClass, material, index, materialFamily);

                    yield return columns;
                }
            }
        }

        /// <summary>
        /// Same flow as GetMaterialMovementDetailedRows, but keyed by resource as well and with one
        /// extra Resource column written between source and destination details.
        /// </summary>
        private IEnumerable<string[]> GetMaterialMovementDetailedResourcesRows(int periodFrom, int periodTo)
        {
            IMaterialTableReader materialFamily = results.MaterialTable;
            string[] columns = GetMaterialMovementRowTitles(true);
            yield return columns;
            var movementGroups = GetMovementGroups(results, periodFrom, periodTo, @record => new MaterialMovementDetailedResourceRow(@record));
            foreach (KeyValuePair<MaterialMovementDetailedResourceRow, List<MaterialMovement>> item in movementGroups.OrderBy(item => item.Key))
            {
                var movementRow = item.Key;
                var movements = item.Value;
                CombinedQuantity material;
                if(movementRow.SourceLocation is MiningLocation && !(movementRow.DestinationLocation is FillLocation))
                {
                    material = new MaterialMovementContainer(movements).MaterialMovedBeforeSwell;
                    material = blockFactors.Unapply(movementRow.Period, (MiningLocation)movementRow.SourceLocation, material);
                }
                else
                {
                    material = new MaterialMovementContainer(movements).MaterialMoved;
                }
                if(ShouldWriteRow(movementRow, material, movementRow.MaterialClass))
                {
                    int index = 0;
                    index = WriteSourceInfo(columns, movementRow, index);
                    index = WriteResourceInfo(columns, movementRow, index);
                    index = WriteDestinationInfo(columns, movementRow, index);
                    WriteQuantities(columns, movementRow.MaterialClass, material, index, materialFamily);

                    yield return columns;
                }
            }
        }

        /// <summary>
        /// Scans every movement once and buckets it by the key the factory builds. Matching keys
        /// are found through the key type's Equals and GetHashCode, so with the row types above two
        /// movements join a group exactly when their key strings are equal.
        /// </summary>
        internal static Dictionary<T, List<MaterialMovement>> GetMovementGroups<T>(IScheduleResultsReader results, int periodFrom, int periodTo, Func<MaterialMovement, T> factory)
        {
            Dictionary<T, List<MaterialMovement>> result = new Dictionary<T, List<MaterialMovement>>();
            foreach(var record in results.MaterialMovementTable.MaterialMovement)
            {
                int period = record.Period.Number;
                // Both bounds are inclusive: from 3 to 5 keeps periods 3, 4 and 5. If periodFrom
                // is greater than periodTo, nothing is kept and the report holds only its header.
                if(period < periodFrom || period > periodTo)
                    continue;
                if(!IsValidMaterialMovement(record))
                    continue;

                T key = factory(record);
                List<MaterialMovement> list;
                if(!result.TryGetValue(key, out list))
                {
                    list = new List<MaterialMovement>();
                    result[key] = list;
                }
                list.Add(record);
            }
            return result;
        }

        /// <summary>
        /// Drops a row when its destination is a hidden stockpile, or when the row's material class
        /// volume is not above zero according to Smidgen.Within00005.LessOrEqual.
        /// </summary>
        private bool ShouldWriteRow(MaterialMovementDetailedRow movementRow, CombinedQuantity material, MaterialClass materialClass)
        {
            bool result = true;
            if(movementRow.DestinationLocation is Stockpile && ((Stockpile)movementRow.DestinationLocation).Hidden)
            {
                result = false;
            }
            if(result && Smidgen.Within00005.LessOrEqual(material[materialClass, StandardMeasure.Volume].Value, 0))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Fills the 9 source columns starting at index and returns the next free index, so callers
        /// chain the writers in header order.
        /// </summary>
        private int WriteSourceInfo(string[] values, MaterialMovementDetailedRow movementRow, int index)
        {
            values[index++] = movementRow.Period.Number.ToString(formatProvider);
            values[index++] = StandardReports.FormatPeriodDate(results, movementRow.Period.StartDate);
            values[index++] = StandardReports.FormatPeriodDate(results, movementRow.Period.EndDate);
            values[index++] = movementRow.SourceLocation.Name;
            values[index++] = movementRow.SourceBlockGroup;
            // Coordinates come from the block centre if there is a block, else from a stockpile's
            // X, Y, Z, else the origin; a mining source with no block therefore writes 0, 0, 0.
            Vector3 sourceCentre = GetCentre(movementRow.SourceBlock) ?? GetCentre(movementRow.SourceLocation) ?? new Vector3(0.0, 0.0, 0.0);
            values[index++] = (movementRow.SourceBlock == null ? 0 : movementRow.SourceBlock.Number).ToString(formatProvider);
            // Y is written before X to match the header, with up to three decimals, so 12.34567
            // becomes "12.346" and 5.0 becomes "5".
            values[index++] = sourceCentre.Y.ToString("0.###", formatProvider);
            values[index++] = sourceCentre.X.ToString("0.###", formatProvider);
            values[index++] = sourceCentre.Z.ToString("0.###", formatProvider);
            return index;
        }

        /// <summary>
        /// Fills the 6 destination columns, with the same coordinate fallback as the source, ending
        /// with the haul route in its long form.
        /// </summary>
        private int WriteDestinationInfo(string[] values, MaterialMovementDetailedRow movementRow, int index)
        {
            values[index++] = movementRow.DestinationLocation.Name;
            Vector3 destCentre = GetCentre(movementRow.DestinationBlock) ?? GetCentre(movementRow.DestinationLocation) ?? new Vector3(0.0, 0.0, 0.0);
            values[index++] = (movementRow.DestinationBlock == null ? 0 : movementRow.DestinationBlock.Number).ToString(formatProvider);
            values[index++] = destCentre.Y.ToString("0.###", formatProvider);
            values[index++] = destCentre.X.ToString("0.###", formatProvider);
            values[index++] = destCentre.Z.ToString("0.###", formatProvider);
            values[index++] = StandardReports.FormatHaulRouteName(movementRow.HaulageRouteExpression.ToString(), true);
            return index;
        }

        /// <summary>
        /// Writes the material class name followed by one value per standard measure and then per
        /// remaining non-ancillary measure, in the same order the header lists them.
        /// </summary>
        private void WriteQuantities(string[] values, MaterialClass mc, CombinedQuantity material, int index, IMaterialTableReader materialFamily)
        {
            values[index++] = mc.Name;
            foreach (StandardMeasure m in materialFamily.StandardMeasures)
                values[index++] = material[mc, m].Value.ToString(this.numberFormat, formatProvider);
            foreach (MaterialMeasure m in materialFamily.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
                values[index++] = material[mc, m].Value.ToString(this.numberFormat, formatProvider);
        }

        /// <summary>
        /// Uses the resource name; without a resource, a process destination's own name fills the
        /// column, and any other destination leaves it empty.
        /// </summary>
        private int WriteResourceInfo(string[] values, MaterialMovementDetailedResourceRow movementRow, int index)
        {
            string resourceName = string.Empty;
            if (movementRow.Resource != null)
            {
                resourceName = movementRow.Resource.Name;
            }
            else if (movementRow.DestinationLocation is Process)
            {
                resourceName = movementRow.DestinationLocation.Name;
            }
            values[index++] = resourceName;
            return index;
        }

        /// <summary>
        /// Only stockpiles have a location-level position here; every other location type yields
        /// null so the caller falls back to the origin.
        /// </summary>
        private static Vector3? GetCentre(Location location)
        {
            Stockpile processingstockpile = location as Stockpile;
            if (processingstockpile != null)
                return new Vector3(processingstockpile.X, processingstockpile.Y, processingstockpile.Z);
            else
                return null;
        }

        private static Vector3? GetCentre(Block block)
        {
            if (block == null) return null;
            return new Vector3(block.XCentre, block.YCentre, block.ZCentre);
        }

        /// <summary>
        /// A missing block counts as number 0 in both the key text and the sort, so blockless
        /// movements between the same locations group together.
        /// </summary>
        private static int GetBlockNumber(Block block)
        {
            if (block == null) return 0;
            return block.Number;
        }

        /// <summary>
        /// Accepts any pair whose source is a mining location, stockpile or process and whose
        /// destination is a stockpile, fill location or process; any other source or destination
        /// type is left out of the report.
        /// </summary>
        private static bool IsValidMaterialMovement(MaterialMovement record)
        {
            return
                (record.SourceLocation is MiningLocation && record.DestinationLocation is Stockpile) ||
                (record.SourceLocation is MiningLocation && record.DestinationLocation is FillLocation) ||
                (record.SourceLocation is MiningLocation && record.DestinationLocation is Process) ||

                (record.SourceLocation is Stockpile && record.DestinationLocation is Stockpile) ||
                (record.SourceLocation is Stockpile && record.DestinationLocation is FillLocation) ||
                (record.SourceLocation is Stockpile && record.DestinationLocation is Process) ||

                (record.SourceLocation is Process && record.DestinationLocation is Stockpile) ||
                (record.SourceLocation is Process && record.DestinationLocation is FillLocation) ||
                (record.SourceLocation is Process && record.DestinationLocation is Process);
        }
    }
}
