/*
 * Plugs a custom advanced banded grid view into the DevExpress grid: the registrator supplies the
 * view, its view info and its handler, and the handler in turn creates a custom row navigator. The
 * handler gives GridHelper the first chance at each mouse-down and keeps Ctrl+A from reaching the
 * base grid. The navigator runs the base mouse and keyboard navigation inside a SelectionFixer
 * scope, except for clicks on the empty row area. When the view allows new rows with Tab, it lets
 * MineSchedRowNavigator handle a key before the base navigation does.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.DX.Grids
{
    public class MineSchedAdvBandedGridHandler : AdvBandedGridHandler
    {
        public MineSchedAdvBandedGridHandler(MineSchedAdvBandedGridView gridView)
            : base(gridView)
        {
        }

        public new MineSchedAdvBandedGridView View
        {
            get
            {
                return (MineSchedAdvBandedGridView)base.View;
            }
        }

        protected override bool OnMouseDown(MouseEventArgs ev)
        {
            // The base handler runs only if GridHelper did not report the mouse-down as handled,
            // because || short-circuits.
            var result = GridHelper.HandleMouseDown(View, ev);
            return result || base.OnMouseDown(ev);
        }

        protected override GridRowNavigator CreateRowNavigator()
        {
            return new MultiSelectBandedRowNavigator(this);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl+A is dropped here, so the base grid's default handling of that key never runs;
            // every other key goes to the base handler.
            if ((e.KeyCode != Keys.A || !e.Control))
            {
                base.OnKeyDown(e);        
            }
        }
    }

    public class MultiSelectBandedRowNavigator : BandedGridRegularRowNavigator
    {
        public MultiSelectBandedRowNavigator(MineSchedAdvBandedGridHandler handler)
            : base(handler)
        {
        }

        public new MineSchedAdvBandedGridHandler Handler
        {
            get
            {
                return (MineSchedAdvBandedGridHandler)base.Handler;
            }
        }

        public override bool OnMouseDown(GridHitInfo hitInfo, DevExpress.Utils.DXMouseEventArgs e)
        {
            // Clicks on the empty area below the rows skip the SelectionFixer scope and go
            // straight to the base handling.
            if (hitInfo.HitTest == GridHitTest.EmptyRow)
            {
                return base.OnMouseDown(hitInfo, e);
            }
            bool result;
            using (new SelectionFixer(View))
            {
                result = base.OnMouseDown(hitInfo, e);
            }
            return result;
        }

        public override bool OnMouseUp(GridHitInfo hitInfo, DXMouseEventArgs e)
        {
            if (hitInfo.HitTest == GridHitTest.EmptyRow)
            {
                return base.OnMouseUp(hitInfo, e);
            }
            bool result;
            using (new SelectionFixer(View))
            {
                result = base.OnMouseUp(hitInfo, e);
            }
            return result;
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            // MineSchedRowNavigator may mark the key as handled, and in that case the base
            // navigation is skipped.
            if (Handler.View.AllowNewRowWithTab)
            {
            	MineSchedRowNavigator.HandleKeyDown(View, e);
            }
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        protected override void DoNavigation(KeyEventArgs e)
        {
            using (new SelectionFixer(View))
            {
                base.DoNavigation(e);
                // Need this since grid sometimes clears selection after doing navigation. This might possibly be the result 
                // of separate OnMouseUp handling, where other rows might be selected if cursor has moved before releasing the mouse.
                if (e.KeyCode == Keys.Tab)
                {
                    // After a Tab move, only the newly focused row is left selected.
                    View.ClearSelection();
                    View.SelectRow(View.FocusedRowHandle);
                }
            }
        }

        protected override int DoNavigationUp(KeyEventArgs e)
        {
            int result;
            using (new SelectionFixer(View))
            {
                result = base.DoNavigationUp(e);
            }
            return result;
        }
    }

    public class MineSchedAdvBandedGridViewInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName
        {
            // The name under which this registrator identifies the custom view type to the grid.
            get { return "MineSchedAdvBandedGridView"; }
        }

        public override BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
        {
            return new MineSchedAdvBandedGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new MineSchedAdvBandedGridViewInfo(view as AdvBandedGridView);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new MineSchedAdvBandedGridHandler(view as MineSchedAdvBandedGridView);
        }
    }
}
