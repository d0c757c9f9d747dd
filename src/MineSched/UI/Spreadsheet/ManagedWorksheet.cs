/*
 * Wraps a SpreadsheetGear worksheet together with the spreadsheet view that shows it and an
 * optional tab page, and sorts it into a MineSched group or a user-defined group. The view's
 * Category decides the group: when it has a value, the sheet counts as MineSched, its display name
 * comes from that category's default sheet info, and renaming is ignored. For user-defined sheets,
 * renaming updates the worksheet name, resets the view's range and, if a tab page has been
 * assigned, the tab caption.
 */
using System;

using SpreadsheetGear;

using DevExpress.XtraTab;

using MineSched.Model;
using static MineSched.Model.AdvancedSettings;

namespace MineSched.UI.Spreadsheet
{
    public class ManagedWorksheet : ICloneable
    {
        private ManagedWorkbook workbook;
        private IWorksheet worksheet;
        private MineSchedSpreadsheet spreadsheetView;
        private XtraTabPage tabPage;
        /// <summary>
        /// Active starts as true, while tabPage stays null until TabPage is set, so renames before
        /// then change no tab caption.
        /// </summary>
        public ManagedWorksheet(ManagedWorkbook workbook, IWorksheet sheet, MineSchedSpreadsheet sheetView)
        {
            this.workbook = workbook;

            this.spreadsheetView = sheetView;
            this.worksheet = sheet;
            Active = true;
        }

        public ManagedWorkbook Workbook
        {
            get
            {
                return workbook;
            }
        }

        public IWorksheet Worksheet
        {
            get
            {
                return worksheet;
            }
        }

        public MineSchedSpreadsheet SpreadsheetView
        {
            get
            {
                return spreadsheetView;
            }
        }

        public XtraTabPage TabPage
        {
            get
            {
                return tabPage;
            }
            set
            {
                tabPage = value;
            }
        }

        public string Name
        {
            get
            {
                // Returns an empty string instead of a name when there is no worksheet or its
                // WindowInfo is null.
                if (Worksheet == null || Worksheet.WindowInfo == null)
                {
                    return string.Empty;
                }

                return Worksheet.Name;
            }
            set
            {
                // For MineSched sheets the assigned value is dropped without any error.
                if (!IsMineSched)
                {
                    Worksheet.Name = value;
                    // Reassigns the view's range from the renamed sheet after the name changes.
                    spreadsheetView.ViewRange = Worksheet.Range;

                    if (tabPage != null)
                    {
                        tabPage.Text = value;
                    }
                }
            }
        }

        public string DisplayName
        {
            get
            {
                if (!IsMineSched)
                {
                    return Name;
                }
                // Reached only when IsMineSched is true, so Category has a value here.
                return MineSched.Logic.IO.ExcelWorkbook.WorkbookInfo.GetDefaultSheetInfo(Category.Value).DisplayName;
            }
            set
            {
                // Goes through Name, so it is likewise ignored for MineSched sheets.
                Name = value;
            }
        }

        public Category? Category
        {
            get
            {
                return spreadsheetView.Category;
            }
        }

        public bool IsMineSched
        {
            get
            {
                return Category.HasValue;
            }
        }

        public WorksheetGroup WorksheetGroupOrder
        {
            get
            {
                return IsMineSched ? WorksheetGroup.MineSchedSheets : WorksheetGroup.UserDefinedSheets;
            }
        }

        public string WorksheetGroupString
        {
            get
            {
                // Resolves the group's localized label from the UI resource culture and resource
                // manager, plus the runtime resource manager.
                return MineSched.Util.Localization.EnumLocalizer.GetEnumDisplayValue(typeof(WorksheetGroup), WorksheetGroupOrder, UI.Properties.Resources.Culture, UI.Properties.Resources.ResourceManager, MineSched.Util.RuntimeResources.RuntimeResourceManager.Default);
            }
        }

        public bool Active
        {
            get;
            set;
        }

        public enum WorksheetGroup
        {
            MineSchedSheets,
            UserDefinedSheets
        }

        public object Clone()
        {
            return new NotImplementedException();
        }
    }
}
