/*
 * Declares a view-info class for the advanced banded grid view that adds nothing to the DevExpress
 * base class and only passes the view to its constructor.
 */
namespace MineSched.UI.DX.Grids
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Helpers;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MineSched.UI;

    public class MineSchedAdvBandedGridViewInfo : AdvBandedGridViewInfo
    {
        public MineSchedAdvBandedGridViewInfo(AdvBandedGridView gridView) : base(gridView)
        {
        }
    }
}
