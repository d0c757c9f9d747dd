/*
 * Gives a grid view, reached through an IMineSchedGridView provider, a shared set of options,
 * row-indicator numbering, active and inactive row formatting, default-value and read-only cell
 * styling, and column-drag checks. The constructor subscribes to data source and row count changes
 * and then configures the view. Each non-null data source finds the special columns by field name,
 * rebuilds the format conditions and builds the defaults info that the RowCellStyle handler reads
 * on every paint. Comment and user-order column visibility follows the CommonControls buttons. A
 * replaceable init action, which expands all groups by default, runs through
 * DoInitOnGridControlShown.
 */
using System;
using MineSched.UI.Core;
using MineSched.UI.Core.DX.Grids;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.WinForms;
using MineSched.Model;
using System.Collections;
using System.Data;

using System.Collections.Generic;

using MineSched.Util;
using System.ComponentModel;
using DevExpress.XtraGrid.Dragging;


namespace MineSched.UI.DX.Grids
{
        internal class MineSchedCommonGridOps
        {

            /// <summary>
            /// Every GridView access goes through this provider, which also supplies column moving,
            /// cell read-only information and drag cancellation.
            /// </summary>
            IMineSchedGridView _GridOpsProvider;
            /// <summary>
            /// Created on the first read of ControlsConnecter.
            /// </summary>
            CommonListControlsConnecter _CommonControlsConnector;
            
            private bool _AllowCustomAppearances;
            private bool _AllowIndicatorNumbering;
            private bool _AllowActiveColumnStyles;
            private bool _AllowDefaultCellValueHandling;
            private bool _AllowReadonlyColumnCellStyle;

            /// <summary>
            /// Set by InitSpecialColumns on each non-null data source, and null when no column has
            /// a matching field name.
            /// </summary>
            private GridColumn _ActiveColumn;
            private GridColumn _CommentColumn;
            private GridColumn _UserOrderColumn;

            private bool allowUserColumnRemoval = false;

            private AppearanceObjectEx activeRowAppearance = null;
            private AppearanceObjectEx inactiveRowAppearance = null;
            private AppearanceObjectEx defaultCellValueAppearance = null;
            
            /// <summary>
            /// Replaced only when the new data source is a BindingSource or an IList, so any other
            /// source keeps the previous defaults info.
            /// </summary>
            private IPropertyDefaultsInfo boundTypeDefaults = null;

            /// <summary>
            /// A value of -1 means not yet captured. UpdateIndicatorWidth records the view's own
            /// width on its first call so that turning numbering off can restore it.
            /// </summary>
            private int initialGridIndicatorWidth = -1;

            /// <summary>
            /// While this is true, data source changes skip special-column and defaults setup.
            /// </summary>
            bool pendingAutoExpand = false;

            /// <summary>
            /// Runs from DoInitOnGridControlShown. SetInitAction can replace it, or pass null to
            /// skip it.
            /// </summary>
            Action initActionOnGridShown = null;

          
            /// <summary>
            /// The provider must already expose its View, because the GridView property is read
            /// before InitializeView runs.
            /// </summary>
            public MineSchedCommonGridOps(IMineSchedGridView gridOpsProvider)
            {
                _GridOpsProvider = gridOpsProvider;
                
                GridView.DataSourceChanged += GridView_DataSourceChanged;
                GridView.RowCountChanged += GridView_RowCountChanged;
                
                initActionOnGridShown = DefaultInitAction;
                
                InitializeView();
            }

       

            GridView GridView
            {
                get { return _GridOpsProvider.View; }
            }

            /// <summary>
            /// Each read builds a new delegate that expands every group of the view.
            /// </summary>
            Action DefaultInitAction
            {
                get { return () => GridView.ExpandAllGroups(); }
            }

