using SpreadsheetGear;
using MineSched.Model.Properties;
using MineSched.Util;

namespace MineSched.Model {
    /// <summary>Holds a workbook set and its workbook.</summary>
    public class WorkbookWrapper {
        public WorkbookWrapper() {
            this.WorkbookSet = Factory.GetWorkbookSet();
            // Background calculation is off, so formulas recalculate only when a calculation is
            // requested.
            this.WorkbookSet.BackgroundCalculation = false; // only calc when asked for it
            // No workbook exists until one is assigned; callers must check for null.
            this.Workbook = null;
        }

        public IWorkbookSet WorkbookSet{get;set;}
        public IWorkbook Workbook { get; set; }

    }
}
