/*
 * Shows the connected development setup's automatic heading connections in a grid, keeps the grid
 * selection in step with the drawing, and moves the list to and from a spreadsheet. Connecting a
 * scenario binds the grid to the setup's connection list and gives the setup and this panel to the
 * sheet controller, which builds an AutomaticConnectionsReadWriter from them. Export writes the
 * connections that touch the heading filter, with headers and cell validation. Import matches
 * sheet rows to existing connections by heading-name pair and updates them while InMassUpdate
 * holds events off. It then assigns a new list, whose property change rebinds the grid on the UI
 * thread. A toolbar button opens a single correction form, which closes when the Connections
 * section is left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic;
using MineSched.Logic.IO;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using WorksheetValidationResult = MineSched.Logic.IO.ExcelWorkbook.WorksheetValidationResult;

namespace MineSched.UI.Development {
  /// <summary>
  /// The nested controller and read/writer call back into this panel for the heading filter and for
  /// the InMassUpdate switch.
  /// </summary>
  public class AutomaticHeadingConnectionList : SequencesPanel {
    private BarButtonItem butAutoCorrections;
    /// <summary>
    /// Holds the one open correction form, or null. The FormClosed handler set in
    /// ButAutoCorrectionsItemClick clears it again.
    /// </summary>
    private AutoToleranceForm autoToleranceForm;
    /// <summary>
    /// Created once in CreateCustomListControls and kept for the panel's life. Its setup, panel and
    /// scenario reference are refreshed on each connect.
    /// </summary>
    private AutomaticConnectionsSheetEditingController sheetEditingController;

    private bool inMassUpdate;

    /// <summary>
    /// The order matters: InitializeComponent creates the grid view and list controls,
    /// CreateCustomListControls needs both for the controller and the extra button, and only then
    /// does the base panel receive them.
    /// </summary>
    public AutomaticHeadingConnectionList() {
      InitializeComponent();
      CreateCustomListControls();
      InitializeSequencesPanel(automaticConnectionsGridView, commonListControls);
    }

    /// <summary>
    /// Setting this also sets the global AutomaticConnection.RaiseEventsFlag to the opposite value,
    /// so events stay off for every connection until it is reset to false.
    /// </summary>
    public bool InMassUpdate {
      get {
        return inMassUpdate;
      }
      set {
        inMassUpdate = value;
        AutomaticConnection.RaiseEventsFlag = !value;
      }
    }

    /// <summary>
    /// The handler is attached before binding, so a later replacement of the connection list
    /// rebinds the grid. The controller properties are set here because CreateGridReadWriter passes
    /// them to every read/writer it builds.
    /// </summary>
    protected override void OnConnectScenario() {
      base.OnConnectScenario();
      CurrentDevelopment.PropertyChanged += HandlePropertyChanged;
      bindingSourceAutomaticConnections.DataSource = CurrentDevelopment.AutomaticConnections;
      bindingSourceHeadings.DataSource = CurrentDevelopment.Design.HeadingsSortedByName;
      sheetEditingController.DevelopmentSetup = CurrentDevelopment;
      sheetEditingController.AutomaticHeadingConnectionList = this;
      // Best fit measures at most 200 rows to keep connecting fast on large lists.
      automaticConnectionsGridView.BestFitMaxRowCount = 200;
      automaticConnectionsGridView.BestFitColumns();
    }

    /// <summary>
    /// This mirrors OnConnectScenario by removing the handler from the same development it was
    /// added to, so a reconnect does not leave a second handler attached.
    /// </summary>
    protected override void OnDisconnectScenario() {
      base.OnDisconnectScenario();
      CurrentDevelopment.PropertyChanged -= HandlePropertyChanged;
      // Resetting to the type instead of null keeps the grid's column schema while no scenario is
      // connected.
      bindingSourceAutomaticConnections.DataSource = typeof (AutomaticConnection);
      bindingSourceHeadings.DataSource = typeof (Heading[]);
    }

    /// <summary>
    /// Each canvas connect adds the selection handler once and OnDisconnectCanvas removes it, so
    /// the grid follows the drawing only while a canvas is attached.
    /// </summary>
    protected override void OnConnectCanvas() {
      base.OnConnectCanvas();
      Canvas.Selection.SelectionChanged += SelectionChanged;
    }

    protected override void OnDisconnectCanvas() {
      base.OnDisconnectCanvas();
      Canvas.Selection.SelectionChanged -= SelectionChanged;
    }

    /// <summary>
    /// Leaving any other section leaves an open form as it is.
    /// </summary>
    protected override void OnWorkflowChanging(WorkflowStateChangingArgs e) {
      // The correction tool is closed only when leaving the sequence editor section.
      if (CurrentScenario != null && autoToleranceForm != null && autoToleranceForm.Visible) {
        if (e.OldSection == WorkflowSections.Connections) {
          autoToleranceForm.Close();
        }
      }
    }

    /// <summary>
    /// An empty caption with the CaptionGlyph paint style leaves only the glyph and the super tip
    /// to identify the button.
    /// </summary>
    private void CreateCustomListControls() {
      butAutoCorrections = new BarButtonItem {
        Name = "butAutoCorrections",
        Caption = string.Empty,
        PaintStyle = BarItemPaintStyle.CaptionGlyph,
        Visibility = BarItemVisibility.Always,
        Glyph = Resources._51connectheadings16,
        SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.AutoCorrectionsFormButton_SuperTip_Body), Localizer.Format(() => Resources.AutoCorrectionsFormButton_SuperTip_Title), null)
      };

      // New rows are off, which matches the import, since it edits only connections that already
      // exist.
      sheetEditingController = new AutomaticConnectionsSheetEditingController(automaticConnectionsGridView, commonListControls) {
        AllowNewRows = false,
        FilterModeController = modeController
      };

      // Passing the current item count as the index appends the button after the existing items.
      commonListControls.AddCustomItem("AutoCorrections", butAutoCorrections, ButAutoCorrectionsItemClick, commonListControls.ItemCount, false, false);
    }

    protected override void OnConnectScenarioReference() {
      // The controller creates its read/writer from these properties, so they must be set before
      // any spreadsheet round-trip.
      sheetEditingController.ScenarioReference = ScenarioReference;
    }

    /// <summary>
    /// The form is shown with the panel's top-level control as its owner.
    /// </summary>
    private void ButAutoCorrectionsItemClick(object sender, EventArgs e) {
      if (autoToleranceForm == null) {
        autoToleranceForm = new AutoToleranceForm(Canvas);
        // Clearing the field on close lets the next click create a new form. While the form is
        // open, clicks only restore it from minimized.
        autoToleranceForm.FormClosed += (s, ev) => autoToleranceForm = null;
        autoToleranceForm.Show(TopLevelControl);
      } else {
        if (autoToleranceForm.WindowState == FormWindowState.Minimized) {
          autoToleranceForm.WindowState = FormWindowState.Normal;
        }
      }
    }

    /// <summary>
    /// Only the "AutomaticConnections" property causes a rebind. Other property changes of the
    /// development are ignored here.
    /// </summary>
    private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e) {
      if (e.PropertyName.Equals("AutomaticConnections")) {
        // Rebinding is queued through BeginInvoke so it runs on the UI thread after the current
        // change has finished.
        BeginInvoke((MethodInvoker) (() => {
          bindingSourceAutomaticConnections.DataSource = CurrentDevelopment.AutomaticConnections;
        }));
      }
    }

    private void SelectionChanged(object sender, EventArgs e) {
      if (Canvas != null) {
        // Only the first selected connection in the drawing is mirrored in the grid. Selections
        // without a connection leave the grid selection unchanged.
        AutomaticConnection selectedConnection = Selection.SelectedObjects.OfType<AutomaticConnection>().FirstOrDefault();
        if (selectedConnection != null) {
          automaticConnectionsGridView.ClearSelection();
          // The list index is converted to a grid row handle. This relies on sorting being
          // disabled, so that grid rows follow list order.
          int handle = automaticConnectionsGridView.GetRowHandle(CurrentDevelopment.AutomaticConnections.IndexOf(selectedConnection));
          automaticConnectionsGridView.SelectRow(handle);
        }
      }
    }

    /// <summary>
    /// Only the designer's component container is disposed here. The base class handles the rest.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// The column Name values set here, such as colPrimary and colAdjustment, are the keys
    /// ReadSheet passes to ColumnByName, so renaming one breaks its lookup there. Sorting is
    /// disabled here, which SelectionChanged depends on. The inactive format condition draws rows
    /// whose Active value is false in gray. Comments is the only column not set visible.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      AppearanceObjectEx activeColumnAppearance = new AppearanceObjectEx();
      AppearanceObjectEx cellValueDefaultAppearance = new AppearanceObjectEx();
      StyleFormatCondition activeCondition = new StyleFormatCondition();
      StyleFormatCondition inactiveCondition = new StyleFormatCondition();
      AppearanceObjectEx inactiveColumnAppearance = new AppearanceObjectEx();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (AutomaticHeadingConnectionList));
      colActive = new GridColumn();
      commonListControls = new CommonListControls();
      autoSequencesGrid = new MineSchedGridControl();
      bindingSourceAutomaticConnections = new BindingSource(components);
      automaticConnectionsGridView = new MineSchedGridView();
      colPrimary = new GridColumn();
      repositoryItemHeadings = new RepositoryItemLookUpEdit();
      bindingSourceHeadings = new BindingSource(components);
      colPrimaryDistanceAlong = new GridColumn();
      colAdjustment = new GridColumn();
      colSecondary = new GridColumn();
      colOpeningLength = new GridColumn();
      colPrimaryDelay = new GridColumn();
      colSecondaryDelay = new GridColumn();
      colComments = new GridColumn();
      repositoryItemComments = new RepositoryItemMemoExEdit();
      imageList = new ImageList(components);
      ((ISupportInitialize) runTimeCustomisationComponent1).BeginInit();
      ((ISupportInitialize) autoSequencesGrid).BeginInit();
      ((ISupportInitialize) bindingSourceAutomaticConnections).BeginInit();
      ((ISupportInitialize) automaticConnectionsGridView).BeginInit();
      ((ISupportInitialize) repositoryItemHeadings).BeginInit();
      ((ISupportInitialize) bindingSourceHeadings).BeginInit();
      ((ISupportInitialize) repositoryItemComments).BeginInit();
      SuspendLayout();
      // 
      // colActive
      // 
      colActive.FieldName = "Active";
      colActive.ImageIndex = 0;
      colActive.Name = "colActive";
      colActive.OptionsColumn.FixedWidth = true;
      colActive.OptionsColumn.ShowCaption = false;
      colActive.OptionsFilter.AllowAutoFilter = false;
      colActive.OptionsFilter.AllowFilter = false;
      colActive.Visible = true;
      colActive.VisibleIndex = 0;
      colActive.Width = 33;
      // 
      // commonListControls
      // 
      commonListControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      commonListControls.Caption = "Automatic Connections";
      commonListControls.Dock = DockStyle.Top;
      commonListControls.Location = new Point(0, 0);
      commonListControls.Name = "commonListControls";
      commonListControls.ShowAddButton = false;
      commonListControls.ShowMoveDownButton = false;
      commonListControls.ShowMoveUpButton = false;
      commonListControls.ShowRemoveButton = false;
      commonListControls.ShowCopyButton = false;
      commonListControls.Size = new Size(306, 55);
      commonListControls.TabIndex = 0;
      // 
      // autoSequencesGrid
      // 
      autoSequencesGrid.DataSource = bindingSourceAutomaticConnections;
      autoSequencesGrid.Dock = DockStyle.Fill;
      autoSequencesGrid.Location = new Point(0, 55);
      autoSequencesGrid.MainView = automaticConnectionsGridView;
      autoSequencesGrid.Name = "autoSequencesGrid";
      autoSequencesGrid.RepositoryItems.AddRange(new RepositoryItem[] {
        repositoryItemHeadings,
        repositoryItemComments});
      autoSequencesGrid.Size = new Size(306, 402);
      autoSequencesGrid.TabIndex = 1;
      autoSequencesGrid.ViewCollection.AddRange(new BaseView[] {
        automaticConnectionsGridView});
      // 
      // bindingSourceAutomaticConnections
      // 
      bindingSourceAutomaticConnections.DataSource = typeof (AutomaticConnection);
      // 
      // automaticConnectionsGridView
      // 
      automaticConnectionsGridView.ActiveColumnStyleAppearance = activeColumnAppearance;
      automaticConnectionsGridView.Appearance.Empty.BackColor = Color.White;
      automaticConnectionsGridView.Appearance.Empty.BackColor2 = Color.FromArgb(200, 229, 255);
      automaticConnectionsGridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
      automaticConnectionsGridView.Appearance.Empty.Options.UseBackColor = true;
      automaticConnectionsGridView.Appearance.FocusedRow.BackColor = Color.LightBlue;
      automaticConnectionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
      automaticConnectionsGridView.Appearance.HideSelectionRow.BackColor = Color.LightSteelBlue;
      automaticConnectionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      automaticConnectionsGridView.Appearance.SelectedRow.BackColor = Color.LightBlue;
      automaticConnectionsGridView.Appearance.SelectedRow.Options.UseBackColor = true;
      cellValueDefaultAppearance.ForeColor = Color.FromArgb(135, 155, 245);
      cellValueDefaultAppearance.Options.UseForeColor = true;
      automaticConnectionsGridView.CellValueDefaultAppearance = cellValueDefaultAppearance;
      automaticConnectionsGridView.Columns.AddRange(new GridColumn[] {
        colPrimary,
        colPrimaryDistanceAlong,
        colAdjustment,
        colSecondary,
        colActive,
        colOpeningLength,
        colPrimaryDelay,
        colSecondaryDelay,
        colComments});
      automaticConnectionsGridView.CommonControls = commonListControls;
      automaticConnectionsGridView.DisableMouseWheelInEditors = true;
      activeCondition.ApplyToRow = true;
      activeCondition.Column = colActive;
      activeCondition.Condition = FormatConditionEnum.Equal;
      activeCondition.Value1 = true;
      inactiveCondition.Appearance.BackColor = Color.FromArgb(224, 224, 224);
      inactiveCondition.Appearance.ForeColor = Color.Gray;
      inactiveCondition.Appearance.Options.UseBackColor = true;
      inactiveCondition.Appearance.Options.UseForeColor = true;
      inactiveCondition.ApplyToRow = true;
      inactiveCondition.Column = colActive;
      inactiveCondition.Condition = FormatConditionEnum.Equal;
      inactiveCondition.Value1 = false;
      automaticConnectionsGridView.FormatConditions.AddRange(new StyleFormatCondition[] {
        activeCondition,
        inactiveCondition});
      automaticConnectionsGridView.GridControl = autoSequencesGrid;
      automaticConnectionsGridView.Images = imageList;
      inactiveColumnAppearance.BackColor = Color.FromArgb(224, 224, 224);
      inactiveColumnAppearance.ForeColor = Color.Gray;
      inactiveColumnAppearance.Options.UseBackColor = true;
      inactiveColumnAppearance.Options.UseForeColor = true;
      automaticConnectionsGridView.InactiveColumnStyleAppearance = inactiveColumnAppearance;
      automaticConnectionsGridView.IndicatorWidth = 30;
      automaticConnectionsGridView.Name = "autoSequencesGridView";
      automaticConnectionsGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
      automaticConnectionsGridView.OptionsCustomization.AllowColumnMoving = false;
      automaticConnectionsGridView.OptionsCustomization.AllowFilter = false;
      automaticConnectionsGridView.OptionsCustomization.AllowGroup = false;
      automaticConnectionsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      automaticConnectionsGridView.OptionsCustomization.AllowSort = false;
      automaticConnectionsGridView.OptionsFilter.AllowColumnMRUFilterList = false;
      automaticConnectionsGridView.OptionsFilter.AllowFilterEditor = false;
      automaticConnectionsGridView.OptionsNavigation.AutoFocusNewRow = true;
      automaticConnectionsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
      automaticConnectionsGridView.OptionsSelection.MultiSelect = true;
      automaticConnectionsGridView.OptionsView.ColumnAutoWidth = false;
      automaticConnectionsGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      automaticConnectionsGridView.OptionsView.ShowGroupPanel = false;
      // 
      // colPrimary
      // 
      colPrimary.Caption = "Primary heading";
      colPrimary.ColumnEdit = repositoryItemHeadings;
      colPrimary.FieldName = "Primary";
      colPrimary.Name = "colPrimary";
      colPrimary.OptionsColumn.AllowEdit = false;
      colPrimary.OptionsColumn.ReadOnly = true;
      colPrimary.OptionsFilter.AllowAutoFilter = false;
      colPrimary.OptionsFilter.AllowFilter = false;
      colPrimary.Visible = true;
      colPrimary.VisibleIndex = 1;
      colPrimary.Width = 100;
      // 
      // repositoryItemHeadings
      // 
      repositoryItemHeadings.AutoHeight = false;
      repositoryItemHeadings.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo)});
      repositoryItemHeadings.Columns.AddRange(new LookUpColumnInfo[] {
        new LookUpColumnInfo("Name", "Name", 50, FormatType.None, "", true, HorzAlignment.Near)});
      repositoryItemHeadings.DataSource = bindingSourceHeadings;
      repositoryItemHeadings.DisplayMember = "Name";
      repositoryItemHeadings.Name = "repositoryItemHeadings";
      repositoryItemHeadings.NullText = "";
      repositoryItemHeadings.ReadOnly = true;
      repositoryItemHeadings.ShowFooter = false;
      repositoryItemHeadings.ShowHeader = false;
      repositoryItemHeadings.ShowLines = false;
      repositoryItemHeadings.TextEditStyle = TextEditStyles.Standard;
      // 
      // bindingSourceHeadings
      // 
      bindingSourceHeadings.DataSource = typeof (Heading);
      // 
      // colPrimaryDistanceAlong
      // 
      colPrimaryDistanceAlong.Caption = "Length";
      colPrimaryDistanceAlong.DisplayFormat.FormatString = "0.###";
      colPrimaryDistanceAlong.DisplayFormat.FormatType = FormatType.Numeric;
      colPrimaryDistanceAlong.FieldName = "PrimaryDistanceAlong";
      colPrimaryDistanceAlong.Name = "colPrimaryDistanceAlong";
      colPrimaryDistanceAlong.OptionsColumn.AllowEdit = false;
      colPrimaryDistanceAlong.OptionsColumn.ReadOnly = true;
      colPrimaryDistanceAlong.OptionsFilter.AllowAutoFilter = false;
      colPrimaryDistanceAlong.OptionsFilter.AllowFilter = false;
      colPrimaryDistanceAlong.Visible = true;
      colPrimaryDistanceAlong.VisibleIndex = 2;
      colPrimaryDistanceAlong.Width = 57;
      // 
      // colAdjustment
      // 
      colAdjustment.Caption = "Adjustment";
      colAdjustment.DisplayFormat.FormatString = "0.###";
      colAdjustment.DisplayFormat.FormatType = FormatType.Numeric;
      colAdjustment.FieldName = "Adjustment";
      colAdjustment.Name = "colAdjustment";
      colAdjustment.OptionsFilter.AllowAutoFilter = false;
      colAdjustment.OptionsFilter.AllowFilter = false;
      colAdjustment.Visible = true;
      colAdjustment.VisibleIndex = 3;
      colAdjustment.Width = 57;
      // 
      // colSecondary
      // 
      colSecondary.Caption = "Secondary heading";
      colSecondary.ColumnEdit = repositoryItemHeadings;
      colSecondary.FieldName = "Secondary";
      colSecondary.Name = "colSecondary";
      colSecondary.OptionsColumn.AllowEdit = false;
      colSecondary.OptionsColumn.ReadOnly = true;
      colSecondary.OptionsFilter.AllowAutoFilter = false;
      colSecondary.OptionsFilter.AllowFilter = false;
      colSecondary.Visible = true;
      colSecondary.VisibleIndex = 4;
      colSecondary.Width = 57;
      // 
      // colOpeningLength
      // 
      colOpeningLength.Caption = "Opening length";
      colOpeningLength.DisplayFormat.FormatType = FormatType.Numeric;
      colOpeningLength.FieldName = "OpeningLength";
      colOpeningLength.Name = "colOpeningLength";
      colOpeningLength.OptionsFilter.AllowAutoFilter = false;
      colOpeningLength.OptionsFilter.AllowFilter = false;
      colOpeningLength.Visible = true;
      colOpeningLength.VisibleIndex = 5;
      colOpeningLength.Width = 57;
      // 
      // colPrimaryDelay
      // 
      colPrimaryDelay.Caption = "Primary delay";
      colPrimaryDelay.DisplayFormat.FormatType = FormatType.Numeric;
      colPrimaryDelay.FieldName = "DelayDays";
      colPrimaryDelay.Name = "colPrimaryDelay";
      colPrimaryDelay.OptionsFilter.AllowAutoFilter = false;
      colPrimaryDelay.OptionsFilter.AllowFilter = false;
      colPrimaryDelay.Visible = true;
      colPrimaryDelay.VisibleIndex = 6;
      colPrimaryDelay.Width = 57;
      // 
      // colSecondaryDelay
      // 
      colSecondaryDelay.Caption = "Secondary delay";
      colSecondaryDelay.DisplayFormat.FormatType = FormatType.Numeric;
      colSecondaryDelay.FieldName = "SecondaryDelayDays";
      colSecondaryDelay.Name = "colSecondaryDelay";
      colSecondaryDelay.OptionsFilter.AllowAutoFilter = false;
      colSecondaryDelay.OptionsFilter.AllowFilter = false;
      colSecondaryDelay.Visible = true;
      colSecondaryDelay.VisibleIndex = 7;
      colSecondaryDelay.Width = 57;
      // 
      // colComments
      // 
      colComments.ColumnEdit = repositoryItemComments;
      colComments.FieldName = "Comments";
      colComments.ImageIndex = 1;
      colComments.Name = "colComments";
      colComments.OptionsColumn.AllowGroup = DefaultBoolean.True;
      colComments.OptionsColumn.AllowSort = DefaultBoolean.True;
      colComments.OptionsFilter.AllowAutoFilter = false;
      colComments.OptionsFilter.AllowFilter = false;
      colComments.Width = 62;
      // 
      // repositoryItemComments
      // 
      repositoryItemComments.AutoHeight = false;
      repositoryItemComments.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo)});
      repositoryItemComments.Name = "repositoryItemComments";
      repositoryItemComments.ShowIcon = false;
      // 
      // imageList
      // 
      imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
      imageList.TransparentColor = Color.Transparent;
      imageList.Images.SetKeyName(0, "Active16.png");
      imageList.Images.SetKeyName(1, "Comment16.png");
      // 
      // AutomaticHeadingConnectionList
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(autoSequencesGrid);
      Controls.Add(commonListControls);
      Name = "AutomaticHeadingConnectionList";
      Size = new Size(306, 457);
      ((ISupportInitialize) runTimeCustomisationComponent1).EndInit();
      ((ISupportInitialize) autoSequencesGrid).EndInit();
      ((ISupportInitialize) bindingSourceAutomaticConnections).EndInit();
      ((ISupportInitialize) automaticConnectionsGridView).EndInit();
      ((ISupportInitialize) repositoryItemHeadings).EndInit();
      ((ISupportInitialize) bindingSourceHeadings).EndInit();
      ((ISupportInitialize) repositoryItemComments).EndInit();
      ResumeLayout(false);
    }

    private IContainer components;
    private CommonListControls commonListControls;
    private MineSchedGridControl autoSequencesGrid;
    /// <summary>
    /// The base panel and the sheet controller both receive this view in the constructor, so it is
    /// shared by all three.
    /// </summary>
    private MineSchedGridView automaticConnectionsGridView;
    private BindingSource bindingSourceAutomaticConnections;
    private GridColumn colPrimary;
    private GridColumn colPrimaryDistanceAlong;
    private GridColumn colSecondary;
    private GridColumn colActive;
    private GridColumn colAdjustment;
    private GridColumn colOpeningLength;
    private GridColumn colPrimaryDelay;
    private GridColumn colSecondaryDelay;
    private GridColumn colComments;
    private RepositoryItemLookUpEdit repositoryItemHeadings;
    private BindingSource bindingSourceHeadings;
    private ImageList imageList;
    private RepositoryItemMemoExEdit repositoryItemComments;

    #endregion

    /// <summary>
    /// Export and import use the same layout: one sheet column per grid column in grid column
    /// order, with a header row above the data.
    /// </summary>
    private class AutomaticConnectionsReadWriter : XtraGridSheetReadWriter {
      private readonly DevelopmentSetup developmentSetup;
      private readonly AutomaticHeadingConnectionList automaticHeadingConnectionList;

      /// <summary>
      /// The setup supplies the connections, and the panel supplies the heading filter and the
      /// InMassUpdate switch.
      /// </summary>
      public AutomaticConnectionsReadWriter(GridView view, DevelopmentSetup developmentSetup, AutomaticHeadingConnectionList connectionsList) : base(view) {
        this.developmentSetup = developmentSetup;
        this.automaticHeadingConnectionList = connectionsList;
      }

      /// <summary>
      /// The exported rows come from the setup's list, not from the grid's row handles. The
      /// progress range still uses the handle count and is set to its end once the copy finishes.
      /// </summary>
      public override void WriteRows(IRange range, ITaskHost host) {
        host.Progress.SetProgressRange(0, rowHandles.Length);
        var columnNames = columns.Select((col) => col.FieldName).ToArray();
        // For example, with headings A and B in the filter, the connections A to C and D to B are
        // written, but D to E is not.
        IDictionary<string, Heading> headingDictionary = automaticHeadingConnectionList.FilteredHeadings.SafeToDictionary((heading) => heading.Name);
        // Exports a connection when either its primary or its secondary heading is in the current
        // heading filter.
        var autoConnections = developmentSetup.AutomaticConnections.Where((item) => headingDictionary.ContainsKey(item.Primary.Name) || headingDictionary.ContainsKey(item.Secondary.Name)).ToList();
        // The field names are passed in grid column order, so sheet column i lines up with
        // columns[i] in the header loop below.
        var data = ToDataTable(autoConnections, columnNames);
        range.CopyFromDataTable(data, SetDataFlags.AllText);
        host.Progress.Progress = rowHandles.Length;
        var validationedColumns = new List<string>() { "Adjustment","DelayDays", "SecondaryDelayDays" };
        for (int i = 0; i < columns.Length; i++) {
          var col = columns[i];
          // Row 0 is the header row. Columns with an empty caption, such as Active and Comments,
          // use their field name so ReadSheet can still match them.
          range[0, i].Value = col.Caption.Equals(string.Empty) ? col.FieldName : col.Caption;
          if (validationedColumns.Contains(col.FieldName)) {
            IRange columnRange = range[1, i].EntireColumn;
            // Limits the numeric columns to decimals between -9999999 and 9999999 for the whole
            // column below the header.
            columnRange.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Stop, ValidationOperator.Between, "-9999999", "9999999");
          }

          if (col.FieldName.Equals("Active")) {
            // The yes/no list applies only to the written data rows, not the whole column.
            IRange columnRange = range[1, i, range.RowCount - 1, i];
            columnRange.Validation.Add(ValidationType.List, ValidationAlertStyle.Stop, ValidationOperator.Equal, "yes,no", string.Empty);
          }
        }
      }

      /// <summary>
      /// Reads as many data rows as the grid has row handles, starting below the header, and
      /// matches each row to a connection by its heading names. All changes happen inside a single
      /// block run on the UI thread.
      /// </summary>
      public override WorksheetValidationResult ReadSheet(ITaskHost host, IRange range) {
        WorksheetValidationResult result = new WorksheetValidationResult();
        GridColumnCollection columns = View.Columns;
        // Each index is the position of the named grid column in the exported column array, so it
        // points at the same sheet column that WriteRows filled.
        var colPrimaryIndex = Array.IndexOf(this.columns, columns.ColumnByName("colPrimary"));
        var colAdjustmentIndex = Array.IndexOf(this.columns, columns.ColumnByName("colAdjustment"));
        var colSecondaryIndex = Array.IndexOf(this.columns, columns.ColumnByName("colSecondary"));
        var colOpeningLengthIndex = Array.IndexOf(this.columns, columns.ColumnByName("colOpeningLength"));
        var colPrimaryDelayIndex = Array.IndexOf(this.columns, columns.ColumnByName("colPrimaryDelay"));
        var colSecondaryDelayIndex = Array.IndexOf(this.columns, columns.ColumnByName("colSecondaryDelay"));
        var colCommentsIndex = Array.IndexOf(this.columns, columns.ColumnByName("colComments"));
        var colActiveIndex = Array.IndexOf(this.columns, columns.ColumnByName("colActive"));
        host.Progress.SetProgressRange(0, rowHandles.Length);

        Func<AutomaticConnection, string> getKey = (connection) => GenerateKey(connection.Primary.Name, connection.Secondary.Name);
        // The dictionary keys and the row keys are both built with GenerateKey, so a connection
        // and its sheet row give the same string.
        IDictionary<string, AutomaticConnection> automaticConnectionsDictionary = developmentSetup.AutomaticConnections.SafeToDictionary(getKey);
        // RunOnUI makes the connection setters and the list replacement happen on the UI thread,
        // where the rebind handler also runs.
        host.RunOnUI(() => {
          // Suppresses AutomaticConnection events while every row is applied. The flag must be
          // cleared again at the end of this block.
          automaticHeadingConnectionList.InMassUpdate = true;
          try {
          // Worksheet row 0 holds the headers written by WriteRows, so data row i is read from row
          // i + 1.
          for (int i = 0; i < rowHandles.Length; i++) {
            int rowHandle = i + 1;
            // Convert.ToString turns an empty cell into an empty string, so a row with a missing
            // heading name builds a key that is unlikely to match any connection.
            var primary = Convert.ToString(range[rowHandle, colPrimaryIndex].Value); 
            var secondary = Convert.ToString(range[rowHandle, colSecondaryIndex].Value);
            var key = GenerateKey(primary, secondary);
            AutomaticConnection connection;
            // Rows whose heading pair matches no existing connection are skipped. The import only
            // edits existing connections and never adds or removes any.
            if (automaticConnectionsDictionary.TryGetValue(key, out connection)) {
              // An empty cell keeps the connection's current value. Any other cell is parsed as a
              // number.
              connection.Adjustment = ParseOrKeep(range[rowHandle, colAdjustmentIndex].Value, connection.Adjustment);
              connection.OpeningLength = ParseOrKeep(range[rowHandle, colOpeningLengthIndex].Value, connection.OpeningLength);
              connection.DelayDays = ParseOrKeep(range[rowHandle, colPrimaryDelayIndex].Value, connection.DelayDays);
              connection.SecondaryDelayDays = ParseOrKeep(range[rowHandle, colSecondaryDelayIndex].Value, connection.SecondaryDelayDays);
              // Only "yes", in any case, activates the connection. Any other text, including "no",
              // sets it inactive.
              connection.Active = Convert.ToString(range[rowHandle, colActiveIndex].Value).Equals("yes", StringComparison.InvariantCultureIgnoreCase);
              // The index is -1 when the Comments column is not among the exported columns. An
              // empty cell leaves the existing comment unchanged.
              if (colCommentsIndex > -1) {
                var commentsObject = range[rowHandle, colCommentsIndex].Value;
                if (commentsObject != null) {
                  connection.Comments = commentsObject.ToString();
                }
              }
            }
            // Progress is reported only every 100 rows to limit UI updates during large imports.
            if (rowHandle % 100 == 0) {
              host.Progress.Progress = rowHandle;
            }
          }
          // The new list holds the dictionary's values, which are the same connection objects
          // edited above.
          var finalConnexctions = automaticConnectionsDictionary.Values.ToList();
          // Assigning a new list raises the "AutomaticConnections" property change.
          // HandlePropertyChanged then rebinds the grid to this list.
          developmentSetup.AutomaticConnections = new FixedBindingList<AutomaticConnection>(finalConnexctions);
          } finally {
            automaticHeadingConnectionList.InMassUpdate = false;
          }
        });
        // Set only after the UI block returns, so the progress bar reaches full after every row
        // has been applied.
        host.Progress.Progress = rowHandles.Length;
        return result;
      }

      /// <summary>
      /// Builds the lookup key as second argument, then "~", then first argument. Both callers pass
      /// the primary name first, so primary "A" and secondary "B" give "B~A" on both sides. Keep
      /// the call order identical everywhere or the lookups stop matching.
      /// </summary>
      private static string GenerateKey(string secondaryName, string primaryName) {
        return primaryName + "~" + secondaryName;
      }

      /// <summary>
      /// For example, a null cell with a current value of 2.5 returns 2.5, and a cell holding "3"
      /// returns 3. double.Parse uses the current culture, and text that is not a number throws.
      /// That ends the import, but the finally block in ReadSheet still clears InMassUpdate.
      /// </summary>
      private static double ParseOrKeep(object value, double current) {
        return value == null ? current : double.Parse(value.ToString());
      }

      /// <summary>
      /// After the base protection runs, one more column beyond the exported ones is locked and
      /// hidden.
      /// </summary>
      public override void ProtectColumns(IRange range) {
        base.ProtectColumns(range);
        // The first column past the used range plus the exported columns is locked and hidden.
        int emptyColumn = range.Worksheet.UsedRange.EntireColumn.Column + columns.Length;
        IRange colRange = range[0, emptyColumn].EntireColumn;
        colRange.Locked = true;
        colRange.Hidden = true;
      }
    }

    /// <summary>
    /// Supplies the base controller with a read/writer built from the current setup and panel.
    /// OnConnectScenario sets both properties.
    /// </summary>
    private class AutomaticConnectionsSheetEditingController : GridDataSheetEditingController {
      public DevelopmentSetup DevelopmentSetup { get; set; }

      public AutomaticHeadingConnectionList AutomaticHeadingConnectionList { get; set; }

      public AutomaticConnectionsSheetEditingController(GridView gridView, CommonListControls listControls) : base(gridView, listControls, true) {
      }

      /// <summary>
      /// DevelopmentSetup and AutomaticHeadingConnectionList must be set before this runs, because
      /// both go straight into the read/writer, which uses them on export and import.
      /// </summary>
      protected override XtraGridSheetReadWriter CreateGridReadWriter() {
        return new AutomaticConnectionsReadWriter(GridView, DevelopmentSetup, AutomaticHeadingConnectionList);
      }
    }
  }
}
