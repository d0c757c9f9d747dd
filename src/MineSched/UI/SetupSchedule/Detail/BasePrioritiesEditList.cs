/*
 * Shows a list of priority definitions in a DevExpress grid and, on a second tab, in a read-only
 * spreadsheet, and moves those definitions to and from a SpreadsheetGear worksheet through the
 * nested controller and read-writer. The base control leaves the data itself to subclasses: the
 * list, the location source, row creation and loading all throw NotImplementedException until they
 * are overridden. Priority levels are the ten grid columns colPriority through colPriority10. They
 * are shown and captioned from the schedule's PriorityColumns names. The levels dialog renames,
 * deletes or reorders them, and the static helpers rewrite the values in every definition to
 * match. The constructor builds the UI, OnAfterInitialized wires events and loads the data, and
 * OnDisconnectScenario removes most of those handlers again.
 */
namespace MineSched.UI.SetupSchedule.Detail {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Windows.Forms;
  using global::MineSched.Logic.IO.ExcelWorkbook;
  using global::MineSched.Model;
  using global::MineSched.UI.DX;
  using global::MineSched.UI.DX.Editors;
  using global::MineSched.UI.DX.Grids;
  using global::MineSched.UI.Spreadsheet;
  using global::MineSched.Util;
  using global::MineSched.Util.Localization;
  using global::MineSched.Util.MineSchedTasks;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid;
  using SpreadsheetGear;
  using SpreadsheetGear.Data;

  /// <summary>
  /// Grid editing the priority definitions under a parent priority definition collection.
  /// </summary>
  public class BasePrioritiesEditList : CanvasAwareControl, ICustomDataRowFactory {

    #region Controller SheetEdit XtraGrid
    /// <summary>
    /// Spreadsheet-editing controller for this grid. Its only job is to create the
    /// PriorityDefinitionsReadWriter below.
    /// </summary>
    internal class PriorityDefinitionsSheetEditingController : GridDataSheetEditingController {

      /// <summary>
      /// Forwards the view, list controls and index to the base controller unchanged, with a fixed
      /// false flag.
      /// </summary>
      public PriorityDefinitionsSheetEditingController(GridView gridView, CommonListControls listControls, int index)
        : base(gridView, listControls, false, index) {
      }

      public DevelopmentSetup DevelopmentSetup { get; set; }
      public BasePrioritiesEditList BasePrioritiesEditList { get; set; }

      /// <summary>
      /// Reads DevelopmentSetup and BasePrioritiesEditList when it is called, so both must be
      /// assigned before the base controller asks for a read-writer. CurrentScenario comes from the
      /// base class.
      /// </summary>
      protected override XtraGridSheetReadWriter CreateGridReadWriter() {
        return new PriorityDefinitionsReadWriter(this.GridView, this.DevelopmentSetup, this.CurrentScenario.ScheduleDefinition, this.BasePrioritiesEditList);
      }
    }

    /// <summary>
    /// Copies priority definitions between the control and a worksheet range. Row 0 holds the
    /// column headers and definition n is on sheet row n + 1, both when writing and when reading.
    /// </summary>
    private class PriorityDefinitionsReadWriter : XtraGridSheetReadWriter {

      /// <summary>
      /// Set once in the constructor from the concrete type of the edit list. It decides which
      /// lookup resolves location names and which model list is replaced in ReadSheet.
      /// </summary>
      private readonly PriorityListType priorityListType;
      private readonly DevelopmentSetup developmentSetup;
      private readonly BasePrioritiesEditList basePrioritiesEditList;
      private readonly ScheduleDefinition scheduleDefinition;

      private enum PriorityListType { Development, UndergroundProduction, SurfaceProduction };

      public PriorityDefinitionsReadWriter(GridView view, DevelopmentSetup developmentSetup, ScheduleDefinition scheduleDefinition,
          BasePrioritiesEditList basePrioritiesEditList)
        : base(view) {
        this.developmentSetup = developmentSetup;
        this.basePrioritiesEditList = basePrioritiesEditList;
        this.scheduleDefinition = scheduleDefinition;
        // Checks the three known subclasses in turn. Any other BasePrioritiesEditList type makes
        // construction throw, so a new subclass also needs a case in the switch in ReadSheet.
        if (this.basePrioritiesEditList is InitialDevelopmentPrioritiesEditList) {
          this.priorityListType = PriorityListType.Development;
        } else if (this.basePrioritiesEditList is InitialProductionPrioritiesEditList) {
          this.priorityListType = PriorityListType.UndergroundProduction;
        } else if (this.basePrioritiesEditList is InitialSurfacePrioritiesEditList) {
          this.priorityListType = PriorityListType.SurfaceProduction;
        } else {
          throw new InvalidEnumArgumentException();
        }
        
      }
      
      public override void WriteRows(IRange range, ITaskHost host) {
        // Rows come from the subclass's FilteredPriorityDefinitions, not from the grid view's
        // rows, and the progress range is sized to that list.
        var priorityDefinitions = basePrioritiesEditList.FilteredPriorityDefinitions;
        host.Progress.SetProgressRange(0, priorityDefinitions.Count);

        // Move the comments column to the position just before Priority
        var gridColumns = this.columns.ToList();
        // Removing Comments and then inserting it before Priority moves it wherever it started.
        // For example, Active, Location, Priority, Priority2, Comments becomes Active, Location,
        // Comments, Priority, Priority2.
        var commentsColumn = gridColumns.FirstOrDefault(col => col.FieldName.Equals("Comments"));
        if (commentsColumn != null) {
          gridColumns.Remove(commentsColumn);
        }
        // The index is taken after the removal, so it is Priority's position in the shortened
        // list. Without a Priority column IndexOf returns -1 and Insert throws.
        gridColumns.Insert(gridColumns.IndexOf(View.Columns.ColumnByFieldName("Priority")), View.Columns.ColumnByFieldName("Comments"));
        // Reassigning the inherited columns field on this instance carries the new order into the
        // header loop below and into the Array.IndexOf lookups in ReadSheet.
        this.columns = gridColumns.ToArray();

        // Builds the names handed to ToDataTable from the visible field names only, with Comments
        // inserted in front of Priority.
        var columnHeadersArray = (from column in columns where column.Visible select column.FieldName).ToList();
        columnHeadersArray.Insert(columnHeadersArray.IndexOf("Priority"), "Comments");
        var gridColumnNames = columnHeadersArray.ToArray();

        var priorityDefinitionsTable = ToDataTable(priorityDefinitions, gridColumnNames);

        // The table's column names go into row 0 and are replaced by the captions written in the
        // loop below, so the data starts at sheet row 1.
        range.CopyFromDataTable(priorityDefinitionsTable, SpreadsheetGear.Data.SetDataFlags.None);
        // The copy is a single call, so progress jumps straight to the full count.
        host.Progress.Progress = priorityDefinitions.Count;

        // Data Validation
        var dateEventColumns = new List<string>( new string[]{ "DateOrEventLag" });
        dateEventColumns.AddRange(developmentSetup.PriorityColumns.Names);
        // idx is both the position in the reordered columns array and the sheet column, so sheet
        // column order follows that array. Hidden columns are skipped but keep their index, so
        // their sheet column gets no header.
        for (int idx = 0; idx < columns.Length; idx++) {
            var column = columns[idx];
            if (!column.Visible) {
              continue;
            }

            // Set the column header
            range[0, idx].Value = column.Caption.Equals(string.Empty) ? column.FieldName : column.Caption;

            // Inform user of expected format for the lag and priority columns
            if (dateEventColumns.Contains(column.FieldName)) {
              // This rule covers the whole sheet column, header row included, rather than only the
              // data rows.
              IRange columnRange = range[1, idx].EntireColumn;
              // The Stop style rejects any entry that is not a decimal above 0, so 0 or a negative
              // lag cannot be typed into the sheet.
              columnRange.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Stop, ValidationOperator.Greater, "0", string.Empty);
            }
            if (column.FieldName.Equals("Active")) {
              // Limited to the data rows of the range. For an 11-row range this is rows 1 through
              // 10, which leaves the header out.
              IRange columnRange = range[1, idx, (range.RowCount - 1), idx];
              // These two choices match what ReadSheet accepts: only "yes", in any letter case,
              // makes a definition active.
              columnRange.Validation.Add(ValidationType.List, ValidationAlertStyle.Stop, ValidationOperator.Equal, "yes,no", string.Empty);
            }
        }
      }

