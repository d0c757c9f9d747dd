/*
 * Extends the DevExpress grid view with editing rules, colour defaults and a per-cell
 * enabled/editable hook. Most designer options are stored in a MineSchedCommonGridOps helper,
 * which the constructor creates and the view forwards to. The RowColumnEnabled event is consulted
 * when drawing cells, formatting display text and deciding whether an editor may open, but only
 * while nothing is grouped and a handler is attached. PostEditor turns blank text into null, posts
 * the value, and copies a changed value to every selected row when multi-selection editing is on.
 * Shown editors get a mouse-wheel blocker, and check boxes post as soon as they change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MineSched.Model;
using MineSched.Util;
using MineSched.UI.Core.DX.Grids;

namespace MineSched.UI.DX.Grids
{
    public class MineSchedGridView : GridView, IMineSchedGridView, IContextMenuProvider, IEditor
    {
        /// <summary>
        /// Created in the grid constructor and holding the state behind most Allow* properties;
        /// SetDefaultColours checks it for null, so colour setup is skipped if that method runs
        /// before this is assigned.
        /// </summary>
        private MineSchedCommonGridOps _BaseOps;

        /// <summary>
        /// Raised with fresh arguments that start as enabled and editable, so a handler only needs
        /// to clear the flags it cares about; it is not raised while any column is grouped.
        /// </summary>
        public event EventHandler<RowColumnEnabledEventArgs> RowColumnEnabled;

        public MineSchedGridView()
            : this(null)
        {
            DisableMouseWheelInEditors = true;
        }


        /// <summary>
        /// Set to true by this initialiser rather than through the property, so the setter's step
        /// that switches on OptionsSelection.MultiSelect does not run for the default.
        /// </summary>
        bool allowMultipleSelectionEditing = true;

        public MineSchedGridView(GridControl grid)
            : base(grid)
        {
             // Must be created before the property assignments below, because those properties
             // read and write this helper.
             _BaseOps = new MineSchedCommonGridOps(this);

            AllowUserColumnRemoval = false;
            AllowCustomAppearances = false;
            AllowDefaultCellValueHandling = true;
            AllowIndicatorNumbering = true;
            AllowContextMenu = true;
            AllowActiveColumnStyles = true;
            AllowReadonlyColumnCellStyle = true;
            AllowGroupingBehaviour = false;
            AllowSortingBehaviour = false;
            AllowNewRowWithTab = true;
            DisableMouseWheelInEditors = true;
            DisableVisualUpdatesWithMultipleSelectionEditing = true;

            // Column drags over a target with a negative drop index are rejected in the handler
            // below.
            this.DragObjectOver += MineSchedGridView_DragObjectOver;
            CustomDrawCell += MineSchedGridView_CustomDrawCell;
        }

        public void DoInitOnGridControlShown()
        {
            _BaseOps.DoInitOnGridControlShown();            
        }

        public void SetInitAction(Action action)
        {
            _BaseOps.SetInitAction(action);
        }

        /// <summary>
        /// When the view is attached to a control, skin changes are hooked so the default colours
        /// are applied again, and select-all is enabled; the colours are reset even when the view
        /// is detached and GridControl is null.
        /// </summary>
        protected override void OnGridControlChanged(GridControl prevControl)
        {
            base.OnGridControlChanged(prevControl);
            if (GridControl != null)
            {
                GridControl.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
                GridHelper.EnableSelectAll(GridControl, true);
            }
            SetDefaultColours(false, false, true);
        }

        void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            SetDefaultColours(false, false, true);
        }

        /// <summary>
        /// The horizontal scrollbar only exists once the view is loaded, so the click hook that
        /// shrinks fixed columns is added here.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            //Workaround - DX should do this, but doesn't.
            ScrollInfo.HScroll.MouseClick += HScroll_MouseClick;
        }

        private void HScroll_MouseClick(object sender, MouseEventArgs e)
        {
            EnsureFixedColumnsAreNotTooWide();
        }

        /// <summary>
        /// When setting fixed columns DevExpress does not keep track of the total width of the combined fixed columns.
        /// This can cause issues where the fixed columns are now the majority the grids space, even though when setting
        /// the columns to fixed the sum of the columns widths was less than the grid width.
        /// </summary>
        private void EnsureFixedColumnsAreNotTooWide()
        {
            // Each pass halves every fixed column, but never below its MinWidth. Example: view
            // width 500, indicator 30, fixed columns 300 and 250: 580 > 500, so they become 150
            // and 125, and 305 ends the loop. If the minimum widths alone exceed the view, the
            // loop gives up after six passes. Hidden fixed columns are halved too, although they
            // are not counted.
            int i = 0; //Do this max 6 times or else it might get into an over-correction cycle.
            while (i < 6 && GetTotalFixedWidth() + IndicatorWidth > ViewRect.Width)
            {
                foreach (GridColumn col in Columns)
                {
                    if (col.Fixed != FixedStyle.None)
                    {
                        col.Width = Math.Max(col.Width / 2, col.MinWidth);
                    }
                }
                i += 1;
            }
        }

        /// <summary>
        /// Adds up the widths of visible columns pinned on either side; pinned columns that are
        /// hidden are skipped.
        /// </summary>
        private int GetTotalFixedWidth()
        {
            int total = 0;
            foreach(GridColumn col in Columns)
            {
                if (col.Fixed != FixedStyle.None && col.Visible)
                {
                    total += col.Width;
                }
            }

            return total;
        }

        /// <summary>
        /// The event is raised for every cell drawn, even when UseCustomRowColumnEnabledEvent is
        /// false. A disabled column gets a plain read-only-coloured rectangle, and Handled stops
        /// the default drawing, so no text or editor image appears. An enabled but non-editable
        /// column only has its background changed, so its text is still drawn. Cells already
        /// handled by another handler are left alone.
        /// </summary>
        void MineSchedGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var args = OnRowColumnEnabled(e.RowHandle, e.Column);
            if (!e.Handled && UseCustomRowColumnEnabledEvent)
            {
                Color backgroundColour = MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor;

                if(!args.ColumnEnabled)
                {                    
                    using(var brush = new SolidBrush(backgroundColour))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                        e.Handled = true;
                    }
                }
                else
                {
                    if (!args.ColumnEditable)
                    {
                        e.Appearance.BackColor = backgroundColour;
                    }
                }
            }            
        }

        /// <summary>
        /// Derived from GroupCount and the event's handlers, so it is kept out of designer
        /// serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseCustomRowColumnEnabledEvent
        {
            get
            {
                //Can't use when grouping, and the event needs to have something listening.
                return (GroupCount == 0 && RowColumnEnabled != null);
            }
        }

        /// <summary>
        /// Disables the automatc Mouse Wheel changing of values in all editors.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool DisableMouseWheelInEditors { get; set; }

        /// <summary>
        /// If true all values in the selected rows and focused column will be changed when a user edits a cell value.
        /// When false it will use the default behaviour of editing only the focused cell 
        /// </summary>
        [Category("MineSched")]
        [Description("If true all values in the selected rows and focused column will be changed when a user edits a cell value. When false it will use the default behaviour of editing only the focused cell")]
        [DefaultValue(true)]
        public bool AllowMultipleSelectionEditing
        {
            get { return allowMultipleSelectionEditing; }
            // Setting true also forces MultiSelect on; setting false leaves MultiSelect as it was
            // and only stops values being copied to other selected rows.
            set
            {
                if (value)
                {
                    OptionsSelection.MultiSelect = true;
                }
                allowMultipleSelectionEditing = value;
            }
        }

        /// <summary>
        /// If true then visual updating will occur when multiple rows are edited. When false it will use the default behaviour
        /// of editing only the focused cell
        /// 
        /// </summary>
        [Category("MineSched")]
        [Description("If true then visual updating will occur when multiple rows are edited. When false it will use the default behaviour of editing only the focused cell")]
        [DefaultValue(true)]
        public bool DisableVisualUpdatesWithMultipleSelectionEditing { get; set; }

        [Category("MineSched")]
        [Description("If true then the tab key will create new rows if pressed on the very last column in the very last row, but only if there is no grouping or filtering active")]
        [DefaultValue(true)]
        public bool AllowNewRowWithTab { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICustomDataRowFactory DataRowFactory { get; set; }

        /// <summary>
        /// Posting succeeds or fails through the base view; this override adds the blank-to-null
        /// rule before it and the copy to selected rows after it. OnGetGridCellProperties,
        /// GetMultipleRowCellValue and FinishEdit are public entry points that helpers can use
        /// during that copy.
        /// </summary>
        protected override bool PostEditor(bool causeValidation)
        {
            var editor = ActiveEditor;
            if (editor != null)
            {
                if(FocusedColumn != null && editor != null)
                {
                    // For decimal columns and all reference-type columns (string included),
                    // clearing the editor's text posts null instead of the cleared text.
                    bool type = FocusedColumn.ColumnType == typeof(decimal);
                    if(type || FocusedColumn.ColumnType.IsClass)
                    {
                        if(string.IsNullOrEmpty(editor.Text))
                        {
                            editor.EditValue = null;
                        }
                    }   
                }

                // The value is read before and after posting, and object.Equals tells them apart,
                // nulls included, so only a real change is spread to other rows.
                var focusedRowValue = GetRowCellValue(FocusedRowHandle, FocusedColumn);

                bool result = false;
                try
                {
                    // Any exception from posting is swallowed, which leaves result false; nothing
                    // is copied, and the caller sees the post as failed.
                    result = base.PostEditor(causeValidation);
                }
                catch(Exception)
                {
                }

                var newFocusedRowValue = GetRowCellValue(FocusedRowHandle, FocusedColumn);

                // Example: three rows selected and the focused cell changed from 5 to 7; after a
                // successful post, 7 is copied to the other selected rows in the focused column.
                // Posting 5 over 5 copies nothing.
                if (result && !object.Equals(focusedRowValue, newFocusedRowValue) && AllowMultipleSelectionEditing && SelectedRowsCount > 1)
                {
                    GridHelper.CopyCellValueToSelectedRows
                        (this, FocusedRowHandle, FocusedColumn, DisableVisualUpdatesWithMultipleSelectionEditing);
                }
                return result;
            }

            return base.PostEditor(causeValidation);
        }

        /// <summary>
        /// Removes the handlers added in RaiseShownEditor before the editor is hidden, so an editor
        /// instance that is shown again does not collect duplicate subscriptions; removing a
        /// handler that was never added does nothing.
        /// </summary>
        public override void HideEditor()
        {
            if (ActiveEditor != null)
            {
                var editor = ActiveEditor;
                editor.EditValueChanged -= PostOnChange;
                editor.MouseWheel -= NoMouseWheel;
            }
            base.HideEditor();
        }

        /// <summary>
        /// Check boxes commit on every toggle instead of waiting for the editor to close; the
        /// focused row is then redrawn so other cells whose enabled state depends on the new value
        /// update at once.
        /// </summary>
        private void PostOnChange(object sender, EventArgs e)
        {
            PostEditor();
            if(UseCustomRowColumnEnabledEvent)
            {
                RefreshRow(FocusedRowHandle);
            }
        }

        /// <summary>
        /// Handlers are attached only after the base has raised ShownEditor, when ActiveEditor
        /// refers to the editor that is now visible.
        /// </summary>
        protected override void RaiseShownEditor()
        {
            base.RaiseShownEditor();
            if (ActiveEditor != null)
            {
                var editor = ActiveEditor;
                if (DisableMouseWheelInEditors)
                {
                    editor.MouseWheel += NoMouseWheel;
                }

                if (editor is CheckEdit)
                {
                    editor.EditValueChanged += PostOnChange;
                }
            }
        }

        /// <summary>
        /// Attached to every editor, but it marks the wheel event handled only for popup editors
        /// whose popup is closed, so an open dropdown still scrolls and other editor types keep the
        /// default wheel behaviour.
        /// </summary>
        static void NoMouseWheel(object sender, MouseEventArgs e)
        {
            var popupBaseEdit = sender as PopupBaseEdit;
            if (popupBaseEdit != null && !popupBaseEdit.IsPopupOpen)
            {
                DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        /// <summary>
        /// Applies only to column drags; a negative DropInfo index marks the drop as invalid.
        /// </summary>
        private void MineSchedGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        protected override string ViewName
        {
            get { return "MineSchedGridView"; }
        }

        /// <summary>
        /// Uses the same condition as UseCustomRowColumnEnabledEvent, so when that property is
        /// false the returned arguments are still the all-true defaults.
        /// </summary>
        protected virtual RowColumnEnabledEventArgs OnRowColumnEnabled(int rowHandle, GridColumn column)
        {
            var args = new RowColumnEnabledEventArgs(rowHandle, column);
            if(GroupCount == 0 && RowColumnEnabled != null)
            {
                RowColumnEnabled(this, args);
            }
            return args;
        }

        /// <summary>
        /// The base result is checked first, and the event can only add a refusal: the editor opens
        /// only if the base allows it and the cell is both enabled and editable.
        /// </summary>
        protected override bool RaiseShowingEditor()
        {            
            bool result = base.RaiseShowingEditor();
            var args = OnRowColumnEnabled(FocusedRowHandle, FocusedColumn);
            if(result && UseCustomRowColumnEnabledEvent)
            {
                result = (args.ColumnEditable && args.ColumnEnabled);
            }
            return result;
        }

        /// <summary>
        /// Disabled cells show empty text; cells that are only non-editable keep their text.
        /// </summary>
        protected override void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
        {
            base.RaiseCustomColumnDisplayText(e);
            var args = OnRowColumnEnabled(e.RowHandle, e.Column);
            if(UseCustomRowColumnEnabledEvent && !args.ColumnEnabled)
            {
                e.DisplayText = string.Empty;
            }
        }

        /// <summary>
        /// Returns the view itself, so code written against the interface can reach the GridView.
        /// </summary>
        public GridView View
        {
            get { return this; }
        }

        [Browsable(false)]
        public GridColumn ActiveColumn
        {
            get { return _BaseOps.ActiveColumn; }
        }

        [Browsable(false)]
        public GridColumn CommentColumn
        {
            get { return _BaseOps.CommentColumn; }
        }

        [Browsable(false)]
        public GridColumn UserOrderColumn
        {
            get { return _BaseOps.UserOrderColumn; }
        }

        /// <summary>
        /// Enables or disables readonly column cell style
        /// </summary>
        [Category("MineSched")]
        [Description("Enables or disables readonly column cell style.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowReadonlyColumnCellStyle
        {
            get { return _BaseOps.AllowReadonlyColumnCellStyle; }
            set { _BaseOps.AllowReadonlyColumnCellStyle = value; }
        }

        /// <summary>
        /// Enables or disables active row styles
        /// </summary>
        [Category("MineSched")]
        [Description("Enables or disables active row styles.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowActiveColumnStyles
        {
            get { return _BaseOps.AllowActiveColumnStyles; }
            set { _BaseOps.AllowActiveColumnStyles = value; }
        }

        /// <summary>
        /// Exposes the appearance of active rows
        /// </summary>
        [Category("MineSched")]
        [Description("Exposes the appearance of active rows.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public AppearanceObjectEx ActiveColumnStyleAppearance
        {
            get { return _BaseOps.ActiveColumnStyleAppearance; }
            set { _BaseOps.ActiveColumnStyleAppearance = value; }
        }

        /// <summary>
        /// Exposes the appearance of inactive rows
        /// </summary>
        [Category("MineSched")]
        [Description("Exposes the appearance of inactive rows.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public AppearanceObjectEx InactiveColumnStyleAppearance
        {
            get { return _BaseOps.InactiveColumnStyleAppearance; }
            set { _BaseOps.InactiveColumnStyleAppearance = value; }
        }

        /// <summary>
        /// Controls use of a different appearance for cell values that are defaults.
        /// </summary>
        [Category("MineSched")]
        [Description("Controls use of a different appearance for cell values that are defaults.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowDefaultCellValueHandling
        {
            get { return _BaseOps.AllowDefaultCellValueHandling; }
            set { _BaseOps.AllowDefaultCellValueHandling = value; }
        }

        /// <summary>
        /// Exposes the appearance used for default cell values
        /// </summary>
        [Category("MineSched")]
        [Description("Exposes the appearance used for default cell values.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public AppearanceObjectEx CellValueDefaultAppearance
        {
            get { return _BaseOps.DefaultCellValueAppearance; }
            set { _BaseOps.DefaultCellValueAppearance = value; }
        }

        /// <summary>
        /// Controls the use of custom appearances for active grid row, and default values.
        /// </summary>
        [Category("MineSched")]
        [Description("Controls the use of custom appearances for active grid row, and default values.")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowCustomAppearances
        {
            get { return _BaseOps.AllowCustomAppearances; }
            set { _BaseOps.AllowCustomAppearances = value; }
        }

        /// <summary>
        /// Controls whether standard grouping behaviour is enabled.
        /// </summary>
        [Category("MineSched")]
        [Description("Controls whether standard grouping behaviour is enabled.")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool AllowGroupingBehaviour
        {
            get { return _BaseOps.AllowGroupingBehaviour; }
            set { _BaseOps.AllowGroupingBehaviour = value; }
        }

        /// <summary>
        /// Controls whether standard sorting behaviour is enabled.
        /// </summary>
        [Category("MineSched")]
        [Description("Controls whether standard sorting behaviour is enabled.")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool AllowSortingBehaviour
        {
            get { return _BaseOps.AllowSortingBehaviour; }
            set { _BaseOps.AllowSortingBehaviour = value; }
        }


        /// <summary>
        /// Enables or disables indicator numbering, and sets the indicator width to suit.
        /// </summary>
        [Category("MineSched")]
        [Description("Enables or disables indicator numbering, and sets the indicator width to suit.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowIndicatorNumbering
        {
            get { return _BaseOps.AllowIndicatorNumbering; }
            set { _BaseOps.AllowIndicatorNumbering = value; }
        }

        /// <summary>
        /// Provides the option for user to delete columns in the grid.
        /// </summary>
        [Category("MineSched")]
        [Description("Gets or sets a value indicating whether the end user can hide grid columns.")]
        [DefaultValue(false)]
        public bool AllowUserColumnRemoval
        {
            get { return _BaseOps.AllowUserColumnRemoval; }
            set { _BaseOps.AllowUserColumnRemoval = value; }
        }

        /// <summary>
        /// Gets the common controls for the grid.
        /// </summary>
        [Category("MineSched")]
        [Description("Gets or sets the Common Controls that can be used to control this grid")]
        [DefaultValue("")]
        public CommonListControls CommonControls
        {
            get { return _BaseOps.CommonControls; }
            set { _BaseOps.CommonControls = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the context menu is displayed.
        /// </summary>
        [Category("MineSched")]
        [Description("Determines if the context meny should be provided for the row indicator column.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowContextMenu
        {
            get { return _BaseOps.AllowContextMenu; }
            set { _BaseOps.AllowContextMenu = value; }
        }

        /// <summary>
        /// The helper decides from the hit information whether to show the menu and reports the
        /// result back.
        /// </summary>
        public bool ShowContextMenu(GridHitInfo hitInfo)
        {
            return _BaseOps.ShowContextMenu(hitInfo);
        }

        #region Column_Ordering

        public void UpdateSpecialColumnOrder()
        {
            _BaseOps.UpdateSpecialColumnOrder();
        }

        /// <summary>
        /// Moves a column to last position
        /// </summary>
        /// <param name="column">Column to move</param>
        public void MoveColumnToLastPosition(GridColumn column)
        {
            // Example: visible columns A, B, C, D at indexes 0 to 3 and B is moved; A, C and D are
            // renumbered 0, 1, 2 and B gets 3. Hidden columns are left out of the renumbering.
            GridColumn[] orderedColumns = Columns.OfType<GridColumn>().Where(c => c != column && c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            for (int i = 0; i < orderedColumns.Length; i++)
            {
                orderedColumns[i].Visible = true;
                orderedColumns[i].VisibleIndex = i;
            }

            column.VisibleIndex = orderedColumns.Length;
        }

        #endregion

        /// <summary>
        /// The three flags are passed to the helper unchanged; callers in this class pass false,
        /// false, true.
        /// </summary>
        public void SetDefaultColours(bool selection, bool hiddenSelection, bool empty)
        {
            if(_BaseOps != null)
            {
                _BaseOps.SetDefaultColours(selection, hiddenSelection, empty);
            }
        }

        /// <summary>
        /// A handler can supply its own values for a multi-row apply by setting Handled and filling
        /// NewValues.
        /// </summary>
        public event EventHandler<CustomApplyCellValueEventArgs> CustomApplyName;
        /// <summary>
        /// Without a handled result, the source value is repeated once for each target row.
        /// Example: value "X" with three row handles gives three "X" values. When a handler sets
        /// Handled, NewValues is returned as it is.
        /// </summary>
        public object[] GetMultipleRowCellValue(object sourceValue, int sourceRowHandle, GridColumn sourceColumn, int[] rowHandles)
        {
            var args = new CustomApplyCellValueEventArgs(sourceValue, sourceRowHandle, sourceColumn, rowHandles);
            if (CustomApplyName != null)
                CustomApplyName(this, args);

            if (args.Handled)
            {
                return args.NewValues;
            }
            else
            {
                return Enumerable.Repeat(sourceValue, rowHandles.Length).ToArray();
            }
        }

        public event EventHandler<GetGridCellPropertiesEventArgs> GetGridCellProperties;

        /// <summary>
        /// Wraps the row-cell style arguments, lets any handlers fill in properties, and returns
        /// the arguments so the caller can read what they set.
        /// </summary>
        public GetGridCellPropertiesEventArgs OnGetGridCellProperties(RowCellStyleEventArgs e)
        {
            var args = new GetGridCellPropertiesEventArgs(e);
            if (GetGridCellProperties != null)
            {
                GetGridCellProperties(this, args);
            }
            return args;
        }

        public event EventHandler<ColumnDraggingEventArgs> ColumnHeaderDragging;
        /// <summary>
        /// Returns the arguments after the handlers have run, so the caller can read their decision
        /// about the drag to newIndex.
        /// </summary>
        public ColumnDraggingEventArgs OnColumnHeaderDragging(GridColumn column, int newIndex)
        {
            //The MineSchedGridView doesn't know about Groups, it needs to be interpreted by the GroupedMineSchedGridView
            var args = new ColumnDraggingEventArgs(column, newIndex);
            if (ColumnHeaderDragging != null)
            {
                ColumnHeaderDragging(this, args);
            }

            return args;
        }

        /// <summary>
        /// Commits any pending editor value through the view's posting logic.
        /// </summary>
        public void FinishEdit()
        {
            PostEditor();
        }
    }

    /// <summary>
    /// Arguments for RowColumnEnabled: the row handle and column are fixed when created, and both
    /// flags start as true.
    /// </summary>
    public class RowColumnEnabledEventArgs : EventArgs
    {
        public RowColumnEnabledEventArgs(int rowHandle, GridColumn column)
        {
            Column = column;
            RowHandle = rowHandle;
            ColumnEnabled = true;
            ColumnEditable = true;
        }

        public GridColumn Column
        {
            get;
            private set;
        }

        public int RowHandle
        {
            get;
            private set;
        }

        /// <summary>
        /// False blanks the display text, paints the cell in the read-only colour, and blocks the
        /// editor.
        /// </summary>
        public bool ColumnEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// False paints the read-only background and blocks the editor, but leaves the text
        /// visible.
        /// </summary>
        public bool ColumnEditable
        {
            get;
            set;
        }
    }
}