            void InitializeView()
            {
                GridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;

                // These go through the properties so that column moving, the group panel, sorting
                // and the grid menus all follow the same flags.
                AllowGroupingBehaviour = false;
                AllowSortingBehaviour = false;

                GridView.OptionsCustomization.AllowFilter = false;

                GridView.OptionsSelection.EnableAppearanceFocusedRow = true;
                GridView.OptionsSelection.MultiSelect = true;

                GridView.OptionsNavigation.AutoFocusNewRow = true;

                GridView.OptionsView.ShowIndicator = true;
                GridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;

                GridView.CustomDrawRowIndicator += gridView1_CustomDrawRowIndicator;
                GridView.RowCellStyle += gridView1_RowCellStyle;
                GridView.DragObjectOver += GridViewOnDragObjectOver;

                AllowUserColumnRemoval = false;


                // New Standard Style
                ActiveColumnStyleAppearance = MineSchedGridConstants.DefaultActiveRowAppearance;
                // Each of these appearance setters rebuilds the format conditions. Here that only
                // clears them, because active styles are off and no active column has been found
                // yet.
                InactiveColumnStyleAppearance = MineSchedGridConstants.DefaultInactiveRowAppearance;
                DefaultCellValueAppearance = MineSchedGridConstants.DefaultCellValueDefaultAppearance;

                // Applies all three colour groups at first. Later data source changes pass false
                // for the first two.
                SetDefaultColours(true, true, true);
            }

            void GridView_DataSourceChanged(object sender, EventArgs e)
            {
                // A null data source is ignored, so clearing the data source keeps the previous
                // special columns and defaults.
                if (!pendingAutoExpand && GridView.DataSource != null)
                {
                    InitSpecialColumns();
                    InitDefaultCellValueHandling();
                    // This also turns EnableAppearanceHideSelection off, because SetDefaultColours
                    // assigns that option directly from its second argument.
                    SetDefaultColours(false, false, true);
                }
            }

            void GridView_RowCountChanged(object sender, EventArgs e)
            {
                UpdateIndicatorWidth();
            }

            /// <summary>
            /// Field names are compared exactly and case-sensitively. If several columns match one
            /// role, the last one wins, and the else-if chain gives each column at most one role.
            /// </summary>
            private void InitSpecialColumns()
            {
                _ActiveColumn = null;
                _CommentColumn = null;
                _UserOrderColumn = null;

                foreach (GridColumn col in GridView.Columns)
                {
                    if (col.FieldName == "Active" || col.FieldName == "_ms_active")
                        _ActiveColumn = col;

                    else if (col.FieldName == "Comments" || col.FieldName == "_ms_comments")
                        _CommentColumn = col;

                    else if (col.FieldName == "UserOrder")
                        _UserOrderColumn = col;


                }

                // Both steps must run after the search, because they read the columns just found.
                UpdateSpecialColumnOrder();




                UpdateFormatConditions();
            }

            /// <summary>
            /// Does nothing without CommonControls. The user-order column is moved first and the
            /// comment column second, so a visible comment column ends up last.
            /// </summary>
            internal void UpdateSpecialColumnOrder()
            {
                if (CommonControls != null)
                {
                    TryUpdateSpecialColumnVisibility(_UserOrderColumn, CommonControls.IsUserOrderButtonDown);
                    TryUpdateSpecialColumnVisibility(_CommentColumn, CommonControls.IsCommentsButtonDown);
                }
            }

            private void TryUpdateSpecialColumnVisibility(GridColumn column, bool visible)
            {
                // A column whose View is null no longer belongs to a grid, so it is left alone.
                if (_GridOpsProvider != null && column != null && column.View != null)
                {
                    column.Visible = visible;

                    if (column.Visible)
                        _GridOpsProvider.MoveColumnToLastPosition(column);
                }
            }