      public override WorksheetValidationResult ReadSheet(ITaskHost host, IRange range) {
        // Returned as created: this method adds no validation messages to it.
        WorksheetValidationResult result = new WorksheetValidationResult();

        var gridColumns = View.Columns;
        // Column positions are found by grid column Name in the columns array, giving -1 when a
        // column is absent. The location and Active indexes are used without a check, so both
        // columns must be present.
        var colLocationWildcardIndex = Array.IndexOf(columns, gridColumns.ColumnByName("colLocationWildcard"));
        var colPriorityIndex = Array.IndexOf(columns, gridColumns.ColumnByName("colPriority"));
        var colCommentsIndex = Array.IndexOf(columns, gridColumns.ColumnByName("colComments"));

        var colActiveIndex = Array.IndexOf(columns, gridColumns.ColumnByName("colActive"));

        // One worksheet row is read per entry in rowHandles, starting at sheet row 1.
        host.Progress.SetProgressRange(0, rowHandles.Length);

        // New definitions are collected here and swapped into the model only after every row has
        // parsed. An exception in the loop leaves the lambda before the Clear below, so the
        // existing list stays as it was.
        List<PriorityDefinition> tmpPriorityDefinitions = new List<PriorityDefinition>();

        // All the work runs through host.RunOnUI, because it changes the bound model list and the
        // control's InMassUpdate flag.
        host.RunOnUI(() => {
          basePrioritiesEditList.InMassUpdate = true;

          try {
          for (int i = 0; i < rowHandles.Length; i++) {
            int sheetRow = i + 1;
            // Each new definition is sized to the current schedule's PriorityColumns.
            var priorityDefinition = basePrioritiesEditList.NewPriorityDefinition();

            // Calls ToString on the cell value directly, so every location cell must hold a value.
            // Its text is the key looked up below.
            string locationWildcard = range[sheetRow, colLocationWildcardIndex].Value.ToString();
            INamedObject locationNamedObject;
            // Development lists resolve names against design headings. Both production lists
            // resolve them against the schedule's material holders.
            if (this.priorityListType == PriorityListType.Development) {
              locationNamedObject = this.developmentSetup.Design.HeadingsLookup[locationWildcard];
            } else {
              locationNamedObject = this.scheduleDefinition.MaterialHoldersLookup[locationWildcard];
            }
            // The imported location is always wrapped as a single-item filter, whatever wildcard
            // the definition held in the grid.
            priorityDefinition.LocationWildcard = new SpecificItemFilter(locationNamedObject);

            // Priority
            priorityDefinition.Priority = ParsePriorityFromCell(range, colPriorityIndex, sheetRow);

            // Level n goes to value index n - 1; for example colPriority3 is written with
            // SetPriorityValue(2, ...). Levels whose column is not in the array keep the value the
            // constructor gave them.
            for (int priorityLevel = 2; priorityLevel <= PriorityColumns.MaxColumnCount; priorityLevel++) {
              int colPriorityLevelIndex = Array.IndexOf(columns, gridColumns.ColumnByName(string.Concat("colPriority", priorityLevel)));
              if (colPriorityLevelIndex > -1) {
                priorityDefinition.SetPriorityValue(priorityLevel - 1, ParsePriorityFromCell(range, colPriorityLevelIndex, sheetRow));
              }
            }


            // An empty cell or any text other than "yes" makes the definition inactive. For
            // example "Yes" gives true, while "no", "1" or an empty cell give false.
            var cellColActive = range[sheetRow, colActiveIndex].Value;
            priorityDefinition.Active = cellColActive != null && cellColActive.ToString().Equals("yes", StringComparison.InvariantCultureIgnoreCase);

            // Comments are optional: without the column, or with an empty cell, Comments keeps its
            // default.
            if (colCommentsIndex > -1) {
              var cellColComment = range[sheetRow, colCommentsIndex].Value;
              if (cellColComment != null) {
                priorityDefinition.Comments = cellColComment.ToString();
              }
            }
            tmpPriorityDefinitions.Add(priorityDefinition);

            // Progress is reported every 100 rows, not after each one.
            if (sheetRow % 100 == 0) {
              host.Progress.Progress = sheetRow;
            }
          }
          } finally {
            // Runs even if a row throws, so PriorityDefinition events are switched back on.
            basePrioritiesEditList.InMassUpdate = false;
          }

          // Picks the model list that belongs to this list type. That whole list is cleared and
          // refilled with the imported definitions.
          FixedBindingList<PriorityDefinition> tmpPriorityDefinitionList = null;
          switch(this.priorityListType) {
            case PriorityListType.Development:
              tmpPriorityDefinitionList = this.developmentSetup.DevelopmentInitialPriorityDefinitions;
              break;
            case PriorityListType.UndergroundProduction:
              tmpPriorityDefinitionList = this.scheduleDefinition.ProductionInitialPriorityDefinitions;
              break;
            case PriorityListType.SurfaceProduction:
              tmpPriorityDefinitionList = this.scheduleDefinition.SurfaceInitialPriorityDefinitions;
              break;
          };
          if (tmpPriorityDefinitionList != null) {
            tmpPriorityDefinitionList.Clear();
            tmpPriorityDefinitionList.AddRange(tmpPriorityDefinitions);
          }
        });

        host.Progress.Progress = rowHandles.Length;
        return result;
      }

      /// <summary>
      /// After the base protection, locks and hides the first sheet column after the exported ones.
      /// For example, a used range starting at column 0 with 16 exported columns gives column 16.
      /// </summary>
      public override void ProtectColumns(IRange range) {
        base.ProtectColumns(range);
        int firstEmptyColumnIndex = range.Worksheet.UsedRange.EntireColumn.Column + this.columns.Length;
        IRange firstEmptyColumn = range[0, firstEmptyColumnIndex].EntireColumn;
        firstEmptyColumn.Locked = true;
        firstEmptyColumn.Hidden = true;
      }

      /// <summary>
      /// Returns DefaultPriority for an empty cell or text that does not parse. Decimal.TryParse
      /// uses the current culture, so "2.5" gives 2.5 where "." is the decimal separator, and "abc"
      /// gives the default.
      /// </summary>
      private static decimal ParsePriorityFromCell(IRange range, int colPriorityIndex, int sheetRow) {
        decimal priority = (decimal)PriorityDefinition.DefaultPriority;
        var cellColPriority = range[sheetRow, colPriorityIndex].Value;
        if (cellColPriority != null) {
          bool isValidPriority = Decimal.TryParse(cellColPriority.ToString(), out priority);
          if (!isValidPriority) {
            // TryParse writes 0 to its out value when it fails, so the default has to be put back
            // here.
            priority = (decimal)PriorityDefinition.DefaultPriority;
          }
        }
        return priority;
      }
    }
    #endregion

