// Stand-in for the DevExpress WinForms grid: the drop-down of a grid lookup editor, a grid control showing the
// lookup's rows through its View (columns, filter), where a click or Enter picks a row (the editor and its other
// settings are in Editors/LookUpEdit.cs); and placeholder types for the grid namespaces the code imports but takes
// nothing from.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraEditors
{
    public partial class GridLookUpEdit
    {
        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupGridLookUpEditForm(this);
        }

        protected override void UpdatePopupForm()
        {
            ((PopupGridLookUpEditForm)PopupForm).Fill();
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public class PopupGridLookUpEditForm : PopupBaseForm
    {
        private readonly GridControl grid;
        private GridView view;
        private object picked;
        private bool hasPick;

        public PopupGridLookUpEditForm(GridLookUpEdit ownerEdit) : base(ownerEdit)
        {
            grid = new GridControl { Dock = DockStyle.Fill };
            Controls.Add(grid);
        }

        public new GridLookUpEdit OwnerEdit { get { return (GridLookUpEdit)base.OwnerEdit; } }

        public override object ResultValue
        {
            get
            {
                if (hasPick)
                    return picked;
                object row = view != null ? view.GetFocusedRow() : null;
                return row != null ? OwnerEdit.Properties.GetKeyValue(row) : OwnerEdit.EditValue;
            }
        }

        /// <summary>Shows the lookup's rows in the View and focuses the row of the editor's value.</summary>
        public void Fill()
        {
            hasPick = false;
            RepositoryItemGridLookUpEdit props = OwnerEdit.Properties;
            if (view != props.View)
            {
                if (view != null)
                {
                    view.MouseUp -= OnViewMouseUp;
                    view.KeyDown -= OnViewKeyDown;
                }
                view = props.View;
                view.OptionsBehavior.Editable = false;
                view.MouseUp += OnViewMouseUp;
                view.KeyDown += OnViewKeyDown;
                grid.MainView = view;
            }
            grid.DataSource = props.DataSource;
            if (view.Columns.Count == 0)
                view.PopulateColumns();
            int index = props.IndexOfKey(OwnerEdit.EditValue);
            view.FocusedRowHandle = index >= 0 ? view.GetRowHandle(index) : GridControl.InvalidRowHandle;
        }

        private void OnViewMouseUp(object sender, MouseEventArgs e)
        {
            GridHitInfo hit = view.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && hit.InDataRow)
                Pick(hit.RowHandle);
        }

        private void OnViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && view.IsDataRow(view.FocusedRowHandle))
            {
                e.Handled = true;
                Pick(view.FocusedRowHandle);
            }
        }

        private void Pick(int rowHandle)
        {
            object row = view.GetRow(rowHandle);
            if (row == null)
                return;
            picked = OwnerEdit.Properties.GetKeyValue(row);
            hasPick = true;
            ClosePopup(PopupCloseMode.Normal);
        }

        protected override Size CalcFormSizeCore()
        {
            RepositoryItemGridLookUpEdit props = OwnerEdit.Properties;
            int width = props.PopupWidth > 0 ? props.PopupWidth : Math.Max(OwnerEdit.Width, 250);
            int rows = Math.Max(1, Math.Min(view != null ? view.RowCount : 1, 10));
            return new Size(width, (rows + 1) * (Font.Height + 8) + 8);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemGridLookUpEdit
    {
        private GridView view;

        /// <summary>The view that lists the lookup's rows in the drop-down.</summary>
        public GridView View
        {
            get { return view ?? (view = new GridView()); }
            set { view = value; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemGridLookUpEdit;
            if (source != null && source != this)
                view = source.view;
        }
    }
}

namespace DevExpress.XtraGrid.Selection
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class SelectionPlaceholder { }
}

namespace DevExpress.XtraGrid.Repository
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class RepositoryPlaceholder { }
}

namespace DevExpress.XtraGrid.Layout
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class LayoutPlaceholder { }
}

namespace DevExpress.XtraGrid.Helpers
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class HelpersPlaceholder { }
}

namespace DevExpress.XtraGrid.Export
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class ExportPlaceholder { }
}

namespace DevExpress.XtraGrid.Events
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class EventsPlaceholder { }
}

namespace DevExpress.XtraGrid.Controls
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class ControlsPlaceholder { }
}

namespace DevExpress.XtraGrid.Columns.Procedures
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class ProceduresPlaceholder { }
}
