/*
 * Holds a workbook set's lock for the span of a using block: the constructor calls GetLock and
 * Dispose calls ReleaseLock. The extension methods let a workbook set, a workbook or a worksheet
 * take the lock on the set it belongs to.
 */
using System;
using SpreadsheetGear;

namespace MineSched.Logic.Spreadsheet
{
    public class SpreadsheetLock : IDisposable
    {
        public static SpreadsheetLock Lock(IWorkbookSet ws)
        {
            return new SpreadsheetLock(ws);
        }

        private IWorkbookSet workbookSet;

        private SpreadsheetLock(IWorkbookSet ws)
        {
            workbookSet = ws;
            // The lock is taken before Lock returns, so the caller holds it from the start of the
            // using block.
            workbookSet.GetLock();
        }

        public void Dispose()
        {
            workbookSet.ReleaseLock();
        }
    }
    
    internal static class SpreadsheetLockHelper
    {
        public static SpreadsheetLock Lock(this IWorkbookSet workbookSet)
        {
            return SpreadsheetLock.Lock(workbookSet);
        }

        public static SpreadsheetLock Lock(this IWorkbook workbook)
        {
            return SpreadsheetLock.Lock(workbook.WorkbookSet);
        }

        public static SpreadsheetLock Lock(this IWorksheet worksheet)
        {
            return SpreadsheetLock.Lock(worksheet.WorkbookSet);
        }
    }
}
