/*
 * Declares worksheet operations on a SpreadsheetGear IRange: writing titles, formatting and rows,
 * reading the sheet back into a validation result, and protecting and sizing columns.
 */
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook {
    public interface IWorksheetReaderWriter {
        void WriteColumnTitlesAndFormatting(IRange range);

        void WriteRows(IRange range, ITaskHost host);

        WorksheetValidationResult ReadSheet(ITaskHost host, IRange range);

        void ProtectColumns(IRange range);

        void SizeColumns(IRange range);
    }
}