    /// <summary>
    /// Dispose of unmanaged resources.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-built layout: a grid page and a read-only spreadsheet page, one column per priority
    /// level, the editors, and two format conditions that style each row by its Active value.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasePrioritiesEditList));
      DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
      DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
      DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
      DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
      DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
      DevExpress.Utils.SerializableAppearanceObject buttonEditExAppearance = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject repositoryItemButtonEdit1Appearance = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject repositoryItemButtonEdit1Appearance1 = new DevExpress.Utils.SerializableAppearanceObject();
      this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
      this.priorityDefinitionsGridControl = new global::MineSched.UI.DX.Grids.MineSchedGridControl();
      this.priorityDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.priorityDefinitionsGridView = new global::MineSched.UI.DX.Grids.MineSchedGridView();
      this.colLocationWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
      this.LocationsWildcardEdit = new global::MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
      this.colResourceWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
      this.ResourceWildcardEdit = new global::MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
      this.colDateOrEvent = new DevExpress.XtraGrid.Columns.GridColumn();
      this.DateEventEdit = new global::MineSched.UI.DX.Editors.RepositoryItemDateEventEdit();
      this.colDateOrEventLag = new DevExpress.XtraGrid.Columns.GridColumn();
      this.ItemSpinEditLag = new global::MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
      this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority4 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority5 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority6 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority7 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority8 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority9 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPriority10 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
      this.commonListControls = new global::MineSched.UI.DX.CommonListControls();
      this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
      this.tabControl = new DevExpress.XtraTab.XtraTabControl();
      this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
      this.tabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
      this.persistentSpreadsheet = new global::MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
      this.advancedModeController = new global::MineSched.UI.DX.AdvancedModeController(this.components);
      this.naturalSortingGridColumnModifier1 = new global::MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.priorityDefinitionsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.priorityDefinitionBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.priorityDefinitionsGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ResourceWildcardEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ItemSpinEditLag)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tabPageGrid.SuspendLayout();
      this.tabPageSpreadsheet.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.advancedModeController)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
      this.SuspendLayout();
      // 
      // colActive
      // 
      resources.ApplyResources(this.colActive, "colActive");
      this.colActive.FieldName = "Active";
      this.colActive.MinWidth = 32;
      this.colActive.Name = "colActive";
      this.colActive.OptionsColumn.AllowSize = false;
      this.colActive.OptionsColumn.FixedWidth = true;
      this.colActive.OptionsColumn.ShowCaption = false;
      this.colActive.OptionsFilter.AllowFilter = false;
      // 
      // priorityDefinitionsGridControl
      // 
      this.priorityDefinitionsGridControl.DataSource = this.priorityDefinitionBindingSource;
      resources.ApplyResources(this.priorityDefinitionsGridControl, "priorityDefinitionsGridControl");
      this.priorityDefinitionsGridControl.MainView = this.priorityDefinitionsGridView;
      this.priorityDefinitionsGridControl.Name = "priorityDefinitionsGridControl";
      this.priorityDefinitionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemSpinEditLag,
            this.repositoryItemMemoExEdit1,
            this.LocationsWildcardEdit,
            this.ResourceWildcardEdit,
            this.DateEventEdit});
      this.priorityDefinitionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.priorityDefinitionsGridView});
      // 
      // priorityDefinitionBindingSource
      // 
      this.priorityDefinitionBindingSource.DataSource = typeof(global::MineSched.Model.PriorityDefinition);
      // 
      // priorityDefinitionsGridView
      // 
      this.priorityDefinitionsGridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
      this.priorityDefinitionsGridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("priorityDefinitionsGridView.Appearance.Empty.BackColor")));
      this.priorityDefinitionsGridView.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("priorityDefinitionsGridView.Appearance.Empty.BackColor2")));
      this.priorityDefinitionsGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("priorityDefinitionsGridView.Appearance.Empty.GradientMode")));
      this.priorityDefinitionsGridView.Appearance.Empty.Options.UseBackColor = true;
      this.priorityDefinitionsGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("priorityDefinitionsGridView.Appearance.FocusedRow.BackColor")));
      this.priorityDefinitionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
      this.priorityDefinitionsGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("priorityDefinitionsGridView.Appearance.HideSelectionRow.BackColor")));
      this.priorityDefinitionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.priorityDefinitionsGridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("priorityDefinitionsGridView.Appearance.SelectedRow.BackColor")));
      this.priorityDefinitionsGridView.Appearance.SelectedRow.Options.UseBackColor = true;
      resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
      appearanceObjectEx2.Options.UseForeColor = true;
      this.priorityDefinitionsGridView.CellValueDefaultAppearance = appearanceObjectEx2;
      this.priorityDefinitionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colLocationWildcard,
            this.colResourceWildcard,
            this.colDateOrEvent,
            this.colDateOrEventLag,
            this.colPriority,
            this.colPriority2,
            this.colPriority3,
            this.colPriority4,
            this.colPriority5,
            this.colPriority6,
            this.colPriority7,
            this.colPriority8,
            this.colPriority9,
            this.colPriority10,
            this.colComments});
      this.priorityDefinitionsGridView.CommonControls = this.commonListControls;
      this.priorityDefinitionsGridView.DisableMouseWheelInEditors = true;
      this.priorityDefinitionsGridView.DisableVisualUpdatesWithMultipleSelectionEditing = false;
      styleFormatCondition1.ApplyToRow = true;
      styleFormatCondition1.Column = this.colActive;
      styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
      styleFormatCondition1.Value1 = true;
      styleFormatCondition2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
      styleFormatCondition2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
      styleFormatCondition2.Appearance.Options.UseBackColor = true;
      styleFormatCondition2.Appearance.Options.UseForeColor = true;
      styleFormatCondition2.ApplyToRow = true;
      styleFormatCondition2.Column = this.colActive;
      styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
      styleFormatCondition2.Value1 = false;
      this.priorityDefinitionsGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
      this.priorityDefinitionsGridView.GridControl = this.priorityDefinitionsGridControl;
      this.priorityDefinitionsGridView.Images = this.imageListHeaderIcons;
      resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
      appearanceObjectEx3.Options.UseBackColor = true;
      appearanceObjectEx3.Options.UseForeColor = true;
      this.priorityDefinitionsGridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
      this.priorityDefinitionsGridView.IndicatorWidth = 32;
      this.priorityDefinitionsGridView.Name = "priorityDefinitionsGridView";
      this.priorityDefinitionsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
      this.priorityDefinitionsGridView.OptionsCustomization.AllowColumnMoving = false;
      this.priorityDefinitionsGridView.OptionsCustomization.AllowFilter = false;
      this.priorityDefinitionsGridView.OptionsCustomization.AllowGroup = false;
      this.priorityDefinitionsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.priorityDefinitionsGridView.OptionsCustomization.AllowSort = false;
      this.priorityDefinitionsGridView.OptionsNavigation.AutoFocusNewRow = true;
      this.priorityDefinitionsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.priorityDefinitionsGridView.OptionsSelection.MultiSelect = true;
      this.priorityDefinitionsGridView.OptionsView.ColumnAutoWidth = false;
      this.priorityDefinitionsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.priorityDefinitionsGridView.OptionsView.ShowGroupPanel = false;
      this.priorityDefinitionsGridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.GridViewRowUpdated);
      // 
      // colLocationWildcard
      // 
      resources.ApplyResources(this.colLocationWildcard, "colLocationWildcard");
      this.colLocationWildcard.ColumnEdit = this.LocationsWildcardEdit;
      this.colLocationWildcard.FieldName = "LocationWildcard";
      this.colLocationWildcard.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
      this.colLocationWildcard.Name = "colLocationWildcard";
      this.colLocationWildcard.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colLocationWildcard, true);
      // 
      // LocationsWildcardEdit
      // 
      this.LocationsWildcardEdit.AssignedWildcardDisplayText = null;
      resources.ApplyResources(this.LocationsWildcardEdit, "LocationsWildcardEdit");
      this.LocationsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LocationsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.LocationsWildcardEdit.Name = "LocationsWildcardEdit";
      this.LocationsWildcardEdit.ShowWildcardNothing = false;
      this.LocationsWildcardEdit.SortedNatural = true;
      // 
      // colResourceWildcard
      // 
      resources.ApplyResources(this.colResourceWildcard, "colResourceWildcard");
      this.colResourceWildcard.ColumnEdit = this.ResourceWildcardEdit;
      this.colResourceWildcard.FieldName = "ResourceWildcard";
      this.colResourceWildcard.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
      this.colResourceWildcard.Name = "colResourceWildcard";
      this.colResourceWildcard.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
      // 
      // ResourceWildcardEdit
      // 
      this.ResourceWildcardEdit.AssignedWildcardDisplayText = null;
      resources.ApplyResources(this.ResourceWildcardEdit, "ResourceWildcardEdit");
      this.ResourceWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ResourceWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.ResourceWildcardEdit.Name = "ResourceWildcardEdit";
      // 
      // colDateOrEvent
      // 
      resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
      this.colDateOrEvent.ColumnEdit = this.DateEventEdit;
      this.colDateOrEvent.FieldName = "DateOrEvent";
      this.colDateOrEvent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
      this.colDateOrEvent.Name = "colDateOrEvent";
      // 
      // DateEventEdit
      // 
      resources.ApplyResources(this.DateEventEdit, "DateEventEdit");
      this.DateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons"))), resources.GetString("DateEventEdit.Buttons1"), ((int)(resources.GetObject("DateEventEdit.Buttons2"))), ((bool)(resources.GetObject("DateEventEdit.Buttons3"))), ((bool)(resources.GetObject("DateEventEdit.Buttons4"))), ((bool)(resources.GetObject("DateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), buttonEditExAppearance, resources.GetString("DateEventEdit.Buttons8"), resources.GetObject("DateEventEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons10"))), ((bool)(resources.GetObject("DateEventEdit.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons12"))), resources.GetString("DateEventEdit.Buttons13"), ((int)(resources.GetObject("DateEventEdit.Buttons14"))), ((bool)(resources.GetObject("DateEventEdit.Buttons15"))), ((bool)(resources.GetObject("DateEventEdit.Buttons16"))), ((bool)(resources.GetObject("DateEventEdit.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), repositoryItemButtonEdit1Appearance, resources.GetString("DateEventEdit.Buttons20"), resources.GetObject("DateEventEdit.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons22"))), ((bool)(resources.GetObject("DateEventEdit.Buttons23"))))});
      this.DateEventEdit.Mask.EditMask = resources.GetString("DateEventEdit.Mask.EditMask");
      this.DateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("DateEventEdit.Mask.MaskType")));
      this.DateEventEdit.Name = "DateEventEdit";
      this.DateEventEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.DateEventEdit.BuildingEvent += new System.EventHandler<global::MineSched.UI.DX.Editors.BuildingEventEventArgs>(this.DateEventEditBuildingEvent);
      // 
      // colDateOrEventLag
      // 
      resources.ApplyResources(this.colDateOrEventLag, "colDateOrEventLag");
      this.colDateOrEventLag.ColumnEdit = this.ItemSpinEditLag;
      this.colDateOrEventLag.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colDateOrEventLag.FieldName = "DateOrEventLag";
      this.colDateOrEventLag.Name = "colDateOrEventLag";
      // 
      // ItemSpinEditLag
      // 
      resources.ApplyResources(this.ItemSpinEditLag, "ItemSpinEditLag");
      this.ItemSpinEditLag.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ItemSpinEditLag.Buttons"))), resources.GetString("ItemSpinEditLag.Buttons1"), ((int)(resources.GetObject("ItemSpinEditLag.Buttons2"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons3"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons4"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("ItemSpinEditLag.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("ItemSpinEditLag.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), repositoryItemButtonEdit1Appearance1, resources.GetString("ItemSpinEditLag.Buttons8"), resources.GetObject("ItemSpinEditLag.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ItemSpinEditLag.Buttons10"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons11"))))});
      this.ItemSpinEditLag.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.ItemSpinEditLag.Name = "ItemSpinEditLag";
      // 
      // colPriority
      // 
      resources.ApplyResources(this.colPriority, "colPriority");
      this.colPriority.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority.FieldName = "Priority";
      this.colPriority.Name = "colPriority";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority, true);
      // 
      // colPriority2
      // 
      resources.ApplyResources(this.colPriority2, "colPriority2");
      this.colPriority2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority2.FieldName = "Priority2";
      this.colPriority2.Name = "colPriority2";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority2, true);
      // 
      // colPriority3
      // 
      resources.ApplyResources(this.colPriority3, "colPriority3");
      this.colPriority3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority3.FieldName = "Priority3";
      this.colPriority3.Name = "colPriority3";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority3, true);
      // 
      // colPriority4
      // 
      resources.ApplyResources(this.colPriority4, "colPriority4");
      this.colPriority4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority4.FieldName = "Priority4";
      this.colPriority4.Name = "colPriority4";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority4, true);
      // 
      // colPriority5
      // 
      resources.ApplyResources(this.colPriority5, "colPriority5");
      this.colPriority5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority5.FieldName = "Priority5";
      this.colPriority5.Name = "colPriority5";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority5, true);
      // 
      // colPriority6
      // 
      resources.ApplyResources(this.colPriority6, "colPriority6");
      this.colPriority6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority6.FieldName = "Priority6";
      this.colPriority6.Name = "colPriority6";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority6, true);
      // 
      // colPriority7
      // 
      resources.ApplyResources(this.colPriority7, "colPriority7");
      this.colPriority7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority7.FieldName = "Priority7";
      this.colPriority7.Name = "colPriority7";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority7, true);
      // 
      // colPriority8
      // 
      resources.ApplyResources(this.colPriority8, "colPriority8");
      this.colPriority8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority8.FieldName = "Priority8";
      this.colPriority8.Name = "colPriority8";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority8, true);
      // 
      // colPriority9
      // 
      resources.ApplyResources(this.colPriority9, "colPriority9");
      this.colPriority9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority9.FieldName = "Priority9";
      this.colPriority9.Name = "colPriority9";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority9, true);
      // 
      // colPriority10
      // 
      resources.ApplyResources(this.colPriority10, "colPriority10");
      this.colPriority10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colPriority10.FieldName = "Priority10";
      this.colPriority10.Name = "colPriority10";
      this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority10, true);
      // 
      // colComments
      // 
      resources.ApplyResources(this.colComments, "colComments");
      this.colComments.ColumnEdit = this.repositoryItemMemoExEdit1;
      this.colComments.FieldName = "Comments";
      this.colComments.MinWidth = 90;
      this.colComments.Name = "colComments";
      this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // repositoryItemMemoExEdit1
      // 
      resources.ApplyResources(this.repositoryItemMemoExEdit1, "repositoryItemMemoExEdit1");
      this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
      this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
      this.repositoryItemMemoExEdit1.PopupFormSize = new System.Drawing.Size(300, 150);
      this.repositoryItemMemoExEdit1.ShowIcon = false;
      // 
      // commonListControls
      // 
      this.commonListControls.AddButtonCaption = "Insert";
      this.commonListControls.AllowEnableAdd = true;
      this.commonListControls.AllowEnableDown = true;
      this.commonListControls.AllowEnableRemove = true;
      this.commonListControls.AllowEnableUp = true;
      resources.ApplyResources(this.commonListControls, "commonListControls");
      this.commonListControls.Caption = "";
      this.commonListControls.Name = "commonListControls";
      this.commonListControls.RemoveButtonCaption = "Delete";
      this.commonListControls.ShowMoveDownButton = false;
      this.commonListControls.ShowMoveUpButton = false;
      this.commonListControls.ActionAdd += CommonListControlsActionAdd;
      this.commonListControls.ActionRemove += CommonListControlsActionRemove;
      // 
      // imageListHeaderIcons
      // 
      this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
      this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
      this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
      // 
      // tabControl
      // 
      resources.ApplyResources(this.tabControl, "tabControl");
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedTabPage = this.tabPageGrid;
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGrid,
            this.tabPageSpreadsheet});
      // 
      // tabPageGrid
      // 
      this.tabPageGrid.Controls.Add(this.priorityDefinitionsGridControl);
      this.tabPageGrid.Controls.Add(this.commonListControls);
      this.tabPageGrid.Name = "tabPageGrid";
      resources.ApplyResources(this.tabPageGrid, "tabPageGrid");
      // 
      // tabPageSpreadsheet
      // 
      this.tabPageSpreadsheet.Controls.Add(this.persistentSpreadsheet);
      this.tabPageSpreadsheet.Name = "tabPageSpreadsheet";
      resources.ApplyResources(this.tabPageSpreadsheet, "tabPageSpreadsheet");
      // 
      // persistentSpreadsheet
      // 
      this.persistentSpreadsheet.Category = null;
      resources.ApplyResources(this.persistentSpreadsheet, "persistentSpreadsheet");
      this.persistentSpreadsheet.Name = "persistentSpreadsheet";
      this.persistentSpreadsheet.ReadOnly = true;
      this.persistentSpreadsheet.Title = "";
      this.persistentSpreadsheet.ViewRange = null;
      // 
      // advancedModeController
      // 
      this.advancedModeController.AdvancedPage = this.tabPageSpreadsheet;
      this.advancedModeController.Category = null;
      this.advancedModeController.NormalPage = this.tabPageGrid;
      this.advancedModeController.ScenarioAwareControl = this;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tabControl);
      this.Name = "BasePrioritiesEditList";
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.priorityDefinitionsGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.priorityDefinitionBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.priorityDefinitionsGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ResourceWildcardEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ItemSpinEditLag)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tabPageGrid.ResumeLayout(false);
      this.tabPageSpreadsheet.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.advancedModeController)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
      this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private global::MineSched.UI.DX.Grids.MineSchedGridControl priorityDefinitionsGridControl;
    private global::MineSched.UI.DX.Grids.MineSchedGridView priorityDefinitionsGridView;
    /// <summary>
    /// Its DataSource is switched in UpdateDataSources: the model list in normal mode, or just the
    /// PriorityDefinition type in advanced mode or when there is no list.
    /// </summary>
    private System.Windows.Forms.BindingSource priorityDefinitionBindingSource;
    private DevExpress.XtraGrid.Columns.GridColumn colLocationWildcard;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority;
    private DevExpress.XtraGrid.Columns.GridColumn colDateOrEvent;
    private DevExpress.XtraGrid.Columns.GridColumn colDateOrEventLag;
    private DevExpress.XtraGrid.Columns.GridColumn colActive;
    private DevExpress.XtraGrid.Columns.GridColumn colComments;
    private DevExpress.XtraGrid.Columns.GridColumn colResourceWildcard;
    private global::MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit ItemSpinEditLag;
    protected global::MineSched.UI.DX.CommonListControls commonListControls;
    private System.Windows.Forms.ImageList imageListHeaderIcons;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
    private global::MineSched.UI.DX.Editors.RepositoryItemWildcardEdit LocationsWildcardEdit;
    protected global::MineSched.UI.DX.Editors.RepositoryItemWildcardEdit ResourceWildcardEdit;
    private global::MineSched.UI.DX.Editors.RepositoryItemDateEventEdit DateEventEdit;
    private DevExpress.XtraTab.XtraTabControl tabControl;
    private DevExpress.XtraTab.XtraTabPage tabPageGrid;
    private DevExpress.XtraTab.XtraTabPage tabPageSpreadsheet;
    /// <summary>
    /// Read-only spreadsheet on the advanced tab. Its category and scenario are set in
    /// OnConnectScenarioReference and OnAfterInitialized.
    /// </summary>
    private global::MineSched.UI.Spreadsheet.MineSchedSpreadsheet persistentSpreadsheet;
    private global::MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
    /// <summary>
    /// Chooses between the grid page and the spreadsheet page according to the advanced settings
    /// category.
    /// </summary>
    protected global::MineSched.UI.DX.AdvancedModeController advancedModeController;
    /// <summary>
    /// Levels 2 to 10 are looked up by the name "colPriority" followed by the level number, so
    /// their Name values must keep that pattern.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn colPriority2;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority3;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority4;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority5;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority6;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority7;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority8;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority9;
    private DevExpress.XtraGrid.Columns.GridColumn colPriority10;

    /// <summary>
    /// This tooltip and the next one are swapped by PriorityLevelsEditorEnabled to match the
    /// button's enabled state.
    /// </summary>
    private readonly DevExpress.Utils.SuperToolTip priorityLevelsEditorToolTipEnabled;
    private readonly DevExpress.Utils.SuperToolTip priorityLevelsEditorToolTipDisabled;

    /// <summary>
    /// The list-controls button that opens the priority levels dialog. It is created in the
    /// constructor.
    /// </summary>
    private readonly DevExpress.XtraBars.BarButtonItem butEditPriorityLevels;

    /// <summary>
    /// Creates the priority definitions edit list.
    /// </summary>
    public BasePrioritiesEditList(bool isPriorityChangesGrid) {
      InitializeComponent();

      // The flag decides whether locations can be edited, whether the resource and date columns
      // show, and whether the add, remove and copy buttons appear.
      this.IsPriorityChangesGrid = isPriorityChangesGrid;
      this.SetColumnsForPriorityChanges();
      this.AllowAddingRows(this.IsPriorityChangesGrid);

      // A readonly field is still null at this point in the constructor, so this block runs on
      // every construction.
      if (butEditPriorityLevels == null) {
        priorityLevelsEditorToolTipEnabled = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.BasePrioritiesEditList_BasePrioritiesEditList_Priority_Levels_Setup));
        priorityLevelsEditorToolTipDisabled = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.BasePrioritiesEditList_BasePrioritiesEditList_Priority_Levels_Setup_Disabled));
        butEditPriorityLevels = new BarButtonItem {
          Caption = string.Empty,
          PaintStyle = BarItemPaintStyle.CaptionGlyph,
          Visibility = BarItemVisibility.Always,
          Glyph = Properties.Resources.settings16,
          SuperTip = priorityLevelsEditorToolTipEnabled
        };
      }

      // The insertion position passed to AddCustomItem depends on which kind of grid this is.
      int position = this.IsPriorityChangesGrid ? 5 : 1;

      commonListControls.AddCustomItem(
        "EditPriorityLevels", butEditPriorityLevels,
        (s, e) => ShowEditPriorityLevelsDialog(),
        position, false, true);

      // Index 1 is the second button that InitializeComponent adds to DateEventEdit.
      DateEventEdit.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.DateEventEdit_ButtonEdit_Tooltip));
    }

    #region Checked List Properties

    /// <summary>
    /// Gets and sets whether the Edit Priority Levels control button is enabled or disabled.
    /// </summary>
    public bool PriorityLevelsEditorEnabled {
      get { return butEditPriorityLevels.Enabled; }
      // Changing the button's state also swaps its tooltip, so the two cannot drift apart.
      set {
        butEditPriorityLevels.Enabled = value;
        butEditPriorityLevels.SuperTip = butEditPriorityLevels.Enabled
            ? priorityLevelsEditorToolTipEnabled
            : priorityLevelsEditorToolTipDisabled;
      }
    }

    /// <summary>
    /// Backing field for InMassUpdate.
    /// </summary>
    private bool inMassUpdate;

    /// <summary>
    /// Gets and sets whether the object is processing LOTS of updates.
    /// </summary>
    public bool InMassUpdate {
      get { return inMassUpdate; }
      // RaiseEventsFlag is static on PriorityDefinition, so it mutes every definition's events,
      // not only those in this list. Setting true also detaches PriorityDefinitionsListChanged;
      // the false branch only restores the flag.
      set {
        inMassUpdate = value;
        if (value) {
          PriorityDefinition.RaiseEventsFlag = false;
          ((BindingList<PriorityDefinition>)PriorityDefinitions).ListChanged -= PriorityDefinitionsListChanged;
        } else {
          PriorityDefinition.RaiseEventsFlag = true;
        }
      }
    }
    #endregion

    /// <summary>
    /// Gets the title of the control
    /// </summary>
    public virtual string ControlTitle { get { return Localizer.Format(() => Properties.Resources.BasePrioritiesEditList_ControlTitle_Priority_changes); } }

    /// <summary>
    /// Gets the caption for the locations column.
    /// </summary>
    public virtual string LocationsColumnCaption { get { return Localizer.Format(() => Properties.Resources.Locations_Column_Caption); } }

    /// <summary>
    /// Gets the key that the grid layout is stored under.
    /// </summary>
    /// <remarks>Sub classes must override this and return a constant value.</remarks>
    protected virtual string GridLayoutKey {
      // Throws unless a subclass overrides it.
      get { throw new NotImplementedException("All sub classes must override this method."); }
    }

    /// <summary>
    /// Gets and sets the caption for the control.
    /// </summary>
    public string Caption {
      get { return commonListControls.Caption; }
      set { commonListControls.Caption = value; }
    }

    /// <summary>
    /// Gets the priority definitions which are bound to the grid.
    /// </summary>
    public IBindingList BindingList { get { return PriorityDefinitions; } }

    /// <summary>
    /// Exposes the grid view and the list controls to the nested spreadsheet controller in this
    /// assembly.
    /// </summary>
    internal DevExpress.XtraGrid.Views.Grid.GridView PriorityDefinitionsGridView { get { return priorityDefinitionsGridView; } }

    internal CommonListControls CommonListControls { get { return commonListControls; } }

    /// <summary>
    /// The list bound to the grid outside advanced mode. It stays null until a subclass assigns it,
    /// and UpdateDataSources falls back to the type while it is null.
    /// </summary>
    protected FixedBindingList<PriorityDefinition> PriorityDefinitions { get; set; }

    /// <summary>
    /// Gets the list of priority definitions to display in the grid.
    /// </summary>
    /// <returns>List of priority definitions.</returns>
    protected virtual List<PriorityDefinition>
      FilteredPriorityDefinitions { get { throw new NotImplementedException("All sub classes must override property FilteredPriorityDefinitions."); } }

    /// <summary>
    /// Gets the named objects source to display for location wildcard selection.
    /// </summary>
    /// <returns>List of named objects for use as source.</returns>
    protected virtual INamedObject[]
      LocationWildcardSource { get { throw new NotImplementedException("All sub classes must override property LocationWildcardSource."); } }

    /// <summary>
    /// Gets the set of advanced settings associated with the priority definitions.
    /// </summary>
    protected virtual AdvancedSettings.Category AdvancedSettingsCategory { get { throw new NotImplementedException("All sub classes must override property AdvancedSettingsCategory."); } }

    protected bool IsPriorityChangesGrid { get; set; }

    /// <summary>
    /// Gets the <see cref="PriorityDefinition"/> for the currently focused row.
    /// </summary>
    private PriorityDefinition CurrentPriorityDefinition {
      // Returns null when the focused row is not a PriorityDefinition, for example when no row is
      // focused.
      get {
        return priorityDefinitionsGridView.GetRow(priorityDefinitionsGridView.FocusedRowHandle) as PriorityDefinition;
      }
    }

    /// <summary>
    /// Outside the priority-changes grid the location column is read-only, and the resource, date
    /// and lag columns are hidden.
    /// </summary>
    private void SetColumnsForPriorityChanges() {
      this.colLocationWildcard.OptionsColumn.AllowEdit = this.IsPriorityChangesGrid;
      this.colResourceWildcard.Visible = this.IsPriorityChangesGrid;
      this.colDateOrEvent.Visible = this.IsPriorityChangesGrid;
      this.colDateOrEventLag.Visible = this.IsPriorityChangesGrid;
    }

    /// <summary>
    /// Moves each definition's level values to the new name order. Old {A,B,C} and new {A,C,D} map
    /// to {0,2,-1}, so values {5,6,7} become {5,7,DefaultPriority}. Values are gathered first and
    /// written afterwards, so a swap such as {B,A} does not overwrite a value before it is read.
    /// </summary>
    public static bool ReorderPriorityColumnsAndSetNames(
      ScheduleDefinition scheduleDefinition, string[] newPriorityColumnNames, FixedBindingList<PriorityDefinition> priorityDefinitions) {
      int[] newColumnOldIndex = GetReorderedColumnIndexes(scheduleDefinition.PriorityColumns.Names, newPriorityColumnNames);
      
      using (priorityDefinitions.UpdateBlock(true)) {
        foreach (var pDef in priorityDefinitions) {
          var newValues = new decimal[newPriorityColumnNames.Length];
          for (int k = 0; k < newColumnOldIndex.Length; k++) {
            if (newColumnOldIndex[k] == -1) {
              // set it to the default value for new columns
              newValues[k] = (decimal)PriorityDefinition.DefaultPriority;
            } else {
              newValues[k] = pDef.GetPriorityValue(newColumnOldIndex[k]);
            }
          }
          for (int k = 0; k < newValues.Length; k++) {
            pDef.SetPriorityValue(k, newValues[k]);
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Moves the surviving levels left in their existing order and resets the rest. Columns
    /// {A,B,C,D} with survivors {B,D} give locations {1,3}, so values {1,2,3,4} become
    /// {2,4,Default,Default,...}.
    /// </summary>
    public static bool DeletePriorityColumnsExcept(
      ScheduleDefinition scheduleDefinition, string[] survivingColumnNames, FixedBindingList<PriorityDefinition> priorityDefinitions) {
      var survivorLocations = new int[survivingColumnNames.Length];
      int ii = 0;
      for (int k = 0; k < scheduleDefinition.PriorityColumns.Count; k++) {
        // Names are matched without regard to case, against the schedule's current
        // PriorityColumns.
        if (survivingColumnNames.Contains(scheduleDefinition.PriorityColumns[k], StringComparer.OrdinalIgnoreCase)) {
          survivorLocations[ii] = k;
          ii++;
        }
      }

      using (priorityDefinitions.UpdateBlock(true)) {
        foreach (var pDef in priorityDefinitions) {
          for (int k = 0; k < survivorLocations.Length; k++) {
            // Locations increase and are never below k, so a source slot is always read before
            // anything is written to it. The check skips copying a value onto itself.
            if (survivorLocations[k] > k) {
              pDef.SetPriorityValue(k, pDef.GetPriorityValue(survivorLocations[k]));
            }
          }
          // Every slot from the survivor count up to MaxColumnCount - 1 goes back to
          // DefaultPriority.
          for (int k = survivorLocations.Length; k < PriorityColumns.MaxColumnCount; k++) {
            pDef.SetPriorityValue(k, (decimal)PriorityDefinition.DefaultPriority);
          }
        }
      }
      return true;
    }

    /// <summary>
    /// The static overload is passed as the callback, so the values are rewritten with definition
    /// events muted, and only then are the names applied. The names must follow the values, because
    /// ProcessPriorityColumnChanges compares the new names with the old ones.
    /// </summary>
    public void ReorderPriorityColumnsAndSetNames(string[] newPriorityColumnNames) {
      this.InMassUpdate = true;
      CurrentSchedule.ProcessPriorityColumnChanges(newPriorityColumnNames, ReorderPriorityColumnsAndSetNames);
      this.InMassUpdate = false;
      ChangePriorityColumnNamesAndVisibility(newPriorityColumnNames);
    }

    /// <summary>
    /// Same order as the reorder above: values are compacted while events are muted, then the
    /// surviving names are set.
    /// </summary>
    public void DeletePriorityColumnsExcept(string[] survivingColumnNames) {
      this.InMassUpdate = true;
      CurrentSchedule.ProcessPriorityColumnChanges(survivingColumnNames, DeletePriorityColumnsExcept);
      this.InMassUpdate = false;
      ChangePriorityColumnNamesAndVisibility(survivingColumnNames);
    }

    /// <summary>
    /// Only assigns the names; this method changes no grid columns itself.
    /// </summary>
    private void ChangePriorityColumnNamesAndVisibility(string[] newPriorityColumnNames) {
      CurrentSchedule.PriorityColumns.Names = newPriorityColumnNames;
    }

    /// <summary>
    /// Ensures there is at least one level name before the dialog reads PriorityColumns. Each
    /// handler reads form.PriorityLevelNames when its event fires, not when the dialog opens.
    /// </summary>
    private void ShowEditPriorityLevelsDialog() {
      using (var form = new PriorityLevelsForm()) {
        EnsureDefaultPriorityName();
        form.PriorityColumns = CurrentSchedule.PriorityColumns;
        form.RenameColumns += (s, e) => ChangePriorityColumnNamesAndVisibility(form.PriorityLevelNames);
        form.RemoveColumns += (s, e) => DeletePriorityColumnsExcept(form.PriorityLevelNames);
        form.AddAndReorderColumns += (s, e) => this.ReorderPriorityColumnsAndSetNames(form.PriorityLevelNames);
        form.ShowDialog(this);
      }
    }

    /// <summary>
    /// Connects the spreadsheet to the scenario reference.
    /// </summary>
    protected override void OnConnectScenarioReference() {
      persistentSpreadsheet.Category = AdvancedSettingsCategory;
      persistentSpreadsheet.ScenarioReference = ScenarioReference;
    }

    /// <summary>
    /// The caption and location caption are set here rather than in InitializeComponent, as the
    /// comment below explains. EnsureDefaultPriorityName runs before the columns are laid out.
    /// </summary>
    protected override void OnAfterInitialized() {
      // Attach the grid title (can't do it in the InitializeComponent() as ResXManager resource file
      // generation will see the localized string as a resource and overwrite it... bad XtraGrid!).
      Caption = this.ControlTitle;
      this.colLocationWildcard.Caption = this.LocationsColumnCaption;

      EnsureDefaultPriorityName();

      persistentSpreadsheet.Category = AdvancedSettingsCategory;
      advancedModeController.Category = AdvancedSettingsCategory;

      // The grid calls CreateDataRow on this control to make new rows, so subclasses decide what a
      // new definition looks like.
      priorityDefinitionsGridView.DataRowFactory = this;
      priorityDefinitionsGridView.ColumnHeaderDragging += this.GridViewColumnHeaderDragging;
      // Loads the subclass data before the first UpdateDataSources, so the binding source gets the
      // list rather than only the type.
      InitPriorityDefinitions();

      // Subscribe to changes in the development design
      CurrentDevelopment.Design.HeadingsChanged += RebuildPriorityDefinitions;

      UpdateDataSources();
      AddVisibleScenarioListChanged(PriorityDefinitions, PriorityDefinitionsListChanged);
      CurrentDevelopment.PropertyChanged += HandlePropertyChanged;
      CurrentSchedule.PropertyChanged += HandlePropertyChanged;
      // The fetchers are lambdas evaluated each time, so the editors always see the current
      // schedule's resources and the subclass's location source.
      ResourceWildcardEdit.DataSourceFetcher = () => CurrentSchedule.MiningResources;
      LocationsWildcardEdit.DataSourceFetcher = () => LocationWildcardSource;

      CurrentSchedule.PriorityColumns.ColumnsChanged += PriorityColumnsColumnsChanged;

      UpdateDataSources();
      advancedModeController.UpdateActiveTab();
      // Lays out and captions the priority columns from the current names before the first
      // best-fit.
      SetColumnsVisibilityAndNames(CurrentSchedule.PriorityColumns.Names);

      // Best-fit looks at the first 100 rows. The location column then keeps a width of at least
      // 120, and Active and location are pinned to the left.
      this.priorityDefinitionsGridView.BestFitMaxRowCount = 100;
      this.priorityDefinitionsGridView.BestFitColumns();
      this.colLocationWildcard.Width = Math.Max(this.colLocationWildcard.Width, 120);
      this.colLocationWildcard.MinWidth = 60;
      this.colActive.Fixed = FixedStyle.Left;
      this.colLocationWildcard.Fixed = FixedStyle.Left;
    }

    /// <summary>
    /// Detaches the dragging, column and property handlers attached in OnAfterInitialized, rebinds
    /// the grid and clears the resource fetcher.
    /// </summary>
    protected override void OnDisconnectScenario() {
      this.priorityDefinitionsGridView.ColumnHeaderDragging -= this.GridViewColumnHeaderDragging;
      CurrentSchedule.PriorityColumns.ColumnsChanged -= PriorityColumnsColumnsChanged;
      CurrentDevelopment.PropertyChanged -= HandlePropertyChanged;
      CurrentSchedule.PropertyChanged -= HandlePropertyChanged;
      UpdateDataSources();
      ResourceWildcardEdit.DataSourceFetcher = null;
    }

    #region ICustomDataRowFactory Interface

    /// <summary>
    /// Create a new data object for addition to the grid.
    /// </summary>
    public virtual object CreateDataRow() { throw new NotImplementedException("All sub classes must override CreateDataRow()."); }

    #endregion

    /// <summary>
    /// Hander for changes in advanced settings XML control settings.
    /// </summary>
    protected override void OnAdvancedSettingsChanged() {
      UpdateDataSources();
      advancedModeController.UpdateActiveTab();
      // When all priority definitions are driven by the spreadsheet, the levels editor button is
      // disabled and shows the disabled tooltip.
      bool spreadsheetDriven = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.AllPriorityDefinitions);
      PriorityLevelsEditorEnabled = !spreadsheetDriven;
    }

    /// <summary>
    /// Rebuild the priority definitions (including adding defaults).
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e">Event args.</param>
    public virtual void RebuildPriorityDefinitions(object sender, EventArgs e) { throw new NotImplementedException("All sub classes must override RebuildPriorityDefinitions()."); }

    protected static void RefreshGrid(BasePrioritiesEditList prioritiesEditList) {
      if (prioritiesEditList != null && prioritiesEditList.PriorityDefinitions != null) {
        // PostEditor commits any value still in an open cell editor before the bindings reset, so
        // that value is not lost.
        prioritiesEditList.priorityDefinitionsGridView.PostEditor();
        prioritiesEditList.PriorityDefinitions.ResetBindings();

        prioritiesEditList.priorityDefinitionBindingSource.ResetBindings(false);
        prioritiesEditList.priorityDefinitionsGridView.BestFitMaxRowCount = 0;
        prioritiesEditList.priorityDefinitionsGridView.BestFitColumns();
        prioritiesEditList.priorityDefinitionsGridView.LayoutChanged();
        prioritiesEditList.priorityDefinitionsGridView.RefreshData();
      }
    }

    /// <summary>
    /// Uses the current schedule's PriorityColumns, so a new definition has the same levels as the
    /// grid shows.
    /// </summary>
    protected PriorityDefinition NewPriorityDefinition() {
      return NewPriorityDefinition(CurrentSchedule.PriorityColumns);
    }

    protected PriorityDefinition NewPriorityDefinition(PriorityColumns priorityColumns) {
      return new PriorityDefinition(priorityColumns);
    }

    /// <summary>
    /// Load the initial priority definitions.
    /// </summary>
    protected virtual void InitPriorityDefinitions() {
      throw new NotImplementedException("All sub classes must override InitPriorityDefinitions().");
    }

    protected void CommonListControlsActionAdd(object sender, EventArgs e) {
      // The subclass's CreateDataRow supplies the row. Adding it raises ListChanged, which focuses
      // and selects the new row while the handler is attached.
      PriorityDefinitions.Add(CreateDataRow() as PriorityDefinition);
    }

    protected void PriorityColumnsColumnsChanged(object sender, EventArgs e) {
      SetColumnsVisibilityAndNames(CurrentSchedule.PriorityColumns.Names);
    }

    protected void UpdateDataSources() {
      // Comments visibility is saved and restored around the rebinding, so changing the data
      // source leaves that column as it was.
      bool isCommentsVisible = colComments.Visible;
      // In advanced mode the grid is bound to the type only, so it shows no rows while the
      // spreadsheet tab is active.
      if (advancedModeController.IsInAdvancedMode) {
        this.priorityDefinitionBindingSource.DataSource = typeof(PriorityDefinition);
      } else {
        this.priorityDefinitionBindingSource.DataSource = this.PriorityDefinitions ?? (object)typeof(PriorityDefinition);
      }
      colComments.Visible = isCommentsVisible;
    }

    protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e) {
    }

    protected virtual void PriorityDefinitionsListChanged(object sender, ListChangedEventArgs e) {
      // Only additions react here: the selection is cleared and the new row is focused and
      // selected by its list index.
      if (e.ListChangedType == ListChangedType.ItemAdded) {
        priorityDefinitionsGridView.ClearSelection();
        priorityDefinitionsGridView.FocusedRowHandle = e.NewIndex;
        priorityDefinitionsGridView.SelectRow(priorityDefinitionsGridView.FocusedRowHandle);
      }
    }

    /// <summary>
    /// Validates priority column drags - cancelling a drag that would move a priority column past another priority column.
    /// </summary>
    private void GridViewColumnHeaderDragging(object sender, ColumnDraggingEventArgs e) {
      // Cancels a priority-column drag that would cross another priority column. With levels at
      // absolute indexes 5, 6 and 7, dragging the one at 6 to a visible index after the one at 7
      // finds 7 > 6 before NewIndex and cancels.
      if (CurrentSchedule.PriorityColumns.Names.Contains(e.Column.Caption)) {
        GridColumnReadOnlyCollection visibleColumns = priorityDefinitionsGridView.VisibleColumns;
        for (int i = 0; i < visibleColumns.Count; i++) {
          GridColumn column = visibleColumns[i];
          if (i < e.NewIndex && CurrentSchedule.PriorityColumns.Names.Contains(column.Caption) && column.AbsoluteIndex > e.Column.AbsoluteIndex
              || i >= e.NewIndex && CurrentSchedule.PriorityColumns.Names.Contains(column.Caption) && column.AbsoluteIndex < e.Column.AbsoluteIndex) {
            e.Cancel = true;
          }
        }
      }
    }

    private void EnsureDefaultPriorityName() {
      PriorityColumns priorityColumns = CurrentSchedule.PriorityColumns;
      // Zero names become the one caption of colPriority, and a single name that differs from that
      // caption is replaced by it. Two or more names are left alone. Because
      // SetColumnsVisibilityAndNames sets colPriority's caption to the first name, a single name
      // it has shown already matches.
      if (priorityColumns.Count == 0 || (priorityColumns.Count == 1 && !priorityColumns[0].Equals(colPriority.Caption))) {
        priorityColumns.Names = new[] { colPriority.Caption };
      }
    }

    /// <summary>
    /// Returns an int array that contains the indexes of oldPriorityColumnNames to reorder for the new priority columns.
    /// The returned int array may have a different Length from the oldPriorityColumnNames input.
    /// If the new priority name doesn't exist in the old priority columns' name, it will return an index of -1.
    /// e.g. 1 ^ 2 ^ 3, 4 -> 1 ^ 2 ^ 4 ^ -1 : return {0, 1, 3, -1, -1.., -1}
    /// e.g. 1 ^ 2 ^ 3 -> 1 ^ 4 ^ 2 : return {0, -1, 1, -1, -1.., -1}
    /// </summary>
    /// <param name="oldPriorityColumnNames">The original priority column names</param>
    /// <param name="newPriorityColumnNames">The new priority column names that may shift</param>
    private static int[] GetReorderedColumnIndexes(string[] oldPriorityColumnNames, string[] newPriorityColumnNames) {
      // Every slot starts at -1, meaning a new level. Matching ignores case, and with duplicate
      // old names the last match wins. Old {1,2,3} and new {1,4,2} give {0,-1,1}.
      var newColumnOldIndex = new int[newPriorityColumnNames.Length];
      for (int k = 0; k < newColumnOldIndex.Length; k++) {
        newColumnOldIndex[k] = -1;
      }
      for (int k = 0; k < newPriorityColumnNames.Length; k++) {
        for (int j = 0; j < oldPriorityColumnNames.Length; j++) {
          if (newPriorityColumnNames[k].Equals(oldPriorityColumnNames[j], StringComparison.OrdinalIgnoreCase)) {
            newColumnOldIndex[k] = j;
          }
        }
      }
      return newColumnOldIndex;
    }

    /// <summary>
    /// Move up and move down are hidden in every case. Add, remove, copy and tab-to-new-row follow
    /// the flag.
    /// </summary>
    private void AllowAddingRows(bool allowAddRows) {
      commonListControls.ShowAddButton = allowAddRows;
      commonListControls.ShowRemoveButton = allowAddRows;
      commonListControls.ShowCopyButton = allowAddRows;
      commonListControls.ShowMoveUpButton = false;
      commonListControls.ShowMoveDownButton = false;
      priorityDefinitionsGridView.AllowNewRowWithTab = allowAddRows;
    }

    /// <summary>
    /// Shows and captions the level columns from the names. When the current layout does not
    /// already match, the grouping is remembered, the levels are ungrouped and re-laid, and the
    /// grouping is restored by caption.
    /// </summary>
    private void SetColumnsVisibilityAndNames(string[] priorityColumnNamesArray) {
      DevExpress.XtraGrid.Columns.GridColumn gridColumn;
      var groupingColumns = new List<DevExpress.XtraGrid.Columns.GridColumn>();
      string[] groupNames = null;
      bool wasColumnOrderNeverChanged = true;
      // colPriority is always counted; the other levels are counted only when they are visible.
      var listOfExistingPriorityColumns = new List<DevExpress.XtraGrid.Columns.GridColumn>() { this.priorityDefinitionsGridView.Columns.ColumnByName("colPriority") };
      for (int i = 2; i <= PriorityColumns.MaxColumnCount; i++) {
        gridColumn = this.priorityDefinitionsGridView.Columns.ColumnByName("colPriority" + i);
        if (gridColumn.VisibleIndex != -1) {
          listOfExistingPriorityColumns.Add(gridColumn);
        }
      }
      // A different count means the layout has changed.
      if (listOfExistingPriorityColumns.Count != priorityColumnNamesArray.Length) {
        wasColumnOrderNeverChanged = false;
      } else {
        for (int i = 2; i <= PriorityColumns.MaxColumnCount; i++) {
          gridColumn = this.priorityDefinitionsGridView.Columns.ColumnByName("colPriority" + i);
          // With the same count, a level whose caption is one of the new names but not the one at
          // its own position means the order changed. For example, names {A,B} with colPriority2
          // captioned A compares B with A.
          if (((IList<string>)(priorityColumnNamesArray)).Contains(gridColumn.Caption) 
                && priorityColumnNamesArray.Length >= i 
                && !priorityColumnNamesArray[i - 1].Equals(gridColumn.Caption)) {
            wasColumnOrderNeverChanged = false;
            break;
          }
        }
      }


      GridColumn priorityColumn = this.priorityDefinitionsGridView.Columns.ColumnByName("colPriority");
      // The first level's position and caption are taken before any column moves, so it keeps its
      // place and falls back to its old caption.
      int priorityIndex = priorityColumn.VisibleIndex;
      string priorityCaption = priorityColumn.Caption;

      if (!wasColumnOrderNeverChanged) {
        // Keeps grouping for non-priority columns and for level columns whose caption is still a
        // name, and records their captions in group order.
        groupingColumns.AddRange(
            priorityDefinitionsGridView.Columns.Cast<GridColumn>().Where(
                column => column.GroupIndex != -1 && (priorityColumnNamesArray.Contains(column.Caption) || !column.Name.StartsWith("colPriority"))));
          groupNames = groupingColumns.OrderBy(groupingColumn => groupingColumn.GroupIndex).Select(groupingColumn => groupingColumn.Caption).ToArray();
      }

      // First makes every level visible and moves it past the current column count, so the
      // placements below start from a known order.
      for (int i = 2; i <= PriorityColumns.MaxColumnCount; i++) {
        gridColumn = priorityDefinitionsGridView.Columns.ColumnByName("colPriority" + i);
        gridColumn.Visible = true;
        gridColumn.VisibleIndex = priorityDefinitionsGridView.Columns.Count +  i;
      }
      gridColumn = priorityDefinitionsGridView.Columns.ColumnByName("colPriority");
      if (!wasColumnOrderNeverChanged) {
        gridColumn.GroupIndex = -1;
      }
      gridColumn.Visible = true;
      gridColumn.VisibleIndex = priorityIndex;
      // An empty names array keeps the caption colPriority already had.
      gridColumn.Caption = priorityColumnNamesArray.Length > 0 ? priorityColumnNamesArray[0] : priorityCaption;
      for (int i = 2; i <= PriorityColumns.MaxColumnCount; i++) {
        gridColumn = priorityDefinitionsGridView.Columns.ColumnByName("colPriority" + i);
        if (!wasColumnOrderNeverChanged) {
          gridColumn.GroupIndex = -1;
        }
        if (i <= priorityColumnNamesArray.Length) {
          gridColumn.Caption = priorityColumnNamesArray[i - 1];
          gridColumn.Visible = true;
          // Level i is placed right after the levels before it. For example, with colPriority at 5
          // and three names, colPriority2 goes to 6, colPriority3 to 7, and the rest are hidden.
          gridColumn.VisibleIndex = priorityIndex + i - 1;
        } else {
          gridColumn.Visible = false;
          gridColumn.VisibleIndex = -1;
        }
      }
      if (!wasColumnOrderNeverChanged) {
        // Group indexes are given back in the recorded order, each to the first column whose
        // caption matches.
        for (int i = 0; i < groupNames.Length; i++) {
          //search through for groups to reorder into new place in new order
          foreach (var columnObject in priorityDefinitionsGridView.Columns) {
            gridColumn = columnObject as GridColumn;
            if ((gridColumn != null) && (groupNames[i].Equals(gridColumn.Caption))) {
              gridColumn.GroupIndex = i;
              break;
            }
          }
        }
      }
      RefreshGrid(this);
    }

    private void GridViewRowUpdated(object sender, RowObjectEventArgs e) {
      // After a grid row is saved, the list's bindings are reset so other listeners see the edit.
      PriorityDefinitions.ResetBindings();
    }

    private void DateEventEditBuildingEvent(object sender, DX.Editors.BuildingEventEventArgs e) {
      // Passes the editor the scenario and the locations matching the focused row's location
      // wildcard. With no focused definition the event is cancelled.
      if (this.CurrentPriorityDefinition != null) {
        e.Scenario = CurrentScenario;
        e.LocationFilter = CurrentPriorityDefinition.LocationWildcard;
        e.Locations = FilterHelper.Filter(LocationWildcardSource, e.LocationFilter);
      } else {
        e.Cancel = true;
      }
    }

    private void CommonListControlsActionRemove(object sender, EventArgs e) {
      if (PriorityDefinitions.Any()) {
        using (PriorityDefinitions.UpdateBlock(true)) {
          // remove a list
          var selectedIndex = 0;
          // selectedIndex comes back from GetSelectedListObjects and is used after the removals to
          // focus and select a row, unless the list is then empty.
          var priorityDefinitionsSelected = GridHelper.GetSelectedListObjects<PriorityDefinition>(priorityDefinitionsGridView, ref selectedIndex);
          foreach (PriorityDefinition priorityDefinition in priorityDefinitionsSelected) {
            PriorityDefinitions.Remove(priorityDefinition);
          }
          if (PriorityDefinitions.Any()) {
            priorityDefinitionsGridView.FocusedRowHandle = selectedIndex;
            priorityDefinitionsGridView.RefreshRow(selectedIndex);
            priorityDefinitionsGridView.SelectRow(priorityDefinitionsGridView.FocusedRowHandle);
          }
        }
      }
    }
  }
}
