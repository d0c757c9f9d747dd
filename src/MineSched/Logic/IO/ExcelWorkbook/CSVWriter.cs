using MineSched.Logic.Spreadsheet;
using SpreadsheetGear;
using System.IO;
using System.Text;

namespace MineSched.Logic.IO.ExcelWorkbook {
  /// <summary>
  /// Exports an IWorksheet to CSV format
  /// </summary>
  internal static class CSVWriter {
    /// <summary>
    /// The file is overwritten, not appended to, and the writer is closed even if writing throws.
    /// </summary>
    public static void WriteToCSV(this IWorksheet sheet, string filename, Encoding encoding) {
      using (StreamWriter stream = new StreamWriter(filename, false, encoding)) {
        WriteToCSV(sheet, stream);
      }
    }

    public static void WriteToCSV(this IWorksheet sheet, TextWriter writer) {
      // Bounds run from A1 to the data extents, so leading empty rows and columns are kept and
      // every line has the same column count.
      IRange sheetDataExtents = sheet.Cells["A1"].GetBoundingRange(sheet.GetSheetDataExtents());
      var columns = sheetDataExtents.ColumnCount;
      var rows = sheetDataExtents.RowCount;
      var lineparts = new string[columns];

      for (var row = 0; row < rows; ++row) {
        for (var col = 0; col < columns; ++col) {
          var cell = sheetDataExtents.Cells[row, col];
          // Uses the displayed text, so numbers come out formatted as in the sheet.
          lineparts[col] = FormatValue(cell.Text, cell.ValueType);
        }
        writer.WriteLine(string.Join(",", lineparts));
      }
    }

    private static string QuoteInvalidChar(string value) {
      // Only values holding a quote or comma are wrapped; quotes inside are doubled.
      if (value.IndexOf('"') != -1 || value.IndexOf(',') != -1) {
        value = value.Replace("\"", "\"\"");
        value = string.Format("\"{0}\"", value);
      }
      return value;
    }

    private static string RemoveNonPrintingCharacters(string value) {
      // Removes non printable characters, but does not modify special characters such as umlauts
      value = value.Replace("\r\n", " ");
      // The CRLF pair is replaced first so it becomes one space rather than two.
      value = value.Replace('\n', ' ');
      value = value.Replace("\t", "    ");
      return value;
    }

    /// <summary>
    /// The type argument is not used; only the text decides the output.
    /// </summary>
    private static string FormatValue(object value, ValueType type) {
      // Formats it a bit first so it looks nice in the CSV file
      var s = (value == null) ? "" : value.ToString();
      s = QuoteInvalidChar(s);
      s = RemoveNonPrintingCharacters(s);
      return s;
    }
  }
}
