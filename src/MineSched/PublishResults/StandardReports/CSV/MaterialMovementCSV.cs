/*
 * Writes a CSV report of material moved for each period, source, destination, haul route and
 * material class. WriteNoResources opens a UTF-8 text writer and passes it the rows from
 * GetMaterialMovementRows. That method yields a header built by GetMaterialMovementRowTitles, then
 * one row for each material class with moved volume in each movement group. The groups come from
 * MaterialMovementDetailedCSV.GetMovementGroups and are keyed by the nested MaterialMovementRow,
 * whose ordering sets the row order and whose cached text sets which records group together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Text;
using MineSched.Expression;
using MineSched.Results;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Maths;
using MineSched.Reflection;
using MineSched.Util.MineSchedTasks;

namespace MineSched.PublishResults.StandardReports.CSV
{
    class MaterialMovementCSV
    {
        private readonly IScheduleResultsReader results;
        private readonly IFormatProvider formatProvider;

        public MaterialMovementCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
        }

        /// <summary>
        /// The rows are produced lazily, so all reading of results happens inside the using block
        /// while the writer is still open.
        /// </summary>
        public void WriteNoResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var ftw = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
                CSVTools.SaveCSV(ftw, GetMaterialMovementRows(periodFrom, periodTo), null);
        }

        /// <summary>
        /// Seven fixed columns come first, then standard measure names, then every other material
        /// measure except ancillary activity ones. The value loops in GetMaterialMovementRows use
        /// the same filter and order, so each value lines up under its name.
        /// </summary>
        private string[] GetMaterialMovementRowTitles()
        {
            var movementRowTitles = new List<string>();
            movementRowTitles.Add("Period Number");
            movementRowTitles.Add("Start Date");
            movementRowTitles.Add("End Date");
            movementRowTitles.Add("Source");
            movementRowTitles.Add("Destination");
            movementRowTitles.Add("Haul Route");
            movementRowTitles.Add("Material");
            movementRowTitles.AddRange(results.MaterialTable.StandardMeasures.Select(m => m.Name));
            foreach (var materialMeasures in results.MaterialTable.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
                movementRowTitles.Add(materialMeasures.Name);
            return movementRowTitles.ToArray();
        }

        private IEnumerable<string[]> GetMaterialMovementRows(int periodFrom, int periodTo)
        {
            var matTab = results.MaterialTable;

            // The header array is also the buffer for every data row and is yielded again after
            // each overwrite, so a consumer must write out each row before moving to the next.
            var movementRowTitles = GetMaterialMovementRowTitles();
            yield return movementRowTitles;

            var movementGroups = MaterialMovementDetailedCSV.GetMovementGroups(results, periodFrom, periodTo, record => new MaterialMovementRow(record));

            foreach (var kvp in movementGroups.OrderBy(item => item.Key))
            {
                int i = 0;

                var movement = kvp.Key;
                var records = kvp.Value;

                // Movements into hidden stockpiles are left out of the report.
                if (movement.DestinationLocation is Stockpile && ((Stockpile) movement.DestinationLocation).Hidden)
                    continue;

                var measures = new MaterialMovementContainer(records).MaterialMoved;

                movementRowTitles[i++] = movement.Period.Number.ToString(formatProvider);
                movementRowTitles[i++] = StandardReports.FormatPeriodDate(results, movement.Period.StartDate);
                movementRowTitles[i++] = StandardReports.FormatPeriodDate(results, movement.Period.EndDate);
                movementRowTitles[i++] = movement.SourceLocation.Name;
                movementRowTitles[i++] = movement.DestinationLocation.Name;
                movementRowTitles[i++] = StandardReports.FormatHaulRouteName(movement.HaulageRouteExpression.ToString(), true);

                // Material columns start at index 6, after the six movement columns. For example,
                // with three standard measures and two other measures a row has 12 cells: the
                // class name at 6, standard values at 7 to 9 and the others at 10 and 11.
                int movementRowTitlesMaterialStartIndex = i;

                foreach (var materialClass in matTab.MaterialClasses)
                {
                    // i is reset for each class, so the movement columns written above are kept
                    // and only the material part is overwritten.
                    i = movementRowTitlesMaterialStartIndex;
                    movementRowTitles[i++] = materialClass.Name;

                    // Classes with a volume at or below 0.0001 yield no row, so a class that moved
                    // 0.00005 is skipped while 0.0002 is reported.
                    if (measures[materialClass, StandardMeasure.Volume].Value > 0.0001)
                    {
                        foreach (var standardMeasure in matTab.StandardMeasures)
                            movementRowTitles[i++] = measures[materialClass, standardMeasure].Value.ToString("0.###", formatProvider);
                        foreach (var materialMeasures in matTab.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
                            movementRowTitles[i++] = measures[materialClass, materialMeasures].Value.ToString("0.################", formatProvider);
                        yield return movementRowTitles;
                    }
                }
            }
        }

        /// <summary>
        /// Grouping key for movement records, holding only the fields that identify a report row.
        /// </summary>
        private class MaterialMovementRow : IComparable<MaterialMovementRow>
        {
            public readonly Period Period;
            public readonly Location SourceLocation;
            public readonly Location DestinationLocation;
            public readonly HaulageRouteExpression HaulageRouteExpression;
            public readonly MaterialClass MaterialClass;
            private readonly string toString;

            /// <summary>
            /// Joins the period number, source name, destination name, class name and haul route
            /// name with commas. The constructor caches this text, and Equals and GetHashCode use
            /// it, so records whose names match fall into one group even when they are different
            /// objects.
            /// </summary>
            private string Format()
            {
                return
                    Period.Number + "," +
                    SourceLocation.Name + "," +
                    DestinationLocation.Name + "," +
                    MaterialClass.Name + "," +
                    StandardReports.FormatHaulRouteName(HaulageRouteExpression.ToString(), false);
            }

            public MaterialMovementRow(MaterialMovement record)
            {
                Period = record.Period;
                SourceLocation = record.SourceLocation;
                DestinationLocation = record.DestinationLocation;
                HaulageRouteExpression = record.HaulageRouteExpression;
                MaterialClass = record.MaterialClass;
                toString = Format();
            }

            public int CompareTo(MaterialMovementRow other)
            {
                return Compare(this, other);
            }

            /// <summary>
            /// Orders by period number, then source, then destination, then material class index,
            /// then haul route name, and the first non-zero comparison decides. This is the order
            /// in which groups appear in the CSV.
            /// </summary>
            private static int Compare(MaterialMovementRow x, MaterialMovementRow y)
            {
                var result = x.Period.Number.CompareTo(y.Period.Number);
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(x.SourceLocation, y.SourceLocation, l => l.Name);
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(x.DestinationLocation, y.DestinationLocation, l => l.Name);
                if (result == 0) result = MaterialClassComparer.ByIndex.Compare(x.MaterialClass, y.MaterialClass);
                if (result == 0) result = StandardCSVReportsHelper.CompareObjectOrString(x.HaulageRouteExpression.ToString(), y.HaulageRouteExpression.ToString(), h => StandardReports.FormatHaulRouteName(h.ToString(), false));
                return result;
            }

            public override string ToString()
            {
                return toString;
            }

            /// <summary>
            /// Both equality and the hash use the cached text, so two keys that are equal always
            /// share a hash code.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj.ToString() == ToString();
            }

            public override int GetHashCode()
            {
                return (ToString()).GetHashCode();
            }
        }
    }
}
