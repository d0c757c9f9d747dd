/*
 * Computes row heights with a smaller minimum: MinRowHeight is two below the DevExpress value, and
 * CalcRowHeight passes that reduced minimum instead of the caller's min.
 */
using System.Drawing;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace MineSched.UI.DX.Grids
{
    public class MineSchedGridViewInfo : GridViewInfo
    {
        public MineSchedGridViewInfo(GridView gridView)
            : base(gridView)
        {
        }

        public override int CalcRowHeight(System.Drawing.Graphics graphics, int rowHandle, int min, int level, bool useCache, GridColumnsInfo columns)
        {
            return base.CalcRowHeight(graphics, rowHandle, MinRowHeight, level, useCache, columns);
        }

        /// <summary>
        /// Example: a base minimum of 20 gives 18.
        /// </summary>
        public override int MinRowHeight  
        {
            // Override to further reduce the height DevExpress uses
            get { return base.MinRowHeight - 2; }
        }
    }
}