            /// <summary>
            /// For example, a BindingSource over a DataView yields DataViewPropertyDefaultsInfo. A
            /// List of objects yields ObjectPropertyDefaultsInfo for the element type that
            /// ClassHelper resolves.
            /// </summary>
            private void InitDefaultCellValueHandling()
            {
                IList list = null;

                if (GridView.DataSource is BindingSource)
                {
                    var bindingSource = ((BindingSource)GridView.DataSource);
                    list = bindingSource.List;
                }
                else if (GridView.DataSource is IList)
                {
                    list = ((IList)GridView.DataSource);
                }

                if (list != null)
                {

                    if (list is DataView)
                    {
                        var dataView = ((DataView)list);
                        this.boundTypeDefaults = new DataViewPropertyDefaultsInfo(dataView);
                    }
                    else
                    {
                        Type type = ClassHelper.GetListElementDerivedFromType<object>(list);
                        this.boundTypeDefaults = new ObjectPropertyDefaultsInfo(type);
                    }

                }
            }

            /// <summary>
            /// The indicator shows a 1-based number: row handle 0 displays 1. Negative handles,
            /// such as group rows, display empty text.
            /// </summary>
            private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
            {

                if (e.Info.IsRowIndicator && AllowIndicatorNumbering)
                {
                    e.Info.DisplayText = e.RowHandle >= 0 ? (e.RowHandle + 1).ToString() : "";
                }
            }

            /// <summary>
            /// Steps run in a fixed order. The default-value appearance is chosen first, read-only
            /// styling is layered on a copy of it, and the result is combined into the cell.
            /// Inactive rows skip all of this when active styles are on, so their row format
            /// condition stays intact. Finally, selected inactive rows are blended.
            /// </summary>
            private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
            {
                if ((!this._AllowActiveColumnStyles || !IsRowInactive(e.RowHandle)))
                {
                    AppearanceObject cellAppearanceOverride = null;

                    // If defined get default cell value
                    AppearanceObjectEx appearanceToUse = this._AllowCustomAppearances ? DefaultCellValueAppearance : MineSchedGridConstants.DefaultCellValueDefaultAppearance;

                    if (this.AllowDefaultCellValueHandling
                        && boundTypeDefaults != null)
                    {
                        string fieldName = e.Column.FieldName;
                        object value = this.GridView.GetRowCellValue(e.RowHandle, e.Column);

                        // The defaults info decides per field name whether the cell's current
                        // value counts as that field's default.
                        if (boundTypeDefaults.HasDefaultValue(fieldName, value))
                        {
                            cellAppearanceOverride = appearanceToUse;
                        }
                    }

                    if (this.AllowReadonlyColumnCellStyle)
                    {
                        // The provider can mark a cell read-only even when the column itself is
                        // editable.
                        var lookAndFeelCellProperties = _GridOpsProvider.OnGetGridCellProperties(e);

                        if (e.Column.OptionsColumn.ReadOnly || !e.Column.OptionsColumn.AllowEdit || lookAndFeelCellProperties.IsReadonlyCell)
                        {
                            // The copy keeps the BackColor and ForeColor changes below off the
                            // shared appearance object or the event's own appearance.
                            cellAppearanceOverride = (cellAppearanceOverride ?? e.Appearance).Clone() as AppearanceObject;

                            var readonlyBack = MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor;
                            // A plain window background takes the read-only colour outright. Any
                            // other background is mixed with it at 0.5, so tinting from earlier
                            // styling stays visible.
                            if (cellAppearanceOverride.BackColor == SystemColors.Window)
                            {
                                cellAppearanceOverride.BackColor = readonlyBack;
                            }
                            else
                            {
                                cellAppearanceOverride.BackColor = GraphicsHelper.Mix(cellAppearanceOverride.BackColor, readonlyBack, 0.5f);
                            }
                            cellAppearanceOverride.ForeColor = SystemColors.GrayText;
                        }
                    }

                    if (cellAppearanceOverride != null)
                        e.Appearance.Combine(cellAppearanceOverride);
                }

                // Runs whatever the style flags are. For example, selected colour (0,0,255) over a
                // white row gives ((3*0+255)/4, …, (3*255+255)/4) = (63,63,255): three parts
                // selection colour to one part row colour, using integer division.
                if (IsRowInactive(e.RowHandle) && GridView.IsRowSelected(e.RowHandle))
                {
                    // Style tweaks to make inactive rows look inactive. This really only works for the default styling, but is a best effort.
                    var selected = MineSchedGridConstants.DefaultSelectedRowAppearance.BackColor;
                    var unselected = e.Appearance.BackColor;
                    e.Appearance.BackColor =
                        Color.FromArgb(
                            (3 * selected.A + unselected.A) / 4,
                            (3 * selected.R + unselected.R) / 4,
                            (3 * selected.G + unselected.G) / 4,
                            (3 * selected.B + unselected.B) / 4);
                }
            }

