/*
 * Subclasses the grid control so that its default view is the registered "MineSchedGridView", and
 * adds registrators for that view and an advanced banded view. On the first visibility change
 * while the main view implements IMineSchedGridView, it calls that view's DoInitOnGridControlShown
 * once. The handler lets GridHelper take mouse downs first, keeps Ctrl+A from the base handler and
 * installs custom row navigators. Those navigators can run shared tab key handling and wrap base
 * mouse and keyboard selection in SelectionFixer scopes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.UI.Core.DX.Grids;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace MineSched.UI.DX.Grids
{
    public class MineSchedGridControl : GridControl, IMineSchedGridControl
    {
        /// <summary>
        /// Set once and never reset, so hiding and reshowing the control does not rerun the view's
        /// init.
        /// </summary>
        private bool shown = false;

        public GridControl GridControl
        {
            get { return this; }
        }

        public bool HasBeenShown
        {
            get { return shown; }
        }

        protected override BaseView CreateDefaultView()
        {
            // This name must match MineSchedGridViewInfoRegistrator.ViewName, which is registered
            // below.
            return this.CreateView("MineSchedGridView");
        }
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);

            collection.Add(new MineSchedGridViewInfoRegistrator());
            collection.Add(new MineSchedAdvBandedGridViewInfoRegistrator());
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // If the main view is not an IMineSchedGridView at that moment, shown stays false, so
            // a later visibility change can still run the init.
            if (!shown && this.MainView is IMineSchedGridView)
            {
                shown = true;
                var mineSchedGridView = (this.MainView as IMineSchedGridView);
                mineSchedGridView.DoInitOnGridControlShown();
            }
        }
    }

    public class MineSchedGridHandler : GridHandler
    {
        public MineSchedGridHandler(GridView gridView)
            : base(gridView)
        {
        }

        public new MineSchedGridView View { get { return (MineSchedGridView)base.View; } }

        protected override bool OnMouseDown(MouseEventArgs ev)
        {
            // When GridHelper handles the click, the base mouse-down logic is skipped.
            bool handledContextClick = GridHelper.HandleMouseDown(View, ev);
            return handledContextClick || base.OnMouseDown(ev);
        }

        protected override GridRowNavigator CreateRowNavigator()
        {
            return new MultiSelectRowNavigator(this);
        }

        protected override GridRowNavigator CreateNewRowNavigator()
        {
            return new MineSchedNewRowNavigator(this);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler never sees Ctrl+A, while every other key passes through.
            if (!(e.KeyCode == Keys.A && e.Control))
            {
                base.OnKeyDown(e);
            }
        }
    }

    public class MineSchedNewRowNavigator : GridNewRowNavigator
    {
        public MineSchedNewRowNavigator(GridHandler handler)
            : base(handler)
        {
            
        }

        public new MineSchedGridHandler Handler { get { return (MineSchedGridHandler)base.Handler; } }

        /// <summary>
        /// The shared handler may set e.Handled, in which case the base navigator's key handling is
        /// skipped.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            if (Handler.View.AllowNewRowWithTab)
            {
                MineSchedRowNavigator.HandleKeyDown(this.View, e);
            }

            if (!e.Handled)
                base.OnKeyDown(e);
        }
    }

    public class MultiSelectRowNavigator : GridRegularRowNavigator
    {
        


        public MultiSelectRowNavigator(MineSchedGridHandler handler): base(handler)
        {
            
        }

        public new MineSchedGridHandler Handler { get { return (MineSchedGridHandler)base.Handler; } }

        /// <summary>
        /// Clicks on the row indicator keep the base selection behaviour. Other clicks run inside a
        /// SelectionFixer scope that is disposed right after the base call.
        /// </summary>
        public override bool OnMouseDown(GridHitInfo hitInfo, DXMouseEventArgs e)
        {
            if (hitInfo.HitTest == GridHitTest.RowIndicator)
                return base.OnMouseDown(hitInfo, e);

            bool result;
            using (new SelectionFixer(View))
            {
                result = base.OnMouseDown(hitInfo, e);
            }
            return result;
        }

        public override bool OnMouseUp(GridHitInfo hitInfo, DXMouseEventArgs e)
        {
            if (hitInfo.HitTest == GridHitTest.RowIndicator)
                return base.OnMouseUp(hitInfo, e);

            bool result;
            using (new SelectionFixer(View))
            {
                result = base.OnMouseUp(hitInfo, e);
            }
            return result;
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            if (Handler.View.AllowNewRowWithTab)
            {
                MineSchedRowNavigator.HandleKeyDown(this.View, e);
            }

            if (!e.Handled)
                base.OnKeyDown(e);
        }

        /// <summary>
        /// The whole navigation, including the Tab reset, runs inside one SelectionFixer scope.
        /// </summary>
        protected override void DoNavigation(KeyEventArgs e)
        {
            using (new SelectionFixer(View))
            {

                base.DoNavigation(e);

                if (e.KeyCode == Keys.Tab)
                {

                    // The clear and reselect are batched between BeginSelection and EndSelection,
                    // leaving only the focused row selected after Tab.
                    View.BeginSelection();

                    // Need to do this for the case that cell navigation is enabled, since that seems to just toggle the current selection.
                    View.ClearSelection();
                    View.SelectRow(View.FocusedRowHandle);
                    View.EndSelection();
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

    /// <summary>
    /// Ties the "MineSchedGridView" name to its view, view info and handler classes, so the
    /// CreateView call in the grid control resolves to MineSchedGridView.
    /// </summary>
    public class MineSchedGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "MineSchedGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new MineSchedGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new MineSchedGridViewInfo(view as MineSchedGridView);
        }

        public override DevExpress.XtraGrid.Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view)
        {
            return new MineSchedGridHandler(view as MineSchedGridView);
        }
    }
}
