/*
 * Shows mine locations on the 3D canvas and lets the user add them with a tool or by dropping
 * geometry files, select them, and delete them with the Delete key. The add and select tools are
 * created on first read of AllowedTools, and the drop, delete and refresh paths later use the add
 * tool. Connecting a scenario or canvas subscribes to list, panel, toolbox and key events, and the
 * matching disconnect method removes those same handlers. When the locations category is
 * spreadsheet driven, canvasModificationAllowed and the enabled state of the list and tools block
 * every edit made from the canvas. Each change ends by asking the add tool to redraw later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.SpinEditControls;

using MineSched.Graphics3D;
using MineSched.UI.Development.Sections;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using static MineSched.Model.DisplayOptions;
using MineSched.Model.Validation;
using MineSched.UI.Core;
using MineSched.UI.GEMS;
using MineSched.UI.SetupSchedule;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.SetupSchedule.Tools;
using MineSched.UI.Visualisation;
using MineSched.UI.Development.Tools;
using MineSched.UI.DX;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using MineSched.WinForms;

namespace MineSched.UI.Production.ScheduleSetup
{
    /// <summary>
    /// Section for showing the areas of the mine.
    /// </summary>
    [ToolboxItem(false)]
    public class Location3DSetupStep : DevelopmentSection
    {
        // Tools
        AddLocationTool addTool;
        /// <summary>
        /// Both tool fields stay null until the AllowedTools getter creates them, and are then
        /// reused for the life of the section.
        /// </summary>
        SelectTool selectTool;


        /// <summary>
        /// Starts true, so drops and deletes are accepted until UpdateViewForSpreadsheetMode first
        /// runs; Drop and CanvasDeleteKeyPressed both return early when it is false.
        /// </summary>
        bool canvasModificationAllowed = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Location3DSetupStep"/> class.
        /// </summary>
        public Location3DSetupStep()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EnabledButton is set from the spreadsheet state only when a tool is first created. Later
        /// switches reach the tools through UpdateViewForSpreadsheetMode, so each call returns a
        /// new array holding the same two tool instances after the orbit tool.
        /// </summary>
        public override Tool3D[] AllowedTools
        {
            get
            {
                // Reads CurrentScenario without a null check, so this getter needs a connected
                // scenario.
                bool isSpreadSheetModeActive = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Locations);
                if (addTool == null)
                {
                    addTool = new AddLocationTool(Canvas, Locations3DPanel) { EnabledButton = !isSpreadSheetModeActive };
                }
                if (selectTool == null)
                {
                    selectTool = new SelectTool(Canvas) { EnabledButton = !isSpreadSheetModeActive };
                }

                return new Tool3D[] { Canvas.View.OrbitTool, selectTool, addTool };
            }
        }

        #region Panels
        /// <summary>
        /// Gets or sets the visibility status of the LocationsListControl.
        /// </summary>
        [DevelopmentPanel("AAAAAAAA-FC8A-4823-B1BC-98B40C0C783F")]
        public LocationsList LocationsList { get; set; }

        /// <summary>
        /// Gets or sets the visibility status of the LocationsPanel.
        /// </summary>
        [DevelopmentPanel("0BAC73DF-FC8A-4823-B1BC-98B40C0C783F")]
        public LocationsPanel Locations3DPanel { get; set; }
        #endregion

        #region AvailableDisplayOptions

        /// <summary>
        /// Provides a list of available Display Options. 
        /// Desired display options can be added in appropriate overrides of enabled sections.
        /// </summary>
        /// <value>Returns an array of desired display Options.</value>
        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                // The display options the user can pick from in this section.
                return
                    new Option[] 
                    {
                        Option.Locations,
                        Option.Connections,
                        Option.LocationNames,
                    };
            }
        }

        protected override Option[] AutoDisplayOptions
        {
            get
            {
                // A subset of AvailableDisplayOptions that leaves out Connections.
                return new Option[] {Option.LocationNames, Option.Locations};
            }
        }
        #endregion AvailableDisplayOptions

        /// <summary>
        /// Shows a copy effect as soon as any dragged file has a geometry extension; anything else
        /// is left to the base class. No spreadsheet check is made here, and Drop does it instead.
        /// </summary>
        protected override bool Over(DragEventArgs e)
        {
            // The "is var" pattern matches even a null result, so the explicit null test is what
            // guards the Any call.
            if (WinFormsHelper.GetFilenames(e) is var filenames
                && filenames != null
                && filenames.Any(HasGeometryFileName()))
            {
                e.Effect = DragDropEffects.Copy;
                return true;
            }

            return base.Over(e);
        }

        /// <summary>
        /// Returns true only when at least one geometry source was built. For example, dropping
        /// "pit.dtm" and "notes.pdf" keeps only "pit.dtm", and if no source can be built from it
        /// the result is false and nothing is added.
        /// </summary>
        protected override bool Drop(DragEventArgs e)
        {
            var droppedOnCanvas = false;
            if (!canvasModificationAllowed)
            {
                return droppedOnCanvas;
            }

            // A null file list from the drag data becomes an empty array, so the filter and the
            // Any check below work without extra null handling.
            var filenames = (WinFormsHelper.GetFilenames(e) ?? new string[0]).Where(HasGeometryFileName()).ToList();
            if (!filenames.Any())
            {
                return droppedOnCanvas;
            }

            // Each path is resolved against the scenario's working directory as a Tin workspace,
            // and files that give no source (null) are dropped from the list.
            var sources = filenames
                .ConvertAll(absoluteFilePath => FileDialogHelper.CreateGeometrySourceFromFile(
                    CurrentScenario.WorkingDirectory,
                    absoluteFilePath,
                    WorkspaceTypes.Tin,
                    true,
                    false,
                    true))
                .Where(g => g != null)
                .ToList();

            if (!sources.Any())
            {
                return droppedOnCanvas;
            }

            droppedOnCanvas = true;
            // The add tool turns every surviving source into new locations.
            addTool.CreateLocationsForSources(sources);
            return droppedOnCanvas;
        }

        #region Scenario Connect

        /// <summary>
        /// The list shows surface configurations, including inactive locations and those without a
        /// DTM path, but hides fill locations. Each subscription here is removed in
        /// OnDisconnectScenario.
        /// </summary>
        protected override void OnConnectScenario()
        {
            SetupStep.ToolboxUpdated += new EventHandler(SetupStepToolboxUpdated);
            CurrentSchedule.Locations.ListChanged += Locations_ListChanged;
            LocationsList.LocationTypesToShow = ScenarioConfigurations.Surface;
            LocationsList.ShouldHideInactiveLocations = false;
            LocationsList.ShouldHideFillLocations = true;
            LocationsList.ShouldHideLocationsMissingDtmFilePath = false;

            Locations3DPanel.LocationEdited += Locations3DPanel_LocationChanged;
        }

        /// <summary>
        /// Removing with a new EventHandler still detaches the handler, because delegate equality
        /// compares the target and the method.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            Locations3DPanel.LocationEdited -= Locations3DPanel_LocationChanged;
            SetupStep.ToolboxUpdated -= new EventHandler(SetupStepToolboxUpdated);
            CurrentSchedule.Locations.ListChanged -= Locations_ListChanged;
        }

        #endregion Scenario Connect

        #region Canvas Connect

        /// <summary>
        /// A new filter is built on every read, keyed to mining locations with the underground
        /// configuration.
        /// </summary>
        protected override IScheduleItemFilter SectionFilter
        {
            get { return new LocationFilter(LocationDefinition.LocationTypes.Mining, LocationDefinition.LocationConfiguration.Underground); }
        }

        protected override void OnConnectCanvas()
        {
            Canvas.DeleteKeyPressed += CanvasDeleteKeyPressed;
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Resources.Locations3D_Section_Orbit_Tool_Feedback);
        }

        /// <summary>
        /// Besides unhooking the Delete key, this clears the canvas filter and blanks the orbit
        /// tool feedback set in OnConnectCanvas.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.DeleteKeyPressed -= CanvasDeleteKeyPressed;
            Canvas.FilteredScheduleSetup.ClearFilter(true, false);
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
        }

        #endregion

        #region Spreadsheet mode 
        /// <summary>
        /// Handles the settings change here only when no canvas is available; the toolbox-updated
        /// handler calls the same update without this condition.
        /// </summary>
        protected override void OnAdvancedSettingsChanged()
        {
            if (!CanvasIsAvailable)
            {
                UpdateViewForSpreadsheetMode();
            }
        }

        private void SetupStepToolboxUpdated(object sender, EventArgs e)
        {
            UpdateViewForSpreadsheetMode();
        }

        /// <summary>
        /// Does nothing without a scenario. In spreadsheet mode it blocks canvas edits, selection,
        /// filtering and the list, clears any selection and switches to the orbit tool. When the
        /// mode is off, it re-enables these but leaves the current selection and tool as they are.
        /// </summary>
        private void UpdateViewForSpreadsheetMode()
        {
            if (CurrentScenario == null)
            {
                return;
            }

            var isSpreadSheetModeActive = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Locations);
            canvasModificationAllowed = !isSpreadSheetModeActive;
            LocationsList.Enabled = !isSpreadSheetModeActive;
            AllowSelection = !isSpreadSheetModeActive;
            AllowFiltering = !isSpreadSheetModeActive;

            if (Canvas != null)
            {
                if (isSpreadSheetModeActive)
                {
                    Canvas.Selection.SetSelection(null, SelectionAction.Set);
                    Canvas.CurrentTool = Canvas.View.OrbitTool;
                }
            }

            // Only toolbar items tagged with an add or select tool are toggled, and the tool's own
            // EnabledButton is kept in step with the item.
            foreach (var item in SetupStep.ToolItems)
            {
                if (item.Tag is AddLocationTool || item.Tag is SelectTool)
                {
                    item.Enabled = !isSpreadSheetModeActive;
                    if (item.Tag is Tool3D)
                    {
                        ((Tool3D)item.Tag).EnabledButton = !isSpreadSheetModeActive;
                    }
                }
            }
            // Refreshes the selection and filter toolbars so they pick up the AllowSelection and
            // AllowFiltering values set above.
            SetupStep.UpdateSelectionAndFilterToolbars();

            UpdateGraphicsLater();
        }
        #endregion

        /// <summary>
        /// Returns a predicate that matches file names by suffix, ignoring case. For example,
        /// "Pit.DXF" matches, while "pit.dxf.bak" does not.
        /// </summary>
        private static Func<string, bool> HasGeometryFileName()
        {
            const StringComparison ordinalIgnoreCase = StringComparison.OrdinalIgnoreCase;
            return fileName =>
                fileName.EndsWith(".dtm", ordinalIgnoreCase) ||
                fileName.EndsWith(".dwg", ordinalIgnoreCase) ||
                fileName.EndsWith(".dxf", ordinalIgnoreCase) ||
                fileName.EndsWith(".bt2", ordinalIgnoreCase) ||
                fileName.EndsWith(".gm3", ordinalIgnoreCase) ||
                fileName.EndsWith(".tr5", ordinalIgnoreCase) ||
                fileName.EndsWith(".dtm", ordinalIgnoreCase) ||
                fileName.EndsWith(".str", ordinalIgnoreCase) ||
                fileName.EndsWith(".obs", ordinalIgnoreCase) ||
                fileName.EndsWith(".txt", ordinalIgnoreCase) ||
                fileName.EndsWith(".dgd", ordinalIgnoreCase) ||
                fileName.EndsWith(".00t", ordinalIgnoreCase) ||
                fileName.EndsWith(".gpr", ordinalIgnoreCase);
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, any ItemAdded triggers the default image
        /// check, but an ItemChanged triggers it only for the Name property. Every change, whatever
        /// its type, requests a redraw.
        /// </summary>
        private void Locations_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && e.PropertyDescriptor.Name == "Name")
            {
                SchemaPanel.CheckForDefaultImages(CurrentScenario, false);
            }
            UpdateGraphicsLater();
        }

        /// <summary>
        /// Updates the graphics.
        /// </summary>
        private void UpdateGraphicsLater()
        {
            // Make sure the graphics of the add tool are updated afterwards.
            if (addTool != null)
            {
                // Skipped while the add tool has not yet been created by AllowedTools.
                addTool.UpdateGraphicsLater();
            }
        }

        #region Canvas Events
        /// <summary>
        /// Ignored while canvas edits are blocked. Confirmation is asked only when the selection
        /// holds at least one location, and other selected object types are neither counted nor
        /// deleted.
        /// </summary>
        private void CanvasDeleteKeyPressed(object sender, EventArgs e)
        {
            if (!canvasModificationAllowed)
            {
                return;
            }

            IEnumerable<LocationDefinition> selectedLocations = Canvas.Selection.SelectedObjects.OfType<LocationDefinition>();
            if (selectedLocations.Count() > 0)
            {
                var confirmation = VistaDialog.ShowFromXML(() => DialogResources.ScheduleSetup_ConfirmDeleteSelected);

                if (confirmation == DialogResult.Yes)
                {
                    DeleteLocations(selectedLocations);
                }
            }
        }

        /// <summary>
        /// Each location is removed from the schedule definition through MaterialHolderHelper, and
        /// one redraw is requested after all removals.
        /// </summary>
        private void DeleteLocations(IEnumerable<LocationDefinition> locations)
        {
            // Unselect everything so the properties panel won't get updated and crash!
            addTool.UnselectLocations();

            foreach (var location in locations)
            {
                MaterialHolderHelper.Remove(CurrentScenario.ScheduleDefinition, location);
            }

            UpdateGraphicsLater();
        }

        #endregion

        /// <summary>
        /// Edits from the locations panel trigger a redraw only while a canvas is attached.
        /// </summary>
        void Locations3DPanel_LocationChanged(object sender, EventArgs e)
        {
            if (Canvas != null)
            {
                UpdateGraphicsLater();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Location3DSetupStep));
            this.locationMenu = new DevExpress.XtraBars.Bar();
            this.itemMenuView = new DevExpress.XtraBars.BarSubItem();
            this.itemMenuEdit = new DevExpress.XtraBars.BarSubItem();
            this.itemDuplicateSelected = new DevExpress.XtraBars.BarButtonItem();
            this.itemDeleteSelected = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            // 
            // locationMenu
            // 
            this.locationMenu.BarName = "Main menu";
            this.locationMenu.DockCol = 0;
            this.locationMenu.DockRow = 0;
            this.locationMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.locationMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemMenuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemMenuEdit)});
            this.locationMenu.OptionsBar.MultiLine = true;
            this.locationMenu.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.locationMenu, "locationMenu");
            // 
            // itemMenuView
            // 
            resources.ApplyResources(this.itemMenuView, "itemMenuView");
            this.itemMenuView.Id = 8;
            this.itemMenuView.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
            this.itemMenuView.Name = "itemMenuView";
            this.itemMenuView.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // itemMenuEdit
            // 
            resources.ApplyResources(this.itemMenuEdit, "itemMenuEdit");
            this.itemMenuEdit.Id = 0;
            this.itemMenuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemDuplicateSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemDeleteSelected)});
            this.itemMenuEdit.MergeType = DevExpress.XtraBars.BarMenuMerge.Remove;
            this.itemMenuEdit.Name = "itemMenuEdit";
            this.itemMenuEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // itemDuplicateSelected
            // 
            this.itemDuplicateSelected.Id = -1;
            this.itemDuplicateSelected.Name = "itemDuplicateSelected";
            // 
            // itemDeleteSelected
            // 
            this.itemDeleteSelected.Id = -1;
            this.itemDeleteSelected.Name = "itemDeleteSelected";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 2;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 4;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 5;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // Location3DSetupStep
            // 
            resources.ApplyResources(this, "$this");
        }

        /// <summary>
        /// Bar fields created and configured in InitializeComponent. The View and Edit submenus are
        /// set to Visibility Never and carry merge types for menu merging.
        /// </summary>
        private Bar locationMenu;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem itemMenuEdit;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem itemDeleteSelected;
        private BarButtonItem itemDuplicateSelected;
            private BarSubItem itemMenuView;
        #endregion  // Windows Form Designer generated code
    }
}