            /// <summary>
            /// Only header drags into the column area are checked, not drops on the group panel. If
            /// the provider cancels, the drop target is marked invalid.
            /// </summary>
            private void GridViewOnDragObjectOver(object sender, DragObjectOverEventArgs e)
            {
                var column = e.DragObject as GridColumn;
                var info = e.DropInfo as ColumnPositionInfo;
                if (column != null && info != null && !info.InGroupPanel)
                {
                    var args = _GridOpsProvider.OnColumnHeaderDragging(column, info.Index);
                    e.DropInfo.Valid = !args.Cancel;
                }
            }

            /// <summary>
            /// A row counts as inactive only when its Active cell holds boolean false. A null, true
            /// or other value counts as active. The int.MinValue handle is never read.
            /// </summary>
            private bool IsRowInactive(int rowHandle)
            {
                var inactive = false;
                if (this._ActiveColumn != null && rowHandle != int.MinValue)
                {
                    object objActiveCell = this.GridView.GetRowCellValue(rowHandle, this._ActiveColumn);
                    inactive = (objActiveCell != null && objActiveCell.Equals(false));
                }

                return inactive;
            }

            private CommonListControlsConnecter ControlsConnecter
            {
                // Lazily creates the connector on first access, so later reads share one instance.
                get { return _CommonControlsConnector ?? (_CommonControlsConnector = new CommonListControlsConnecter(this._GridOpsProvider)); }
            }

            public bool ShowContextMenu(GridHitInfo hitInfo)
            {
                // Reading AllowContextMenu goes through ControlsConnecter, which creates the
                // connector, so the field is set before ShowMenu is called. When context menus are
                // off, ShowMenu is never consulted.
                return AllowContextMenu && _CommonControlsConnector.ShowMenu(hitInfo);
            }

            #region Members

            public GridColumn ActiveColumn
            {
                get { return _ActiveColumn; }
            }

            public GridColumn CommentColumn
            {
                get { return _CommentColumn; }
            }

            public GridColumn UserOrderColumn
            {
                get { return _UserOrderColumn; }
            }

            public bool AllowIndicatorNumbering
            {
                get { return this._AllowIndicatorNumbering; }
                set
                {
                    this._AllowIndicatorNumbering = value;
                    // The width is recalculated at once, so toggling takes effect without a row
                    // count change.
                    UpdateIndicatorWidth();
                }
            }

            [DefaultValue(false)]
            public bool AllowUserColumnRemoval
            {
                get { return allowUserColumnRemoval; }
                set
                {
                    allowUserColumnRemoval = value;
                    // GridHelper applies the removal setting to the view.
                    GridHelper.SetColumnRemovalBehaviour(GridView, value);
                }
            }

            /// <summary>
            /// The width grows 5 pixels per power of ten in the row count. For example, 1234 rows
            /// gives log10 of about 3.09, so 3, and a width of 30 + 15 = 45. Any count from 1 to 9
            /// gives 30. The outer Math.Max keeps a negative digit count from going below 30.
            /// </summary>
            private void UpdateIndicatorWidth()
            {
                if (initialGridIndicatorWidth == -1)
                {
                    // Captured once, on the first call, whether that comes from a row count change
                    // or from setting AllowIndicatorNumbering.
                    initialGridIndicatorWidth = GridView.IndicatorWidth;
                }
                if (AllowIndicatorNumbering)
                {
                    int digits = (int)Math.Log(Math.Max(0, GridView.RowCount), 10);
                    GridView.IndicatorWidth = 30 + (5 * Math.Max(0, digits));
                }
                else
                {
                    GridView.IndicatorWidth = initialGridIndicatorWidth;
                }
            }

