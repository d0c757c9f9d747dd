/*
 * Pairs a context-menu switch with a method that takes a grid hit-test result and returns a bool.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace MineSched.UI.DX.Grids
{
    public interface IContextMenuProvider
    {
        bool AllowContextMenu { get; set; }
        bool ShowContextMenu(GridHitInfo hitInfo);
    }
}
