/*
 * Shows an editable grid of SeriesDefinition rows, bound to SeriesList, which
 * TryConnectToPreviewedChart sets to the Series list of the chart held by the attached ChartPart.
 * Setting ChartPreviewPart subscribes to that part's ChartDefinitionChanged event, so the grid
 * rebinds whenever the previewed chart changes. OnConnectScenario fills the cell editors' choices
 * from the current schedule. Every cell editor posts its value on each change, so the per-row
 * enable rules and the location and resource fetchers read current row values. OnPreviewUpdating
 * and OnPreviewUpdated form a pair: the first closes or posts the active editor, the second
 * refreshes the colour cells and reopens the colour editor.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Logic;
using MineSched.Logic.Outputs;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Charting;
using MineSched.UI.Core.DX.Editors;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.ScheduleDashboard.Parts;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

#endregion

namespace MineSched.UI.Production.ScheduleDashboard
{
    public partial class EditSeriesListControl : ScenarioAwareControl
    {
        #region Private Fields

        /// <summary>
        /// Static, so widths saved by one instance are restored by every later instance; keyed by
        /// column FieldName.
        /// </summary>
        private static Dictionary<string, int> columnSizesMap = new Dictionary<string, int>();

        /// <summary>
        /// Null until SeriesList is set; the SeriesList setter replaces null with an empty list
        /// before storing it here.
        /// </summary>
        private BindingList<SeriesDefinition> seriesDefinitions;

        #endregion Private Fields

        #region Public Constructors

        public EditSeriesListControl()
        {
            // The Show* properties below write straight to column visibility, so they only work
            // once the columns exist.
            InitializeComponent();

            ShowAxis = true;
            ShowColour = true;
            ShowChartSeriesType = true;

            mineSchedGridView1.DisableVisualUpdatesWithMultipleSelectionEditing = false;

            // The movement lookup gets the enum through the ignore variant with the listed members
            // passed in, while the axis and chart type lookups below take their whole enums.
            LookupControlUtils.SetEnumBindingSourceWithIgnore<CustomReportMaterialMovement>(repositoryItemLookUpEditMovement, Resources.Culture, Resources.ResourceManager, RuntimeResourceManager.Default, CustomReportMaterialMovement.None, CustomReportMaterialMovement.Stockpiled, CustomReportMaterialMovement.Delta, CustomReportMaterialMovement.Output, CustomReportMaterialMovement.MaterialMovedQuattroLocation, CustomReportMaterialMovement.MaterialRemovedFromQuattroLocation);
            LookupControlUtils.SetEnumBindingSource(repositoryItemLookUpEditAxis, typeof(SeriesDefinition.ChartAxis), Resources.Culture, Resources.ResourceManager, RuntimeResourceManager.Default);
            LookupControlUtils.SetEnumBindingSource(repositoryItemLookUpEditChartType, typeof(SeriesDefinition.ChartType), Resources.Culture, Resources.ResourceManager, RuntimeResourceManager.Default);

            // Must run in the constructor, because the ChartPreviewPart setter goes through
            // TryConnectToPreviewedChart, which reads targetSeriesButton. At this point SeriesList
            // is empty, so UpdateColumnSizes changes nothing.
            CreateCustomListControls();
            UpdateColumnSizes();
        }

        [DefaultValue(true)]
        public bool ShowChartSeriesType
        {
            get
            {
                return colType.Visible;
            }
            set
            {
                colType.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowColour
        {
            get
            {
                return colColour.Visible;
            }
            set
            {
                colColour.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowAxis
        {
            get
            {
                return colAxis.Visible;
            }
            set
            {
                colAxis.Visible = value;
            }
        }

        /// <summary>
        /// The chart preview that will listen for changes made to these series
        /// </summary>
        [Category("Behaviour")]
        public Parts.ChartPart ChartPreviewPart
        {
            get { return chartPreviewPart; }
            set
            {
                // Detach from the old part first so it cannot rebind this grid after it has been
                // replaced, and so setting the same part twice does not add a second handler.
                if (chartPreviewPart != null)
                {
                    chartPreviewPart.ChartDefinitionChanged -= ChartPreviewPartOnChartDefinitionChanged;
                }

                chartPreviewPart = value;

                if (chartPreviewPart != null)
                {
                    chartPreviewPart.ChartDefinitionChanged += ChartPreviewPartOnChartDefinitionChanged;
                }

                // Rebinds at once rather than waiting for the next ChartDefinitionChanged event.
                TryConnectToPreviewedChart();
                UpdateColumnSizes();
            }
        }

        /// <summary>
        /// The series definitions binding list to which this control is bound.
        /// 
        /// Always returns an object even if the binding list has not been set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<SeriesDefinition> SeriesList
        {
            get
            {
                // When nothing has been assigned, this returns a new empty list on each call that
                // is never stored, so items added to it do not reach the grid.
                return seriesDefinitions ?? new BindingList<SeriesDefinition>();
            }
            set
            {
                // Null becomes an empty list, so the grid always has a list to bind to and the
                // getter returns this same object afterwards.
                seriesDefinitions = value ?? new BindingList<SeriesDefinition>();
                bindingSourceSeries.DataSource = seriesDefinitions;

                UpdateColumnSizes();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEditingColour
        {
            // True only while the colour column holds focus, the same test OnPreviewUpdating uses
            // to choose between closing and posting the editor.
            get { return mineSchedGridView1.FocusedColumn == colColour; }
        }

        /// <summary>
        /// The currently focused series in the list
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SeriesDefinition CurrentSeries
        {
            get
            {
                // Null when no row is focused or the focused row is not a SeriesDefinition;
                // GetProductionLocations relies on this null check.
                return mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as SeriesDefinition;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<SeriesDefinition> SelectedSeries
        {
            get
            {
                // OfType drops handles whose row is not a SeriesDefinition, including rows that
                // come back as null.
                return mineSchedGridView1.GetSelectedRows().Select(row => mineSchedGridView1.GetRow(row)).OfType<SeriesDefinition>();
            }
        }

        private bool IsFocusedRowChartingActivity
        {
            get
            {
                // Get a reference to the focused row
                SeriesDefinition focusedSeriesDefinition = mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as SeriesDefinition;
                // The resources fetcher reads this each time the editor asks for data, so the list
                // follows the currently focused row.
                return IsEditingActivityForRow(focusedSeriesDefinition);
            }
        }
        
        #endregion

        #region Protected Methods

        protected override void OnConnectScenario()
        {
            # region Connect material types and locations

            // Cleared first so reconnecting to another scenario does not leave the previous
            // schedule's qualities in the list.
            repositoryItemComboBoxMaterialQuality.Items.Clear();
            repositoryItemComboBoxMaterialQuality.Items.AddRange(OutputsHelper.GetChartableQualities(CurrentSchedule, OutputsHelper.QualitiesFlags.IncludeAll).ToArray());

            // A fetcher rather than a fixed list, so the choices are rebuilt from the focused row
            // each time the editor asks for data.
            repositoryItemWildcardEditProductionLocations.DataSourceFetcher = GetProductionLocations;

            repositoryItemWildcardEditDevelopmentLocations.DataSourceFetcher = () => CurrentDevelopment.Design.HeadingsSortedByName;

            repositoryItemWildcardEditMaterialClasses.DataSourceFetcher = () => CurrentSchedule.MaterialClasses;

            // The development locations column appears only when the scenario configuration has
            // underground.
            colDevelopmentLocations.Visible = CurrentScenario.Configuration.HasUnderground();

            repositoryItemWildcardEditResources.DataSourceFetcher = () => IsFocusedRowChartingActivity
                ? CurrentSchedule.ActivitySetup.Resources.Cast<Resource>()
                : CurrentSchedule.MiningResourcesWithActuals.Cast<Resource>();

            # endregion

            # region Connect text parameters
            repositoryItemTextParametersEdit.DataSourceFetcher = () => CurrentScenario.ScheduleDefinition.UserDefinedParameters;

            // The column is shown only when the schedule has at least one Text-type user-defined
            // parameter.
            colTextParameters.Visible = CurrentSchedule.UserDefinedParameters.Any(p => p.Type == UserDefinedParameterType.Text);
            # endregion
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Stores the widths before the handle goes, so the next instance of this control opens
            // with them.
            SaveColumnSizes();

            base.OnHandleDestroyed(e);
        }

        #endregion

        #region Custom GridControl Behaviour
        private IEnumerable<INamedObject> GetProductionLocations()
        {
            if (CurrentScenario != null)
            {
                // Three cases: a material-type location quality gets only Mining-type mining
                // locations; a row with a movement gets material holders that are material
                // destinations; any other row gets all material holders. Mining location
                // collections and development definitions are left out in the last two cases.
                if (CurrentSeries != null && CurrentSeries.ChartedQuality != null && CurrentSeries.ChartedQuality.Type == ChartableQualityType.MaterialTypeLocationQuality)
                {
                    return CurrentSchedule.MiningLocations.Where(location => location.LocationType == LocationDefinition.LocationTypes.Mining);
                }
                else
                {
                    if (CurrentSeries != null && CurrentSeries.Movement != CustomReportMaterialMovement.None)
                    {
                        return CurrentSchedule.MaterialHolders
                            .Where
                            (
                                holder =>
                                    !MaterialMovementHelper.IsMiningLocationsCollection(holder)
                                    && !MaterialMovementHelper.IsDevelopmentDefinition(holder)
                                    && MaterialMovementHelper.IsMaterialDestination(holder)
                            );
                    }
                    else
                    {
                        return CurrentSchedule.MaterialHolders.Where
                            (
                                holder =>
                                    !MaterialMovementHelper.IsMiningLocationsCollection(holder)
                                    && !MaterialMovementHelper.IsDevelopmentDefinition(holder)
                            );
                    }
                }
            }

            // No scenario connected gives an empty list instead of null.
            return new INamedObject[0];
        }

        private void repositoryItemColorEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // If the user has requested that the colour be cleared, perform that.
            BaseEdit cellEditor = sender as BaseEdit;
            // Only the Delete button clears the colour. Setting EditValue to null reaches the
            // unbound colour column's IsSetData branch, which stores null in row.Colour.
            if (cellEditor != null && e.Button.Kind == ButtonPredefines.Delete)
            {
                cellEditor.EditValue = null;
            }
        }

        internal void OnPreviewUpdating()
        {
            // The colour editor is closed here and reopened by OnPreviewUpdated, because its
            // displayed value may come from the preview. Other editors only post their value into
            // the row.
            if (mineSchedGridView1.FocusedColumn == colColour)
            {
                mineSchedGridView1.CloseEditor();
            }
            else if (mineSchedGridView1.ActiveEditor != null)
            {
                mineSchedGridView1.PostEditor();
            }
        }

        internal void OnPreviewUpdated()
        {
            // Always refresh the colour column in case the preview 
            // has new default colours.
            for (int i = 0; i < SeriesList.Count; i++)
            {
                // Every row's colour cell is refreshed, because the unbound colour value can fall
                // back to the preview's colours, which may have changed.
                mineSchedGridView1.RefreshRowCell(mineSchedGridView1.GetRowHandle(i),
                    colColour);
            }
            // Refresh the colour editor so it is at the correct row
            // and has the correct colour.
            if (mineSchedGridView1.FocusedColumn == colColour)
            {
                mineSchedGridView1.ShowEditor();
            }
        }

        private void cellEditor_EditValueChanged(object sender, EventArgs e)
        {
            // Posting on each change writes the value into the SeriesDefinition at once instead of
            // waiting for the cell to lose focus. This keeps the RowColumnEnabled rules and the
            // fetchers, which read Movement, ChartedQuality and CurrentSeries, in step with what
            // the user just picked.
            BaseEdit cellEditor = sender as BaseEdit;
            if (cellEditor != null)
            {
                mineSchedGridView1.PostEditor();
            }
        }

        private void mineSchedGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            SeriesDefinition row = e.Row as SeriesDefinition;

            if (row != null)
            {
                if (e.Column == colName)
                {
                    // The name column is unbound and read-only, so its text is built from the row
                    // and the scenario configuration each time it is shown.
                    e.Value = row.GetFriendlyName(CurrentScenario.Configuration);
                }
                else if (e.Column == colColour)
                {
                    if (e.IsGetData)
                    {
                        // A stored colour always wins; the preview's colours are only a fallback
                        // for rows whose Colour is null.
                        e.Value = row.Colour;

                        if (e.Value == null && ChartPreviewPart != null)
                        {
                            Color[] actualColours = ChartPreviewPart.ActualSeriesColors;
                            // if there are different numbers of colours from the preview
                            // to the actual values then colours haven't been set yet.
                            if (actualColours.Length == SeriesList.Count)
                            {
                                // Example: with three series and three preview colours, a row at
                                // list index 1 with no stored colour shows actualColours[1]. If
                                // the preview holds two colours instead, the cell stays null.
                                e.Value = actualColours[e.ListSourceRowIndex];
                            }
                        }
                    }
                    else if (e.IsSetData)
                    {
                        if (e.Value != null)
                        {
                            // The editor supplies a Color, which the cast unboxes; a null value
                            // clears the override so the preview fallback applies again.
                            row.Colour = (Color)e.Value;
                        }
                        else
                        {
                            row.Colour = null;
                        }
                    }
                }
            }
        }

        private void repositoryItemTextParametersEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            BaseEdit cellEditor = sender as BaseEdit;

            if (cellEditor != null)
            {
                // The dialog opens on the cell's current filter text, and the cell changes only
                // when the user confirms with OK. The new value then reaches the row through
                // cellEditor_EditValueChanged.
                var textParametersEditorForm = new TextParametersEditorForm(this.CurrentSchedule, Convert.ToString(cellEditor.EditValue))
                {
                    StartPosition = FormStartPosition.CenterParent,
                };

                if (textParametersEditorForm.ShowDialog() == DialogResult.OK)
                {
                    cellEditor.EditValue = textParametersEditorForm.FilterString;
                }
            }
        }

        private void mineSchedGridView1_RowColumnEnabled(object sender, RowColumnEnabledEventArgs e)
        {
            SeriesDefinition row = mineSchedGridView1.GetRow(e.RowHandle) as SeriesDefinition;
            if (row != null)
            {
                // For an activity row: development locations, materials and movement are off,
                // resources are on. For any other row: materials and movement are on, while
                // development locations and resources are on only when Movement is None. Text
                // parameters are always on, and columns not named here keep whatever the event
                // already held.
                var isEditingActivity = IsEditingActivityForRow(row);
                RespondToRowColumnEnabled(colDevelopmentLocations, 
                    isEnabled: !isEditingActivity && row.Movement == CustomReportMaterialMovement.None, e: e);

                RespondToRowColumnEnabled(colMaterials, 
                    isEnabled: !isEditingActivity, e: e);

                RespondToRowColumnEnabled(colResources, 
                    isEnabled: isEditingActivity || row.Movement == CustomReportMaterialMovement.None, e: e);

                RespondToRowColumnEnabled(colTextParameters, 
                    isEnabled: true, e: e);

                RespondToRowColumnEnabled(colMovement, 
                    isEnabled: !isEditingActivity, e: e);
            }
        }

        private void RespondToRowColumnEnabled(GridColumn column, bool isEnabled, RowColumnEnabledEventArgs e)
        {
            // Each call touches the event only when it is about its own column, so the calls in
            // RowColumnEnabled can run one after another without interfering.
            if (e.Column == column)
            {
                e.ColumnEnabled = isEnabled;
            }
        }

        private bool IsEditingActivityForRow(SeriesDefinition row)
        {
            bool isEditingActivity = false;

            if (row != null)
            {
                // The row's charted quality, cast to string, is looked up as an activity name in
                // the current schedule.
                Activity activity = ActivityHelper.GetActivityByName(CurrentSchedule, (string)row.ChartedQuality);
                // A matching Equipment-type activity counts as not editing an activity, as does no
                // match. A null row also gives false.
                isEditingActivity = activity != null && activity.Type != ActivityType.Equipment;
            }

            return isEditingActivity;
        }
        #endregion

        #region Column Sizes

        private void UpdateColumnSizes()
        {
            // Only update the column widths if their widths have not been manually modified
            if (SeriesList.Any())
            {
                // An empty map means no widths have been saved yet, so the first instance that
                // shows series best-fits the columns and stores the result for later ones.
                if (!columnSizesMap.Any())
                {
                    AutosizeColumns();
                    SaveColumnSizes();
                }
                else
                {
                    LoadColumnSizes();
                }
            }
        }

        private void SaveColumnSizes()
        {
            foreach (GridColumn column in AllColumns)
            {
                // Overwrites any earlier width for the same field name.
                columnSizesMap[column.FieldName] = column.Width;
            }
        }

        private void LoadColumnSizes()
        {
            foreach (GridColumn column in AllColumns)
            {
                // Fields missing from the map keep their current width.
                if (columnSizesMap.ContainsKey(column.FieldName))
                {
                    column.Width = columnSizesMap[column.FieldName];
                }
            }
        }

        private void AutosizeColumns()
        {
            mineSchedGridView1.BestFitColumns();

            foreach (GridColumn col in AllColumns)
            {
                // Best-fit widths are clamped to 70 through 200 pixels: 250 becomes 200, 40
                // becomes 70, and 120 stays 120.
                col.Width = Math.Max(70, Math.Min(col.Width, 200));
            }
        }

        private IEnumerable<GridColumn> AllColumns
        {
            get
            {
                // Columns without a FieldName are left out because they could not be keys in the
                // size map. ToArray takes a snapshot so callers can change widths while looping.
                return mineSchedGridView1.Columns
                    .OfType<GridColumn>()
                    .Where(c => !String.IsNullOrEmpty(c.FieldName))
                    .OrderBy(c => c.VisibleIndex)
                    .ToArray();
            }
        }

        #endregion

        #region Custom Controls

        private void CreateCustomListControls()
        {
            // Set up the button used to toggle whether Target Lines for charts should be drawn
            targetSeriesButton = new BarCheckItem
            {
                Name = "targetSeriesButton",
                Caption = Localizer.Format(() => Resources.DisplayTargets_Tooltip_Title),
                PaintStyle = BarItemPaintStyle.CaptionInMenu,
                Visibility = BarItemVisibility.Always,
                SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.DisplayTargets_Tooltip_Body), Localizer.Format(() => Resources.DisplayTargets_Tooltip_Title)),
                Glyph = Resources._04_task_targets16
            };
            // Hidden and disabled until TryConnectToPreviewedChart finds a previewed chart.
            targetSeriesButton.Visibility = BarItemVisibility.Never;
            targetSeriesButton.Enabled = false; // this will be set to enabled when we know if there are any target lines for the chart being previewed
            commonListControls1.AddCustomItem("ShowTargetLines", targetSeriesButton, targetSeriesButton_ItemClick, commonListControls1.ItemCount, true, true);
        }

        private void ChartPreviewPartOnChartDefinitionChanged(object sender, EventArgs eventArgs)
        {
            TryConnectToPreviewedChart();
        }

        private void TryConnectToPreviewedChart()
        {
            var chartPreview = ChartPreviewPart;

            // When there is no chart definition, the && stops before CurrentScenario is read.
            var hasChartDef = chartPreview != null && chartPreview.ChartDef != null;

            targetSeriesButton.Visibility = hasChartDef ? BarItemVisibility.Always : BarItemVisibility.Never;
            // Enabled only when at least one cached quality target maps to a series in the
            // previewed chart, which needs a connected scenario.
            targetSeriesButton.Enabled = hasChartDef
                && CurrentScenario.CachedResults.QualityTargets.Any(t => OutputsHelper.FindSeriesForQualityTarget(ChartPreviewPart.ChartDef, t) != null);
            // Checked mirrors the chart's EnableTargetLines setting, but only while the button is
            // enabled.
            targetSeriesButton.Checked = targetSeriesButton.Enabled && ChartPreviewPart.ChartDef.EnableTargetLines;

            // Binds the grid to the chart's own Series list, so edits in the grid change the chart
            // definition directly. With no chart, the grid gets an empty list.
            SeriesList = hasChartDef ? chartPreview.ChartDef.Series : null;
        }

        private void targetSeriesButton_ItemClick(object sender, EventArgs e)
        {
            // The edited series will be the focused series in the grid. To commit the changes, we need to validate.
            Validate(); 
            // Reached only through the button, which is visible only when ChartPreviewPart has a
            // ChartDef.
            ChartPreviewPart.ChartDef.EnableTargetLines = targetSeriesButton.Checked;
        }

        private BarCheckItem targetSeriesButton;
        private ChartPart chartPreviewPart;

        #endregion
    }
}
