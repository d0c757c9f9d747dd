/*
 * Writes a report as CSV in which each data column becomes its own block: a table whose rows are
 * grouped keys and whose columns are the remaining group columns followed by one column per
 * distinct period of the first group column. Write first builds optional title rows. It then asks
 * GetDataRows for every block's title, table rows, padding and gap rows, and passes the whole row
 * list to CSVTools.SaveCSV. Keys that the key transformer maps to the same key share one row. The
 * bool paired with each reported key decides whether that row gets a value in the Totals column.
 * Format turns dates, periods, locations and material classes into display text.
 */
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Helpers;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util;
using MineSched.Util.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace MineSched.PublishResults.CustomReports
{
    public class BenchCSVWriter<TKey>
    {
        readonly TextWriter writer;
        readonly ReportData<TKey> data;
        readonly CustomReportOutputParams options;
        readonly IGroupKeyTransformer<TKey> keyTransformer;
        ReportKeyFilter<TKey> reportKeyFilter;

        public BenchCSVWriter(
            TextWriter writer,
            ReportData<TKey> data,
            CustomReportOutputParams options,
            IGroupKeyTransformer<TKey> keyTransformer,
            ReportKeyFilter<TKey> reportKeyFilter = null)
        {
            this.writer = writer;
            this.data = data;
            this.options = options;
            this.keyTransformer = keyTransformer;

            // With no filter, every value of the first group column is reported and flagged true,
            // so every row is eligible for a row total.
            this.reportKeyFilter = reportKeyFilter
                ?? (report => report.FirstGroupColumn.Values.Select(v => new KeyValuePair<TKey, bool>(v, true)));
        }

        public void Write(int minGroupColumnCount)
        {
            // The filter runs once and is materialized, so the same key set drives both row layout
            // and totals in every block.
            var reportedKeys = this.reportKeyFilter(this.data).ToArray();
            var rows = GetTitleRows();
            rows.AddRange(GetDataRows(reportedKeys, minGroupColumnCount));
            CSVTools.SaveCSV(this.writer, rows, null);
        }

        string Line2
        {
            get
            {
                // An empty setting or the literal "[Current Date]" is replaced by the time at
                // which the property is read, written as a long weekday-day-month-year date and a
                // 12-hour clock time.
                if (string.IsNullOrEmpty(this.options.Line2) || this.options.Line2 == "[Current Date]")
                {
                    var now = DateTime.Now;
                    return string.Format("Schedule created {0} at {1}", now.ToString("dddd dd MMMM yyyy"), now.ToString("hh:mm tt"));
                }
                return this.options.Line2;
            }
        }

        List<string[]> GetTitleRows()
        {
            var rows = new List<string[]>();
            if (this.options.IncludeTitles)
            {
                // TitleLine, DateLine and StartLine are one-based row positions; with TitleLine 3,
                // two empty rows come first so the description lands on row 3. The later loops pad
                // only up to their target, so a DateLine at or before the current row adds nothing
                // and the date line follows directly.
                for (int i = 0, e = this.options.TitleLine - 1; i < e; i++)
                {
                    rows.Add(new string[0]);
                } 
                rows.Add(new string[] { this.options.Description });
                for (int e = this.options.DateLine - 1; rows.Count < e; )
                {
                    rows.Add(new string[0]);
                }
                rows.Add(new string[] { this.Line2 });
                for (int e = this.options.StartLine - 1; rows.Count < e; )
                {
                    rows.Add(new string[0]);
                }
            }
            return rows;
        }

        IEnumerable<string[]> GetDataRows(KeyValuePair<TKey, bool>[] reportedKeys, int minGroupColumnCount)
        {
            // With no data columns or no reported keys, no data rows are produced, but Write still
            // emits the title rows.
            if (this.data.Columns.Count == 0 || reportedKeys.Length == 0)
            {
                return new string[][] { };
            }

            var result = new List<string[]>();
            foreach (var dataColumn in this.data.Columns)
            {
                var data = CreateAndFillDataTable(dataColumn, reportedKeys);

                var displayGroupHeader = false;              
                string name = string.Empty;

                if (dataColumn.Title.Length > 0)
                {
                    name = dataColumn.Title[0];

                    // A first title line starting with "[DisplayGroupHeader]" acts as a marker.
                    // The shown name then comes from the second title line, or is empty if there
                    // is none, and DataTableToArray is asked to include the group header.
                    if (dataColumn.Title[0].StartsWith("[DisplayGroupHeader]"))
                    {
                        displayGroupHeader = true;
                        name = dataColumn.Title.Length > 1 ? dataColumn.Title[1] : string.Empty;
                    }
                }
                

                if (dataColumn.DisplayTitle)
                {
                    result.Add(new string[] { name ?? string.Empty });

                    // GapAfterDate empty rows follow each displayed block title.
                    for(int i = 0; i < this.options.GapAfterDate; i++)
                    {
                        result.Add(new string[0]);
                    }
                }
                
                var dataArray = CSVTools.DataTableToArray(data, displayGroupHeader);
                // The first group column supplies the periods, so the table holds one fewer group
                // column than GroupColumns; this count is also the index where the period columns
                // start.
                var firstEmptyGroupColumnIndex = this.data.GroupColumns.Count - 1;
                // If minGroupColumnCount exceeds that count, empty cells are inserted before the
                // period columns so blocks with fewer group columns line up. For example, 2 group
                // columns (1 in the table) and minGroupColumnCount 3 inserts 2 cells at index 1.
                // GapAfterTitle cells are then inserted at the same index, ahead of that padding.
                if (this.options.GapAfterTitle > 0 || this.options.GapBeforeTotal > 0 || minGroupColumnCount > firstEmptyGroupColumnIndex)
                {
                    var newDataRows = new List<string[]>();
                    foreach (var row in dataArray)
                    {
                        var newDataRow = row.ToList();
                        if (minGroupColumnCount > firstEmptyGroupColumnIndex)
                        {
                            newDataRow.InsertRange(firstEmptyGroupColumnIndex, Enumerable.Repeat(string.Empty, minGroupColumnCount - firstEmptyGroupColumnIndex));
                        }
                        if (this.options.GapAfterTitle > 0)
                        {
                            newDataRow.InsertRange(firstEmptyGroupColumnIndex, Enumerable.Repeat(string.Empty, this.options.GapAfterTitle));
                        }
                        if (this.options.GapBeforeTotal > 0)
                        {
                            // The GapBeforeTotal cells go just before the table's last column,
                            // shifted by the cells already inserted. For example, 4 table columns,
                            // 2 padding cells and a GapAfterTitle of 1 give index 4+2+1-1 = 6,
                            // which is where the old last cell now sits.
                            newDataRow.InsertRange(data.Columns.Count + Math.Max(0, minGroupColumnCount - firstEmptyGroupColumnIndex) + this.options.GapAfterTitle - 1, Enumerable.Repeat(string.Empty, this.options.GapBeforeTotal));
                        }
                        newDataRows.Add(newDataRow.ToArray());
                    }
                    dataArray = newDataRows.ToArray();
                }
                result.AddRange(dataArray);
                // dataColumn.GapAfter empty rows separate this block from the next.
                for (int i = 0; i < dataColumn.GapAfter; i++)
                {
                    result.Add(new string[0]);  
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one block's DataTable: remaining group columns, then one column per distinct
        /// period ordered by Number, then an optional Totals column, with one row per transformed
        /// key.
        /// </summary>
        DataTable CreateAndFillDataTable(DataByKey<TKey> dataColumn, IEnumerable<KeyValuePair<TKey, bool>> reportedKeyPairs)
        {
            var allKeys = reportedKeyPairs.Select(pair => pair.Key).ToArray();

            var periodGroup = this.data.FirstGroupColumn;
            var columnGroups = this.data.GroupColumns.Skip(1).ToArray();
            // Keys whose first group value is not a Period add no period column, and their cells
            // are skipped when filling, although they still get a row.
            var periods = allKeys.Select(periodGroup.GetValue).OfType<Period>().Distinct().OrderBy(p => p.Number).ToArray();
            
            // store order of keys before transforming them by the grouping used
            var orderedKeys = new Dictionary<TKey, HashSet<TKey>>(this.keyTransformer.Comparer);
            foreach (var originalKey in allKeys)
            {
                // Grouping uses the transformer's comparer, so original keys that transform to
                // equal keys collect in one set and later share one table row.
                var key = this.keyTransformer.Transform(originalKey);
                if (!orderedKeys.ContainsKey(key))
                {
                    orderedKeys[key] = new HashSet<TKey>();
                }
                orderedKeys[key].Add(originalKey);
            }

            var data = new DataTable();
            foreach (var group in columnGroups)
            {
                data.Columns.Add(group.Title[0]);
            }

            var periodColumns = new Dictionary<Period, int>();
            foreach (var period in periods)           
            {
                periodColumns[period] = data.Columns.Count;
                data.Columns.Add(this.Format(period));
            }

            // generate rows, cols may depend on order of generation

            var dataRows = new Dictionary<TKey, int>();
            foreach (var key in orderedKeys.Keys)
            {
                var originalKeys = orderedKeys[key];
                foreach (var originalKey in originalKeys)
                {
                    // Every original key in the set maps to the same row index, so the fill loop
                    // can find a row from an untransformed key.
                    dataRows[originalKey] = data.Rows.Count;
                }
                var dataRow = data.Rows.Add(new object[data.Columns.Count]);
               
                for (int i = 0; i < columnGroups.Length; i++)
                {
                    // The group cells are taken from one member of the set, so they are only
                    // meaningful where all members agree on these values.
                    var groupValue = columnGroups[i].GetValue(originalKeys.First());
                    dataRow[i] = this.Format(groupValue);
                }                
            }

            // fill rows
            foreach (var key in allKeys)
            {
                var period = periodGroup.GetValue(key); // Period has Number and StartDate properties

                if (period is Period)
                {
                    var value = dataColumn.GetValue(key);
                    // If two original keys of one row share a period, the later key in allKeys
                    // overwrites the cell.
                    var rowNumber = dataRows[key];
                    var columnNumber = periodColumns[(Period)period];
                    data.Rows[rowNumber][columnNumber] = this.Format(value);
                }
            }

            if (this.options.ComputeTotals)
            {
                // GapBeforeTotal empty rows sit between the data rows and the totals row inside
                // the table.
                for(int i = 0; i < this.options.GapBeforeTotal; i++)
                {
                    data.Rows.Add(new object[0]);
                }

                // Leftmost group column is 'Totals'
                var totalsRow = columnGroups.Select((c, i) => (i == 0) ? "Totals" : string.Empty).ToList();
                foreach (var period in periods)
                {
                    // Each period total is the data column's total restricted to keys whose period
                    // Number matches; text columns return an empty string here.
                    var value = dataColumn.GetTotal((key) =>
                                {
                                    var keyPeriod = periodGroup.GetValue(key) as Period;
                                    return keyPeriod != null && period.Number == keyPeriod.Number;
                                });

                    totalsRow.Add(this.Format(value));
                }
                // The totals row is added before the Totals column exists, so its Totals cell
                // stays empty. With no group columns there is no "Totals" label.
                data.Rows.Add(totalsRow.Cast<object>().ToArray());
                var totalCol = data.Columns.Add("Totals");
                // Only keys flagged true get a row total; rows holding only false-flagged keys
                // leave the Totals cell empty.
                var dataKeys = reportedKeyPairs.Where(pair => pair.Value).Select(pair => pair.Key);
                var nonEmptyRowTransformedKeyLookup = new HashSet<TKey>(dataKeys.Select(k => this.keyTransformer.Transform(k)));
                foreach (var k in dataKeys)
                {               
                    var key = k; // copy variable for predicate
                    // orderedKeys is indexed by the transformed key, so every original key finds
                    // the keys of its row.
                    var keysInRowLookup = new HashSet<TKey>(orderedKeys[this.keyTransformer.Transform(key)], this.keyTransformer.Comparer);
                    // A candidate counts toward this row when its transformed key belongs to a row
                    // with a flagged key and matches, under the transformer's comparer, one of
                    // this row's original keys.
                    var value = dataColumn.GetTotal(candidate =>
                        {
                            var transformedKey = keyTransformer.Transform(candidate);
                            return nonEmptyRowTransformedKeyLookup.Contains(transformedKey) && keysInRowLookup.Contains(transformedKey);
                        });
                    // The predicate depends only on the row's key set, so each flagged key of a
                    // row recomputes and writes the same total.
                    var row = dataRows[key];
                    data.Rows[row][totalCol] = value;
                }
            }
            return data;
        }

        /// <summary>
        /// Dates and periods use the configured report date format converted to a .NET pattern, and
        /// a period shows its start date. Locations and material classes show their Name; anything
        /// else uses ToString.
        /// </summary>
        string Format(object value)
        {
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.ToString(DateTimeHelper.MineSchedFormatToDotNetFormat(this.options.DateFormat));
            }
            if (value is Period)
            {
                var period = (Period)value;
                return period.StartDate.ToString(DateTimeHelper.MineSchedFormatToDotNetFormat(this.options.DateFormat));
            }
            if (value is Location)
            {
                var location = (Location)value;
                return location.Name;
            }
            if (value is MaterialClass)
            {
                var matClass = (MaterialClass)value;
                return matClass.Name;
            }
            return value.ToString();
        }
    }
}
