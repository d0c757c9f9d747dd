using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Model;
using MineSched.Util;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    /// Cell value helpers shared by the sheet readers and writers, and the release of the workbook.
    /// </summary>
    internal partial class WorkbookImportExport : IDisposable
    {
        #region Dispose

        /// <summary>
        /// A workbook this object opened from a file is closed with its workbook set; a workbook
        /// handed in by the caller stays open.
        /// </summary>
        public void Dispose()
        {
            if (temporaryWorkbook && _WorkbookSet != null)
            {
                _WorkbookSet.Dispose();
                _WorkbookSet = null;
                _Workbook = null;
            }
        }

        #endregion Dispose
    }
}
