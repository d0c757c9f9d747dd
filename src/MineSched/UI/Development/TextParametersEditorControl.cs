/*
 * Edits a TextParametersFilter through a two-column grid. One column is read-only and bound to
 * each parameter's "Definition.Code". The other is an unbound value column whose cells are read
 * from and written to the filter, keyed by that name. Setup builds a new filter from the schedule
 * and the current filter, rebinds the grid and resets every value cell to the wildcard editor's
 * "all" text. It must run before a row is focused, because the value dropdown is filled from the
 * stored schedule. When a timer is supplied, each in-progress edit is written to the filter and
 * restarts the timer, so its tick fires only once editing pauses.
 */
namespace MineSched.UI.Development
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using MineSched.Logic.ScheduleSetup.Filtering;
    using MineSched.Model;
    using MineSched.UI.DX.Editors;
    using MineSched.UI.DX.Grids;
    using MineSched.Util.Localization;

    [ToolboxItem(true)]
    public class TextParametersEditorControl : ScenarioAwareControl
    {
        /// <summary>
        /// Sorted distinct values per parameter name for the value dropdown, built on the first
        /// focus of that row; entries are only ever added, so a row keeps the list it was first
        /// given.
        /// </summary>
        private readonly Dictionary<string, List<TextParameterValue>> uniqueTextParameterValuesCache;
        private ScheduleDefinition _schedule;
        private TextParametersFilter _textParametersFilter;
        /// <summary>
        /// Stays null until Setup; while null, GridView1_CellValueChanging returns at once and
        /// pushes nothing into the filter.
        /// </summary>
        private System.Windows.Forms.Timer _timer;

        private bool _useFullTextParameterColumnLabel;
        /// <summary>
        /// Set while DoGridSizeHack resizes the grid, so the layout passes that resize causes do
        /// not queue yet another resize.
        /// </summary>
        private bool resizingGrid;

        /// <summary>
        /// Wraps one distinct value string as an INamedObject so the wildcard editor's dropdown can
        /// list it; ToString gives the same Name for display.
        /// </summary>
        private class TextParameterValue : INamedObject
        {
            public string Name { get; set; }

            public override string ToString()
            {
                return this.Name;
            }
        }

        public TextParametersEditorControl()
        {
            this.InitializeComponent();
            this._timer = null;
            this.uniqueTextParameterValuesCache = new Dictionary<string, List<TextParameterValue>>();
            // Uses the property rather than the field so the name column caption is set too, which
            // needs the column InitializeComponent has just created.
            this.UseFullTextParameterColumnLabel = true;
        }

        private MineSchedGridControl gridControl1;
        private MineSchedGridView gridView1;
        private GridColumn columnUserParameterName;
        private GridColumn columnUserParameterValue;
        private IContainer components;
        private RepositoryItemWildcardEdit repositoryItemWildcardEditUserTextParameters;

        [DefaultValue(true)]
        public bool UseFullTextParameterColumnLabel
        {
            get
            {
                return this._useFullTextParameterColumnLabel;
            }
            set
            {
                this._useFullTextParameterColumnLabel = value;
                this.columnUserParameterName.Caption = value ?
                    Localizer.Format(() => UI.Properties.Resources.TextParameterColumnName_Full) :
                    Localizer.Format(() => UI.Properties.Resources.TextParameterColumnName_Short);
            }
        }

        /// <summary>
        /// With no filter the getter yields an empty string and the setter drops the text;
        /// otherwise text goes to and from the filter via ToString and Assign.
        /// </summary>
        public string EditValue
        {
            get
            {
                if (this.TextParameters == null)
                {
                    return string.Empty;
                }
                else
                {
                    return this.TextParameters.ToString();
                }
            }
            set
            {
                if (this.TextParameters != null)
                {
                    this.TextParameters.Assign(value);
                }
            }
        }

        public TextParametersFilter TextParameters
        {
            get
            {
                return this._textParametersFilter;
            }
            // Binds the grid to a new list of the map's values, so entries added to the map later
            // stay hidden until the grid is rebound; null leaves the old binding in place.
            set
            {
                this._textParametersFilter = value;

                if (value != null)
                {
                    this.gridControl1.DataSource = value.TextParametersMap.Values.ToList();
                }
            }
        }

        public void Setup(ScheduleDefinition scheduleDefinition, System.Windows.Forms.Timer optionalTimer)
        {
            this._schedule = scheduleDefinition;

            // The setter already rebinds the grid to the new filter, so the next line repeats that
            // binding.
            this.TextParameters = new TextParametersFilter(scheduleDefinition, this.TextParameters);
            this.gridControl1.DataSource = this.TextParameters.TextParametersMap.Values.ToList();
            
            // Runs after binding so RowCount covers the new rows; for an unbound column the grid
            // hands each write to CustomUnboundColumnData, which stores it in the filter.
            this.SetValueColumnCellValues(this.repositoryItemWildcardEditUserTextParameters.AllWildcardDisplayText);
            // Assigned last, so the resets above never start the timer.
            this._timer = optionalTimer;
        }

        // There's an infuriating bug in the DX grid control that causes the menu to appear incorrectly when the grid has focus (a
        // label appears above the scrollbar). A cheap work-around seems to be to move the grid slightly so that it gets a WM_SIZE
        // event (hence this being triggered by OnLayout rather than just putting it in the constructor).
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            if (!this.resizingGrid)
            {
                // Queued rather than run here, so the resize happens outside the current layout
                // pass.
                this.ActionQueue.Add(DoGridSizeHack);
            }
        }

        private void DoGridSizeHack()
        {
            this.resizingGrid = true;
            // Shrinks by one pixel and then restores, so the final size is unchanged but the grid
            // still gets two size changes.
            this.gridControl1.Size = new Size(this.gridControl1.Width - 1, this.gridControl1.Height);
            this.gridControl1.Size = new Size(this.gridControl1.Width + 1, this.gridControl1.Height);
            this.resizingGrid = false;
        }

        private void SetValueColumnCellValues(string cellValue)
        {
            MineSchedGridView view = this.gridView1;

            for (int i = 0; i < view.RowCount; i++)
            {
                // Looks the column up by its field name, "ParameterValue", which is the unbound
                // value column.
                view.SetRowCellValue(i, view.Columns[this.columnUserParameterValue.FieldName], cellValue);
            }
        }

        private void GridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (this._timer != null)
            {
                GridView grid = sender as GridView;
                if (grid != null)
                {
                    // Column 0 is the name column, so its cell gives the filter key for this row.
                    string name = grid.GetRowCellValue(e.RowHandle, grid.Columns[0]) as string;

                    // Stores the value while the editor is still open, so the filter follows each
                    // change rather than waiting for the edit to be committed.
                    this.TextParameters[name] = e.Value.ToString();
                    this._timer.Stop();
                    this._timer.Start();
                }
            }
        }

        private void GridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == this.columnUserParameterValue.FieldName)
            {
                GridView grid = sender as GridView;
                if (grid != null)
                {
                    string name = grid.GetRowCellValue(e.ListSourceRowIndex, grid.Columns[0]) as string;
                    // A get reads the filter's value for this row's name, and a set stores the
                    // committed editor value under it.
                    if (e.IsGetData)
                    {
                        e.Value = this.TextParameters[name];
                    }
                    else if (e.IsSetData)
                    {
                        this.TextParameters[name] = e.Value.ToString();
                    }
                }
            }
        }

        private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView grid = sender as GridView;
            if (grid != null)
            {
                string paramName = grid.GetRowCellValue(e.FocusedRowHandle, grid.Columns[0]) as string;

                if (paramName != null)
                {
                    List<TextParameterValue> values;
                    if (!this.uniqueTextParameterValuesCache.TryGetValue(paramName, out values))
                    {
                        // Asked of the schedule only on a cache miss; the values are then sorted
                        // as plain strings.
                        HashSet<string> distinctTextParameterValues = this._schedule.GetTextParameterValues(paramName);
                        values = distinctTextParameterValues.
                            OrderBy(v => v).
                            Select(s => new TextParameterValue()
                            {
                                Name = s,
                            }).
                            ToList();
                        this.uniqueTextParameterValuesCache[paramName] = values;
                    }

                    // The closure captures this row's list, so the dropdown offers only values of
                    // the parameter now in focus.
                    this.repositoryItemWildcardEditUserTextParameters.DataSourceFetcher = () => values;
                }
            }
        }

        private void GridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (!TextParameterValueRegex.ValidateInput(e.Value.ToString()))
            {
                // Marks the edit invalid and gives a localized error whenever the text fails
                // TextParameterValueRegex's check.
                e.Valid = false;
                e.ErrorText = Localizer.Format(() => UI.Properties.Resources.TextParameters_InvalidFilterPattern);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the name column cannot be edited or focused, so only the value column
        /// accepts input, and four grid events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TextParametersEditorControl));
            AppearanceObjectEx appearanceObjectEx1 = new AppearanceObjectEx();
            AppearanceObjectEx appearanceObjectEx2 = new AppearanceObjectEx();
            AppearanceObjectEx appearanceObjectEx3 = new AppearanceObjectEx();
            this.gridControl1 = new MineSchedGridControl();
            this.gridView1 = new MineSchedGridView();
            this.columnUserParameterName = new GridColumn();
            this.columnUserParameterValue = new GridColumn();
            this.repositoryItemWildcardEditUserTextParameters = new RepositoryItemWildcardEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditUserTextParameters)).BeginInit();
            this.SuspendLayout();
            //
            // gridControl1
            //
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemWildcardEditUserTextParameters});
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            //
            // gridView1
            //
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor2")));
            this.gridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Empty.GradientMode")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor")));
            this.gridView1.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.ForeColor")));
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.ViewCaption.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ViewCaption.BackColor")));
            this.gridView1.Appearance.ViewCaption.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.columnUserParameterName,
            this.columnUserParameterValue});
            this.gridView1.CommonControls = null;
            this.gridView1.DisableMouseWheelInEditors = true;
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.FocusedRowChanged += this.GridView1_FocusedRowChanged;
            this.gridView1.CellValueChanging += this.GridView1_CellValueChanging;
            this.gridView1.CustomUnboundColumnData += this.GridView1_CustomUnboundColumnData;
            this.gridView1.ValidatingEditor += this.GridView1_ValidatingEditor;
            //
            // columnUserParameterName
            //
            this.columnUserParameterName.AppearanceHeader.Options.UseTextOptions = true;
            this.columnUserParameterName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.columnUserParameterName, "columnUserParameterName");
            this.columnUserParameterName.FieldName = "Definition.Code";
            this.columnUserParameterName.Name = "columnUserParameterName";
            this.columnUserParameterName.OptionsColumn.AllowEdit = false;
            this.columnUserParameterName.OptionsColumn.AllowFocus = false;
            this.columnUserParameterName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.columnUserParameterName.OptionsColumn.AllowMove = false;
            this.columnUserParameterName.OptionsColumn.AllowShowHide = false;
            this.columnUserParameterName.OptionsColumn.ReadOnly = true;
            //
            // columnUserParameterValue
            //
            this.columnUserParameterValue.AppearanceHeader.Options.UseTextOptions = true;
            this.columnUserParameterValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.columnUserParameterValue, "columnUserParameterValue");
            this.columnUserParameterValue.ColumnEdit = this.repositoryItemWildcardEditUserTextParameters;
            this.columnUserParameterValue.FieldName = "ParameterValue";
            this.columnUserParameterValue.Name = "columnUserParameterValue";
            this.columnUserParameterValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.columnUserParameterValue.OptionsColumn.AllowMove = false;
            this.columnUserParameterValue.OptionsColumn.AllowShowHide = false;
            this.columnUserParameterValue.OptionsFilter.AllowAutoFilter = false;
            this.columnUserParameterValue.OptionsFilter.AllowFilter = false;
            this.columnUserParameterValue.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.columnUserParameterValue.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            //
            // repositoryItemWildcardEditUserTextParameters
            //
            this.repositoryItemWildcardEditUserTextParameters.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemWildcardEditUserTextParameters.AssignedWildcardDisplayText = null;
            this.repositoryItemWildcardEditUserTextParameters.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemWildcardEditUserTextParameters, "repositoryItemWildcardEditUserTextParameters");
            this.repositoryItemWildcardEditUserTextParameters.Buttons.AddRange(new EditorButton[] {
            new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemWildcardEditUserTextParameters.Buttons")),
            new EditorButton()});
            this.repositoryItemWildcardEditUserTextParameters.CaseSensitiveComparisons = false;
            this.repositoryItemWildcardEditUserTextParameters.Name = "repositoryItemWildcardEditUserTextParameters";
            this.repositoryItemWildcardEditUserTextParameters.ShowWildcardAssigned = true;
            //
            // TextParametersEditorControl
            //
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("TextParametersEditorControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "TextParametersEditorControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditUserTextParameters)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
