/*
 * Reads comma-separated text into jagged string arrays, turns those arrays into DataTables with
 * guessed or given column types, and writes rows or tables back out as delimited text. Loading
 * runs from a path or TextReader through LoadCSVAsEnumerable, which splits each line with
 * CSVSplitter. CSVToDataTable then treats row 0 as the header, builds a DataColumn per selected
 * header cell and converts each later row cell by cell. Writing runs the other way through
 * SaveCSV, TableToText or TableToCSV. DataTableToArray followed by ConvertDataTableTypesToString
 * gives a round trip that makes every column a string column. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Util.IO
{
    public static class CSVTools
    {
        public const bool CSV_DEBUGGING = false;

        /// <summary>
        /// Callers pass 1-based numbers, so 3 gives "Column_3"; both header generation and
        /// blank-header fallback use this, so the two schemes give the same names.
        /// </summary>
        public static string GenerateColumnName(int columnNumber)
        {
            return string.Format("Column_{0}", columnNumber);
        }

        /// <summary>
        /// Matches a comma only when an even number of double quotes follows it up to the end of
        /// the line, which means commas inside a quoted span do not split the line.
        /// </summary>
        public static readonly Regex CSVSplitter = new Regex(@",(?=(?:[^""]*""[^""]*"")*(?![^""]*""))", RegexOptions.Compiled);

        /// <summary>
        /// For `a, "b,c" ,d` the split gives `a`, ` "b,c" ` and `d`, and trimming spaces and quotes
        /// from each end gives `a`, `b,c` and `d`; quotes inside a cell are left as they are.
        /// </summary>
        public static string[] SplitCSVLine(string input)
        {
            var parts = CSVSplitter.Split(input);

            for (var i = 0; i < parts.Length; i++) {
                parts[i] = parts[i].Trim(' ', '"');
            }

            return parts;
        }
        
        [Flags]
        [NonLocalised]
        public enum CSVOptions
        {
            /// <summary>
            /// Passed as the default by the loaders, but no code tests this flag; blank lines are
            /// dropped whenever KeepEmptyLines is absent.
            /// </summary>
            DiscardEmptyLines = 1,
            /// <summary>
            /// Makes LoadCSVAsEnumerable yield an empty array for each blank line, so row positions
            /// match the line positions in the source.
            /// </summary>
            KeepEmptyLines = 2,
            QuoteOnlyWhenNeeded = 4,
            /// <summary>
            /// Makes TableToCSV quote every data cell; QuoteOnlyWhenNeeded is not tested by any
            /// code here.
            /// </summary>
            QuoteAlways = 8,
            /// <summary>
            /// A missing file loads as no rows rather than an error; LoadCSVAsArray always checks.
            /// </summary>
            FileExistsCheck = 16,
            /// <summary>
            /// An empty (DBNull) cell is written as an empty string; TableToCSV always does so.
            /// </summary>
            EmptyTypeEmptyString = 32,
            /// <summary>
            /// OptionalM is checked nowhere in this file; blank lines are dropped as without it.
            /// </summary>
            OptionalM = 64
        }

        [NonLocalised]
        public enum ColumnCreationMethod
        {
            UseHeader,
            /// <summary>
            /// Gives generated headers Column_1 to Column_n, where n is the widest row's length,
            /// and treats every source row, including the first, as data.
            /// </summary>
            UseRawCells,
            /// <summary>
            /// The first row's cells name the columns, as UseHeader.
            /// </summary>
            HeadingNamesInFirstRow = UseHeader,
            /// <summary>
            /// Shares UseHeader's value, so code that compares against UseHeader cannot tell the
            /// two names apart.
            /// </summary>
            ByCell = UseHeader
        }

        public enum ColumnTypeDetectMethod
        {
            Guess,
            ForceString
        }

        public static DataTable LoadCSV(string pathToCSV, Encoding encoding, ColumnCreationMethod extractMethod = ColumnCreationMethod.UseHeader)
        {
            return LoadCSV(pathToCSV, encoding, null, extractMethod);
        }

        /// <summary>
        /// Opening or parsing failures of any kind, including a missing file, are caught and give
        /// an empty DataTable, so callers cannot tell a failed load from an empty file.
        /// </summary>
        public static DataTable LoadCSV(string pathToCSV, Encoding encoding, IDictionary<string, Type> columnTypes, ColumnCreationMethod extractMethod = ColumnCreationMethod.UseHeader)
        {
            DataTable result;

            using (MSLog.Block(false, "Loading CSV '{0}' in to data table", pathToCSV)) {
                try {
                    using (var fileStream = new StreamReader(pathToCSV, encoding)) {
                            result = LoadCSV(fileStream, columnTypes, extractMethod);
                    }
                }
                catch (Exception) {
                    result = new DataTable();
                }
            }

            return result;
        }
        
        public static DataTable LoadCSV(TextReader csv, ColumnCreationMethod extractMethod = ColumnCreationMethod.UseHeader)
        {
            return LoadCSV(csv, null, extractMethod);
        }

        /// <summary>
        /// Blank lines are dropped before conversion, and column types are guessed unless
        /// columnTypes names a type for a column.
        /// </summary>
        public static DataTable LoadCSV(TextReader csv, IDictionary<string, Type> columnTypes, ColumnCreationMethod extractMethod = ColumnCreationMethod.UseHeader)
        {
            var values = LoadCSVAsArray(csv);
            return CSVToDataTable(values, ColumnTypeDetectMethod.Guess, columnTypes, extractMethod);
        }

        /// <summary>
        /// Only double, float and decimal columns are parsed, through NumberFormatHelper. Other
        /// types, including a DateTime column chosen by guessing, get the raw string. A row shorter
        /// than the header yields null for the missing cells.
        /// </summary>
        private static object GetRowValue(string[] row, int columnIndex, DataColumn column)
        {
            if (columnIndex >= 0 && columnIndex < row.Length) {
                var stringValue = row[columnIndex];

                if (column.DataType == typeof(double)) {
                    return NumberFormatHelper.ToDouble(stringValue);
                }
                if (column.DataType == typeof(float)) {
                    return NumberFormatHelper.ToFloat(stringValue);
                }
                if (column.DataType == typeof(decimal)) {
                    return NumberFormatHelper.ToDecimal(stringValue);
                }

                return stringValue;
            }

            return null;
        }

        private delegate Type DataColumnTypeHandler(string[][] values, int column);

        /// <summary>
        /// An enum value outside the two known ones throws NotImplementedException rather than
        /// falling back to a default.
        /// </summary>
        private static DataColumnTypeHandler GetColumnTypeHandler(ColumnTypeDetectMethod method)
        {
            DataColumnTypeHandler result = null;

            switch (method) {
                case ColumnTypeDetectMethod.Guess:
                    result = GuessColumnType;
                    break;
                case ColumnTypeDetectMethod.ForceString:
                    result = ForceStringColumnType;
                    break;
                default:
                    throw new NotImplementedException("Dont know how to interpret this ColumnTypeDetectMethod value.");
            }

            return result;
        }

        /// <summary>
        /// Each index in columns must be less than the header row's length, because CreateColumn
        /// reads values[0] at that index. An empty values array gives a table with no columns.
        /// </summary>
        public static DataTable CSVToDataTable(string[][] values, int[] columns, ColumnTypeDetectMethod method, IDictionary<string, Type> columnTypes)
        {
            var result = new DataTable();

            if (values.Length > 0) {
                foreach (int column in columns) {
                    var rawDataColumn = CreateColumn(values, column, method, columnTypes);

                    var baseColumnName = rawDataColumn.ColumnName;
                    var actualColumnName = baseColumnName;

                    var index = 1;

                    // Repeated names get a numeric suffix starting at 2: headers A, A, A become A,
                    // A 2 and A 3. Each Caption keeps plain A, so DataTableToArray writes the
                    // original headers back.
                    while (result.Columns.IndexOf(actualColumnName) != -1) {
                        index++;
                        actualColumnName = string.Format("{0} {1}", baseColumnName, index);
                    }

                    rawDataColumn.ColumnName = actualColumnName;
                    rawDataColumn.Caption = baseColumnName;
                    result.Columns.Add(rawDataColumn);
                }

                var values_ = new object[columns.Length];

                // Row 0 is the header, so data starts at row 1; the result has one fewer row than
                // values.
                for (var row = 1; row < values.Length; row++) {
                    for (var columnOuterIndex = 0; columnOuterIndex < columns.Length; columnOuterIndex++) {
                        var columnInnerIndex = columns[columnOuterIndex];
                        var column = result.Columns[columnOuterIndex];

                        values_[columnOuterIndex] = GetRowValue(values[row], columnInnerIndex, column);
                    }

                    result.Rows.Add(values_);
                }
            }

            return result;
        }

        /// <summary>
        /// The column list is taken from the first row's length, so in UseHeader mode any cells
        /// beyond the header's width in longer rows are dropped.
        /// </summary>
        public static DataTable CSVToDataTable(string[][] values, ColumnTypeDetectMethod method, IDictionary<string, Type> columnTypes, ColumnCreationMethod extractMethod = ColumnCreationMethod.UseHeader)
        {
            if( values.Length > 0 )
            {
                if (extractMethod == ColumnCreationMethod.UseRawCells) {
                    values = InsertColumnTitles(values);
                }

                // This little bit of code is here to allow us to support only using certain columns from the source file rather
                // then using all of them. It currently uses all so doesn't actually do very much.

                var firstRow = values[0];

                var columns = new List<Int32>();

                for( var i = 0; i < firstRow.Length; i++ )
                    columns.Add( i );

                return CSVToDataTable( values, columns.ToArray(), method, columnTypes );
            }

            return new DataTable();
        }

        public static DataTable CSVToDataTable(string[][] values, ColumnCreationMethod extractMethod = ColumnCreationMethod.UseHeader)
        {
            return CSVToDataTable(values, ColumnTypeDetectMethod.Guess, null, extractMethod);
        }

        /// <summary>
        /// Types are always guessed here, and each index must exist in the header row.
        /// </summary>
        public static DataTable CSVToDataTable(string[][] values, IEnumerable<int> columns)
        {
            return CSVToDataTable(values, columns.ToArray(), ColumnTypeDetectMethod.Guess, null);
        }
        
        /// <summary>
        /// For rows of lengths 2, 4 and 3, the maximum is 4, so the header Column_1 to Column_4 is
        /// placed in front and all three original rows become data.
        /// </summary>
        private static string[][] InsertColumnTitles(string[][] values)
        {
            var numberOfColumns = GetColumnCount(values);

            var columnTitles = Enumerable.Range(1, numberOfColumns).Select(i => GenerateColumnName(i)).ToArray();

            var list = values.ToList();

           list.Insert(0, columnTitles);

            return list.ToArray();
        }

        /// <summary>
        /// Load a CSV file into a array based tabel representation and return that array.
        /// </summary>
        public static string[][] LoadCSVAsArray(TextReader stream)
        {
            return LoadCSVAsArray(stream, CSVOptions.DiscardEmptyLines);
        }

        public static string[][] LoadCSVAsArray(TextReader stream, CSVOptions options)
        {
            return LoadCSVAsEnumerable(stream, options).ToArray();
        }
        public static IEnumerable<string[]> LoadCSVAsEnumerable(System.IO.TextReader stream)
        {
            return LoadCSVAsEnumerable(stream, CSVOptions.DiscardEmptyLines);
        }
        
        /// <summary>
        /// The text is built by SaveCSV, so it follows the same quoting and newline escaping, with
        /// a line break after every row.
        /// </summary>
        public static string ToString(IEnumerable<string[]> rows)
        {
            using (var writer = new System.IO.StringWriter()) {
                SaveCSV(writer, rows);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Any existing file at the path is deleted first, so the output replaces it rather than
        /// being appended to.
        /// </summary>
        public static void SaveCSV(string pathToCSV, IEnumerable<string[]> rows, IProgressFeedback progress = null)
        {
            if( File.Exists( pathToCSV ) == true )
            {
                File.Delete( pathToCSV );
            }

            using( var outputRawWriterStream = new System.IO.StreamWriter( pathToCSV ) )
                SaveCSV( outputRawWriterStream, rows, progress );
        }

        public static void SaveCSV(TextWriter stream, IEnumerable<string[]> rows, IProgressFeedback progress = null)
        {
            // Cancellation is checked before each row; rows already written stay in the output and
            // no partial row is written.
            progress = progress ?? new NoProgressFeedback();

            foreach (var row in rows)
            {
                if (progress.Cancelling)
                {
                    break;
                }

                var first = true;
                
                // A null row still ends with WriteLine, which gives a blank line in the output.
                if (row != null) {
                    foreach (var cell in row)
                    {
                        var value = cell ?? string.Empty;

                        var mustQuote = false;

                        if (first == false) {
                            stream.Write(",");
                        }

                        if (value.Contains(','))
                        {
                            mustQuote = true;
                        }

                        // Environment.NewLine is replaced before the bare characters, so on
                        // Windows "a\r\nb" becomes a, backslash, n, b rather than two escapes. The
                        // readers here leave those two characters as they are.
                        value = value.Replace(Environment.NewLine, "\\n");
                        value = value.Replace("\n", "\\n");
                        value = value.Replace("\r", "\\r");

                        // Only a comma causes quoting; a cell holding a double quote is written
                        // unchanged.
                        if( mustQuote == true )
                        {
                            stream.Write( "\"" );
                        }

                        stream.Write( value );

                        if( mustQuote == true )
                        {
                            stream.Write( "\"" );
                        }

                        first = false;
                    }
                }

                stream.WriteLine();
            }
        }

        /// <summary>
        /// Evaluation is lazy, so the reader must stay open until enumeration ends; LoadCSVAsArray
        /// finishes it with ToArray inside its using block. Lines are trimmed before the blank
        /// test, so a whitespace-only line counts as blank.
        /// </summary>
        public static IEnumerable<string[]> LoadCSVAsEnumerable(System.IO.TextReader stream, CSVOptions options)
        {
            var lineNumber = 0;
            var max = 0;

            string line;

            while( (line = stream.ReadLine()) != null )
            {
                line = line.Trim();

                if( line != string.Empty )
                {
                    var cells = SplitCSVLine(line); 

                    for( var j = 0; j < cells.Length; j++ )
                    {
                        // Empty cells become null, so GuessColumnType skips them and they do not
                        // decide a column's type.
                        if( cells[j] == string.Empty ) 
                            cells[j] = null;
                    }

                    max = Math.Max( cells.Length, max );
                    lineNumber++;

                    yield return cells;
                }
                else
                {
                    if( (options & CSVOptions.KeepEmptyLines) != 0 )
                    {
                        lineNumber++;

                        yield return new string[0];
                    }
                }
            }
        }
        /// <summary>
        /// Does a plain comma split with no quote handling or trimming, so "x,\"a,b\"" gives three
        /// cells, and empty cells stay "" rather than null. Whitespace-only lines are skipped.
        /// </summary>
        public static IEnumerable<string[]> LoadSimpleCSVAsEnumerable(System.IO.TextReader stream)
        {
            string line;

            while ((line = stream.ReadLine()) != null) {
                if (!string.IsNullOrWhiteSpace(line)) {
                    var cells = line.Split (','); 
                    yield return cells; 
                }
            }

        }
        
        public static string[][] LoadCSVAsArray(string pathToCSV, Encoding encoding)
        {
            return LoadCSVAsArray(pathToCSV, encoding, CSVOptions.DiscardEmptyLines);
        }

        /// <summary>
        /// A missing file or any exception while reading gives an empty array rather than an error.
        /// </summary>
        public static string[][] LoadCSVAsArray(string pathToCSV, Encoding encoding, CSVOptions options)
        {
            using (MSLog.Block(false, "Loading CSV as Array '{0}'", pathToCSV))
            {
                try {
                    if (File.Exists(pathToCSV)) {
                        using (var file = new StreamReader(pathToCSV, encoding)) {
                            return LoadCSVAsArray(file, options);
                        }
                    }
                }
                catch (Exception) { }
            }

            return new string[0][];
        }

        private static DataColumn CreateColumn(string[][] values, int i, ColumnTypeDetectMethod method, IDictionary<string, Type> columnTypes)
        {
            // A header cell that is null, empty or all whitespace is named from the 1-based column
            // number, so index 0 becomes Column_1.
            var columnName = values[0][i];

            if (string.IsNullOrEmpty(columnName) || columnName.Trim() == string.Empty) {
                columnName = GenerateColumnName(i + 1);
            }

            Type columnType;

            // The type lookup uses the final name, including a generated one, but not the numeric
            // suffix that CSVToDataTable adds later for duplicates. A null entry in columnTypes
            // falls back to detection.
            if (columnTypes == null || columnTypes.TryGetValue(columnName, out columnType) == false || columnType == null) {
                columnType = GetColumnTypeHandler(method).Invoke(values, i);
            }
            return new DataColumn(columnName, columnType);
        }

        /// <summary>
        /// Each non-empty cell is tried as a date and as a number, first in the current culture and
        /// then in en-US. The scan stops once both fail somewhere. A column with no non-empty cells
        /// is a string column, number beats date, and anything else is a string column. For
        /// example, "1.5", null and "3" give double, and "1.5" followed by "abc" gives string.
        /// </summary>
        private static Type GuessColumnType(string[][] values, int column)
        {
            var onlyStrings = true;
            var onlyDates = true;
            var onlyNumbers = true;

            var cultureInfo = CultureInfo.GetCultureInfo("en-US");

            for (var row = 1; row < values.Length; row++) {
                if ((onlyStrings || onlyDates || onlyNumbers) == false) {
                    break;
                }

                if (column < values[row].Length) {
                    var stringValue = values[row][column];

                    if (string.IsNullOrEmpty(stringValue) == false) {
                        onlyStrings = false;

                        if (onlyDates) {
                            DateTime date;

                            if (DateTime.TryParse(stringValue, out date) == false && DateTime.TryParse(stringValue, cultureInfo, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal, out date) == false) {
                                onlyDates = false;
                            }
                        }

                        if (onlyNumbers) {
                            double number;

                            if (double.TryParse(stringValue, out number) == false && double.TryParse(stringValue, NumberStyles.Any, cultureInfo, out number) == false) {
                                onlyNumbers = false;
                            }
                        }
                    }
                }
            }

            if (onlyStrings) {
                return typeof(string);
            }

            if (onlyNumbers) {
                return typeof(double);
            }

            if (onlyDates) {
                return typeof(DateTime);
            }

            return typeof(string);
        }

        private static Type ForceStringColumnType(string[][] values, int column)
        {
            return typeof(string);
        }

        public static int GetColumnCount(IEnumerable<string[]> csv)
        {
            // Any and then Max enumerate the sequence twice, so a lazy source such as
            // LoadCSVAsEnumerable would be read twice.
            if (csv != null && csv.Any()) {
                return csv.Max(row => row.Length);
            }
            return 0;
        }

        public static int GetRowCount(string[][] csv)
        {
            if (csv != null) {
                return csv.Length;
            }
            return 0;
        }

        /// <summary>
        /// The header row uses Caption, which holds the name without any duplicate suffix. Cells
        /// come from ToString, so DBNull becomes "" and numbers and dates follow the current
        /// culture.
        /// </summary>
        public static string[][] DataTableToArray(DataTable dataTable, bool includeHeader = true)
        {
            var result = new List<string[]>();

            if (dataTable != null) {
                int columnCount = dataTable.Columns.Count;
                string[] values = new string[columnCount];

                // Add the header to the CSV
                if (includeHeader) {
                    for (int x = 0; x < columnCount; x++) {
                        values[x] = dataTable.Columns[x].Caption;
                    }
                    result.Add(values);
                }

                // Add the data to the CSV
                foreach (DataRow row in dataTable.Rows) {
                    values = new string[columnCount];
                    for (int x = 0; x < columnCount; x++) {
                        values[x] = row.ItemArray[x].ToString();
                    }
                    result.Add(values);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Headers come from captions, so duplicate names get fresh " 2" style suffixes and blank
        /// captions become Column_n. Empty cells come back as "" rather than DBNull.
        /// </summary>
        public static DataTable ConvertDataTableTypesToString(DataTable dataTable)
        {
            if (dataTable != null) {
                var arrayTable = DataTableToArray(dataTable, includeHeader: true);
                return CSVToDataTable(arrayTable, ColumnTypeDetectMethod.ForceString, null);
            }

            return new DataTable();
        }

        public static string TableToText(this DataTable values, string delimiter)
        {
            var allColumns = values.Columns.OfType<DataColumn>().ToArray();
            return TableToText(values, allColumns, delimiter);
        }

        /// <summary>
        /// Nothing is quoted or escaped, so a value containing the delimiter or a line break cannot
        /// be told apart from the cell boundaries. Each row starts with AppendLine, so the text has
        /// no trailing line break.
        /// </summary>
        public static string TableToText(this DataTable values, IEnumerable<DataColumn> columns, string delimiter)
        {
            var text = new StringBuilder();

            var first = true;

            foreach (var column in columns) {
                if (first == false) {
                    text.Append(delimiter);
                }

                first = false;

                text.AppendFormat("{0}", column.Caption);
            }

            foreach (var row in values.Rows.Cast<DataRow>()) {
                text.AppendLine();

                first = true;

                foreach (var column in columns) {
                    if (first == false) {
                        text.Append(delimiter);
                    }

                    first = false;

                    text.AppendFormat("{0}", row[column].ToString());
                }
            }

            return text.ToString();
        }

        public static string TableToCSV(this DataTable table, CSVOptions options)
        {
            var allColumns = table.Columns.OfType<DataColumn>().ToArray();
            return TableToCSV(table, allColumns, options);
        }

        public static string TableToCSV(this DataTable table, IEnumerable<DataColumn> columns, CSVOptions options)
        {
            var text = new StringBuilder();

            var first = true;

            foreach (var column in columns) {
                if (first == false) {
                    text.Append(",");
                }

                first = false;

                // Header captions are always quoted, whatever the options.
                text.AppendFormat("\"{0}\"", column.Caption);
            }

            foreach (var row in table.Rows.Cast<DataRow>()) {
                text.AppendLine();

                first = true;

                foreach (var column in columns) {
                    if (first == false) {
                        text.Append(",");
                    }

                    first = false;

                    var valueText = row[column].ToString();

                    // Without QuoteAlways, a cell is quoted only when it contains a space or a
                    // comma: "New York" is written quoted, while 12 is written bare.
                    if ((options & CSVOptions.QuoteAlways) == CSVOptions.QuoteAlways || (valueText.Contains(' ') || valueText.Contains(','))) {
                        text.AppendFormat("\"{0}\"", valueText);
                    }
                    else {
                        text.Append(valueText);
                    }
                }
            }

            return text.ToString();
        }
    }
}
