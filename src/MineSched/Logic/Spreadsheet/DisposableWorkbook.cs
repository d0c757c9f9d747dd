/*
 * Wraps a workbook so a using block closes it. Dispose closes the workbook and clears the
 * reference, so later Dispose calls do nothing and Workbook then returns null.
 */
using System;
using SpreadsheetGear;

namespace MineSched.Logic.Spreadsheet
{
    public class DisposableWorkbook : IDisposable
    {
        private IWorkbook book;

        public DisposableWorkbook(IWorkbook book)
        {
            this.book = book;
        }

        public IWorkbook Workbook
        {
            get { return book; }
        }

        public void Dispose()
        {
            if (book != null)
            {
                book.Close();
                book = null;
            }
        }
    }
}