            public bool AllowCustomAppearances
            {
                get { return this._AllowCustomAppearances; }
                set
                {
                    this._AllowCustomAppearances = value;
                    // Rebuilds the row conditions. The cell-style handler reads this flag on every
                    // paint, so default-value cells switch too.
                    this.UpdateFormatConditions();
                }
            }

            public bool AllowActiveColumnStyles
            {
                get { return this._AllowActiveColumnStyles; }
                // Only a real change rebuilds the format conditions.
                set { if (value != this._AllowActiveColumnStyles) { this._AllowActiveColumnStyles = value; this.UpdateFormatConditions(); } }
            }

            public bool AllowDefaultCellValueHandling
            {
                get { return this._AllowDefaultCellValueHandling; }
                // No refresh is triggered here, because the cell-style handler reads this flag on
                // every paint.
                set { if (value != this._AllowDefaultCellValueHandling) { this._AllowDefaultCellValueHandling = value; } }
            }

            public bool AllowReadonlyColumnCellStyle
            {
                get { return this._AllowReadonlyColumnCellStyle; }
                set { if (value != this._AllowReadonlyColumnCellStyle) { this._AllowReadonlyColumnCellStyle = value; } }
            }

            /// <summary>
            /// Writing this public field directly changes only the flag. Setting the property also
            /// updates column moving, grouping, the group panel and the grid menus.
            /// </summary>
            public bool _AllowGroupingBehaviour = false;
            public bool AllowGroupingBehaviour
            {
                get { return this._AllowGroupingBehaviour; }
                set
                {
                    this._AllowGroupingBehaviour = value;
                    // Column moving is enabled and disabled together with grouping.
                    GridView.OptionsCustomization.AllowColumnMoving = this._AllowGroupingBehaviour;
                    GridView.OptionsCustomization.AllowGroup = this._AllowGroupingBehaviour;
                    GridView.OptionsView.ShowGroupPanel = this._AllowGroupingBehaviour;
                    GridHelper.SetColumnGroupingMenuBehaviour(GridView, value);
                }
            }

            /// <summary>
            /// As with grouping, assigning the field directly does not change AllowSort.
            /// </summary>
            public bool _AllowSortingBehaviour = false;
            public bool AllowSortingBehaviour
            {
                get { return this._AllowSortingBehaviour; }
                set
                {
                    this._AllowSortingBehaviour = value;
                    GridView.OptionsCustomization.AllowSort = this._AllowSortingBehaviour;
                }
            }

            
            public void DoInitOnGridControlShown()
            {
                // Does nothing when the view has no grid control yet or the action was set to
                // null.
                if (GridView.GridControl != null && initActionOnGridShown != null)
                {
                    initActionOnGridShown();
                }
            }

            public void SetInitAction(Action action)
            {
                this.initActionOnGridShown = action;
            }

