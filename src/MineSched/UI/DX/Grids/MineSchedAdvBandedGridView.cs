/*
 * A DevExpress advanced banded grid view whose custom settings and behaviour are mostly held by a
 * MineSchedCommonGridOps helper, created in the constructor and reached through forwarding
 * properties. When an edit is posted while several rows are selected, the new value is also copied
 * to the other selected rows. Check-box editors post on every value change, so a toggle commits at
 * once. Three custom events use lock-free add and remove, and each has a method that raises it and
 * hands the handlers' results back to the caller: values for multi-row edits, cell properties
 * during styling, and column header drags. Attaching to a grid control hooks look-and-feel changes
 * so the default colours are applied again.
 */
namespace MineSched.UI.DX.Grids
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MineSched.UI.DX;
    using MineSched.UI.Core.DX.Grids;
    using System;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Linq;

    public class MineSchedAdvBandedGridView : AdvBandedGridView, IMineSchedGridView, IContextMenuProvider, IEditor
    {
        /// <summary>
        /// Holds the state behind most of the MineSched properties below, whose getters and setters
        /// forward to it.
        /// </summary>
        private MineSchedCommonGridOps _BaseOps;
        private EventHandler<CustomApplyCellValueEventArgs> customApplyCellValue;
        private EventHandler<GetGridCellPropertiesEventArgs> getGridCellProperties;
        private EventHandler<ColumnDraggingEventArgs> columnHeaderDragging;

        /// <summary>
        /// Builds the view with no grid control, through the constructor below.
        /// </summary>
        public MineSchedAdvBandedGridView() : this(null)
        {
        }

        /// <summary>
        /// Backing field for AllowMultipleSelectionEditing; the constructor sets the property again
        /// through its setter.
        /// </summary>
        private bool allowMultipleSelectionEditing = true;

        public MineSchedAdvBandedGridView(DevExpress.XtraGrid.GridControl grid) : base(grid)
        {
            // Assigned before the property assignments that follow, because their setters write
            // through _BaseOps and would throw on a null reference otherwise.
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
            DisableVisualUpdatesWithMultipleSelectionEditing = true;
            // Going through the setter rather than the field also turns on
            // OptionsSelection.MultiSelect.
            AllowMultipleSelectionEditing = true;
        }

        protected override string ViewName
        {
            get
            {
                return "MineSchedAdvBandedGridView";
            }
        }

        [Description("If true all values in the selected rows and focused column will be cahnged when a user edits a cell value. When false it will use the default behaviour of editing only the focused cell")]
        [Category("MineSched")]
        [DefaultValue(true)]
        public bool AllowMultipleSelectionEditing
        {
            get
            {
                return allowMultipleSelectionEditing;
            }
            set
            {
                // Only a true value forces MultiSelect on; setting false leaves MultiSelect as it
                // was, so rows can still be multi-selected but an edit changes only the focused
                // cell.
                if (value)
                {
                    OptionsSelection.MultiSelect = true;
                }
                allowMultipleSelectionEditing = value;
            }
        }

        [DefaultValue(true)]
        [Category("MineSched")]
        [Description("If true then visual updating will occur when multiple rows are edited. When false it will use the default behaviour of editing only the focused cell")]
        public bool DisableVisualUpdatesWithMultipleSelectionEditing { get; set; }

        [Description("If true then the tab key will create new rows if pressed on the very last column in the very last row, but only if there is no grouping or filtering active")]
        [Category("MineSched")]
        [DefaultValue(true)]
        public bool AllowNewRowWithTab { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICustomDataRowFactory DataRowFactory { get; set; }

        protected override void OnGridControlChanged(DevExpress.XtraGrid.GridControl prevControl)
        {
            base.OnGridControlChanged(prevControl);

            // GridControl is null when the view is left without a grid; the style handler and
            // select-all are only set up on an attached control.
            if (GridControl != null)
            {
                GridControl.LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
                GridHelper.EnableSelectAll(GridControl, true);
            }

            // Runs whether or not a grid control is attached, with only the third flag (empty)
            // set.
            SetDefaultColours(false, false, true);
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            // Reapplies the same default colours after a look-and-feel style change.
            SetDefaultColours(false, false, true);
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
        /// Reads the focused cell before and after the base post, so rows are copied only when the
        /// post succeeded and changed the value; for example, with three rows selected and the
        /// focused cell changed from 5 to 7, the base writes 7 to the focused row and GridHelper
        /// then copies it to the other selected rows, while 5 to 5 copies nothing. The static
        /// Equals also handles null on either side.
        /// </summary>
        protected override bool PostEditor(bool causeValidation)
        {
            object oldValue = GetRowCellValue(FocusedRowHandle, FocusedColumn);
            bool success = base.PostEditor(causeValidation);
            object newValue = GetRowCellValue(FocusedRowHandle, FocusedColumn);

            if (success && !Equals(oldValue, newValue) && AllowMultipleSelectionEditing && SelectedRowsCount > 1)
            {
                GridHelper.CopyCellValueToSelectedRows(this, FocusedRowHandle, FocusedColumn, DisableVisualUpdatesWithMultipleSelectionEditing);
            }
            return success;
        }

        public override void HideEditor()
        {
            // Detaches the handler added in RaiseShownEditor before the editor is hidden, so it
            // does not keep posting for an editor that is no longer shown and is not attached a
            // second time if the same editor is shown again.
            if (ActiveEditor != null)
            {
                ActiveEditor.EditValueChanged -= PostOnChange;
            }
            base.HideEditor();
        }

        private void PostOnChange(object sender, EventArgs e)
        {
            // Posts as soon as the value changes, so a check-box toggle takes effect (including
            // the multi-row copy) without leaving the cell.
            PostEditor();
        }

        protected override void RaiseShownEditor()
        {
            base.RaiseShownEditor();
            // Only CheckEdit editors post on change; other editors post when editing ends.
            if (ActiveEditor != null && ActiveEditor is CheckEdit)
            {
                ActiveEditor.EditValueChanged += PostOnChange;
            }
        }

        public GridView View
        {
            // Gives callers the view typed as GridView.
            get { return this; }
        }


        [Browsable(false)]
        public GridColumn ActiveColumn
        {
            // The next three properties are read-only views of columns tracked by the helper and
            // are hidden from the property grid.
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

        [Description("Controls the use of custom appearances for active grid row, and default values.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Category("MineSched")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool AllowCustomAppearances
        {
            get { return _BaseOps.AllowCustomAppearances; }
            set { _BaseOps.AllowCustomAppearances = value; }
        }

        [Description("Controls whether standard grouping behaviour is enabled.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        [Category("MineSched")]
        public bool AllowGroupingBehaviour
        {
            get { return _BaseOps.AllowGroupingBehaviour; }
            set { _BaseOps.AllowGroupingBehaviour = value; }
        }

        [Description("Controls whether standard sorting behaviour is enabled.")]
        [DefaultValue(false)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("MineSched")]
        public bool AllowSortingBehaviour
        {
            get { return _BaseOps.AllowSortingBehaviour; }
            set { _BaseOps.AllowSortingBehaviour = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Category("MineSched")]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Enables or disables indicator numbering, and sets the indicator width to suit.")]
        public bool AllowIndicatorNumbering
        {
            get { return _BaseOps.AllowIndicatorNumbering; }
            set { _BaseOps.AllowIndicatorNumbering = value; }
        }

        [DefaultValue(false)]
        [Description("Gets or sets a value indicating whether the end user can hide grid columns.")]
        [Category("MineSched")]
        public bool AllowUserColumnRemoval
        {
            get { return _BaseOps.AllowUserColumnRemoval; }
            set { _BaseOps.AllowUserColumnRemoval = value; }
        }

        [DefaultValue(true)]
        [Category("MineSched")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Enables or disables readonly column cell style.")]
        public bool AllowReadonlyColumnCellStyle
        {
            get { return _BaseOps.AllowReadonlyColumnCellStyle; }
            set { _BaseOps.AllowReadonlyColumnCellStyle = value; }
        }

        [Description("Enables or disables active row styles.")]
        [DefaultValue(true)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("MineSched")]
        public bool AllowActiveColumnStyles
        {
            get { return _BaseOps.AllowActiveColumnStyles; }
            set { _BaseOps.AllowActiveColumnStyles = value; }
        }

        [Category("MineSched")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Exposes the appearance of active rows.")]
        [Browsable(true)]
        public DevExpress.Utils.AppearanceObjectEx ActiveColumnStyleAppearance
        {
            get { return _BaseOps.ActiveColumnStyleAppearance; }
            set { _BaseOps.ActiveColumnStyleAppearance = value; }
        }

        [Description("Exposes the appearance of inactive rows.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("MineSched")]
        public DevExpress.Utils.AppearanceObjectEx InactiveColumnStyleAppearance
        {
            get { return _BaseOps.InactiveColumnStyleAppearance; }
            set { _BaseOps.InactiveColumnStyleAppearance = value; }
        }

        [Description("Controls use of a different appearance for cell values that are defaults.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("MineSched")]
        public bool AllowDefaultCellValueHandling
        {
            get { return _BaseOps.AllowDefaultCellValueHandling; }
            set { _BaseOps.AllowDefaultCellValueHandling = value; }
        }

        [Category("MineSched")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Exposes the appearance used for default cell values.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public DevExpress.Utils.AppearanceObjectEx CellValueDefaultAppearance
        {
            get { return _BaseOps.DefaultCellValueAppearance; }
            set { _BaseOps.DefaultCellValueAppearance = value; }
        }

        [DefaultValue("")]
        [Description("Gets or sets the Common Controls that can be used to control this grid")]
        [Category("MineSched")]
        public UI.DX.CommonListControls CommonControls
        {
            get { return _BaseOps.CommonControls; }
            set { _BaseOps.CommonControls = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        [Description("Determines if the context meny should be provided for the row indicator column.")]
        [Browsable(true)]
        [Category("MineSched")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowContextMenu
        {
            get { return _BaseOps.AllowContextMenu; }
            set { _BaseOps.AllowContextMenu = value; }
        }

        public bool ShowContextMenu(GridHitInfo hitInfo)
        {
            // The helper decides whether a menu is shown for the given hit and returns that
            // result.
            return _BaseOps.ShowContextMenu(hitInfo);
        }

        public void UpdateSpecialColumnOrder()
        {
            _BaseOps.UpdateSpecialColumnOrder();
        }

        public void MoveColumnToLastPosition(GridColumn column)
        {
            // Always works on the last band, so at least one band is needed; with none, bandIndex
            // is -1 and the indexing fails.
            int bandIndex = Bands.Count - 1;
            var bandedColumn = column as BandedGridColumn;
            // Removing and then adding the column puts it at the end of that band's column
            // collection.
            Bands[bandIndex].Columns.Remove(bandedColumn);
            Bands[bandIndex].Columns.Add(bandedColumn);
        }

        public void SetDefaultColours(bool selection, bool hiddenSelection, bool empty)
        {
            _BaseOps.SetDefaultColours(selection, hiddenSelection, empty);
        }

        /// <summary>
        /// Public event name backed by the customApplyCellValue field. Each add reads the current
        /// delegate, builds a combined one, and CompareExchange installs it only if the field still
        /// holds what was read; if another thread changed it in between, the loop retries with the
        /// value CompareExchange returned.
        /// </summary>
        public event EventHandler<CustomApplyCellValueEventArgs> CustomApplyName
        {
            add
            {
                EventHandler<CustomApplyCellValueEventArgs> customApplyName = customApplyCellValue;
                EventHandler<CustomApplyCellValueEventArgs> initial;
                do
                {
                    initial = customApplyName;
                    var combine = (EventHandler<CustomApplyCellValueEventArgs>)Delegate.Combine(initial, value);
                    customApplyName = System.Threading.Interlocked.CompareExchange(ref customApplyCellValue, combine, initial);
                }
                while (!ReferenceEquals(customApplyName, initial));
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove in place of Combine.
                EventHandler<CustomApplyCellValueEventArgs> customApplyName = customApplyCellValue;
                EventHandler<CustomApplyCellValueEventArgs> initial;
                do
                {
                    initial = customApplyName;
                    var remove = (EventHandler<CustomApplyCellValueEventArgs>)Delegate.Remove(initial, value);
                    customApplyName = System.Threading.Interlocked.CompareExchange(ref customApplyCellValue, remove, initial);
                }
                while (!ReferenceEquals(customApplyName, initial));
            }
        }

        /// <summary>
        /// Lets handlers supply one value per target row. If any handler sets Handled, its
        /// NewValues are returned as given; otherwise the source value is repeated once per row
        /// handle, so rowHandles {2, 5, 9} with value 7 gives {7, 7, 7}, and an empty rowHandles
        /// gives an empty array.
        /// </summary>
        public object[] GetMultipleRowCellValue(object sourceValue, int sourceRowHandle, GridColumn sourceColumn, int[] rowHandles)
        {
            var eargs = new CustomApplyCellValueEventArgs(sourceValue, sourceRowHandle, sourceColumn, rowHandles);
            if (customApplyCellValue != null)
            {
                customApplyCellValue(this, eargs);
            }
            if (eargs.Handled)
            {
                return eargs.NewValues;
            }

            return Enumerable.Repeat(sourceValue, rowHandles.Length).ToArray();
        }

        /// <summary>
        /// Same lock-free add and remove as CustomApplyName, on the getGridCellProperties field.
        /// </summary>
        public event EventHandler<GetGridCellPropertiesEventArgs> GetGridCellProperties
        {
            add
            {
                EventHandler<GetGridCellPropertiesEventArgs> handlers = this.getGridCellProperties;
                EventHandler<GetGridCellPropertiesEventArgs> initial;
                do
                {
                    initial = handlers;
                    var combine = (EventHandler<GetGridCellPropertiesEventArgs>)Delegate.Combine(initial, value);
                    handlers = System.Threading.Interlocked.CompareExchange(ref this.getGridCellProperties, combine, initial);
                }
                while (!ReferenceEquals(handlers, initial));
            }
            remove
            {
                EventHandler<GetGridCellPropertiesEventArgs> handlers = this.getGridCellProperties;
                EventHandler<GetGridCellPropertiesEventArgs> initial;
                do
                {
                    initial = handlers;
                    var remove = (EventHandler<GetGridCellPropertiesEventArgs>)Delegate.Remove(initial, value);
                    handlers = System.Threading.Interlocked.CompareExchange(ref this.getGridCellProperties, remove, initial);
                }
                while (!ReferenceEquals(handlers, initial));
            }
        }

        /// <summary>
        /// Wraps the style arguments in a new args object, lets any handlers fill it in, and
        /// returns it even when no handler is attached, so the caller always gets an object to
        /// read.
        /// </summary>
        public GetGridCellPropertiesEventArgs OnGetGridCellProperties(RowCellStyleEventArgs e)
        {
            var result = new GetGridCellPropertiesEventArgs(e);
            if (getGridCellProperties != null)
            {
                getGridCellProperties(this, result);
            }
            return result;
        }

        /// <summary>
        /// Same lock-free add and remove pattern, on the columnHeaderDragging field.
        /// </summary>
        public event EventHandler<ColumnDraggingEventArgs> ColumnHeaderDragging
        {
            add
            {
                EventHandler<ColumnDraggingEventArgs> handlers = this.columnHeaderDragging;
                EventHandler<ColumnDraggingEventArgs> initial;
                do
                {
                    initial = handlers;
                    var combine = (EventHandler<ColumnDraggingEventArgs>)Delegate.Combine(initial, value);
                    handlers = System.Threading.Interlocked.CompareExchange(ref this.columnHeaderDragging, combine, initial);
                }
                while (!ReferenceEquals(handlers, initial));
            }
            remove
            {
                EventHandler<ColumnDraggingEventArgs> handlers = this.columnHeaderDragging;
                EventHandler<ColumnDraggingEventArgs> initial;
                do
                {
                    initial = handlers;
                    var remove = (EventHandler<ColumnDraggingEventArgs>)Delegate.Remove(initial, value);
                    handlers = System.Threading.Interlocked.CompareExchange(ref this.columnHeaderDragging, remove, initial);
                }
                while (!ReferenceEquals(handlers, initial));
            }
        }

        /// <summary>
        /// Creates args for the column and its proposed new index, raises the event if anyone
        /// listens, and returns the args so the caller can read what handlers set.
        /// </summary>
        public ColumnDraggingEventArgs OnColumnHeaderDragging(GridColumn column, int newIndex)
        {
            var result = new ColumnDraggingEventArgs(column, newIndex);
            if (columnHeaderDragging != null)
            {
                columnHeaderDragging(this, result);
            }
            return result;
        }


        /// <summary>
        /// Commits any pending edit in the active editor.
        /// </summary>
        public void FinishEdit()
        {
            PostEditor();
        }
    }
}
