/*
 * Lets grid columns take part in run-time caption customisation. GetTargetAt turns a point on a
 * GridControl into a "grid.column" name. GetPossibleTarget turns that grid and column name back
 * into the column, whose Caption is then read or written through the text accessors. Super tips
 * are switched off for columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.UI.DX.Grids;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class GridColumnOperator : ControlOperatorBase<GridColumn>
    {
        public override Action<GridColumn, string> TextSetter
        {
            get
            {
                return (item, text) => item.Caption = text;
            }
        }

        public override Func<GridColumn, string> TextGetter
        {
            get
            {
                return (item) => item.Caption;
            }
        }

        /// <summary>
        /// Columns report no super tip and ignore any tip that is set, so only the caption can be
        /// customised.
        /// </summary>
        public override Func<GridColumn, SuperToolTipSetupArgs> SuperTipGetter
        {
            get
            {
                return (col) => null;
            }
        }

        public override Action<GridColumn, SuperToolTipSetupArgs> SuperTipSetter
        {
            get
            {
                return (col, tip) => { };
            }
        }

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is GridControl)
            {
                var grid = (GridControl)child;
                // GetViewAt picks the view at the point; a null result means there is no view
                // there, and the method returns null.
                var view = grid.GetViewAt(location);

                if (view != null)
                {
                    var hit = view.CalcHitInfo(location);
                    // The hit is tested as grid view hit info first, then as layout view hit info.
                    // The name uses the control's Name rather than the view's: grid "gcPits" and
                    // column "colTonnes" give "gcPits.colTonnes".
                    var gridHit = hit as GridHitInfo;
                    var layoutHit = hit as LayoutViewHitInfo;

                    if (gridHit != null && gridHit.IsValid && gridHit.Column != null)
                    {
                        return String.Format("{0}.{1}", child.Name, gridHit.Column.Name);
                    }

                    if (layoutHit != null && layoutHit.IsValid && layoutHit.Column != null)
                    {
                        return String.Format("{0}.{1}", child.Name, layoutHit.Column.Name);
                    }
                }
            }

            return null;
        }

        public override GridColumn GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is GridControl && subtargets.Any())
            {
                var grid = (GridControl)target;
                // Only the first subtarget is used as the column name and any further ones are
                // ignored; an empty list returns null without a lookup.
                var colName = subtargets.First();
                var col = GridHelper.FindColumn(grid, colName);

                if (col != null)
                    return col;
            }

            return null;
        }
    }
}
