/*
 * Edits one report code group: each of its column definitions is a row of a banded grid, and
 * runtime title-line columns are added to match the report's title line count. The base class
 * calls the OnConnect/OnDisconnect hooks for report, code group and scenario. Connecting the code
 * group binds the grid to CodeGroup.Columns, adds a row if the list is empty, and brings the title
 * columns in line. Title columns carry the code group as their Tag, and the display-text and
 * unbound-data handlers use it to read or write the matching TitleLines entry. Button editors open
 * context menus that write the chosen value back into the editor, and Tab on the last cell of the
 * last row appends a row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.Production.Results
{
    public partial class CodeGroupByColumnEditor : BaseCodeGroupEditor
    {
        /// <summary>
        /// Unbound columns created at runtime, one per report title line; a column's position in
        /// this list is the title-line index the grid handlers find with IndexOf.
        /// </summary>
        private readonly List<BandedGridColumn> titleColumns = new List<BandedGridColumn>();

        public CodeGroupByColumnEditor()
        {
            InitializeComponent();
            
            // The material movement lookup is filled from the enum, leaving out the values listed
            // here, so they cannot be chosen in this editor.
            LookupControlUtils.SetEnumBindingSourceWithIgnore<CustomReportMaterialMovement>(lookUpEditMateralMovement, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, CustomReportMaterialMovement.None, CustomReportMaterialMovement.Stockpiled, CustomReportMaterialMovement.Delta, CustomReportMaterialMovement.Output, CustomReportMaterialMovement.MaterialMovedQuattroLocation, CustomReportMaterialMovement.MaterialRemovedFromQuattroLocation);
        }

        protected override void OnConnectReport()
        {
            // Every report property change triggers a resync, so changes to TitleLineCount or
            // AutomaticTitles reach the grid.
            Report.PropertyChanged += Report_PropertyChanged;
            
        }

        protected override void OnDisconnectReport()
        {
            Report.PropertyChanged -= Report_PropertyChanged;

        
        }
        
        protected override void OnConnectCodeGroup()
        {
            customReportCodeGroupBindingSource.DataSource = CodeGroup;
            // The columns are bound directly: Mono's BindingSource does not follow a data member
            // through another binding source.
            columnsBindingSource1.DataSource = CodeGroup.Columns;
            
            // An empty group gets one blank column definition, so the grid always has a row to
            // edit.
            CheckForEmptyColumn();
            CheckForTitleColumns();
        }

        protected override void OnDisconnectCodeGroup()
        {
            // Setting the item types as data sources drops the bound data but keeps the grid's
            // column schema.
            customReportCodeGroupBindingSource.DataSource = typeof(CustomReportCodeGroup);
            columnsBindingSource1.DataSource = typeof(CustomReportColumnDefinition);

        }
        
        private void Report_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CheckForTitleColumns();
        }

        /// <summary>
        /// First pads each definition's title lines to the report count, then adds or removes
        /// columns at the end of the list to match it. For example, going from 3 to 1 removes
        /// TitleLine2 and then TitleLine1; going from 1 to 3 adds TitleLine1 and TitleLine2,
        /// captioned 2 and 3. Finally each column is retagged and made read-only when titles are
        /// automatic.
        /// </summary>
        private void CheckForTitleColumns()
        {
            foreach (CustomReportColumnDefinition column in CodeGroup.Columns)
            {
                column.EnsureTitleLines(Report.TitleLineCount);
            }

            while (titleColumns.Count < Report.TitleLineCount)
            {
                var i = titleColumns.Count;
                var newColumn = mineSchedBandedGridView1.Columns.Add();
                titleColumns.Add(newColumn);
                newColumn.Caption = Localizer.Format(() => MineSched.UI.Properties.Resources.CustomReport_CodeGroup_Column_Title_Number, i + 1);
                newColumn.FieldName = string.Format("TitleLine{0}", i);
                // As an unbound column its values pass through CustomUnboundColumnData and not
                // through a property of the row object.
                newColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                newColumn.OwnerBand = gridBand1;
                newColumn.Visible = true;
                newColumn.ColumnEdit = repositoryItemButtonEditTitle;
            }

            while (titleColumns.Count > Report.TitleLineCount)
            {
                mineSchedBandedGridView1.Columns.Remove(titleColumns[titleColumns.Count - 1]);
                titleColumns.RemoveAt(titleColumns.Count - 1);
            }

            foreach (var titleColumn in titleColumns)
            {
                // The Tag is reset on every sync, so it always holds the code group that was
                // current at the last sync.
                titleColumn.Tag = CodeGroup;

                titleColumn.OptionsColumn.AllowEdit = !Report.AutomaticTitles;
            }

        }
        
        protected override void OnConnectScenario()
        {
            // Fetchers are lambdas, so each popup reads CurrentSchedule at that moment; holders
            // that MaterialMovementHelper treats as development definitions are left out here and
            // offered by the development-location editor instead.
            repositoryItemWildcardEditLocations.DataSourceFetcher = () => CurrentSchedule.MaterialHolders.Where(holder => !MaterialMovementHelper.IsDevelopmentDefinition(holder));
            repositoryItemWildcardEditDevelopmentLocations.DataSourceFetcher = () => CurrentSchedule.DevelopmentSetup.Design.HeadingsSortedByName;
            repositoryItemWildcardEditMaterials.DataSourceFetcher = () => CurrentSchedule.MaterialClasses;
            repositoryItemWildcardEditResources.DataSourceFetcher = () => CurrentSchedule.MiningResourcesWithActuals;
        }

        protected override void OnDisconnectScenario()
        {
            repositoryItemWildcardEditLocations.DataSourceFetcher = null;
            repositoryItemWildcardEditDevelopmentLocations.DataSourceFetcher = null;
            repositoryItemWildcardEditMaterials.DataSourceFetcher = null;
            repositoryItemWildcardEditResources.DataSourceFetcher = null;
        }

        private void CheckForEmptyColumn()
        {
            if (CodeGroup != null && CodeGroup.Columns.Count == 0)
            {
                CodeGroup.Columns.Add(new CustomReportColumnDefinition());
            }
        }

        private void repositoryItemButtonEditCode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Builds a menu from the scenario's schedule definition; picking any entry replaces
            // the whole cell value.
            var contextMenu = new ContextMenuGrid();

            var edit = sender as ButtonEdit;
            if (edit != null)
            {
                ContextMenuGridHelper.AddReportingCodes(contextMenu, CurrentScenario.ScheduleDefinition, t => edit.EditValue = t);
                ContextMenuGridHelper.AddMaterialQualities(contextMenu, CurrentScenario.ScheduleDefinition, t => edit.EditValue = t);
                ContextMenuGridHelper.AddAllUserParameters(contextMenu, CurrentScenario.ScheduleDefinition, t => edit.EditValue = t);
                ContextMenuGridHelper.AddUserCalculations(contextMenu, CurrentScenario.ScheduleDefinition, t => edit.EditValue = t, null);
                ContextMenuGridHelper.AddActivities(contextMenu, CurrentScenario.ScheduleDefinition, t => edit.EditValue = t);

                // The menu opens at the editor's bottom-right corner.
                contextMenu.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);
            }
        }

        private void mineSchedBandedGridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only title columns carry a CustomReportCodeGroup Tag. ListSourceRowIndex indexes
            // CodeGroup.Columns directly because the grid is bound to that list, and
            // EnsureTitleLines covers definitions added since the last sync.
            if (e.Column.Tag is CustomReportCodeGroup)
            {
                var lineIndex = titleColumns.IndexOf(e.Column as BandedGridColumn);
                var column = CodeGroup.Columns[e.ListSourceRowIndex];
                column.EnsureTitleLines(Report.TitleLineCount);

                if (lineIndex >= 0 && lineIndex < column.TitleLines.Count)
                {
                    // The grid shows the formatted title while the stored value stays the raw
                    // title line.
                    e.DisplayText = MineSched.Logic.Outputs.OutputsHelper.FormatColumnTitle(CurrentScenario.Configuration, CodeGroup, column, column.TitleLines[lineIndex]);
                }
            }
        }

        private void mineSchedBandedGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.Tag is CustomReportCodeGroup)
            {
                var lineIndex = titleColumns.IndexOf(e.Column as BandedGridColumn);
                var column = CodeGroup.Columns[e.ListSourceRowIndex];
                column.EnsureTitleLines(Report.TitleLineCount);

                if (lineIndex >= 0 && lineIndex < column.TitleLines.Count)
                {
                    if (e.IsGetData)
                    {
                        e.Value = column.TitleLines[lineIndex];
                    }
                    else if (e.IsSetData)
                    {
                        // string.Format turns a null value into an empty string, so a cleared cell
                        // stores "" rather than null.
                        column.TitleLines[lineIndex] = string.Format("{0}", e.Value);
                    }
                }
            }
        }

        private void AddAndFocusNewRow()
        {
            // Closing the editor first commits the edit in progress before the new row is added.
            mineSchedBandedGridView1.CloseEditor();
            mineSchedBandedGridView1.AddNewRow();
            mineSchedBandedGridView1.FocusedColumn = mineSchedBandedGridView1.VisibleColumns[0];
        }

        private void mineSchedBandedGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Clears the selection only when no cell editor is open, so Escape inside an editor
            // still cancels the edit.
            if (e.KeyCode == Keys.Escape && mineSchedBandedGridView1.ActiveEditor == null)
            {
                mineSchedBandedGridView1.ClearSelection();
            }

            if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.None)
            {
                var columnIndex = mineSchedBandedGridView1.FocusedColumn.VisibleIndex;
                var rowIndex = mineSchedBandedGridView1.GetDataSourceRowIndex(mineSchedBandedGridView1.FocusedRowHandle);

                // Fires only on the last visible column of the last definition; for example, with
                // 8 visible columns and 3 definitions it needs column index 7 and row index 2.
                if (columnIndex + 1 == mineSchedBandedGridView1.VisibleColumns.Count && rowIndex + 1 == CodeGroup.Columns.Count)
                {
                    e.Handled = true;
                    // Marking the key handled stops the default Tab move, and BeginInvoke adds the
                    // row only after this key event has finished.
                    BeginInvoke(new MethodInvoker(AddAndFocusNewRow));
                }
            }
        }


        private void repositoryItemButtonEditTitle_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var edit = sender as TextEdit;
            if (edit != null)
            {
                var contextMenu = new ContextMenuGrid();
                // Replaces the selected text with the chosen title code, padded with a space on
                // each side.
                ContextMenuGridHelper.AddCustomReportTitleCodes(contextMenu, t => edit.SelectedText = string.Format(" {0} ", t));
                contextMenu.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);
            }
        }
    }
}
