/*
 * Describes one sheet column by its zero-based index, validation string, tooltip and three title
 * lines, and maps them to fixed rows of that column. Row 4 holds the tooltip, row 5 the validation
 * string, and rows 7 to 9 the title lines, with data starting at row 10. ApplyToSheet writes these
 * cells and then sets up the column's validation, while InitFromSheet reads the same cells back.
 */
using System;

using SpreadsheetGear;

using MineSched.Model;
using MineSched.Logic.Scheduling;

namespace MineSched.Logic.Spreadsheet
{
    public class ColumnDefinition
    {
        /// <summary>
        /// Always three elements once construction is done; missing lines stay null.
        /// </summary>
        private string[] title;

        /// <summary>
        /// Column 0 with a null title list, which leaves all three title lines null.
        /// </summary>
        public ColumnDefinition() : this(0, null, string.Empty, string.Empty) { }
        public ColumnDefinition(int columnIndex, string[] titleLines, string validation, string tooltip)
        {
            if (columnIndex < 0) {
                throw new ArgumentOutOfRangeException("columnIndex", "Cannot have negative column index");
            }

            this.Index = columnIndex;
            this.ValidationString = validation;
            this.TooltipString = tooltip;
            SetTitleLines(titleLines);
        }

        public int Index { get; set; }
        public string ValidationString { get; set; }
        public string TooltipString { get; set; }
        public string[] TitleLines { get { return this.title; } }

        public void SetTitleLines(params string[] titleLines)
        {
            // Extra lines are dropped and short input leaves nulls: {"A","B"} becomes
            // {"A","B",null}.
            this.title = new string[3];
            if (titleLines != null) {
                for (int i = 0; i < 3; ++i) {
                    if (titleLines.Length > i) {
                        this.title[i] = titleLines[i];
                    }
                }
            }
        }

        public IRange GetColumnRange(IWorksheet sheet)
        {
            return sheet.Cells.Columns[0, this.Index].EntireColumn;
        }

        public IRange GetTooltipRange(IWorksheet sheet)
        {
            return sheet.Cells.Columns[4, this.Index, 4, this.Index];
        }

        public IRange GetValidationRange(IWorksheet sheet)
        {
            return sheet.Cells.Columns[5, this.Index, 5, this.Index];
        }

        public IRange GetTitleRange(IWorksheet sheet)
        {
            // Covers rows 6 to 9; the title lines use only the last three of these rows.
            return sheet.Cells.Columns[6, this.Index, 9, this.Index];
        }

        public IRange GetDataRange(IWorksheet sheet)
        {
            // Removing rows 0 to 9 leaves the rest of the column, from row 10 down.
            return GetColumnRange(sheet).Subtract(sheet.Cells.Columns[0, this.Index, 9, this.Index]);
        }

        public void ApplyToSheet(IWorksheet sheet, Scenario scenario)
        {
            GetTooltipRange(sheet).Value = this.TooltipString;
            GetValidationRange(sheet).Value = this.ValidationString;

            // [0,0] is row 6, so the offset starts writing at row 7.
            IRange cell = GetTitleRange(sheet)[0, 0].Offset(1, 0);
            for (int i = 0; i < 3; ++i) {
                cell.Value = this.title[i];
                cell = cell.Offset(1, 0);
            }
            // Needs a non-null scenario, since the validation lists come from its
            // ScheduleDefinition.
            WorkbookHelper.SetupValidationForWorksheetColumn(sheet, this, new DynamicListsForSpreadsheet(scenario.ScheduleDefinition));
        }

        public void InitFromSheet(IWorksheet sheet)
        {
            // Text returns the cell's displayed text, so values always come back as strings.
            this.TooltipString = GetTooltipRange(sheet).Text;
            this.ValidationString = GetValidationRange(sheet).Text;

            // [1,0] is row 7, matching where ApplyToSheet wrote the first title line.
            IRange cell = GetTitleRange(sheet)[1, 0];
            for (int i = 0; i < 3; ++i) {
                this.title[i] = cell.Text;
                cell = cell.Offset(1, 0);
            }
        }
    }
}
