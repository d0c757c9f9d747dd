using DevExpress.XtraGrid;

namespace MineSched.UI.Core.DX.Grids
{
    /// <summary>
    /// Common Behaviour for MineSched's Datagrid
    /// </summary>
    public interface IMineSchedGridControl
    {
        GridControl GridControl { get; }
        /// <summary>
        /// Lets callers postpone work until the grid has been displayed.
        /// </summary>
        bool HasBeenShown { get; }
    }
}
