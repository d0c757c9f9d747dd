/*
 * Edits the current schedule's development collections in a grid bound through a binding source,
 * which connecting and disconnecting a scenario swap in and out. Each list change rebuilds the
 * collection images and reloads the external combo box from Collections, except additions that
 * leave an unnamed or duplicate entry. Default collections get the read-only row color and cannot
 * be edited. Removal is passed to LocationHelper, which may cancel it. The grid layout round-trips
 * through application settings as a nested XML element.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.Development
{
  /// <summary>
  /// Panel allows to edit development collections
  /// </summary>
  public class DevelopmentCollectionsPanel : DevelopmentPanel
  {
    private System.ComponentModel.IContainer components;
    private MineSched.UI.DX.Grids.MineSchedGridControl collectionsGridControl;
    private MineSched.UI.DX.Grids.MineSchedGridView collectionsGridView;
    private MineSched.UI.DX.CommonListControls collectionsCommonListControls;
    private BindingSource collectionsBindingSource;
    private GridColumn nameGridColumn;
    private GridColumn commentGridColumn;
    private RepositoryItemNameEdit repositoryItemNameEdit;

    public DevelopmentCollectionsPanel()
    {
      InitializeComponent();
    }

    #region properties

    public RepositoryItemComboBox CollectionsItemComboBox { get; set; }

    /// <summary>
    /// Named collections of the current schedule with duplicates removed by Distinct's equality, or
    /// an empty array when no schedule is connected; these become the combo box items.
    /// </summary>
    public DevelopmentDefinition[] Collections
    {
      get
      {
        if (CurrentSchedule == null)
          return new DevelopmentDefinition[] {};
        return CurrentSchedule.DevelopmentCollections
         .Where(c => !string.IsNullOrEmpty(c.Name))
         .Distinct()
         .ToArray();
      }
    }

    #endregion properties

    #region overrides

    protected override void OnConnectScenario()
    {
      // Binding before refreshing lets the refresh read the newly connected schedule's
      // collections.
      collectionsBindingSource.DataSource = CurrentSchedule.DevelopmentCollections;

      RefreshCollections();
    }

    protected override void OnDisconnectScenario()
    {
      // Assigning a type keeps the columns' schema in place while dropping the schedule's list.
      collectionsBindingSource.DataSource = typeof(DevelopmentDefinition);
    }

    protected override void OnLoadSettings(ApplicationSettings settings)
    {
      var xEl = settings["DevelopmentCollectionsPanelGrid"];
      // Reads the same element nesting that OnSaveSettings writes.
      collectionsGridView.SetLayoutXML(xEl.Element("devCollectionsGrid"));
    }

    protected override void OnSaveSettings(ApplicationSettings settings)
    {
      settings.Set(new System.Xml.Linq.XElement("DevelopmentCollectionsPanelGrid",
         new System.Xml.Linq.XElement("devCollectionsGrid", collectionsGridView.GetLayoutXML())));
    }

    #endregion overrides

    private void CollectionsCommonListControlsActionRemoving(object sender, CancelEventArgs e)
    {
      var focusedRowhandle = 0;
      var selectedCollections = collectionsGridView.GetSelectedListObjects<DevelopmentDefinition>(ref focusedRowhandle);
      // A false result cancels the removal, so the grid keeps the selected rows.
      if (!LocationHelper.RemoveCollections(CurrentSchedule, selectedCollections))
        e.Cancel = true;
    }

    private void CollectionsGridViewRowStyle(object sender, RowStyleEventArgs e)
    {
      var development = collectionsGridView.GetRow(e.RowHandle) as DevelopmentDefinition;
      if (LocationHelper.IsDefaultCollection(development))
        e.Appearance.BackColor = MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor;
    }

    private void CollectionsGridViewShowingEditor(object sender, CancelEventArgs e)
    {
      var focusedRowhandle = 0;
      var selectedCollections = collectionsGridView.GetSelectedListObjects<DevelopmentDefinition>(ref focusedRowhandle);

      // With multi-select on, one default collection anywhere in the selection blocks editing,
      // even when the focused row is not a default one.
      if (selectedCollections.Any(LocationHelper.IsDefaultCollection))
        e.Cancel = true;
    }

    private void CollectionsBindingSourceListChanged(object sender, ListChangedEventArgs e)
    {
      if (CurrentSchedule != null && CurrentSchedule.DevelopmentCollections.Count > 0)
      {
        // Only additions that leave an unnamed or duplicate entry skip the refresh: after adding a
        // blank row to 3 distinct named collections, the counts are 4 and 3, so nothing reloads
        // until a later change such as naming that row.
        if (e.ListChangedType != ListChangedType.ItemAdded ||
            CurrentSchedule.DevelopmentCollections.Count == Collections.Length)
        {
          RefreshCollections();
        }
      }  
    }

    /// <summary>
    /// Refreshes the collection images and the items of the collections combo box
    /// </summary>
    public void RefreshCollections()
    {
      if (CurrentScenario != null && CollectionsItemComboBox != null)
      {
        // Clearing first keeps the combo box from repeating items across refreshes.
        CollectionsItemComboBox.Items.Clear();
        ScenarioImageMaker.CreateCollectionImages(CurrentScenario);
        CollectionsItemComboBox.Items.AddRange(Collections);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(DevelopmentCollectionsPanel));
      var appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
      var appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
      var appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
      this.repositoryItemNameEdit = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
      this.collectionsGridControl = new MineSched.UI.DX.Grids.MineSchedGridControl();
      this.collectionsBindingSource = new System.Windows.Forms.BindingSource();
      this.collectionsGridView = new MineSched.UI.DX.Grids.MineSchedGridView();
      this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.commentGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.collectionsCommonListControls = new MineSched.UI.DX.CommonListControls();
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionsBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionsGridView)).BeginInit();
      this.SuspendLayout();
      // 
      // repositoryItemNameEdit
      // 
      this.repositoryItemNameEdit.Name = "repositoryItemNameEdit";
      this.repositoryItemNameEdit.ValidateOnEnterKey = true;
      // 
      // collectionsGridControl
      // 
      this.collectionsGridControl.DataSource = this.collectionsBindingSource;
      resources.ApplyResources(this.collectionsGridControl, "collectionsGridControl");
      this.collectionsGridControl.MainView = this.collectionsGridView;
      this.collectionsGridControl.Name = "collectionsGridControl";
      this.helpProviderComponent.SetShowHelp(this.collectionsGridControl, ((bool)(resources.GetObject("collectionsGridControl.ShowHelp"))));
      this.collectionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.collectionsGridView});
      // 
      // collectionsBindingSource
      // 
      this.collectionsBindingSource.DataSource = typeof(MineSched.Model.MiningLocationsCollection);
      this.collectionsBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.CollectionsBindingSourceListChanged);
      // 
      // collectionsGridView
      // 
      this.collectionsGridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
      this.collectionsGridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("collectionsGridView.Appearance.Empty.BackColor")));
      this.collectionsGridView.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("collectionsGridView.Appearance.Empty.BackColor2")));
      this.collectionsGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("collectionsGridView.Appearance.Empty.GradientMode")));
      this.collectionsGridView.Appearance.Empty.Options.UseBackColor = true;
      this.collectionsGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("collectionsGridView.Appearance.FocusedRow.BackColor")));
      this.collectionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
      this.collectionsGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("collectionsGridView.Appearance.HideSelectionRow.BackColor")));
      this.collectionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.collectionsGridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("collectionsGridView.Appearance.SelectedRow.BackColor")));
      this.collectionsGridView.Appearance.SelectedRow.Options.UseBackColor = true;
      appearanceObjectEx2.Options.UseForeColor = true;
      this.collectionsGridView.CellValueDefaultAppearance = appearanceObjectEx2;
      this.collectionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.commentGridColumn});
      this.collectionsGridView.CommonControls = this.collectionsCommonListControls;
      this.collectionsGridView.DisableMouseWheelInEditors = true;
      this.collectionsGridView.DisableVisualUpdatesWithMultipleSelectionEditing = false;
      this.collectionsGridView.GridControl = this.collectionsGridControl;
      appearanceObjectEx3.Options.UseBackColor = true;
      appearanceObjectEx3.Options.UseForeColor = true;
      this.collectionsGridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
      this.collectionsGridView.IndicatorWidth = 20;
      this.collectionsGridView.Name = "collectionsGridView";
      this.collectionsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
      this.collectionsGridView.OptionsCustomization.AllowColumnMoving = false;
      this.collectionsGridView.OptionsCustomization.AllowFilter = false;
      this.collectionsGridView.OptionsCustomization.AllowGroup = false;
      this.collectionsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.collectionsGridView.OptionsCustomization.AllowSort = false;
      this.collectionsGridView.OptionsNavigation.AutoFocusNewRow = true;
      this.collectionsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.collectionsGridView.OptionsSelection.MultiSelect = true;
      this.collectionsGridView.OptionsView.ColumnAutoWidth = false;
      this.collectionsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.collectionsGridView.OptionsView.ShowGroupPanel = false;
      this.collectionsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.CollectionsGridViewRowStyle);
      this.collectionsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.CollectionsGridViewShowingEditor);
      // 
      // nameGridColumn
      // 
      resources.ApplyResources(this.nameGridColumn, "nameGridColumn");
      this.nameGridColumn.ColumnEdit = this.repositoryItemNameEdit;
      this.nameGridColumn.FieldName = "Name";
      this.nameGridColumn.FieldNameSortGroup = "Name";
      this.nameGridColumn.Name = "nameGridColumn";
      // 
      // commentGridColumn
      // 
      resources.ApplyResources(this.commentGridColumn, "commentGridColumn");
      this.commentGridColumn.FieldName = "Comment";
      this.commentGridColumn.Name = "commentGridColumn";
      // 
      // collectionsCommonListControls
      // 
      this.collectionsCommonListControls.AddButtonCaption = "Insert";
      resources.ApplyResources(this.collectionsCommonListControls, "collectionsCommonListControls");
      this.collectionsCommonListControls.Caption = "Development Collections";
      this.collectionsCommonListControls.Name = "collectionsCommonListControls";
      this.collectionsCommonListControls.RemoveButtonCaption = "Delete";
      this.helpProviderComponent.SetShowHelp(this.collectionsCommonListControls, ((bool)(resources.GetObject("collectionsCommonListControls.ShowHelp"))));
      this.collectionsCommonListControls.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.CollectionsCommonListControlsActionRemoving);
      // 
      // DevelopmentCollectionsPanel
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.collectionsGridControl);
      this.Controls.Add(this.collectionsCommonListControls);
      this.Name = "DevelopmentCollectionsPanel";
      this.helpProviderComponent.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionsGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionsBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionsGridView)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
