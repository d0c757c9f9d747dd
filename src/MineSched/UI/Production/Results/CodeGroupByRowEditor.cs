/*
 * Edits one report code group in a vertical grid where each record is a column definition from
 * CodeGroup.Columns and each row is one of its properties. The connect hooks bind the grid to the
 * code group's columns, attach scenario lookups to the wildcard editors, and rebuild one unbound
 * row per report title line whenever the report raises PropertyChanged. CustomUnboundData and
 * CustomDrawRowValueCell map those rows onto each column's TitleLines by position. The action
 * buttons, context menu and Tab key reorder, clone, delete or append columns, and
 * CheckForEmptyColumn adds a blank column whenever the list is empty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using MineSched.Logic;
using MineSched.Logic.Outputs;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using Resources = MineSched.UI.Properties.Resources;
using System.Drawing;

namespace MineSched.UI.Production.Results
{
	public partial class CodeGroupByRowEditor : BaseCodeGroupEditor
	{
		#region variables/properties/objects

		/// <summary>
		/// Rows created at run time, one per report title line; entry i edits TitleLines[i] and
		/// sits at grid row index i + 2.
		/// </summary>
		private readonly System.Collections.Generic.List<EditorRow> titleRows = new System.Collections.Generic.List<EditorRow>();
		/// <summary>
		/// Used by RecordCellStyle to tell whether a cell still holds its property's default value.
		/// </summary>
		private readonly IPropertyDefaultsInfo columnPropertyInfo;

		#endregion

		#region construction/destruction/initialisation

		public CodeGroupByRowEditor()
		{
			InitializeComponent();
			this.lookUpEditMateralMovement.SetEnumBindingSourceWithIgnore(Resources.Culture, Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager, CustomReportMaterialMovement.None, CustomReportMaterialMovement.Stockpiled, CustomReportMaterialMovement.Delta, CustomReportMaterialMovement.Output, CustomReportMaterialMovement.MaterialMovedQuattroLocation, CustomReportMaterialMovement.MaterialRemovedFromQuattroLocation);
			this.columnPropertyInfo = new ObjectPropertyDefaultsInfo(typeof(CustomReportColumnDefinition));

			// The designer leaves HeadingRow null; rowHeading shows the "column N" labels supplied
			// by CustomUnboundData.
			this.vGridControl1.HeadingRow = this.rowHeading;
			// Tooltips are attached by button position, so the resource-defined button order must
			// stay left, right, copy, delete.
			this.buttonEditColumnActions.Buttons[0].SuperTip = SuperTipHelper.CreateSuperTip(
				Localizer.Format(() => Resources.CodeGroupByRowEditor_ButtonEdit_Left_Tooltip));
			this.buttonEditColumnActions.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(
				Localizer.Format(() => Resources.CodeGroupByRowEditor_ButtonEdit_Right_Tooltip));
			this.buttonEditColumnActions.Buttons[2].SuperTip = SuperTipHelper.CreateSuperTip(
				Localizer.Format(() => Resources.CodeGroupByRowEditor_ButtonEdit_Copy_Tooltip));
			this.buttonEditColumnActions.Buttons[3].SuperTip = SuperTipHelper.CreateSuperTip(
				Localizer.Format(() => Resources.CodeGroupByRowEditor_ButtonEdit_Delete_Tooltip));
		}

		protected override void OnConnectReport()
		{
			this.Report.PropertyChanged += this.Report_PropertyChanged;
		}

		protected override void OnDisconnectReport()
		{
			this.Report.PropertyChanged -= this.Report_PropertyChanged;
		}

		protected override void OnConnectCodeGroup()
		{
			this.customReportCodeGroupBindingSource.DataSource = this.CodeGroup;
			// The columns are bound directly: Mono's BindingSource does not follow a data member
			// through another binding source.
			this.columnsBindingSource1.DataSource = this.CodeGroup.Columns;
			// Runs before CheckForTitleColumns so that a code group with no columns shows at least
			// one record.
			this.CheckForEmptyColumn();

			CheckForTitleColumns();
		}

		protected override void OnDisconnectCodeGroup()
		{
			// Setting a type instead of an object keeps the designer's field bindings valid while
			// showing no records.
			this.customReportCodeGroupBindingSource.DataSource = typeof(CustomReportCodeGroup);
			this.columnsBindingSource1.DataSource = typeof(CustomReportColumnDefinition);
		}

		private void Report_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			CheckForTitleColumns();
		}

		private void CheckForTitleColumns()
		{
			this.vGridControl1.BeginUpdate();

			// Splits about 90 pixels across the title rows with a floor of 22: 3 lines give 30, 5
			// lines give 18 and so 22, and 0 lines give 0.
			int height = this.Report.TitleLineCount > 0 ? Math.Max(22, 90 / this.Report.TitleLineCount) : 0;

			// Resizes every column's TitleLines first, so the unbound handlers can index them by
			// title row.
			foreach (CustomReportColumnDefinition col in this.CodeGroup.Columns)
				col.EnsureTitleLines(this.Report.TitleLineCount);

			while (this.titleRows.Count < this.Report.TitleLineCount)
			{
				int newRowIndex = this.titleRows.Count;
				EditorRow row = new EditorRow();
				this.titleRows.Add(row);
				row.Properties.Caption = GetColumnTitle(newRowIndex);
				row.Properties.FieldName = String.Format("TitleLine{0}", newRowIndex);
				row.Properties.UnboundType = UnboundColumnType.String;
				row.Properties.RowEdit = this.repositoryItemMemoEdit1;
				row.Visible = true;

				// Offset of 2 keeps the title rows below rowHeading and actionsRow, which are the
				// first two rows in the designer.
				this.vGridControl1.Rows.Insert(row, newRowIndex + 2);
			}

			// Surplus rows are removed from the end, so the remaining rows keep their title-line
			// indexes.
			while (this.titleRows.Count > this.Report.TitleLineCount)
			{
				this.vGridControl1.Rows.Remove(this.titleRows[this.titleRows.Count - 1]);
				this.titleRows.RemoveAt(this.titleRows.Count - 1);
			}

			this.vGridControl1.EndUpdate();

			for (int i = 0; i < this.titleRows.Count; ++i)
			{
				EditorRow row = this.titleRows[i];
				row.Properties.Caption = this.GetColumnTitle(i);
				// The CodeGroup tag marks the row as a title-line row for CustomUnboundData and
				// CustomDrawRowValueCell; Index re-asserts position i + 2 after rows were inserted
				// or removed.
				row.Tag = this.CodeGroup;
				row.Height = height;
				row.Index = i + 2;
				row.Enabled = !this.Report.AutomaticTitles;
			}
		}

		private string GetColumnTitle(int columnIndex)
		{
			return this.Report.TitleLineCount <= 1
						? Localizer.Format(() => Resources.CustomReport_CodeGroup_Column_Title_Single)
						: Localizer.Format(() => Resources.CustomReport_CodeGroup_Column_Title_Number, columnIndex + 1);
		}

		protected override void OnConnectScenario()
		{
			// Fetchers are lambdas, so each call reads the current schedule; locations exclude
			// mining-location collections and development definitions.
			this.repositoryItemWildcardEditLocations.DataSourceFetcher = () =>
				this.CurrentSchedule.MaterialHolders
					.Where(holder => !MaterialMovementHelper.IsMiningLocationsCollection(holder) && !MaterialMovementHelper.IsDevelopmentDefinition(holder));

			this.repositoryItemWildcardEditDevelopmentLocations.DataSourceFetcher = () => this.CurrentSchedule.DevelopmentSetup.Design.HeadingsSortedByName;

			this.repositoryItemWildcardEditMaterials.DataSourceFetcher = () => this.CurrentSchedule.MaterialClasses;

			this.repositoryItemWildcardEditResources.DataSourceFetcher = () => this.CurrentSchedule.MiningResourcesWithActuals;
		}

		protected override void OnDisconnectScenario()
		{
			// Cleared on disconnect so the editors no longer reach into the scenario.
			this.repositoryItemWildcardEditLocations.DataSourceFetcher = null;
			this.repositoryItemWildcardEditDevelopmentLocations.DataSourceFetcher = null;
			this.repositoryItemWildcardEditMaterials.DataSourceFetcher = null;
			this.repositoryItemWildcardEditResources.DataSourceFetcher = null;
		}

		#endregion

		private void buttonEditColumnActions_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (Report != null)
			{
				// The grid is bound to CodeGroup.Columns, so the focused record index is also the
				// index into that list.
				var rowIndex = this.vGridControl1.FocusedRecord;
				if (rowIndex >= 0 && rowIndex < this.CodeGroup.Columns.Count)
				{
					var column = CodeGroup.Columns[rowIndex];
					if (e.Button.Kind == ButtonPredefines.Left)
					{
						// Left at index 0 and Right at the last index do nothing; with three
						// columns and index 1 focused, Left moves that column to index 0 and
						// focuses it.
						if (rowIndex > 0)
						{
							CodeGroup.Columns.RemoveAt(rowIndex);
							CodeGroup.Columns.Insert(rowIndex - 1, column);
							this.vGridControl1.FocusedRecord = rowIndex - 1;
						}
					}
					else if (e.Button.Kind == ButtonPredefines.Right)
					{
						if (rowIndex + 1 < this.CodeGroup.Columns.Count)
						{
							CodeGroup.Columns.RemoveAt(rowIndex);
							CodeGroup.Columns.Insert(rowIndex + 1, column);
							this.vGridControl1.FocusedRecord = rowIndex + 1;
						}
					}
					else if (e.Button.Kind == ButtonPredefines.Delete)
					{
						// Focus is not moved after a delete; if the only column was deleted,
						// CheckForEmptyColumn below adds a blank one.
						CodeGroup.Columns.RemoveAt(rowIndex);
					}
					else if (e.Button.Kind == ButtonPredefines.Plus)
					{
						// The copy goes directly to the right of its source and takes the focus.
						CodeGroup.Columns.Insert(rowIndex + 1, CodeGroup.Columns[rowIndex].Clone());
						this.vGridControl1.FocusedRecord = rowIndex + 1;
					}

					CheckForEmptyColumn();
				}
			}
		}

		private void vGridControl1_FocusedRecordChanged(object sender, IndexChangedEventArgs e)
		{
			CheckForEmptyColumn();
			UpdateView();
		}

		private void vGridControl1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (!this.Disposing)
			{
				CheckForEmptyColumn();
				UpdateView();
				// Forces a repaint, because RecordCellStyle treats the focused cell differently
				// while an editor is open.
				this.vGridControl1.InvalidateRecord(this.vGridControl1.FocusedRecord);
				this.vGridControl1.InvalidateRow(this.vGridControl1.FocusedRow);
			}
		}

		private void CheckForEmptyColumn()
		{
			if (Report != null)
			{
				if (this.CodeGroup.Columns.Count == 0)
					this.CodeGroup.Columns.Add(new CustomReportColumnDefinition());
			}
		}

		private void repositoryItemButtonEditCode_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var cmenu = new ContextMenuGrid();
			if (sender is ButtonEdit edit)
			{
				// A chosen menu entry replaces the whole editor value.
				Action<string> insertText = t => edit.EditValue = t;
				cmenu.AddReportingCodes(CurrentScenario.ScheduleDefinition, insertText);
				cmenu.AddMaterialQualities(CurrentScenario.ScheduleDefinition, insertText);
				cmenu.AddAllUserParameters(CurrentScenario.ScheduleDefinition, insertText);
				cmenu.AddUserCalculations(CurrentScenario.ScheduleDefinition, insertText, null);
				cmenu.AddActivities(CurrentScenario.ScheduleDefinition, insertText);
				cmenu.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);
			}
		}

		private void vGridControl1_CustomUnboundData(object sender, CustomDataEventArgs e)
		{
			if (e.IsGetData)
			{
				// Heading labels are 1-based: record 0 shows as column 1.
				if (e.Row.Properties.FieldName == "ColumnName")
					e.Value = Localizer.Format(() => Resources.ColumnName_Format, e.ListSourceRowIndex + 1);
			}

			if (e.Row.Tag is CustomReportCodeGroup)
			{
				// IndexOf returns -1 for a row not in titleRows, which the bounds check below
				// rejects.
				var titleRowIndex = this.titleRows.IndexOf(e.Row as EditorRow);
				var column = CodeGroup.Columns[e.ListSourceRowIndex];
				// Called again here so that TitleLines matches the current TitleLineCount before
				// it is indexed.
				column.EnsureTitleLines(this.Report.TitleLineCount);

				if (titleRowIndex >= 0 && titleRowIndex < column.TitleLines.Count)
				{
					if (e.IsGetData)
						e.Value = column.TitleLines[titleRowIndex];
					else if (e.IsSetData)
						column.TitleLines[titleRowIndex] = String.Format("{0}", e.Value);
				}
			}
		}

		private void copyColumnsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int[] selectedRows = this.vGridControl1.SelectedRecords;
			if (selectedRows.Length > 0)
			{
				// Clones are inserted after the highest selected index; selecting records 1 and 3
				// inserts their copies at 4 and 5, focuses 4 and selects 4 to 5.
				int startInsertPoint = selectedRows.Max() + 1;
				int currentInsertPoint = startInsertPoint;
				// Clones are built before any insertion, so the selected indexes still point at
				// the original columns.
				var columnsToInsert = selectedRows.Select(i => this.CodeGroup.Columns[i].Clone()).ToArray();
				foreach (var column1 in columnsToInsert)
				{
					this.CodeGroup.Columns.Insert(currentInsertPoint, column1);
					++currentInsertPoint;
				}

				this.vGridControl1.FocusedRecord = startInsertPoint;
				bool IsBetweenStartAndCurrentInsertPoint(int i) => i >= startInsertPoint && i <= currentInsertPoint - 1;
				this.vGridControl1.SelectRecordsIf(IsBetweenStartAndCurrentInsertPoint);
			}
		}

		private void UpdateView()
		{
			this.rowTitle.Properties.Caption = Report != null
				? Localizer.Format(() => Resources.CustomReport_CodeGroup_Title_Multiple, Report.TitleLineCount)
				: Localizer.Format(() => Resources.CustomReport_CodeGroup_Title_Single);
		}

		private void AddAndFocusNewRow()
		{
			// Closing the editor first commits the pending cell value before the list changes.
			this.vGridControl1.CloseEditor();
			this.vGridControl1.BeginDataUpdate();
			CodeGroup.Columns.Add(new CustomReportColumnDefinition());
			this.vGridControl1.EndDataUpdate();
			// Focus goes to the first visible row of the new last record, so typing continues at
			// its top.
			this.vGridControl1.FocusedRow = this.vGridControl1.VisibleRows[0];
			this.vGridControl1.FocusedRecord = CodeGroup.Columns.Count - 1;
		}

		private void vGridControl1_KeyDown(object sender, KeyEventArgs e)
		{
			// Plain Tab on the last visible row of the last record appends a column; BeginInvoke
			// defers the append until the key event has finished, and Handled stops the grid's own
			// Tab handling.
			if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.None && this.vGridControl1.FocusedRow.VisibleIndex + 1 == this.vGridControl1.VisibleRows.Count && this.vGridControl1.FocusedRecord + 1 == CodeGroup.Columns.Count)
			{
				e.Handled = true;
				this.BeginInvoke(new MethodInvoker(this.AddAndFocusNewRow));
			}
		}

		private void vGridControl1_RecordCellStyle(object sender, GetCustomRowCellStyleEventArgs e)
		{
			// The cell being edited is skipped; any other cell whose value equals its property
			// default is drawn in light blue.
			if (this.vGridControl1.ActiveEditor == null ||
				e.Row.Index != this.vGridControl1.FocusedRow.Index ||
				e.RecordIndex != this.vGridControl1.FocusedRecord)
			{
				var fieldName = e.Row.Properties.FieldName;
				object value = this.vGridControl1.GetCellValue(e.Row, e.RecordIndex);
				if (columnPropertyInfo.HasDefaultValue(fieldName, value))
				{
					var appearance = new AppearanceObjectEx { ForeColor = Color.FromArgb(135, 155, 245) };
					e.Appearance.Combine(appearance);
				}
			}
		}

		private void vGridControl1_ShownEditor(object sender, EventArgs e)
		{
			// The open editor always shows black text, even for a default value.
			this.vGridControl1.ActiveEditor.ForeColor = Color.Black;
		}

		private void vGridControl1_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
		{
			try
			{
				if (e.Row.Tag is CustomReportCodeGroup)
				{
					var titleRowIndex = this.titleRows.IndexOf(e.Row as EditorRow);
					var column = this.vGridControl1.GetRecordObject(e.RecordIndex) as CustomReportColumnDefinition;
					if (column != null)
					{
						column.EnsureTitleLines(this.Report.TitleLineCount);

						// Only the displayed text is formatted through OutputsHelper; TitleLines
						// keeps the raw text the user typed.
						if (titleRowIndex >= 0 && titleRowIndex < column.TitleLines.Count)
							e.CellText = OutputsHelper.FormatColumnTitle(CurrentScenario.Configuration, CodeGroup, column, column.TitleLines[titleRowIndex]);
					}
				}
			}
			catch (Exception)
			{
				// this is a bit slapdash, however doesnt really matter at the end of the day
			}
		}

		private void repositoryItemMemoEdit1_MouseDown(object sender, MouseEventArgs e)
		{
			if (sender is TextEdit edit && e.Button == MouseButtons.Right)
			{
				var cmenu = new ContextMenuGrid();
				// Right-click inserts the chosen code, padded with a space on each side, in place
				// of the current selection.
				Action<string> insertText = t => edit.SelectedText = String.Format(" {0} ", t);
				cmenu.AddCustomReportTitleCodes(insertText);
				cmenu.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);
			}
		}
	}
}
