/*
 * Shows the connected schedule's location precedences in an editable grid and flags duplicate or
 * looping rows. OnConnectScenario binds the list, fills the shared location combo and hooks the
 * change handlers, and OnDisconnectScenario unhooks them and rebinds to the type. Edits to the
 * precedence list queue CheckForLoopsAndDuplicates, which clears both flags, sets them again and
 * refreshes the grid. Once a canvas connects, SelectionSynchronizer maps grid rows to diagram
 * elements in both directions. The canvas selection becomes the FilterModeController's filter, and
 * a change of filter mode switches row-to-diagram selection on or off. Typed combo text is parsed
 * into a location or a named wildcard, and the Close-kind button opens NamedWildcardBuilder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using Diagram;
using System.Xml.Linq;

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>
    /// The OnConnect and OnDisconnect overrides below are where this control attaches to and
    /// detaches from a schedule and a canvas. The handlers and bindings set up in each connect
    /// method are removed again in its matching disconnect method.
    /// </summary>
    [ToolboxItem(true)]
    public class LocationPrecedenceList : Canvas2DAwareControl
    {
        /// <summary>
        /// Stays null until OnConnectCanvas runs, which is why modeController_FilterModeChanged
        /// checks it before use.
        /// </summary>
        private GridSchemaSelectionSyncronizer gridSchemaSync;
        /// <summary>
        /// Maps a name to a visible mining location. It is rebuilt by LocationsChanged and read
        /// when typed combo text is parsed, so it has no value until the first scenario connect.
        /// </summary>
        private IDictionary<string, LocationDefinition> locationLookup;
        /// <summary>
        /// Created once in the constructor and owns the row filter for the whole life of the
        /// control.
        /// </summary>
        private GridFilterModeController<LocationPrecedence> modeController;

        /// <summary>
        /// Holds the binding source, the image list and the error provider, which Dispose releases
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSourcePrecedences;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControlPrecedences;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewPrecedences;
        private DevExpress.XtraGrid.Columns.GridColumn colPredecessor;
        /// <summary>
        /// One combo repository item serves both the Predecessor and Successor columns, so its
        /// items, parse handler and builder button apply to both ends.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemLookupLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessor;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private MineSched.UI.DX.CommonListControls commonListControls;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemLocationImage;
        /// <summary>
        /// The grid view draws column header images from this list. Index 0 is Active16, which
        /// colActive.ImageIndex = 0 selects.
        /// </summary>
        private System.Windows.Forms.ImageList imageListHeaderImages;
        private DevExpress.XtraGrid.Columns.GridColumn colDelayDays;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraGrid.Columns.GridColumn colHasNamedWildcard;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

        public LocationPrecedenceList()
        {
            // This must run first because the controller and the image setup below use the grid
            // view, the list controls and the image list it creates.
            InitializeComponent();
            
            modeController = new FilterModeController(gridViewPrecedences, commonListControls);
            modeController.FilterModeChanged += modeController_FilterModeChanged;

            // Running after InitializeComponent puts Active16 at index 0, the index colActive
            // uses.
            SetupImages(imageListHeaderImages, Resources.Active16);
        }

        private void SetupImages(ImageList imageList, params Image[] images)
        {
            // The 32-bit depth replaces the designer's 8-bit setting and is set before the images
            // are added.
            imageListHeaderImages.ColorDepth = ColorDepth.Depth32Bit;
            imageListHeaderImages.Images.AddRange(images);            
        }

        /// <summary>
        /// Translates between grid row handles and diagram elements whose user object is a location
        /// or a precedence.
        /// </summary>
        class SelectionSynchronizer : GridSchemaSelectionSyncronizer
        {
            public SelectionSynchronizer(SchemaPanel canvas, DevExpress.XtraGrid.Views.Grid.GridView grid) : base(canvas, grid) { }

            /// <summary>
            /// Returns an empty list when the element or its user object is null. Otherwise it
            /// scans every data row.
            /// </summary>
            protected override IList<int> FindGridRowsForSchemaElement(IDiagramElement elem)
            {
                var list = new List<int>();

                if (elem != null && elem.UserObject != null)
                {
                    var loc = elem.UserObject as LocationDefinition;
                    var prec = elem.UserObject as LocationPrecedence;
                    
                    for (int i = 0;  i < Grid.DataRowCount; i++)
                    {
                        // GetRowHandle turns the data row index into the handle that the grid's
                        // row calls and the returned list use.
                        var handle = Grid.GetRowHandle(i);                        
                        var row = GetRow(handle);

                        if (row != null)
                        {
                            // A diagram element carries either a location or a precedence. A row
                            // matches when either of its ends is that location, or when the row is
                            // that precedence. Comparisons are by reference.
                            if (row.Predecessor == loc || row.Successor == loc || row == prec)
                            {
                                list.Add(handle);
                            }
                        }
                    }
                }

                return list;
            }

            /// <summary>
            /// Selecting a row highlights its own diagram elements and those of both of its end
            /// locations, if they are set.
            /// </summary>
            protected override IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int rowHandle)
            {
                var row = GetRow(rowHandle);

                if (row != null)
                {
                    var list = new List<IDiagramElement>();
                    list.AddRange(Schema.GetElementsWithUserObject(row));

                    if (row.Predecessor != null)
                    {
                        list.AddRange(Schema.GetElementsWithUserObject(row.Predecessor));
                    }

                    if (row.Successor != null)
                    {
                        list.AddRange(Schema.GetElementsWithUserObject(row.Successor));
                    }

                    return list;
                }

                // Reached when the handle's row is not a LocationPrecedence, so no diagram
                // elements are highlighted.
                return new IDiagramElement[0];
            }

            private LocationPrecedence GetRow(int rowHandle)
            {
                // The as-cast gives null for a row that is not a LocationPrecedence, and callers
                // check for that.
                return Grid.GetRow(rowHandle) as LocationPrecedence;
            }
        }

        /// <summary>
        /// The base is set up to allow grouping, to start in the default filter type and to use the
        /// DontShowInNewGroup button style.
        /// </summary>
        class FilterModeController : GridFilterModeController<LocationPrecedence>
        {
            public FilterModeController(DevExpress.XtraGrid.Views.Grid.GridView gridView, CommonListControls listControls) 
                : base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
            {
            }

            /// <summary>
            /// A row stays visible while the filter is on if its predecessor, its successor or the
            /// row itself is among the selected objects.
            /// </summary>
            protected override bool ShouldObjectBeVisible(LocationPrecedence r, IDictionary<object, bool> selectedObjects)
            {
                // The null checks mean a missing end is never passed to ContainsKey.
                if ((r.Predecessor != null && selectedObjects.ContainsKey(r.Predecessor)) ||
                    (r.Successor != null && selectedObjects.ContainsKey(r.Successor)))
                {
                    return true;
                }

                if (selectedObjects.ContainsKey(r))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// A row inserted while filtering is prefilled from the first filtered object. A
            /// location becomes the predecessor. A precedence has both of its ends copied.
            /// </summary>
            protected override void InitNewFilterModeRow(LocationPrecedence r)
            {                
                // Both casts read the same first object, so at most one of them succeeds. With no
                // filtered objects both are null and the new row keeps its defaults.
                var selectedLocation = FilteredObjects.FirstOrDefault() as LocationDefinition;
                var selected = FilteredObjects.FirstOrDefault() as LocationPrecedence;

                if (selectedLocation != null)
                {
                    r.Predecessor = selectedLocation;                    
                }
                else if (selected != null)
                {
                    r.Predecessor = selected.Predecessor;
                    r.Successor = selected.Successor;
                }

            }
        }

        /// <summary>
        /// LocationsChanged runs once before the subscription, so the combo items and the name
        /// lookup exist before the first edit. The initial check flags rows already loaded.
        /// </summary>
        protected override void OnConnectScenario()
        {
            // The grid sees the schedule's own list through the binding source, so grid edits
            // change the schedule objects directly.
            bindingSourcePrecedences.DataSource = CurrentSchedule.LocationPrecedences;

            LocationsChanged();
            AddVisibleScenarioListChanged(CurrentSchedule.Locations, LocationsChanged);
            
            repositoryItemLookupLocation.ButtonPressed += RunNamedWildcardBuilder;
            repositoryItemLookupLocation.ParseEditValue += RepositoryItemLookupLocationOnParseEditValue;

            // Only precedence list changes trigger the check. Location changes refill the combo
            // but do not recheck.
            CurrentSchedule.LocationPrecedences.ListChanged += PrecedenceListChanged;

            CheckForLoopsAndDuplicates();
        }

        private void PrecedenceListChanged(object sender, ListChangedEventArgs e)
        {

            // Adding a row, or changing one of its ends, only triggers a recheck once both
            // Predecessor and Successor are set, so a half-filled row does not cause a pass. Every
            // other change always rechecks, including deletes, resets and edits to Active. Active
            // matters because only active rows count as duplicates.
            if (e.ListChangedType == ListChangedType.ItemAdded || (e.ListChangedType == ListChangedType.ItemChanged && (e.PropertyDescriptor.Name == "Predecessor" || e.PropertyDescriptor.Name == "Successor")))
            {
                // For ItemAdded and ItemChanged, NewIndex is the index of the affected item in the
                // list.
                var prec = CurrentSchedule.LocationPrecedences[e.NewIndex];

                if (prec.Predecessor != null && prec.Successor != null)
                {
                    // The check is queued on ActionQueue rather than called inline from the
                    // ListChanged handler.
                    ActionQueue.Add(CheckForLoopsAndDuplicates);
                }
            }
            else 
            {
                ActionQueue.Add(CheckForLoopsAndDuplicates);
            }
        }

        /// <summary>
        /// Both flags are cleared first because the duplicate and loop passes below only ever set
        /// them to true. Without this reset, a row that was fixed would stay flagged.
        /// </summary>
        private void CheckForLoopsAndDuplicates()
        {
            foreach (var precedence in CurrentSchedule.LocationPrecedences)
            {
                precedence.InLoop = false;
                precedence.IsDuplicate = false;
            }

            // Duplicates are marked before loops are detected. Each pass only adds flags, so the
            // order does not change the result.
            CheckForDuplicatePrecedences();

            // Any null entries in the detector's result are skipped below.
            var badprecedences = PrecedenceLoopDetector.CheckForPrecedencesLoop(CurrentSchedule);

            foreach (var prec in badprecedences)
            {
                if (prec != null) prec.InLoop = true;
            }            
           
            // The grid is refreshed so it displays the flags just set on the bound objects.
            gridViewPrecedences.RefreshData();
        }

        private void CheckForDuplicatePrecedences()
        {
            var precLookup = new Dictionary<string, List<LocationPrecedence>>();

            // The surface location names are collected once per pass and shared by every wildcard
            // expansion.
            var locationNames = CurrentSchedule.SortedSurfaceLocations.Select(loc => loc.Name).ToArray();

            // Only active rows with both ends set take part. Inactive or incomplete rows are never
            // marked as duplicates.
            foreach (var prec in CurrentSchedule.LocationPrecedences.Where(p => p.Active && p.Predecessor != null && p.Successor != null))
            {
                // A HashSet is used so that a wildcard expanding to the same key twice does not
                // make a row collide with itself.
                var matches = new HashSet<string>();

                // A wildcard predecessor expands into keys from NamedWildcardHelper against the
                // surface location names. This lets a wildcard row collide with an explicit row
                // that covers the same pair.
                if (NamedWildcardHelper.ContainsWildcard(prec.Predecessor.Name))
                {
                    matches.AddRange(NamedWildcardHelper.GetPrecedenceKeys(prec.Predecessor, prec.Successor, locationNames));
                }
                else
                {                    
                    // An explicit row contributes only its own Key.
                    matches.Add(prec.Key);
                }

                foreach (var k in matches)
                {
                    // Example: row 1 is an explicit A to B, and row 2 is a wildcard whose
                    // expansion includes row 1's key. Row 1 stores the key, then row 2 finds it
                    // and both rows are flagged.
                    if (precLookup.ContainsKey(k))
                    {
                        var other = precLookup[k];

                        // Every earlier holder of the key is marked together with the current row.
                        // With three rows on one key, the second marks the first and itself, and
                        // the third marks both earlier rows and itself.
                        foreach (var p2 in other)
                        {
                            prec.IsDuplicate = true;
                            p2.IsDuplicate = true;
                        }

                        // The current row is appended so that any later row with the same key also
                        // flags it.
                        other.Add(prec);
                    }
                    else
                    {
                        // The first holder of a key is not flagged until a later row shares that
                        // key.
                        precLookup.Add(k, new List<LocationPrecedence> { prec });
                    }
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs before the tooltip is replaced.
            base.OnLoad(e);

            // Buttons[1] is the Close-kind builder button added in InitializeComponent. Its
            // tooltip is rebuilt here through Localizer.
            repositoryItemLookupLocation.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.Named_Wildcard_Builder_Button_SuperToolTip_Body), Localizer.Format(() => Resources.Named_Wildcard_Builder_Button_SuperToolTip_Title), null);
        }

        protected override void OnDisconnectScenario()
        {
            // The unsubscriptions mirror OnConnectScenario, so reconnecting does not attach the
            // handlers twice.
            CurrentSchedule.LocationPrecedences.ListChanged -= PrecedenceListChanged;

            repositoryItemLookupLocation.ParseEditValue -= RepositoryItemLookupLocationOnParseEditValue;
            repositoryItemLookupLocation.ButtonPressed -= RunNamedWildcardBuilder;
            
            // Binding back to the type keeps the column schema without holding the old schedule's
            // list.
            bindingSourcePrecedences.DataSource = typeof(LocationPrecedence);
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The element names written here must match those read in OnLoadSettings.
            settings.Set(new XElement("LocationPrecedenceList",
                new XElement("commonListControls",
                    commonListControls.GetLayoutXML()
                    )));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // Reads the element saved by OnSaveSettings and passes its commonListControls child
            // back to the list controls.
            var ele = settings["LocationPrecedenceList"];

            commonListControls.SetLayoutXML(ele.Element("commonListControls"));
        }

        protected override void OnConnectCanvas()
        {
            // AllowRowSelection starts as true. modeController_FilterModeChanged updates it later
            // if the filter mode changes.
            gridSchemaSync = new SelectionSynchronizer(Canvas, gridViewPrecedences)
            {
                AllowRowSelection = true
            };
        }

        /// <summary>
        /// ToArray takes a snapshot of the current canvas selection as the filter set.
        /// </summary>
        protected override void CanvasSelectionChanged()
        {
            // The canvas selection becomes the grid filter, which keeps the list in step with the
            // diagram.
            modeController.FilteredObjects = Canvas.SelectedObjects.ToArray();
        }

        private void modeController_FilterModeChanged(object sender, EventArgs e)
        {
            if (gridSchemaSync != null)
            {
                // Row-to-diagram selection sync is enabled only in the default filter mode.
                gridSchemaSync.AllowRowSelection = modeController.FilterMode == GridFilterModeController<LocationPrecedence>.FilterType.Default;
            }
        }

        /// <summary>
        /// Values that are already a LocationDefinition pass through unchanged. Typed text is
        /// trimmed before it is used.
        /// </summary>
        private void RepositoryItemLookupLocationOnParseEditValue(object sender, ConvertEditValueEventArgs editArgs)
        {
            // Null values and values that are already locations are left untouched.
            if (editArgs.Value != null && !(editArgs.Value is LocationDefinition))
            {
                var text = editArgs.Value.ToString();
                text = text.Trim();

                // For example, "  L2 " becomes "L2". It resolves to a location only if L2 is a
                // visible mining location name.
                if (NamedWildcardHelper.ContainsWildcard(text))
                {
                    // Text with a wildcard becomes a named wildcard location definition.
                    editArgs.Value = NamedWildcardHelper.CreateNamedWildcardLocationDefinition(CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.NamedWildcardLocationDefinitions, CurrentSchedule.LocationsLookup, false, text);
                }
                else
                {
                    // Other text must exactly match the name of a visible mining location. Blank
                    // or unknown text becomes null.
                    editArgs.Value = string.IsNullOrEmpty(text) || !locationLookup.ContainsKey(text) ? null : locationLookup[text];
                }
            }
        }

        private void LocationsChanged()
        {
            // Clearing first stops removed locations from staying in the list and stops names from
            // being added twice.
            repositoryItemLookupLocation.Items.Clear();

            // Each read of this property queries the locations again, as does the lookup below.
            var names = SortedLocationNames;

            repositoryItemLookupLocation.Items.AddRange(names);

            // The lookup is rebuilt on every location change, so parsing always sees the current
            // visible set.
            locationLookup = VisibleMiningLocations.SafeToDictionary(loc => loc.Name);
        }

        private List<string> SortedLocationNames
        {
            get
            {
                // Names come from VisibleMiningLocations, so the combo and the lookup cover the
                // same set.
                var names = VisibleMiningLocations.Select(loc => loc.Name).ToList();

                // NaturalComparer orders embedded numbers by value, so "L2" sorts before "L10".
                names.Sort(new NaturalComparer());

                return names;
            }
        }

        private List<LocationDefinition> VisibleMiningLocations
        {
            // A new filtered list is built on every read, using
            // Precedences2DSection.ShouldShowInDiagram with false as its last argument.
            get { return CurrentSchedule.MiningLocations.Where(h => Precedences2DSection.ShouldShowInDiagram(CurrentScenario, h, false)).ToList(); }
        }

        private void RunNamedWildcardBuilder(object sender, ButtonPressedEventArgs e)
        {
            // The Close-kind button is the named wildcard builder button. The combo dropdown
            // button is ignored here.
            if (e.Button.Kind == ButtonPredefines.Close)
            {
                // There is no row to edit when the focused row is not a LocationPrecedence.
                var prec = gridViewPrecedences.GetFocusedRow() as LocationPrecedence;

                if (prec != null)
                {
                    // The editor text is read before the dialog opens, so text that is typed but
                    // not yet committed is passed to the builder. The editor is closed afterwards.
                    var text = ((TextEdit)gridViewPrecedences.ActiveEditor).Text;
                    // The builder edits the predecessor only when the focused column's field is
                    // exactly "Predecessor". Any other column, such as Successor, gives false.
                    var isPredecessor = gridViewPrecedences.FocusedColumn.FieldName.Equals("Predecessor");

                    // The using block disposes the modal dialog once ShowDialog returns.
                    using (var dia = new NamedWildcardBuilder(SortedLocationNames, CurrentSchedule.LocationsLookup, prec, text, isPredecessor, CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.NamedWildcardLocationDefinitions))
                    {
                        dia.ShowDialog(this);
                    }

                    // Closing the editor ends the in-place edit, so the cell shows the row's value
                    // again.
                    gridViewPrecedences.CloseEditor();
                }
            }
        }

        /// <summary>
        /// Releases the container's components before the base class disposes the rest of the
        /// control.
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
        /// Builds the grid with the Active, HasNamedWildcard, Predecessor, Delay, Successor and
        /// Comments columns in that order. Rows whose Active is false get a gray background and
        /// gray text. The combo's buttons are Combo at index 0 and Close at index 1, which OnLoad
        /// and RunNamedWildcardBuilder depend on. The FieldNames "Predecessor" and "Successor" must
        /// match the property names checked in PrecedenceListChanged and RunNamedWildcardBuilder.
        /// The list controls dock to the top, and the grid fills the rest of the control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.AppearanceObjectEx activeColumnAppearance = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx cellValueAppearance = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition activeCondition = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition inactiveCondition = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx inactiveColumnAppearance = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject builderButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip builderSuperToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem builderToolTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem builderToolTipBody = new DevExpress.Utils.ToolTipItem();
            colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            bindingSourcePrecedences = new System.Windows.Forms.BindingSource(components);
            gridControlPrecedences = new MineSched.UI.DX.Grids.MineSchedGridControl();
            gridViewPrecedences = new MineSched.UI.DX.Grids.MineSchedGridView();
            colHasNamedWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colPredecessor = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemLookupLocation = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            colDelayDays = new DevExpress.XtraGrid.Columns.GridColumn();
            colSuccessor = new DevExpress.XtraGrid.Columns.GridColumn();
            colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            commonListControls = new MineSched.UI.DX.CommonListControls();
            imageListHeaderImages = new System.Windows.Forms.ImageList(components);
            repositoryItemLocationImage = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            colName = new DevExpress.XtraGrid.Columns.GridColumn();
            dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)runTimeCustomisationComponent1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourcePrecedences).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControlPrecedences).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewPrecedences).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLookupLocation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLocationImage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider1).BeginInit();
            SuspendLayout();
            // 
            // colActive
            // 
            colActive.FieldName = "Active";
            colActive.ImageIndex = 0;
            colActive.MaxWidth = 33;
            colActive.MinWidth = 33;
            colActive.Name = "colActive";
            colActive.OptionsColumn.ShowCaption = false;
            colActive.Visible = true;
            colActive.VisibleIndex = 0;
            colActive.Width = 33;
            // 
            // bindingSourcePrecedences
            // 
            bindingSourcePrecedences.DataSource = typeof(LocationPrecedence);
            // 
            // gridControlPrecedences
            // 
            gridControlPrecedences.DataSource = bindingSourcePrecedences;
            gridControlPrecedences.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlPrecedences.Location = new System.Drawing.Point(0, 24);
            gridControlPrecedences.MainView = gridViewPrecedences;
            gridControlPrecedences.Name = "gridControlPrecedences";
            gridControlPrecedences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemLookupLocation,
                repositoryItemCheckEdit1});
            gridControlPrecedences.Size = new System.Drawing.Size(413, 395);
            gridControlPrecedences.TabIndex = 0;
            gridControlPrecedences.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridViewPrecedences});
            // 
            // gridViewPrecedences
            // 
            gridViewPrecedences.ActiveColumnStyleAppearance = activeColumnAppearance;
            gridViewPrecedences.Appearance.Empty.BackColor = System.Drawing.Color.White;
            gridViewPrecedences.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            gridViewPrecedences.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            gridViewPrecedences.Appearance.Empty.Options.UseBackColor = true;
            gridViewPrecedences.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            gridViewPrecedences.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewPrecedences.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            gridViewPrecedences.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridViewPrecedences.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            gridViewPrecedences.Appearance.SelectedRow.Options.UseBackColor = true;
            cellValueAppearance.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            cellValueAppearance.Options.UseForeColor = true;
            gridViewPrecedences.CellValueDefaultAppearance = cellValueAppearance;
            gridViewPrecedences.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colActive,
                colHasNamedWildcard,
                colPredecessor,
                colDelayDays,
                colSuccessor,
                colComments});
            gridViewPrecedences.CommonControls = commonListControls;
            gridViewPrecedences.DisableMouseWheelInEditors = true;
            activeCondition.ApplyToRow = true;
            activeCondition.Column = colActive;
            activeCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            activeCondition.Value1 = true;
            inactiveCondition.Appearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            inactiveCondition.Appearance.ForeColor = System.Drawing.Color.Gray;
            inactiveCondition.Appearance.Options.UseBackColor = true;
            inactiveCondition.Appearance.Options.UseForeColor = true;
            inactiveCondition.ApplyToRow = true;
            inactiveCondition.Column = colActive;
            inactiveCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            inactiveCondition.Value1 = false;
            gridViewPrecedences.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
                activeCondition,
                inactiveCondition});
            gridViewPrecedences.GridControl = gridControlPrecedences;
            gridViewPrecedences.Images = imageListHeaderImages;
            inactiveColumnAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            inactiveColumnAppearance.ForeColor = System.Drawing.Color.Gray;
            inactiveColumnAppearance.Options.UseBackColor = true;
            inactiveColumnAppearance.Options.UseForeColor = true;
            gridViewPrecedences.InactiveColumnStyleAppearance = inactiveColumnAppearance;
            gridViewPrecedences.IndicatorWidth = 30;
            gridViewPrecedences.Name = "gridViewPrecedences";
            gridViewPrecedences.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            gridViewPrecedences.OptionsCustomization.AllowColumnMoving = false;
            gridViewPrecedences.OptionsCustomization.AllowFilter = false;
            gridViewPrecedences.OptionsCustomization.AllowGroup = false;
            gridViewPrecedences.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewPrecedences.OptionsCustomization.AllowSort = false;
            gridViewPrecedences.OptionsNavigation.AutoFocusNewRow = true;
            gridViewPrecedences.OptionsSelection.EnableAppearanceHideSelection = false;
            gridViewPrecedences.OptionsSelection.MultiSelect = true;
            gridViewPrecedences.OptionsView.ColumnAutoWidth = false;
            gridViewPrecedences.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridViewPrecedences.OptionsView.ShowGroupPanel = false;
            // 
            // colHasNamedWildcard
            // 
            colHasNamedWildcard.ColumnEdit = repositoryItemCheckEdit1;
            colHasNamedWildcard.FieldName = "HasNamedWildcard";
            colHasNamedWildcard.Name = "colHasNamedWildcard";
            colHasNamedWildcard.OptionsColumn.AllowMove = false;
            colHasNamedWildcard.OptionsColumn.AllowSize = false;
            colHasNamedWildcard.OptionsColumn.FixedWidth = true;
            colHasNamedWildcard.OptionsColumn.ShowCaption = false;
            colHasNamedWildcard.OptionsFilter.AllowFilter = false;
            colHasNamedWildcard.Visible = true;
            colHasNamedWildcard.VisibleIndex = 1;
            colHasNamedWildcard.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style15;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.ValueChecked = "";
            repositoryItemCheckEdit1.ValueGrayed = "";
            repositoryItemCheckEdit1.ValueUnchecked = "";
            // 
            // colPredecessor
            // 
            colPredecessor.ColumnEdit = repositoryItemLookupLocation;
            colPredecessor.FieldName = "Predecessor";
            colPredecessor.Name = "colPredecessor";
            colPredecessor.Visible = true;
            colPredecessor.VisibleIndex = 2;
            colPredecessor.Width = 99;
            // 
            // repositoryItemLookupLocation
            // 
            repositoryItemLookupLocation.AutoHeight = false;
            builderToolTipTitle.Text = Resources.Named_Wildcard_Builder_Button_SuperToolTip_Title;
            builderToolTipBody.LeftIndent = 6;
            builderToolTipBody.Text = Resources.Named_Wildcard_Builder_Button_SuperToolTip_Body;
            builderSuperToolTip.Items.Add(builderToolTipTitle);
            builderSuperToolTip.Items.Add(builderToolTipBody);
            repositoryItemLookupLocation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), builderButtonAppearance, "", null, builderSuperToolTip, false)});
            repositoryItemLookupLocation.Name = "repositoryItemLookupLocation";
            // 
            // colDelayDays
            // 
            colDelayDays.Caption = "Delay";
            colDelayDays.FieldName = "DelayDays";
            colDelayDays.Name = "colDelayDays";
            colDelayDays.Visible = true;
            colDelayDays.VisibleIndex = 3;
            // 
            // colSuccessor
            // 
            colSuccessor.ColumnEdit = repositoryItemLookupLocation;
            colSuccessor.FieldName = "Successor";
            colSuccessor.Name = "colSuccessor";
            colSuccessor.Visible = true;
            colSuccessor.VisibleIndex = 4;
            colSuccessor.Width = 99;
            // 
            // colComments
            // 
            colComments.FieldName = "Comments";
            colComments.Name = "colComments";
            colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colComments.Width = 149;
            // 
            // commonListControls
            // 
            commonListControls.AddButtonCaption = "Insert";
            commonListControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            commonListControls.Caption = "Precedences";
            commonListControls.Dock = System.Windows.Forms.DockStyle.Top;
            commonListControls.Location = new System.Drawing.Point(0, 0);
            commonListControls.Name = "commonListControls";
            commonListControls.RemoveButtonCaption = "Delete";
            commonListControls.ShowMoveDownButton = false;
            commonListControls.ShowMoveUpButton = false;
            commonListControls.Size = new System.Drawing.Size(413, 24);
            commonListControls.TabIndex = 1;
            // 
            // imageListHeaderImages
            // 
            imageListHeaderImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageListHeaderImages.ImageSize = new System.Drawing.Size(16, 16);
            imageListHeaderImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // repositoryItemLocationImage
            // 
            repositoryItemLocationImage.Name = "repositoryItemLocationImage";
            repositoryItemLocationImage.ReadOnly = true;
            repositoryItemLocationImage.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // colImage
            // 
            colImage.ColumnEdit = repositoryItemLocationImage;
            colImage.FieldName = "Image";
            colImage.MaxWidth = 26;
            colImage.MinWidth = 26;
            colImage.Name = "colImage";
            colImage.OptionsColumn.AllowEdit = false;
            colImage.OptionsColumn.FixedWidth = true;
            colImage.Visible = true;
            colImage.VisibleIndex = 0;
            colImage.Width = 26;
            // 
            // colName
            // 
            colName.FieldName = "Name";
            colName.Name = "colName";
            colName.OptionsColumn.AllowEdit = false;
            colName.Visible = true;
            colName.VisibleIndex = 1;
            colName.Width = 357;
            // 
            // dxErrorProvider1
            // 
            dxErrorProvider1.ContainerControl = this;
            // 
            // LocationPrecedenceList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gridControlPrecedences);
            Controls.Add(commonListControls);
            Name = "LocationPrecedenceList";
            Size = new System.Drawing.Size(413, 419);
            ((System.ComponentModel.ISupportInitialize)runTimeCustomisationComponent1).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourcePrecedences).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControlPrecedences).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewPrecedences).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLookupLocation).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLocationImage).EndInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider1).EndInit();
            ResumeLayout(false);
        }
    }
}
