/*
 * Combines the context-menu switch and the finish-edit operation into one grid view contract. It
 * covers events for applying cell values, querying cell properties and column header dragging, and
 * behaviour switches with their appearances. It also covers the active, comment and user-order
 * columns and multi-selection editing. View exposes the underlying DevExpress GridView for direct
 * use. Two On… methods build the same event-args types the events carry, and an init action can be
 * supplied through SetInitAction.
 */
using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace MineSched.UI.DX.Grids
{
    public interface IMineSchedGridView : IContextMenuProvider, MineSched.UI.Core.DX.Grids.IEditor
    {
        // common class events
        event EventHandler<CustomApplyCellValueEventArgs> CustomApplyName;
        event EventHandler<GetGridCellPropertiesEventArgs> GetGridCellProperties;
        event EventHandler<ColumnDraggingEventArgs> ColumnHeaderDragging;

        // common UI actions
        GetGridCellPropertiesEventArgs OnGetGridCellProperties(DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e);
        /// <summary>
        /// Takes the dragged column and its proposed new index and returns a
        /// ColumnDraggingEventArgs.
        /// </summary>
        ColumnDraggingEventArgs OnColumnHeaderDragging(GridColumn column, int newIndex);

        // common data items

        GridView View { get; } // for native control usage
        ICustomDataRowFactory DataRowFactory { get; set; }
        GridColumn ActiveColumn { get; }
        GridColumn CommentColumn { get; }
        GridColumn UserOrderColumn { get; }

        // control behaviours
        bool AllowGroupingBehaviour { get; set; }
        bool AllowSortingBehaviour { get; set; }
        bool AllowCustomAppearances { get; set; }
        bool AllowIndicatorNumbering { get; set; }
        bool AllowActiveColumnStyles { get; set; }
        bool AllowReadonlyColumnCellStyle { get; set; }
        bool AllowUserColumnRemoval { get; set; }
        /// <summary>
        /// The active and inactive appearances belong with AllowActiveColumnStyles.
        /// </summary>
        AppearanceObjectEx ActiveColumnStyleAppearance { get; set; }
        AppearanceObjectEx InactiveColumnStyleAppearance { get; set; }
        bool AllowDefaultCellValueHandling { get; set; }
        AppearanceObjectEx CellValueDefaultAppearance { get; set; }
        CommonListControls CommonControls { get; set; }
        
        bool AllowMultipleSelectionEditing { get; set; }
        bool DisableVisualUpdatesWithMultipleSelectionEditing { get; set; }
        /// <summary>
        /// Takes a source value, the source row handle and column, and an array of target row
        /// handles, and returns one object array.
        /// </summary>
        object[] GetMultipleRowCellValue(object sourceValue, int sourceRowHandle, GridColumn sourceColumn, int[] rowHandles);

        // other stuff
        void UpdateSpecialColumnOrder();
        void MoveColumnToLastPosition(GridColumn column);
        void SetDefaultColours(bool selection, bool hiddenSelection, bool empty);
        void DoInitOnGridControlShown();
        void SetInitAction(Action action);

    }
}