            /// <summary>
            /// With selection set, the default selected appearance goes to both focused and
            /// selected rows. With empty set, the empty area uses the silver constant under the
            /// "Foggy" skin and the Office 2003 blue constant otherwise, which includes the case of
            /// no grid control. With empty cleared, the empty area gets only a white fore colour.
            /// </summary>
            public void SetDefaultColours(bool selection, bool hiddenSelection, bool empty)
            {
                if (selection)
                {
                    GridView.Appearance.FocusedRow.Assign(MineSchedGridConstants.DefaultSelectedRowAppearance);
                    GridView.Appearance.SelectedRow.Assign(MineSchedGridConstants.DefaultSelectedRowAppearance);
                }

                GridView.OptionsSelection.EnableAppearanceHideSelection = hiddenSelection;
                if (hiddenSelection)
                    GridView.Appearance.HideSelectionRow.Assign(MineSchedGridConstants.DefaultHiddenSelectedRowAppearance);


                if (empty)
                {
                    if (GridView.GridControl != null && GridView.GridControl.LookAndFeel.ActiveLookAndFeel.SkinName == "Foggy")
                    {
                        GridView.Appearance.Empty.Assign(MineSchedGridConstants.DefaultEmptyGridAppearanceSilver);
                    }
                    else
                    {
                        GridView.Appearance.Empty.Assign(MineSchedGridConstants.DefaultEmptyGridAppearanceOffice2003Blue);
                    }
                }
                else
                {
                    AppearanceObjectEx appearanceWhite = new AppearanceObjectEx();
                    appearanceWhite.ForeColor = Color.White;
                    GridView.Appearance.Empty.Assign(appearanceWhite);
                }
            }

            private void UpdateFormatConditions()
            {
                // Clearing first removes every condition on the view, including any added
                // elsewhere, so the two Active conditions are never duplicated.
                GridView.FormatConditions.Clear();
                if (this._AllowActiveColumnStyles && this._ActiveColumn != null)
                {
                    var activeFormatting = new StyleFormatCondition();
                    activeFormatting.Column = this._ActiveColumn;
                    // Both conditions style the whole row, matching Active equal to true or to
                    // false. A null Active value matches neither.
                    activeFormatting.ApplyToRow = true;
                    activeFormatting.Condition = FormatConditionEnum.Equal;
                    activeFormatting.Value1 = true;
                    activeFormatting.Appearance.Assign(this._AllowCustomAppearances ? activeRowAppearance : MineSchedGridConstants.DefaultActiveRowAppearance);

                    var inactiveFormatting = new StyleFormatCondition();
                    inactiveFormatting.Column = this._ActiveColumn;
                    inactiveFormatting.ApplyToRow = true;
                    inactiveFormatting.Condition = FormatConditionEnum.Equal;
                    inactiveFormatting.Value1 = false;
                    inactiveFormatting.Appearance.Assign(this._AllowCustomAppearances ? inactiveRowAppearance : MineSchedGridConstants.DefaultInactiveRowAppearance);

                    GridView.FormatConditions.Add(activeFormatting);
                    GridView.FormatConditions.Add(inactiveFormatting);
                }
            }

            /// <summary>
            /// Appearance to use for an active row, if style columns used
            /// </summary>
            public AppearanceObjectEx ActiveColumnStyleAppearance
            {
                get { return this.activeRowAppearance; }
                set
                {
                    this.activeRowAppearance = value;
                    this.UpdateFormatConditions();
                }
            }

            /// <summary>
            /// Appearance to use for an inactive row, if style columns used
            /// </summary>
            public AppearanceObjectEx InactiveColumnStyleAppearance
            {
                get { return this.inactiveRowAppearance; }
                set
                {
                    this.inactiveRowAppearance = value;
                    this.UpdateFormatConditions();
                }
            }

            /// <summary>
            /// Appearance to use for a cell that has the default value
            /// </summary>
            public AppearanceObjectEx DefaultCellValueAppearance
            {
                // Unlike the row appearances, this setter does not rebuild anything. The
                // cell-style handler reads this value on each paint.
                get { return this.defaultCellValueAppearance; }
                set
                {
                    this.defaultCellValueAppearance = value;
                }
            }

            public MineSched.UI.DX.CommonListControls CommonControls
            {
                // Both members pass through to the lazily created connector, so reading or writing
                // them also creates it.
                get { return this.ControlsConnecter.CommonControls; }
                set { this.ControlsConnecter.CommonControls = value; }
            }

            public bool AllowContextMenu
            {
                get { return ControlsConnecter.AllowContextMenu; }
                set { ControlsConnecter.AllowContextMenu = value; }
            }

            #endregion
        }
        
	
}
