/*
 * Shows haulage result lines in a read-only master grid whose rows expand into per-line point
 * rows, and switches to a warning page when there are no lines. It can also export the results
 * through a save dialog. The constructor builds the controls and shows the warning page.
 * OnDeferredAfterInitialized creates the view model from the current scenario, creates one canvas
 * synchronizer per grid view, and then rebinds. OnDisconnectScenario disposes these objects and
 * rebinds again. Both loading and exporting queue work on TaskQueue and then call ProcessAll, and
 * the line grid layout is saved and loaded as XML.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Selection;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.UI.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Dialogs;
using System;
using System.Collections.Generic;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared;
using MineSched.Util.Shared.Geometry;

namespace MineSched.UI.SetupSchedule.Haulage 
{
    [System.ComponentModel.ToolboxItem(true)]
    public class HaulageResultsView : DevelopmentPanel
    {
        /// <summary>
        /// Null before OnDeferredAfterInitialized and after OnDisconnectScenario. UpdateGridBinding
        /// treats null as having no results.
        /// </summary>
        private IHaulageResultsViewModel viewModel;
        /// <summary>
        /// Each synchronizer is built from the panel's Canvas and one grid view: this one uses the
        /// line grid and the next uses the points grid. Both are created and disposed together.
        /// </summary>
        private HaulageViewCanvasSelectionSyncronizer syncronizerLinesGrid;
        private HaulageViewCanvasSelectionSyncronizer syncronizerPointsGrid;

        /// <summary>
        /// Designer container that Dispose releases. The binding source and the natural sorting
        /// modifier are registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MineSchedGridControl gridControl;
        private MineSchedGridView gridViewLines;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageGrid;
        private DevExpress.XtraTab.XtraTabPage tabPageWarning;
        private DevExpress.XtraEditors.LabelControl labelNoResultsFile;
        private CommonListControls commonListControls;
        /// <summary>
        /// Data source of gridControl. InitializeComponent sets it to typeof(HaulageResultLine),
        /// and UpdateGridBinding later replaces it with a list or a type.
        /// </summary>
        private BindingSource resultsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colHaulRouteName;
        private DevExpress.XtraGrid.Columns.GridColumn colSource;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceBlock;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colDestination;
        private DevExpress.XtraGrid.Columns.GridColumn colDestinationBlock;
        private DevExpress.XtraGrid.Columns.GridColumn colMaterialClass;
        private DevExpress.XtraGrid.Columns.GridColumn colVolume;
        private DevExpress.XtraGrid.Columns.GridColumn colMass;
        private DevExpress.XtraGrid.Columns.GridColumn colVelocity;
        private MineSchedGridView gridViewPoints;
        private DevExpress.XtraGrid.Columns.GridColumn colPointX;
        private DevExpress.XtraGrid.Columns.GridColumn colPointY;
        private DevExpress.XtraGrid.Columns.GridColumn colPointZ;
        private DevExpress.XtraGrid.Columns.GridColumn colPointVelocity;
        /// <summary>
        /// Marks the route, source, group, destination and material class columns for natural
        /// sorting.
        /// </summary>
        private NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
        private DevExpress.XtraEditors.LabelControl labelNoHaulage;

        public HaulageResultsView()
        {
            this.InitializeComponent();
            // Lets the grid treat the enumerable "Points" property of each result line as the
            // detail relation that feeds gridViewPoints. Without it, no point rows would appear
            // under a line.
            gridViewLines.DataController.AllowIEnumerableDetails = true;

            // Tab headers are hidden because the tabs only switch between the results grid and the
            // warning page. The user never picks between them.
            tabControl.ShowTabHeader = DefaultBoolean.False;
            
            // No view model exists yet at construction, so this only brings up the warning page
            // until a scenario is connected.
            this.UpdateGridBinding();

            // Runs once per panel instance, so the export button is added once.
            SetupGridButtons();
        } 

        protected override void OnDeferredAfterInitialized()
        {
            // The view model must exist before UpdateGridBinding runs. Otherwise binding finds it
            // null and shows the warning page again.
            viewModel = new HaulageResultsViewModel(this.CurrentScenario);
            // Both synchronizers share the same Canvas and differ only in the grid view they are
            // given.
            syncronizerLinesGrid = new HaulageViewCanvasSelectionSyncronizer(this.Canvas, this.gridViewLines);
            syncronizerPointsGrid = new HaulageViewCanvasSelectionSyncronizer(this.Canvas, this.gridViewPoints);
            this.UpdateGridBinding();
        }

        /// <summary>
        /// Disposes and clears the view model and both synchronizers, then rebinds. With no view
        /// model, the panel falls back to the warning page.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            // Each reference is set to null after Dispose, so a repeated disconnect skips objects
            // that are already disposed.
            if (this.viewModel != null)
            {
                this.viewModel.Dispose();
                this.viewModel = null;
            }
            
            if (this.syncronizerLinesGrid != null)
            {
                this.syncronizerLinesGrid.Dispose();
                this.syncronizerLinesGrid = null;
            }

            if (this.syncronizerPointsGrid != null)
            {
                this.syncronizerPointsGrid.Dispose();
                this.syncronizerPointsGrid = null;
            }

            this.UpdateGridBinding();
        }

        /// <summary>
        /// Only the line grid layout is saved. The points grid has no stored layout.
        /// </summary>
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes an element named HaulageResultsView with a child named grid that holds the
            // layout. OnLoadSettings reads these same two names, so renaming one side breaks
            // loading.
            settings.Set(new System.Xml.Linq.XElement("HaulageResultsView",
                new System.Xml.Linq.XElement("grid", GridLayoutHelper.GetLayoutXML(gridViewLines))));
        }
    
        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            System.Xml.Linq.XElement panelSettings = settings["HaulageResultsView"];
            // The points grid keeps its designer layout because only the line grid layout is
            // restored.
            GridLayoutHelper.SetLayoutXML(gridViewLines, panelSettings.Element("grid"));
        }

        /// <summary>
        /// Loads result lines through the task queue and picks the grid or warning page. A null
        /// list and an empty list both count as having no results.
        /// </summary>
        private void UpdateGridBinding()
        {
            // Null marks not loaded. It stays null when there is no view model, which leads to the
            // warning page.
            IList<HaulageResultLine> lines = null;
            if (this.viewModel != null)
            {
                // The task only fills the captured variable. Lines stay null until ProcessAll
                // below runs the queue, so lines must not be read before it.
                TaskQueue.Add(Localizer.Format(() => Resources.ProgressFeedback_HaulageResults_PopulateGrid),
                    (ITaskHost host) => lines = viewModel.GetHaulageResultLines());

                // Once this returns, lines holds whatever GetHaulageResultLines returned, which
                // may be null.
                TaskQueue.ProcessAll(Localizer.Format(() => Resources.ProgressFeedback_HaulageResults_LoadStringFile));

                if (lines != null)
                {
                    resultsBindingSource.DataSource = lines;
                    // Column widths are refitted for each new data set.
                    gridViewLines.BestFitColumns();
                }
                else
                {
                    // A null result binds a type instead of a list, so the grid shows no rows.
                    resultsBindingSource.DataSource = typeof(IHaulageResultsViewModel);
                }
            }

            // Trace: with no view model, lines is null, so false is passed and the warning page
            // shows. With an empty list bound, Any() is false, so the warning page also shows
            // although the binding source holds the list.
            UpdateControlVisibility(lines != null && lines.Any());
        }

        private void UpdateControlVisibility(bool hasLines)
        {
            // Layout is suspended so label visibility and the page switch are applied in one pass.
            tabControl.SuspendLayout();
            if (hasLines)
            {
                // Label visibility is not touched on this branch. The labels keep their last
                // values, hidden behind the grid page.
                tabControl.SetActivePage(tabPageGrid);
            }
            else
            {
                // This label shows only when a schedule exists and has no haul routes.
                labelNoHaulage.Visible = CurrentSchedule != null && !CurrentSchedule.HaulRoutes.Any();
                // This label shows only when a schedule exists and labelNoHaulage is hidden. The
                // two never show together, and with no schedule both stay hidden.
                labelNoResultsFile.Visible = CurrentSchedule != null && !labelNoHaulage.Visible;

                // Trace: a schedule with two haul routes and no lines hides labelNoHaulage and
                // shows labelNoResultsFile on this page.
                tabControl.SetActivePage(tabPageWarning);
            }
            // Passing true performs layout immediately, so the new active page and label
            // visibility are shown at once.
            tabControl.ResumeLayout(true);
        }

        private void SetupGridButtons()
        {
            // The button is created enabled and nothing here disables it, so an export can be
            // started while the warning page is showing.
            var exportBtn = new DevExpress.XtraBars.BarButtonItem
            {
                PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph,
                ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Default,
                Glyph = Resources._41export16,
                SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.HaulageResult_ExportBtn_Tooltip)),
                Enabled = true
            };

            // Inserting at ItemCount places the export button after the existing list controls.
            commonListControls.AddCustomItem("exportBtn",
                exportBtn,
                ExportResults,
                commonListControls.ItemCount,
                true,
                true);
        }

        /// <summary>
        /// Opens the save dialog, applies Gems mappings if a Gems target was chosen, asks for
        /// confirmation when the output format has no metadata support, and queues the export
        /// before running the queue.
        /// </summary>
        private void ExportResults(object sender, EventArgs e)
        {
            // The dictionary limits which value types each result field may be mapped to in the
            // dialog.
            using (SaveGeometryDialog saveGeometryDialog = new SaveGeometryDialog(this.CurrentScenario, GetFieldMappingTypes()))
            {
                saveGeometryDialog.Text = Localizer.Format(() =>
                                                           Resources.HaulageResult_Export_DialogTitle);
                
                // Lets the dialog offer Gems selection. The mapping branch below applies only when
                // such a target was picked.
                saveGeometryDialog.AllowGemsSelect = true;

                if (DialogResult.OK == saveGeometryDialog.ShowDialog())
                {
                    // Field mappings are passed on only for a Gems target. Other targets leave the
                    // view model's mappings unchanged.
                    if (saveGeometryDialog.SelectedTarget is GemsGeometrySource)
                    {
                        // Assigned before the export task is queued and run.
                        viewModel.GemsFieldMappings = saveGeometryDialog.Mappings;
                    }

                    // When the output format cannot hold metadata, the user must confirm.
                    // Declining returns before any export task is queued.
                    if (!saveGeometryDialog.SelectedOutputFormat.SupportsMetadata)
                    {
                        // Any answer other than Yes, including closing the confirmation, ends the
                        // method before the export is queued and before ProcessAll runs.
                        if (VistaDialog.ShowFromXML(() => DialogResources.Export_Confirm_AttributeBehavior) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // The export is only queued here. It runs when ProcessAll is called below.
                    TaskQueue.Add(Resources.ProgressFeedback_HaulageResults_Export_WritingData, 
                                  host => viewModel.ExportResult(saveGeometryDialog.SelectedTarget, saveGeometryDialog.SelectedOutputFormat, host));
                }
            }
            // This runs on every path that reaches it, including a cancelled dialog. In that case
            // no export task has been queued by this method.
            TaskQueue.ProcessAll(Localizer.Format(() => Resources.ProgressFeedback_HaulageResults_Export));
        }

        /// <summary>
        /// Each export field maps to one allowed type. Period and the block and group fields take
        /// int, volume, mass and velocity take double, and names take string.
        /// </summary>
        private Dictionary<object, IEnumerable<Type>> GetFieldMappingTypes()
        {
            // A new dictionary is built on each call. Its eleven keys line up one to one with the
            // eleven line grid columns, from route name through velocity.
            return new Dictionary<object, IEnumerable<Type>>
            {
                {GemsHaulageResultsFieldMappingEnum.HaulRoute, new[] {typeof(string)}},
                {GemsHaulageResultsFieldMappingEnum.PeriodNumber, new[] {typeof(int)}},
                {GemsHaulageResultsFieldMappingEnum.SourceName, new[] {typeof(string)}},
                {GemsHaulageResultsFieldMappingEnum.SourceBlock, new[] {typeof(int)}},
                {GemsHaulageResultsFieldMappingEnum.SourceGroup, new[] {typeof(int)}},
                {GemsHaulageResultsFieldMappingEnum.DestinatioName, new[] {typeof(string)}},
                {GemsHaulageResultsFieldMappingEnum.DestinationBlock, new[] {typeof(int)}},
                {GemsHaulageResultsFieldMappingEnum.MaterialClass, new[] {typeof(string)}},
                {GemsHaulageResultsFieldMappingEnum.Volume, new[] {typeof(double)}},
                {GemsHaulageResultsFieldMappingEnum.Mass, new[] {typeof(double)}},
                {GemsHaulageResultsFieldMappingEnum.Velocity, new[] {typeof(double)}}
            };
        }

        /// <summary>
        /// Only the designer container is released here. The view model and synchronizers are
        /// released in OnDisconnectScenario.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds gridControl with gridViewLines as the main view and gridViewPoints as the detail
        /// level under the relation Points. Both views are read-only, allow no row adds or deletes,
        /// and bind columns by FieldName. The line grid allows grouping and sorting, while the
        /// points grid disallows sorting, filtering, grouping and column moving. The tab control
        /// holds a grid page with the grid and list controls, and a warning page with the two
        /// labels. BeginInit and EndInit calls, together with SuspendLayout and ResumeLayout pairs,
        /// bracket the setup so settings apply as one batch, and captions, colors and fonts come
        /// from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HaulageResultsView));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx6 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx4 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx5 = new DevExpress.Utils.AppearanceObjectEx();
            this.gridViewPoints = new MineSchedGridView();
            this.colPointX = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPointY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPointZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPointVelocity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl = new MineSchedGridControl();
            this.resultsBindingSource = new BindingSource(this.components);
            this.gridViewLines = new MineSchedGridView();
            this.colHaulRouteName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceBlock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDestination = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDestinationBlock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaterialClass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVelocity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.commonListControls = new CommonListControls();
            this.tabPageWarning = new DevExpress.XtraTab.XtraTabPage();
            this.labelNoHaulage = new DevExpress.XtraEditors.LabelControl();
            this.labelNoResultsFile = new DevExpress.XtraEditors.LabelControl();
            this.naturalSortingGridColumnModifier1 = new NaturalSortingGridColumnModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageGrid.SuspendLayout();
            this.tabPageWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewPoints
            // 
            this.gridViewPoints.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewPoints.AllowReadonlyColumnCellStyle = false;
            this.gridViewPoints.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewPoints.Appearance.Empty.BackColor")));
            this.gridViewPoints.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewPoints.Appearance.Empty.BackColor2")));
            this.gridViewPoints.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewPoints.Appearance.Empty.GradientMode")));
            this.gridViewPoints.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewPoints.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewPoints.Appearance.FocusedRow.BackColor")));
            this.gridViewPoints.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewPoints.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewPoints.Appearance.HideSelectionRow.BackColor")));
            this.gridViewPoints.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewPoints.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewPoints.Appearance.SelectedRow.BackColor")));
            this.gridViewPoints.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewPoints.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewPoints.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewPoints.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPointX,
            this.colPointY,
            this.colPointZ,
            this.colPointVelocity});
            this.gridViewPoints.CommonControls = null;
            this.gridViewPoints.DefaultRelationIndex = 1;
            this.gridViewPoints.DisableMouseWheelInEditors = true;
            this.gridViewPoints.GridControl = this.gridControl;
            resources.ApplyResources(appearanceObjectEx6, "appearanceObjectEx6");
            appearanceObjectEx6.Options.UseBackColor = true;
            appearanceObjectEx6.Options.UseForeColor = true;
            this.gridViewPoints.InactiveColumnStyleAppearance = appearanceObjectEx6;
            this.gridViewPoints.IndicatorWidth = 30;
            this.gridViewPoints.Name = "gridViewPoints";
            this.gridViewPoints.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPoints.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPoints.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewPoints.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewPoints.OptionsBehavior.ReadOnly = true;
            this.gridViewPoints.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPoints.OptionsCustomization.AllowFilter = false;
            this.gridViewPoints.OptionsCustomization.AllowGroup = false;
            this.gridViewPoints.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewPoints.OptionsCustomization.AllowSort = false;
            this.gridViewPoints.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewPoints.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewPoints.OptionsSelection.MultiSelect = true;
            this.gridViewPoints.OptionsView.ColumnAutoWidth = false;
            this.gridViewPoints.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewPoints.OptionsView.ShowGroupPanel = false;
            // 
            // colPointX
            // 
            resources.ApplyResources(this.colPointX, "colPointX");
            this.colPointX.DisplayFormat.FormatString = "n3";
            this.colPointX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPointX.FieldName = "X";
            this.colPointX.Name = "colPointX";
            // 
            // colPointY
            // 
            resources.ApplyResources(this.colPointY, "colPointY");
            this.colPointY.DisplayFormat.FormatString = "n3";
            this.colPointY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPointY.FieldName = "Y";
            this.colPointY.Name = "colPointY";
            // 
            // colPointZ
            // 
            resources.ApplyResources(this.colPointZ, "colPointZ");
            this.colPointZ.DisplayFormat.FormatString = "n3";
            this.colPointZ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPointZ.FieldName = "Z";
            this.colPointZ.Name = "colPointZ";
            // 
            // colPointVelocity
            // 
            resources.ApplyResources(this.colPointVelocity, "colPointVelocity");
            this.colPointVelocity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPointVelocity.FieldName = "Velocity";
            this.colPointVelocity.Name = "colPointVelocity";
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.resultsBindingSource;
            resources.ApplyResources(this.gridControl, "gridControl");
            gridLevelNode1.LevelTemplate = this.gridViewPoints;
            gridLevelNode1.RelationName = "Points";
            this.gridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl.MainView = this.gridViewLines;
            this.gridControl.Name = "gridControl";
            this.helpProviderComponent.SetShowHelp(this.gridControl, ((bool)(resources.GetObject("gridControl.ShowHelp"))));
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLines,
            this.gridViewPoints});
            // 
            // resultsBindingSource
            // 
            this.resultsBindingSource.DataSource = typeof(HaulageResultLine);
            // 
            // gridViewLines
            // 
            this.gridViewLines.ActiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewLines.AllowGroupingBehaviour = true;
            this.gridViewLines.AllowReadonlyColumnCellStyle = false;
            this.gridViewLines.AllowSortingBehaviour = true;
            this.gridViewLines.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLines.Appearance.Empty.BackColor")));
            this.gridViewLines.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewLines.Appearance.Empty.BackColor2")));
            this.gridViewLines.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewLines.Appearance.Empty.GradientMode")));
            this.gridViewLines.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewLines.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLines.Appearance.FocusedRow.BackColor")));
            this.gridViewLines.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewLines.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLines.Appearance.HideSelectionRow.BackColor")));
            this.gridViewLines.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewLines.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLines.Appearance.SelectedRow.BackColor")));
            this.gridViewLines.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewLines.BestFitMaxRowCount = 100;
            this.gridViewLines.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(appearanceObjectEx4, "appearanceObjectEx4");
            appearanceObjectEx4.Options.UseForeColor = true;
            this.gridViewLines.CellValueDefaultAppearance = appearanceObjectEx4;
            this.gridViewLines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHaulRouteName,
            this.colPeriod,
            this.colSource,
            this.colSourceBlock,
            this.colSourceGroup,
            this.colDestination,
            this.colDestinationBlock,
            this.colMaterialClass,
            this.colVolume,
            this.colMass,
            this.colVelocity});
            this.gridViewLines.CommonControls = null;
            this.gridViewLines.DisableMouseWheelInEditors = true;
            this.gridViewLines.GridControl = this.gridControl;
            resources.ApplyResources(appearanceObjectEx5, "appearanceObjectEx5");
            appearanceObjectEx5.Options.UseBackColor = true;
            appearanceObjectEx5.Options.UseForeColor = true;
            this.gridViewLines.InactiveColumnStyleAppearance = appearanceObjectEx5;
            this.gridViewLines.IndicatorWidth = 30;
            this.gridViewLines.Name = "gridViewLines";
            this.gridViewLines.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLines.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLines.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewLines.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewLines.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewLines.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewLines.OptionsBehavior.ReadOnly = true;
            this.gridViewLines.OptionsCustomization.AllowFilter = false;
            this.gridViewLines.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewLines.OptionsDetail.ShowDetailTabs = false;
            this.gridViewLines.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewLines.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewLines.OptionsSelection.MultiSelect = true;
            this.gridViewLines.OptionsView.ColumnAutoWidth = false;
            this.gridViewLines.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewLines.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            // 
            // colHaulRouteName
            // 
            resources.ApplyResources(this.colHaulRouteName, "colHaulRouteName");
            this.colHaulRouteName.FieldName = "HaulRouteName";
            this.colHaulRouteName.Name = "colHaulRouteName";
            this.colHaulRouteName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colHaulRouteName, true);
            // 
            // colPeriod
            // 
            this.colPeriod.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            resources.ApplyResources(this.colPeriod, "colPeriod");
            // 
            // colSource
            // 
            this.colSource.FieldName = "Source";
            this.colSource.Name = "colSource";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colSource, true);
            resources.ApplyResources(this.colSource, "colSource");
            // 
            // colSourceBlock
            // 
            this.colSourceBlock.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSourceBlock.FieldName = "SourceBlock";
            this.colSourceBlock.Name = "colSourceBlock";
            resources.ApplyResources(this.colSourceBlock, "colSourceBlock");
            // 
            // colSourceGroup
            // 
            this.colSourceGroup.FieldName = "SourceGroup";
            this.colSourceGroup.Name = "colSourceGroup";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colSourceGroup, true);
            resources.ApplyResources(this.colSourceGroup, "colSourceGroup");
            // 
            // colDestination
            // 
            this.colDestination.FieldName = "Destination";
            this.colDestination.Name = "colDestination";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDestination, true);
            resources.ApplyResources(this.colDestination, "colDestination");
            // 
            // colDestinationBlock
            // 
            this.colDestinationBlock.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDestinationBlock.FieldName = "DestinationBlock";
            this.colDestinationBlock.Name = "colDestinationBlock";
            resources.ApplyResources(this.colDestinationBlock, "colDestinationBlock");
            // 
            // colMaterialClass
            // 
            this.colMaterialClass.FieldName = "MaterialClass";
            this.colMaterialClass.Name = "colMaterialClass";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colMaterialClass, true);
            resources.ApplyResources(this.colMaterialClass, "colMaterialClass");
            // 
            // colVolume
            // 
            this.colVolume.DisplayFormat.FormatString = "n3";
            this.colVolume.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colVolume.FieldName = "Volume";
            this.colVolume.Name = "colVolume";
            resources.ApplyResources(this.colVolume, "colVolume");
            // 
            // colMass
            // 
            this.colMass.DisplayFormat.FormatString = "n3";
            this.colMass.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMass.FieldName = "Mass";
            this.colMass.Name = "colMass";
            resources.ApplyResources(this.colMass, "colMass");
            // 
            // colVelocity
            // 
            resources.ApplyResources(this.colVelocity, "colVelocity");
            this.colVelocity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colVelocity.FieldName = "Velocity";
            this.colVelocity.Name = "colVelocity";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageGrid;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGrid,
            this.tabPageWarning});
            // 
            // tabPageGrid
            // 
            this.tabPageGrid.Controls.Add(this.gridControl);
            this.tabPageGrid.Controls.Add(this.commonListControls);
            this.tabPageGrid.Name = "tabPageGrid";
            resources.ApplyResources(this.tabPageGrid, "tabPageGrid");
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            this.commonListControls.AllowCommentsButton = false;
            this.commonListControls.AllowEnableAdd = false;
            this.commonListControls.AllowEnableDown = false;
            this.commonListControls.AllowEnableRemove = false;
            this.commonListControls.AllowEnableUp = false;
            this.commonListControls.AllowUserOrderButton = false;
            resources.ApplyResources(this.commonListControls, "commonListControls");
            this.commonListControls.Caption = "Haulage results";
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.commonListControls.ShowAddButton = false;
            this.commonListControls.ShowCopyButton = false;
            this.helpProviderComponent.SetShowHelp(this.commonListControls, ((bool)(resources.GetObject("commonListControls.ShowHelp"))));
            this.commonListControls.ShowMoveDownButton = false;
            this.commonListControls.ShowMoveUpButton = false;
            this.commonListControls.ShowRemoveButton = false;
            // 
            // tabPageWarning
            // 
            this.tabPageWarning.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageWarning.Appearance.PageClient.BackColor")));
            this.tabPageWarning.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageWarning.Controls.Add(this.labelNoHaulage);
            this.tabPageWarning.Controls.Add(this.labelNoResultsFile);
            this.tabPageWarning.Name = "tabPageWarning";
            resources.ApplyResources(this.tabPageWarning, "tabPageWarning");
            // 
            // labelNoHaulage
            // 
            resources.ApplyResources(this.labelNoHaulage, "labelNoHaulage");
            this.labelNoHaulage.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelNoHaulage.Appearance.BackColor")));
            this.labelNoHaulage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelNoHaulage.Appearance.Font")));
            this.labelNoHaulage.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelNoHaulage.Appearance.ForeColor")));
            this.labelNoHaulage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoHaulage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelNoHaulage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelNoHaulage.AutoEllipsis = true;
            this.labelNoHaulage.Name = "labelNoHaulage";
            this.helpProviderComponent.SetShowHelp(this.labelNoHaulage, ((bool)(resources.GetObject("labelNoHaulage.ShowHelp"))));
            // 
            // labelNoResultsFile
            // 
            resources.ApplyResources(this.labelNoResultsFile, "labelNoResultsFile");
            this.labelNoResultsFile.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelNoResultsFile.Appearance.BackColor")));
            this.labelNoResultsFile.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelNoResultsFile.Appearance.Font")));
            this.labelNoResultsFile.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelNoResultsFile.Appearance.ForeColor")));
            this.labelNoResultsFile.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoResultsFile.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelNoResultsFile.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelNoResultsFile.AutoEllipsis = true;
            this.labelNoResultsFile.Name = "labelNoResultsFile";
            this.helpProviderComponent.SetShowHelp(this.labelNoResultsFile, ((bool)(resources.GetObject("labelNoResultsFile.ShowHelp"))));
            // 
            // HaulageResultsView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("HaulageResultsView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "HaulageResultsView";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageGrid.ResumeLayout(false);
            this.tabPageWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
