/*
 * Turns ReportData into CSV rows and streams them to a TextWriter through CSVTools.SaveCSV. Write
 * pulls rows lazily from GetRows, which first emits a header block: the description and a creation
 * line, placed at configured 1-based row numbers. It then emits the table in one of two layouts:
 * horizontal, with one row per key and one column per report column, or vertical, with one row per
 * report column and one column per key. Keys come from FirstGroupColumn.Values, and every cell
 * passes through Format, so dates follow options.DateFormat. GetRows writes options.GapAfterDate
 * into FirstGroupColumn.GapAfter, so writing changes the shared ReportData, and both layouts read
 * that gap.
 */
namespace MineSched.PublishResults.CustomReports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Data;

    using MineSched.Util;
    using MineSched.Results;
    using MineSched.Util.IO;
    using MineSched.Expression;


    /// <summary>
    /// The writer, data and options are fixed at construction. Each Write call builds a fresh row
    /// sequence, so an instance can be written more than once.
    /// </summary>
    public class CSVWriter<TKey>
    {
        readonly TextWriter writer;
        readonly ReportData<TKey> data;
        readonly CustomReportOutputParams options;

        public CSVWriter(TextWriter writer, ReportData<TKey> data, CustomReportOutputParams options)
        {
            this.writer = writer;
            this.data = data;
            this.options = options;
        }

        /// <summary>
        /// Rows are produced lazily while saving, so the generated date in Line2 is taken when that
        /// row is reached, not at construction.
        /// </summary>
        public void Write()
        {
            // Join all rows into cells
            CSVTools.SaveCSV(this.writer, this.GetRows());
        }

        // 2nd description line
        string Line2
        {
            get
            {
                // A blank setting and the literal placeholder "[Current Date]" both produce a
                // generated timestamp; any other text is used verbatim.
                if (string.IsNullOrEmpty(options.Line2) || options.Line2 == "[Current Date]")
                {
                    // Add the Current Date on 2nd block line
                    var now = DateTime.Now;
                    // Day and month names and the AM/PM designator come from the current culture,
                    // and hh gives a 12-hour clock.
                    return "Schedule created " + now.ToString("dddd dd MMMM yyyy") + " at " + now.ToString("hh:mm tt");
                }
                else
                {
                    return options.Line2;
                }
            }
        }

        private IEnumerable<string[]> GetRows()
        {
            // This must happen before either layout is built, because both read
            // FirstGroupColumn.GapAfter. Since GetRows is an iterator, the assignment runs on the
            // first MoveNext, not when GetRows is called.
            this.data.FirstGroupColumn.GapAfter = options.GapAfterDate;

            // line counts the rows already yielded, and TitleLine, DateLine and StartLine are
            // 1-based row numbers. Example: TitleLine 2, DateLine 3 and StartLine 6 give an empty
            // row 1, the description on row 2, Line2 on row 3, empty rows 4 and 5, and the table
            // from row 6.
            var line = 0;

            for (int i = 0; i < options.TitleLine - 1; i++)  // first row is pre-spacing in the excel output
            {
                line++;
                yield return new string[0];
            }

            line++;
            yield return new[] { options.Description };

            // If DateLine is not past the description row, this loop does nothing and Line2
            // directly follows the description; StartLine behaves the same way below.
            while (line < options.DateLine - 1)
            {
                line++;
                yield return new string[0];
            }

            line++;
            yield return new string[] { Line2 };

            while (line < options.StartLine - 1)
            {
                line++;
                yield return new string[0];
            }

            // Any orientation other than TitlesHorizontal takes the vertical layout.
            if (options.Orientation == CSVOrientation.TitlesHorizontal)  // horizontal 
            {
                foreach (var r in this.GetHorizontalRows())
                {
                    yield return r;
                }
            }
            else // vertical
            {
                foreach (var r in this.GetVerticalRows())
                {
                    yield return r;
                }
            }
        }

        /// <summary>
        /// Converts each row list to an array. Rows differ in length because gap rows have no
        /// cells.
        /// </summary>
        private IEnumerable<string[]> GetVerticalRows()  // one row per out pagerow or step etc.  the initial rows will be titles
        {
            foreach (var row in this.GetVerticalDataRowsAsLists())
            {
                yield return row.ToArray();
            }
        }

        // builds single rows into each cell 
        private List<List<string>> GetVerticalDataRowsAsLists()
        {
            // With no report columns, the result is an empty list, so the vertical table has no
            // rows, not even group rows.
            var rows = new List<List<string>>();

            if (this.data.Columns.Count > 0)
            {
                var values = this.data.FirstGroupColumn.Values;

                // activeLastRows[i] records whether key i has a non-blank value in a column other
                // than FixedDataByKey or LastBlockByKey. It is filled only when empty periods are
                // not allowed.
                var activeLastRows = new bool[values.Count];  // if the row has any effect (i.e. not only date and rown column_)

                // Set the padding values
                var maxCellCharLengthStringPosition = this.data.Columns.Max(c => c.Title.Length);

                // Vertically, each string of a column's Title takes its own cell. The leading
                // block is therefore as wide as the longest title plus GapAfterTitle, and the
                // value for key i sits at index emptyFirstColumns + i. Example: a longest title of
                // 2 strings and GapAfterTitle 1 give 3 leading cells, with key 0 at index 3.
                var emptyFirstColumns = maxCellCharLengthStringPosition + options.GapAfterTitle;

                // This is only an initial capacity for each row list; it does not fix a row's
                // length.
                var columnCount = maxCellCharLengthStringPosition + options.GapAfterTitle + 
                                  values.Count + (options.ComputeTotals ? 1 : 0);

                // vertical group rows - for date or row number etc
                foreach (FixedDataByKey<TKey> data in this.data.GroupColumns)
                {
                    var row = new List<string>(columnCount);
                    // A group column's title is joined into a single cell, so it fills just the
                    // first cell however many strings it has.
                    row.Add(ToSingleRowTitle(data.Title));
                    row.AddRange(Enumerable.Repeat(string.Empty, emptyFirstColumns - 1));  // -1 as it has its own title
                    // Group rows list their own Values, not FirstGroupColumn's keys. Their cells
                    // line up with the data rows only when both lists hold the same keys in the
                    // same order.
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        row.Add(Format(data.GetValue(data.Values[i])));
                    }
                    if (options.ComputeTotals)
                    {
                        row.Add("Totals");
                    }
                    rows.Add(row);
                    // Enumerable.Repeat yields one empty list instance GapAfter times. That list
                    // is never filled, and the removal step below skips rows with no cells, so it
                    // stays empty.
                    rows.AddRange(Enumerable.Repeat(new List<string>(), data.GapAfter));
                }

                // add in the rows of the report data - the columns in horizontal version
                foreach (var column in this.data.Columns)
                {
                    var row = new List<string>(columnCount);

                    // Each title string goes into its own cell; padding then moves the data to
                    // start at index emptyFirstColumns.
                    for (int i = 0; i < column.Title.Length; i++)
                    {
                        row.Add(column.Title[i]);
                    }

                    row.AddRange(Enumerable.Repeat(string.Empty, emptyFirstColumns - column.Title.Length));

                    for (int i = 0; i < values.Count; i++)
                    {
                        var value = column.GetValue(values[i]);
                        var strValue = Format(value);

                        // Values in fixed and last-block columns do not count as activity, so a
                        // key that has only such values is dropped.
                        if (!options.AllowEmptyPeriods)
                        {
                            if (!string.IsNullOrEmpty(strValue) && !(column is FixedDataByKey<TKey>) &&
                                !(column is LastBlockByKey<TKey>))
                            {
                                activeLastRows[i] = true;  // not blank, so have something in it
                            }
                        }

                        row.Add(strValue);
                    }
                    if (options.ComputeTotals)
                    {
                        row.Add(Format(column.GetTotal()));
                    }
                    rows.Add(row);
                    rows.AddRange(Enumerable.Repeat(new List<string>(), column.GapAfter));
                }

                if (!options.AllowEmptyPeriods)
                {
                    // Removal runs from the last key backwards so that deleting a cell does not
                    // shift keys still to be checked. Example: with 3 leading cells and keys 1 and
                    // 3 inactive, index 6 is removed before index 4; in the other order, key 3
                    // would first move from index 6 to 5.
                    for (int i = values.Count - 1; i >= 0; i--)
                    {
                        if (!activeLastRows[i])
                        {
                            // Gap rows have no cells and are skipped. In group and data rows, the
                            // cells after the removed one, including any totals cell, shift left.
                            foreach (var row in rows.Where(r => r.Count > 0)) // ignore spaces in between
                            {
                                row.RemoveAt(emptyFirstColumns + i); // remove the ith
                            }
                        }
                    }
                }
                
            }

            return rows;
        }

        /// <summary>
        /// Only DateTime gets special handling, using options.DateFormat converted to a .NET
        /// pattern by DateTimeHelper. Every other value uses its own ToString, so value must not be
        /// null.
        /// </summary>
        string Format(object value)
        {
            if (value is DateTime)
            {
                string pattern = MineSched.Util.DateTimeHelper.MineSchedFormatToDotNetFormat(options.DateFormat);
                return ((DateTime)value).ToString(pattern);
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// columnCount ends as the widest title row and sizes every data row so its cells sit under
        /// their titles. All title rows are therefore produced before any data row.
        /// </summary>
        private IEnumerable<string[]> GetHorizontalRows()
        {
            var columnCount = 0;

            foreach (var r in GetHorizontalTitleRows())
            {
                columnCount = Math.Max(columnCount, r.Length);
                yield return r;
            }

            // option for title spacing
            for (int i = 0; i < options.GapAfterTitle; i++)
            {
                yield return new string[0];
            }

            foreach (var r in GetHorizontalDataRows(columnCount))
            {
                yield return r;
            }
        }

        // build each value into its own column
        private IEnumerable<string[]> GetHorizontalDataRows(int columnCount)
        {
            // Each key of the first group column gives one output row. Cells follow the same order
            // as GetHorizontalTitleRows: group columns, FirstGroupColumn.GapAfter blanks, then
            // each column followed by its GapAfter blanks. Example: two group columns, gap 1, A
            // (gap 0), B (gap 2) and C put A at 3, B at 4 and C at 7.
            var dates = data.FirstGroupColumn.Values;

            foreach (var key in dates)
            {
                var row = new string[columnCount];
                var rowIndex = 0;

                // Values of the group columns at the start
                foreach (FixedDataByKey<TKey> groupColumn in data.GroupColumns)
                {
                    row[rowIndex++] = this.Format(groupColumn.GetValue(key));
                }

                // Gap cells are skipped rather than written, so they stay null in the array.
                rowIndex += data.FirstGroupColumn.GapAfter;

                var shouldWriteRow = options.AllowEmptyPeriods;

                foreach (var column in data.Columns)
                {
                    var cell = Format(column.GetValue(key));

                    // As in the vertical layout, only a non-blank cell from a column other than
                    // FixedDataByKey or LastBlockByKey makes a period worth writing.
                    if (!options.AllowEmptyPeriods && rowIndex > 0 && !string.IsNullOrEmpty(cell) && !(column is FixedDataByKey<TKey>) &&
                        !(column is LastBlockByKey<TKey>))
                    {
                        shouldWriteRow = true;  // not blank, so have something in it
                    }

                    row[rowIndex++] = cell;
                    rowIndex += column.GapAfter;
                }

                // shouldWriteRow is true when the period should be written: always
                // when empty periods are allowed, otherwise only once a data cell is non-empty.
                if (shouldWriteRow)
                {
                    yield return row;
                }
            }

            if (options.ComputeTotals)
            {
                for (int i = 0; i < options.GapBeforeTotal; i++)
                {
                    yield return new string[0];
                }

                // The totals row uses the same cell positions as the data rows. "Totals" takes the
                // first group column's cell, and the loop only steps past the group columns
                // without writing them.
                var row = new string[columnCount];
                var rowIndex = 0;
                row[rowIndex] = "Totals";
                foreach (FixedDataByKey<TKey> groupColumn in data.GroupColumns)
                {
                    rowIndex++;
                }
                rowIndex += this.data.FirstGroupColumn.GapAfter;

                foreach (var column in data.Columns)
                {
                    row[rowIndex++] = Format(column.GetTotal());
                    rowIndex += column.GapAfter;
                }

                yield return row;
            }
        }

        /// <summary>
        /// Collects one entry per output column, in the order the data rows use, with an empty
        /// array for each gap column. It then transposes them, so output row i holds the ith string
        /// of every title.
        /// </summary>
        private IEnumerable<string[]> GetHorizontalTitleRows()
        {
            // concat strings
            var list = new List<string[]>();

            // Add the Titles
            foreach (FixedDataByKey<TKey> c in data.GroupColumns)
            {
                list.Add(c.Title);
            }

            list.AddRange(Enumerable.Repeat(new string[0], data.FirstGroupColumn.GapAfter));

            for (int i = 0; i < data.Columns.Count; i++)
            {
                var c = data.Columns[i];
                // single title row
                list.Add(c.Title);
                list.AddRange(Enumerable.Repeat(new string[0], c.GapAfter));                            
            }

            // Example: titles with 1, 3 and 2 strings give 3 header rows.
            var k = list.Max(r => r.Length);  // as strings, not cols!!

            for (int i = 0; i < k; i++)
            {
                yield return GetRowFromArray(list, i);
            }
        }

        /// <summary>
        /// Example: { "Ore", "Tonnes" } becomes "Ore Tonnes".
        /// </summary>
        static string ToSingleRowTitle(string[] data)
        {
            return string.Join(" ", data);
        }

        /// <summary>
        /// Returns one cell per column. Cells stay null for gap columns and for titles with fewer
        /// than rowIndex+1 strings; present strings are trimmed.
        /// </summary>
        string[] GetRowFromArray(List<string[]> row, int rowIndex)
        {
            var retVal = new string[row.Count];
            for (int i = 0; i < row.Count; i++)
            {
                if (row[i] != null && rowIndex >= 0 && rowIndex < row[i].Length)
                {
                    retVal[i] = row[i][rowIndex].Trim();
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// Immutable layout settings read by CSVWriter. TitleLine, DateLine and StartLine are 1-based
    /// output row numbers, and the Gap values count empty rows or cells.
    /// </summary>
    public class CustomReportOutputParams
    {
        private readonly bool includeTitles;
        private readonly string description;
        private readonly string line2;
        private readonly string dateFormat;
        private readonly bool computeTotals;
        private readonly CSVOrientation orientation;
        private readonly int titleLine;
        private readonly int dateLine;
        private readonly int startLine;
        private readonly int gapAfterDate;
        private readonly int gapAfterTitle;
        private readonly int gapBeforeTotal;
        private readonly bool allowEmptyPeriods;

        public CustomReportOutputParams(bool includeTitles, string description, string line2, string dateFormat,
            bool computeTotals, CSVOrientation orientation, int titleLine, int dateLine, int startLine, int gapAfterDate, int gapAfterTitle, int gapBeforeTotal, bool allowEmptyPeriods)
        {
            this.includeTitles = includeTitles;
            this.description = description;
            this.line2 = line2;
            this.dateFormat = dateFormat;
            this.computeTotals = computeTotals;
            this.orientation = orientation;
            this.titleLine = titleLine;
            this.dateLine = dateLine;
            this.startLine = startLine;
            this.gapAfterDate = gapAfterDate;
            this.gapAfterTitle = gapAfterTitle;
            this.gapBeforeTotal = gapBeforeTotal;
            this.allowEmptyPeriods = allowEmptyPeriods;
        }

        public CSVOrientation Orientation
        {
            get { return this.orientation; }
        }

        public bool IncludeTitles
        {
            get { return this.includeTitles; }
        }

        public bool ComputeTotals
        {
            get { return this.computeTotals; }
        }

        public string Description
        {
            get { return this.description; }
        }

        public string Line2
        {
            get { return this.line2; }
        }

        public string DateFormat
        {
            get { return this.dateFormat; }
        }

        public int TitleLine
        {
            get { return this.titleLine; }
        }

        public int DateLine
        {
            get { return this.dateLine; }
        }

        public int StartLine
        {
            get { return this.startLine; }
        }

        /// <summary>
        /// CSVWriter copies this into FirstGroupColumn.GapAfter before laying out either
        /// orientation.
        /// </summary>
        public int GapAfterDate
        {
            get { return this.gapAfterDate; }
        }

        /// <summary>
        /// In the horizontal layout, this is the number of empty rows after the title rows; in the
        /// vertical layout, the number of blank cells between titles and the first key.
        /// </summary>
        public int GapAfterTitle
        {
            get { return this.gapAfterTitle; }
        }

        public int GapBeforeTotal
        {
            get { return this.gapBeforeTotal; }
        }

        public bool AllowEmptyPeriods
        {
            get { return this.allowEmptyPeriods; }
        }
    }
}
