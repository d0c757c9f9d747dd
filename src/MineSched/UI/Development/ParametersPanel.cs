/*
 * Shows and edits one heading-parameter list of the current development design in a grid. The list
 * is either the initial parameters or the parameters along headings, chosen before a scenario
 * connects. OnConnectCanvas creates the filter-mode controller. OnDeferredAfterInitialized then
 * binds the lookup sources, sets the default sort, rebuilds the user-parameter columns, binds the
 * parameter list and creates the canvas selection synchroniser, which needs that controller, so
 * the canvas must connect first. Nested classes narrow rows to the headings selected on the
 * canvas, mirror grid and canvas selection, and export and import the visible rows through a
 * worksheet whose column order the writer and reader share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Graphics;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.DynamicProperties;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;
using Color = System.Drawing.Color;
using Profile = MineSched.Model.Development.Profile;

namespace MineSched.UI.Development
{
    /// <summary>
    /// A panel for displaying parameters in a <see cref="DevelopmentCanvas"/>.
    /// </summary>
    [ToolboxItem(true)]
    public partial class ParametersPanel : DevelopmentPanel
    {
        /// <summary>
        /// Picks which list of the design CurrentParameters returns.
        /// </summary>
        [NonLocalised]
        public enum ParametersToDisplayEnum
        {
            InitialParameters,
            ParametersAlongHeading
        }

        /// <summary>
        /// Created in OnConnectCanvas and disposed in OnDisconnectCanvas. The synchroniser, the
        /// settings load and save, and the sheet editing controller all use it, so it must exist
        /// before any of them run.
        /// </summary>
        private ParametersFilterModeController modeController;
        /// <summary>
        /// Created at the end of OnDeferredAfterInitialized and disposed with the canvas
        /// connection.
        /// </summary>
        private CanvasSelectionSyncronizer syncronizer;
        /// <summary>
        /// The sheet editing controller reads this too. When it is false, worksheet import updates
        /// the existing rows in place instead of replacing the list.
        /// </summary>
        private bool allowAddingParameters = false;
        private bool showTextUserParameters = false;
        private bool showNumericUserParameters = false;
        /// <summary>
        /// Can change only while no scenario is connected; see the ParametersToDisplay setter.
        /// </summary>
        private ParametersToDisplayEnum parametersToDisplay = ParametersToDisplayEnum.InitialParameters;
        private ParametersSheetEditingController sheetEditingController;
        /// <summary>
        /// Wraps the grid view's BeginUpdate and EndUpdate, so that a using block over
        /// UpdateBlock() batches column and sort changes into one repaint.
        /// </summary>
        private BeginEndUpdater gridUpdater;

        public ParametersPanel()
        {
            // Must run first: the updater binds to gridViewParameters methods, and the sheet
            // controller's constructor reads commonListControls.
            InitializeComponent();
            gridUpdater = new BeginEndUpdater(gridViewParameters.BeginUpdate, gridViewParameters.EndUpdate);
            sheetEditingController = new ParametersSheetEditingController(this);
        }

        /// <summary>
        /// Exposes the collection column's combo editor; the designer gives it no items of its own.
        /// </summary>
        public RepositoryItemComboBox CollectionsItemComboBox { get => collectionsItemComboBox; set => collectionsItemComboBox = value; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HeadingParameter FocusedParameter
        {
            // Gives null whenever the object at the focused handle is not a HeadingParameter.
            get { return gridViewParameters.GetRow(gridViewParameters.FocusedRowHandle) as HeadingParameter; }
        }

        /// <summary>
        /// The setter shows or hides all five list buttons together, lets Tab create a new row, and
        /// through the sheet controller switches import between replace and update-in-place.
        /// </summary>
        public bool AllowAddingParameters
        {
            get { return allowAddingParameters; }
            set
            {
                allowAddingParameters = value;
                commonListControls.ShowAddButton = value;
                commonListControls.ShowRemoveButton = value;
                commonListControls.ShowCopyButton = value;
                commonListControls.ShowMoveUpButton = value;
                commonListControls.ShowMoveDownButton = value;
                gridViewParameters.AllowNewRowWithTab = allowAddingParameters;
            }
        }

        public bool AllowHeadingChanges
        {
            // Heading editing is on when the column is not read-only; the setter keeps ReadOnly
            // and AllowEdit as opposites.
            get { return !colName.OptionsColumn.ReadOnly; }
            set
            {
                colName.OptionsColumn.ReadOnly = !value;
                colName.OptionsColumn.AllowEdit = value;
            }
        }

        public bool ShowLengthColumn
        {
            get { return colLengthAlongHeading.Visible; }
            set { colLengthAlongHeading.Visible = value; }
        }

        public bool ShowCollectionColumn
        {
            get { return collectionGridColumn.Visible; }
            set { collectionGridColumn.Visible = value; }
        }

        /// <summary>
        /// The setter rebuilds the columns, which does nothing until a schedule is connected.
        /// </summary>
        public bool ShowTextUserParameters
        {
            get { return showTextUserParameters; }
            set
            {
                showTextUserParameters = value;
                RefreshColumns();
            }
        }

        /// <summary>
        /// Same as ShowTextUserParameters, but for numeric user parameters.
        /// </summary>
        public bool ShowNumericUserParameters
        {
            get { return showNumericUserParameters; }
            set
            {
                showNumericUserParameters = value;
                RefreshColumns();
            }
        }

        /// <summary>
        /// Needs CurrentDevelopment to be set. Any enum value other than the two handled ones
        /// throws.
        /// </summary>
        public HeadingParametersBindingList CurrentParameters
        {
            get
            {
                if (ParametersToDisplay == ParametersToDisplayEnum.InitialParameters)
                {
                    return CurrentDevelopment.Design.InitialParameters;
                }

                if (ParametersToDisplay == ParametersToDisplayEnum.ParametersAlongHeading)
                {
                    return CurrentDevelopment.Design.Parameters;
                }

                throw new InvalidOperationException();
            }
        }

        public ParametersToDisplayEnum ParametersToDisplay
        {
            get { return parametersToDisplay; }
            set
            {
                // The choice is fixed once a scenario is connected, because
                // OnDeferredAfterInitialized binds the grid to the list chosen here; set it before
                // connecting.
                if (CurrentScenario != null)
                {
                    throw new InvalidOperationException();
                }

                parametersToDisplay = value;
            }
        }

        /// <summary>
        /// Gives an empty array while the binding source still holds the Profile type itself, as
        /// after OnDisconnectScenario. Otherwise it gives a fresh array on each call.
        /// </summary>
        public Profile[] CurrentProfiles
        {
            get
            {
                var res = new Profile[0];

                if (bindingSourceProfiles.DataSource is IEnumerable<Profile>)
                {
                    res = (bindingSourceProfiles.DataSource as IEnumerable<Profile>).ToArray();
                }

                return res;
            }
        }

        /// <summary>
        /// Name of the settings element that OnSaveSettings writes and OnLoadSettings reads.
        /// </summary>
        internal string GridSettingsKey { get; set; }

        protected override void OnConnectScenarioReference()
        {
            sheetEditingController.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            commonListControls.Caption = GetLocalisedCaption();
        }

        protected override void OnDeferredAfterInitialized()
        {
            // Lookup sources are bound before the parameter list, so the editors can resolve
            // heading, profile and model values when the rows first appear.
            bindingSourceGeologicalSources.DataSource = CurrentSchedule.GeologicalModels;
            bindingSourceHeadings.DataSource = CurrentDevelopment.Design.HeadingsSortedByName;
            bindingSourceProfiles.DataSource = GetValidProfilesList();
            // Keeps the profile lookup in step with the design's profile list; see
            // Profiles_ListChanged.
            AddVisibleScenarioListChanged(CurrentDevelopment.Design.Profiles, Profiles_ListChanged);
            gridParameters.SuspendLayout();
            // Forcing initialisation while layout is suspended makes the view's columns available
            // before the sort is reset below.
            gridParameters.ForceInitialize();

            using (gridUpdater.UpdateBlock())
            {
                // Replaces the designer's sort by collection with a sort by heading, then by
                // length along the heading.
                gridViewParameters.SortInfo.Clear();
                gridViewParameters.SortInfo.AddRange(new[]
                    { new GridColumnSortInfo(colName, ColumnSortOrder.Ascending), new GridColumnSortInfo(colLengthAlongHeading, ColumnSortOrder.Ascending) }
                );
                
                RefreshColumns();
            }

            // The data is bound only after the user-parameter columns exist.
            bindingSourceHeadingParameters.DataSource = CurrentParameters;
            // Uses modeController, so OnConnectCanvas must already have run.
            syncronizer = new ParametersCanvasSelectionSyncronizer(this, Canvas, gridViewParameters,
                modeController);
            gridParameters.ResumeLayout();
        }

        protected override void OnDisconnectScenario()
        {
            // Setting each source back to its item type keeps the grid's column schema while
            // dropping every scenario object.
            bindingSourceHeadingParameters.DataSource = typeof(HeadingParameter);
            bindingSourceGeologicalSources.DataSource = typeof(GeologicalModelSource);
            bindingSourceProfiles.DataSource = typeof(Profile);
            bindingSourceHeadings.DataSource = typeof(Heading);
        }

        protected override void OnConnectCanvas()
        {
            // Links the canvas selection filter to this grid and its list buttons; the sheet
            // controller uses it to choose which rows to export.
            modeController = new ParametersFilterModeController(Canvas, gridViewParameters, commonListControls);
            modeController.FilterApplied += ModeControllerOnFilterApplied;
            sheetEditingController.FilterModeController = modeController;
            var editUserDefinedParameters = new BarButtonItem
            {
                Caption = string.Empty,
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                Visibility = BarItemVisibility.Always,
                Glyph = Properties.Resources.settings16,
                SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.Development_ParametersPanel_EditUserDefinedParameters_Caption))
            };

            // Adds the user-parameter settings button at the end of the list controls, at index
            // ItemCount, and wires it to the definitions dialog.
            commonListControls.AddCustomItem("EditUserDefinedParameters", editUserDefinedParameters,
                (s, e) => ShowUserParametersDialog(), commonListControls.ItemCount, false, false);
        }

        protected override void OnDisconnectCanvas()
        {
            // Both null checks let this run safely before a connect or twice in a row.
            if (modeController != null)
            {
                modeController.FilterApplied -= ModeControllerOnFilterApplied;
                modeController.Dispose();
                modeController = null;
            }

            if (syncronizer != null)
            {
                syncronizer.Dispose();
                syncronizer = null;
            }
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // Deferred through ActionQueue. It reads back the three child elements that
            // OnSaveSettings writes, and it needs modeController to exist when the action runs.
            ActionQueue.Add(delegate
            {
                XElement layout = settings[GridSettingsKey];
                commonListControls.SetLayoutXML(layout.Element("commonListControls"));
                GridLayoutHelper.SetLayoutXML(gridViewParameters, layout.Element("grid"));
                modeController.LoadSettings(layout.Element("autofilter"));
            });
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes grid layout, autofilter state and list-control layout under GridSettingsKey,
            // using the element names that OnLoadSettings looks up.
            settings.Set(new XElement(GridSettingsKey,
                new XElement("grid", GridLayoutHelper.GetLayoutXML(gridViewParameters)),
                new XElement("autofilter", modeController.SaveSettings()),
                new XElement("commonListControls", commonListControls.GetLayoutXML())
            ));
        }

        /// <summary>
        /// After the canvas filter is reapplied, refocuses and reselects the first selected object
        /// when it is a parameter. The grid rows may have changed, so the old focus cannot be kept.
        /// </summary>
        private void ModeControllerOnFilterApplied(object sender, EventArgs e)
        {
            if (Canvas != null && CurrentDevelopment != null)
            {
                if (Selection.SelectedObjects.FirstOrDefault() is HeadingParameter selectedParameter)
                {
                    // The list index is turned into a row handle of the current sorted view. For
                    // example, list item 5 may sit at row handle 2 after sorting.
                    int rowHandle = gridViewParameters.GetRowHandle(CurrentParameters.IndexOf(selectedParameter));

                    gridViewParameters.ClearSelection();
                    gridViewParameters.FocusedRowHandle = rowHandle;
                    gridViewParameters.SelectRow(rowHandle);
                }
            }
        }

        /// <summary>
        /// Leaves out null profiles and profiles without a name, and takes a list snapshot. Gives
        /// an empty array when no development is loaded.
        /// </summary>
        private IEnumerable<Profile> GetValidProfilesList()
        {
            IEnumerable<Profile> profiles = new Profile[0];
            var dev = CurrentDevelopment?.Design;

            if (dev != null)
            {
                profiles = dev.Profiles.Where(p => p != null && !string.IsNullOrEmpty(p.Name)).ToList();
            }
            return profiles;
        }

        /// <summary>
        /// On a deletion, the grid refreshes first so cells that showed the removed profile redraw.
        /// The lookup list is rebuilt for every kind of change.
        /// </summary>
        private void Profiles_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                gridViewParameters.RefreshData();
            }

            bindingSourceProfiles.DataSource = GetValidProfilesList();
        }

        private void ShowUserParametersDialog()
        {
            // Storage and columns are rebuilt only when the dialog reports true.
            if (EditUserDefinedParametersForm.ShowDialog(this, ScenarioReference))
            {
                RefreshStorage();
            }
        }

        /// <summary>
        /// After the user-parameter definitions change, resizes each parameter's dynamic storage
        /// and rebuilds the columns, all inside one grid update block.
        /// </summary>
        private void RefreshStorage()
        {
            if (CurrentDevelopment != null)
            {
                using (gridUpdater.UpdateBlock())
                {
                    CurrentDevelopment.Design.AdjustParameterStorage(CurrentSchedule.UserDefinedParameters);
                    RefreshColumns();
                }
            }
        }

        private void RefreshColumns()
        {
            if (CurrentSchedule != null)
            {
                // Passing true resets metadata as well as values, so properties added for new
                // definitions show up as columns.
                bindingSourceHeadingParameters.ResetBindings(true);
                GridBindingHelper.RefreshUserParameterColumns(gridViewParameters, CurrentParameters, gridUpdater, CurrentSchedule, showNumericUserParameters, showTextUserParameters, true, true);
            }
        }

        /// <summary>
        /// Posts the chosen model straight away, so the row's value changes on selection instead of
        /// when the cell loses focus.
        /// </summary>
        private void repositoryItemGridLookUpModels_EditValueChanged(object sender, EventArgs e)
        {
            gridViewParameters.PostEditor();
        }

        private void repositoryItemGridLookUpProfile_EditValueChanged(object sender, EventArgs e)
        {
            gridViewParameters.PostEditor();
        }

        /// <summary>
        /// Blank or whitespace-only text typed into a lookup clears the value and marks the event
        /// handled. Any other text that matches no item is left to the editor's default handling.
        /// </summary>
        private void HandleNull_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            if (e.DisplayValue == null || e.DisplayValue.ToString().Trim() == string.Empty)
            {
                var edit = (BaseEdit)sender;
                edit.EditValue = null;
                e.Handled = true;
            }
        }

        private void repositoryItemLookUpProfile_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Sizes the popup to the profile count, capped at 15. For example, 4 profiles give 4
            // rows and 30 give 15. CurrentProfiles builds a new array on each call.
            repositoryItemLookUpProfile.DropDownRows = Math.Min(CurrentProfiles.Count(), 15);
        }

        /// <summary>
        /// In a user-parameter column, a null cell shows the definition's background value as its
        /// text.
        /// </summary>
        private void gridViewParameters_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.Tag is UserDefinedParameterDefinition && e.Value == null)
            {
                var definition = (UserDefinedParameterDefinition)e.Column.Tag;
                e.DisplayText = definition.BackgroundValue.ToString();
            }
        }

        /// <summary>
        /// Gives empty user-parameter cells the default-value appearance, so the background text
        /// set above stands out from real entries. The row handle goes through the data-source
        /// index because CurrentParameters is indexed in list order, not view order.
        /// </summary>
        private void gridViewParameters_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.Tag is UserDefinedParameterDefinition)
            {
                int dataSourceRowIndex = gridViewParameters.GetDataSourceRowIndex(e.RowHandle);
                HeadingParameter parameter = CurrentParameters[dataSourceRowIndex];
                var value = parameter.Properties.GetValue((UserDefinedParameterDefinition)e.Column.Tag, parameter);

                if (value == null || value.ToString() == string.Empty)
                {
                    e.Appearance.Assign(MineSchedGridConstants.DefaultCellValueDefaultAppearance);
                }
            }
        }

        /// <summary>
        /// In the heading column, a missing heading sorts first and the same instance compares
        /// equal. Otherwise headings compare by their ordinal in the design's HeadingIndexes. For
        /// example, ordinals 3 and 7 give a negative result. Any other column keeps its default
        /// sort.
        /// </summary>
        private void gridViewParameters_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == colName)
            {
                var heading1 = e.Value1 as Heading;
                var heading2 = e.Value2 as Heading;

                if (heading1 == null && heading2 != null)
                {
                    e.Result = -1;
                }
                else if (heading1 != null && heading2 == null)
                {
                    e.Result = +1;
                }
                else if (object.ReferenceEquals(heading1, heading2))
                {
                    e.Result = 0;
                }
                else
                {
                    var ordinals = CurrentDevelopment.Design.HeadingIndexes;
                    e.Result = ordinals[heading1].CompareTo(ordinals[heading2]);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Filter mode for this grid: it keeps the rows whose heading is among the objects selected
        /// on the canvas, and new rows get a selected heading.
        /// </summary>
        private class ParametersFilterModeController : CanvasSelectionFilterModeController<HeadingParameter>
        {
            public ParametersFilterModeController(DevelopmentCanvas canvas, GridView gridView,
                CommonListControls listControls)
                : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping,
                    GridFilteringButtonStyle.DontShowInNewGroup)
            {
            }

            /// <summary>
            /// Keys the lookup by heading whether the selected item is a parameter or a heading.
            /// Selecting one parameter therefore keeps every parameter of that heading.
            /// </summary>
            protected override void CreateFilterLookup(IDictionary<object, bool> result)
            {
                foreach (object item in FilteredObjects)
                {
                    HeadingParameter parameter = item as HeadingParameter;
                    if (parameter != null && parameter.Heading != null)
                    {
                        result[parameter.Heading] = true;
                    }
                    else if (item is Heading)
                    {
                        result[item] = true;
                    }
                }
            }

            /// <summary>
            /// A row without a heading always passes; otherwise the canvas's current schedule
            /// filter must accept the heading.
            /// </summary>
            protected override bool CanObjectBeVisible(HeadingParameter row)
            {
                return row.Heading == null || Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(row.Heading);
            }

            /// <summary>
            /// A row without a heading never matches a selection, so such rows drop out while
            /// filter mode is on.
            /// </summary>
            protected override bool ShouldObjectBeVisible(HeadingParameter row,
                IDictionary<object, bool> selectedObjects)
            {
                return row != null && row.Heading != null && selectedObjects.ContainsKey(row.Heading);
            }

            /// <summary>
            /// A row added in filter mode takes the first selected heading, so it stays visible
            /// under the filter.
            /// </summary>
            protected override void InitNewFilterModeRow(HeadingParameter row)
            {
                Heading heading = FilteredObjects.OfType<Heading>().FirstOrDefault();
                if (heading != null)
                {
                    row.Heading = heading;
                }
            }
        }

        /// <summary>
        /// Links grid rows with canvas objects by heading, in both directions.
        /// </summary>
        private class ParametersCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            private readonly ParametersPanel panel;

            public ParametersCanvasSelectionSyncronizer(ParametersPanel panel, DevelopmentCanvas canvas, GridView grid,
                IGridFilterModeController filterController)
                : base(canvas, grid, filterController)
            {
                this.panel = panel;
            }

            /// <summary>
            /// Highlights on the canvas only the heading of the hovered row, if it has one.
            /// </summary>
            protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles,
                Dictionary<object, bool> objects)
            {
                var param = Grid.GetRow(hoverRowHandle) as HeadingParameter;
                if (param != null && param.Heading != null)
                {
                    objects[param.Heading] = true;
                }
            }

            /// <summary>
            /// Gathers the headings of the selected headings and parameters, then marks every
            /// visible row whose parameter belongs to one of them.
            /// </summary>
            protected override void GetRowsForObjects(IDictionary<object, bool> selected,
                Dictionary<int, bool> rows)
            {
                var headings = new Dictionary<Heading, bool>();
                foreach (object obj in selected.Keys)
                {
                    var heading = obj as Heading;
                    var param = obj as HeadingParameter;
                    if (heading != null)
                    {
                        headings[heading] = true;
                    }
                    else if (param != null && param.Heading != null)
                    {
                        headings[param.Heading] = true;
                    }
                }

                HeadingParametersBindingList paramList = panel.CurrentParameters;
                foreach (int index in GridHelper.GetVisibleRowIndexes(Grid))
                {
                    // Skips visible indexes that fall past the end of the list.
                    if (index < paramList.Count)
                    {
                        HeadingParameter p = paramList[index];
                        if (p.Heading != null && headings.ContainsKey(p.Heading))
                        {
                            int rowHandle = Grid.GetRowHandle(index);
                            rows[rowHandle] = true;
                        }
                    }
                }
            }
        }

        private class ParametersSheetEditingController : DataSheetEditingController
        {
            private readonly ParametersPanel panel;

            public ParametersSheetEditingController(ParametersPanel panel) : base(panel.commonListControls, -1)
            {
                this.panel = panel;
            }

            /// <summary>
            /// Follows the panel's flag; assigning a value has no effect.
            /// </summary>
            public override bool AllowNewRows
            {
                get { return panel.allowAddingParameters; }
                set { }
            }

            protected override IWorksheetReaderWriter CreateReadWriter()
            {
                // A new reader-writer is built for each operation, so it picks up the current list
                // and column flags. Its fixed-count mode is the inverse of AllowNewRows.
                return new ParametersReadWriter(this, panel.Canvas, panel.CurrentParameters, panel.ShowLengthColumn,
                    panel.ShowCollectionColumn, !AllowNewRows);
            }

            protected override void OnGridDataModified()
            {
                // After an import, list bindings are reset and the grid refreshed before the base
                // notification.
                panel.CurrentParameters.ResetBindings();
                panel.gridViewParameters.RefreshData();
                base.OnGridDataModified();
            }
        }

        /// <summary>
        /// Column order, shared by the title, write and read steps: Heading, optional Length,
        /// Profile, Density, Model, optional Collection, one column for each user parameter with a
        /// code, then Comments. With both options on and two coded definitions there are 8 columns,
        /// with Comments at index 7.
        /// </summary>
        private class ParametersReadWriter : IWorksheetReaderWriter
        {
            private readonly
                BindingListWithDynamicProperties<HeadingParameter, UserDefinedParameterDefinition>
                parameters;

            private readonly bool writeLengthColumn;
            private readonly bool writeCollectionColumn;
            private readonly bool fixedNumberOfParameters;
            private readonly List<int> readonlyColumns = new List<int>();
            /// <summary>
            /// Cache of the comma-joined collection names, built on first use and kept for the life
            /// of this instance.
            /// </summary>
            private string namesList = string.Empty;
            private ParametersSheetEditingController controller;

            public DevelopmentCanvas Canvas { get; set; }

            /// <summary>
            /// Both the schedule and the development are reached through Canvas and are null when
            /// it is.
            /// </summary>
            private ScheduleDefinition CurrentSchedule => Canvas?.CurrentSchedule;

            public DevelopmentSetup CurrentDevelopment => CurrentSchedule?.DevelopmentSetup;

            /// <summary>
            /// Joins the names with commas and no spaces, for example "North,South". With no
            /// collections the cache stays empty and is rebuilt on each read.
            /// </summary>
            protected string DevCollectionsValidationList
            {
                get
                {
                    if (namesList.Equals(string.Empty))
                    {
                        var names = CurrentSchedule.DevelopmentCollections.Select(col => col.Name).ToArray();
                        var result = new System.Text.StringBuilder(string.Empty);
                        foreach (var name in names)
                        {
                            result.Append(result.Length == 0 ? string.Empty : ",");
                            result.Append(name);
                        }
                        namesList = result.ToString();
                    }
                    return namesList;
                }
            }

            public ParametersReadWriter(ParametersSheetEditingController controller, DevelopmentCanvas canvas, 
                BindingListWithDynamicProperties<HeadingParameter, UserDefinedParameterDefinition> parameters,
                bool writeLengthColumn, bool writeCollectionColumn, bool fixedNumberOfParameters)
            {
                this.controller = controller;
                this.Canvas = canvas;
                this.parameters = parameters;
                this.writeLengthColumn = writeLengthColumn;
                this.writeCollectionColumn = writeCollectionColumn;
                this.fixedNumberOfParameters = fixedNumberOfParameters;
            }

            /// <summary>
            /// Row 0 holds titles and data starts at row 1. In fixed-count mode the heading column
            /// is marked read-only, because imported rows map to existing parameters by position.
            /// </summary>
            public void WriteColumnTitlesAndFormatting(IRange range)
            {
                int col = 0;
                readonlyColumns.Clear();
                if (fixedNumberOfParameters)
                {
                    readonlyColumns.Add(col);
                }

                range[0, col++].Value = "Heading";
                if (writeLengthColumn)
                {
                    range[0, col++].Value = "Length";
                }

                range[0, col++].Value = "Profile";
                range[0, col++].Value = "Density";
                range[0, col++].Value = "Model";

                if (writeCollectionColumn)
                {
                    range[0, col++].Value = "Collection";
                }

                // Definitions with an empty code get no column here, in the rows or on import,
                // which keeps the three layouts aligned.
                foreach (
                    UserDefinedParameterDefinition defn in CurrentSchedule.UserDefinedParameters)
                {
                    if (!string.IsNullOrEmpty(defn.Code))
                    {
                        range[0, col++].Value = defn.Code;
                    }
                }

                range[0, col++].Value = "Comments";

                foreach (int readonlyCol in readonlyColumns)
                {
                    // The whole read-only column is shaded first; the title colour applied below
                    // then overrides its header cell.
                    IRange c = range[1, readonlyCol].EntireColumn;
                    c.Interior.Color = WorkbookHelper.ReadOnlyCellBackColor;
                }

                // format header cells
                IRange headerCells = range[0, 0].EntireRow;

                headerCells.Font.Size = 12;
                headerCells.Interior.Color = WorkbookHelper.TitleCellBackColor;
                // Freezes the title row and the heading column.
                range[1, 1].SetFrozenCell();
            }

            /// <summary>
            /// Writes only the parameters that pass the current filter, in list order. ReadSheet
            /// relies on that same order in fixed-count mode.
            /// </summary>
            public void WriteRows(IRange range, ITaskHost host)
            {
                IList<HeadingParameter> visibleParameters;
                IList<HeadingParameter> hiddenParameters;

                GetVisibleParameters(out visibleParameters, out hiddenParameters);

                host.Progress.SetProgressRange(0, visibleParameters.Count);
                for (int row = 0; row < visibleParameters.Count; row++)
                {
                    HeadingParameter param = visibleParameters[row];

                    int col = 0;
                    int spreadsheetRow = row + 1;
                    range[spreadsheetRow, col++].Value = param.Heading != null ? param.Heading.Name : string.Empty;

                    if (writeLengthColumn)
                    {
                        // Written as text in the current culture, which is the form ReadDecimal
                        // parses back.
                        range[spreadsheetRow, col++].Value = param.LengthAlong.ToString();
                    }

                    range[spreadsheetRow, col++].Value = param.Profile != null ? param.Profile.Name : string.Empty;
                    range[spreadsheetRow, col++].Value = param.Density.HasValue ? param.Density.Value.ToString() : string.Empty;
                    range[spreadsheetRow, col++].Value = param.Model != null ? param.Model.Name : string.Empty;

                    if (writeCollectionColumn)
                    {
                        // Adds a stop-style list validation with an in-cell dropdown of collection
                        // names. When the heading or its collection is missing, the cell shows the
                        // default definition's name.
                        range[spreadsheetRow, col].Validation.Add(SpreadsheetGear.ValidationType.List,
                        SpreadsheetGear.ValidationAlertStyle.Stop, 
                        SpreadsheetGear.ValidationOperator.Between, 
                            this.DevCollectionsValidationList, 
                            string.Empty);
                        range[spreadsheetRow, col].Validation.InCellDropdown = true;
                        range[spreadsheetRow, col++].Value = param.Heading != null && param.Heading.Collection != null ? param.Heading.Collection.Name : DevelopmentDefinition.Default.Name;
                    }

                    foreach (UserDefinedParameterDefinition defn in CurrentSchedule.UserDefinedParameters)
                    {
                        if (!string.IsNullOrEmpty(defn.Code))
                        {
                            object val = param[defn];
                            range[spreadsheetRow, col++].Value = val != null ? val.ToString() : string.Empty;
                        }
                    }

                    range[spreadsheetRow, col++].Value = param.Comments;

                    // Progress updates every 100 rows, at rows 0, 100, 200 and so on.
                    if (row % 100 == 0)
                    {
                        host.Progress.Progress = spreadsheetRow;
                    }
                }

                // Sets the progress to its end once the loop finishes.
                host.Progress.Progress = visibleParameters.Count;
            }

            public WorksheetValidationResult ReadSheet(ITaskHost host, IRange range)
            {
                var result = new WorksheetValidationResult();

                IList<HeadingParameter> visibleParameters;
                IList<HeadingParameter> hiddenParameters;

                GetVisibleParameters(out visibleParameters, out hiddenParameters);

                // Heading names are matched through the design's own lookup. Profile and model
                // names are matched ignoring case.
                IDictionary<string, Heading> headingMap = CurrentDevelopment.Design.HeadingsLookup;
                int emptyRows = 0;
                var profileLookup = CurrentDevelopment.Design.Profiles.ToDictionary(StringComparer.CurrentCultureIgnoreCase);
                var modelLookup =
                    CurrentSchedule.GeologicalModels.ToDictionary(StringComparer.CurrentCultureIgnoreCase);

                // The current setting is saved so the finally block can restore it. List-change
                // events stay off while rows are rebuilt.
                bool raise = parameters.RaiseListChangedEvents;
                // Fixed-count mode reads exactly as many rows as there are visible parameters;
                // otherwise every row in the range is scanned.
                int count = fixedNumberOfParameters ? visibleParameters.Count : range.RowCount;
                try
                {
                    parameters.RaiseListChangedEvents = false;
                    if (!fixedNumberOfParameters)
                    {
                        // Replace mode clears the whole list. Hidden parameters are appended again
                        // after the loop.
                        parameters.Clear();
                    }

                    host.Progress.SetProgressRange(0, count);
                    for (int row = 0; row < count; row++)
                    {
                        int spreadsheetRow = row + 1;
                        // In fixed-count mode, sheet row n updates the nth visible parameter and
                        // the heading cell is read but ignored; otherwise each row becomes a new
                        // list item.
                        HeadingParameter param = fixedNumberOfParameters
                            ? visibleParameters[row]
                            : parameters.AddNew();
                        bool valid = false;

                        int col = 0;
                        Heading heading = ReadNamedObject(headingMap, range[spreadsheetRow, col++].Text);
                        if (!fixedNumberOfParameters)
                        {
                            param.Heading = heading;
                        }

                        if (writeLengthColumn)
                        {
                            // A blank or unparseable length becomes 0.
                            param.LengthAlong = ReadDecimal(range[spreadsheetRow, col++].Text, 0m);
                            valid = valid || (param.LengthAlong > 0m);
                        }

                        // A row counts as having content once it has a heading or a positive
                        // length; later columns can also mark it.
                        valid = valid || (param.Heading != null) || (param.LengthAlong > 0m);

                        param.Profile = ReadNamedObject(profileLookup, range[spreadsheetRow, col++].Text);
                        param.Density = ReadDecimal(range[spreadsheetRow, col++].Text);
                        param.Model = ReadNamedObject(modelLookup, range[spreadsheetRow, col++].Text);
                        if (writeCollectionColumn)
                        {
                            string collectionName = range[spreadsheetRow, col++].Text;
                            // The collection is set on the heading itself, so it affects every
                            // parameter of that heading. A name that matches no collection
                            // exactly, case included, sets it to null.
                            if (param.Heading != null)
                            {
                                param.Heading.Collection = CurrentSchedule.DevelopmentCollections.FirstOrDefault(
                                                               collection => collection.Name == collectionName);
                            }
                        }

                        valid = valid || (param.Profile != null) || param.Density.HasValue || (param.Model != null);

                        foreach (
                            UserDefinedParameterDefinition defn in
                                CurrentSchedule.UserDefinedParameters)
                        {
                            if (!string.IsNullOrEmpty(defn.Code))
                            {
                                string val = range[spreadsheetRow, col].Text;
                                // A numeric value that parses marks the row valid even when it is
                                // 0; one that fails to parse is stored as null. Text values are
                                // stored as typed and count only when non-empty.
                                if (defn.Type == UserDefinedParameterType.Numeric)
                                {
                                    decimal dec;
                                    if (decimal.TryParse(val, out dec))
                                    {
                                        param[defn] = dec;
                                        valid = true;
                                    }
                                    else
                                    {
                                        param[defn] = null;
                                    }
                                }
                                else
                                {
                                    param[defn] = val;
                                    valid = valid || !string.IsNullOrEmpty(val);
                                }

                                // The column index moves only for coded definitions, matching the
                                // title row.
                                col++;
                            }
                        }

                        param.Comments = range[spreadsheetRow, col++].Text;
                        valid = valid || !string.IsNullOrEmpty(param.Comments);

                        // A row with no content is removed from the list, in either mode. After
                        // more than 50 such rows in a row, that is on the 51st, the scan stops.
                        if (valid)
                        {
                            emptyRows = 0;
                        }
                        else
                        {
                            parameters.Remove(param);
                            emptyRows++;
                            if (emptyRows > 50)
                            {
                                break;
                            }
                        }

                        if (row % 100 == 0)
                        {
                            host.Progress.Progress = spreadsheetRow;
                        }
                    }

                    if (!fixedNumberOfParameters)
                    {
                        // Appends the filtered-out parameters after the imported ones so the
                        // import does not lose them.
                        ListTools.AddRange(parameters, hiddenParameters);
                    }
                }
                finally
                {
                    // Runs on a normal finish, an early break or an exception: it completes the
                    // progress and restores event raising.
                    host.Progress.Progress = count;
                    parameters.RaiseListChangedEvents = raise;
                }

                // The result is always reported valid; bad cells become null or default values
                // instead of errors.
                result.Valid = true;
                return result;
            }

            /// <summary>
            /// Splits the list by the filter-mode controller when there is one, and otherwise by
            /// whether the canvas filter accepts each parameter's heading.
            /// </summary>
            private void GetVisibleParameters(out IList<HeadingParameter> visibleParameters, out IList<HeadingParameter> hiddenParameters)
            {
                if (controller.FilterModeController != null)
                {
                    ListTools.SplitByCondition(parameters, 
                        p => controller.FilterModeController.AcceptItem(p),
                        out visibleParameters, out hiddenParameters);
                }
                else
                {
                    IScheduleItemFilter filter = Canvas.FilteredScheduleSetup.CurrentFilter;
                    ListTools.SplitByCondition(parameters, 
                        p => filter.AcceptItem(p.Heading),
                        out visibleParameters, out hiddenParameters);
                }
            }

            /// <summary>
            /// Parses with the current culture. Blank or invalid text gives null.
            /// </summary>
            private decimal? ReadDecimal(string value)
            {
                decimal res;
                return decimal.TryParse(value, out res) ? (decimal?)res : null;
            }

            private decimal ReadDecimal(string value, decimal defaultValue)
            {
                return ReadDecimal(value) ?? defaultValue;
            }

            /// <summary>
            /// A null name or a name not in the dictionary gives default(T), which is null for
            /// these reference types.
            /// </summary>
            private T ReadNamedObject<T>(IDictionary<string, T> models, string name)
            {
                T val;
                return name != null && models.TryGetValue(name, out val) ? val : default(T);
            }

            /// <summary>
            /// Unlocks the whole range, then locks each read-only column from row 0 to the last
            /// row.
            /// </summary>
            public void ProtectColumns(IRange range)
            {
                range.Locked = false;
                foreach (int c in readonlyColumns)
                {
                    IRange column = range[0, c, range.RowCount - 1, c];
                    column.Locked = true;
                }
            }

            /// <summary>
            /// Fits each column's width to its contents.
            /// </summary>
            public void SizeColumns(IRange range)
            {
                range.Columns.AutoFit();
            }
        }
    }
}
