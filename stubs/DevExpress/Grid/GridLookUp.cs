// Stand-in for the DevExpress WinForms grid: the grid view of a grid lookup editor's drop-down (the editor and its
// other settings are in Editors/LookUpEdit.cs), and placeholder types for the grid namespaces the code imports but
// takes nothing from.
using DevExpress.XtraGrid.Views.Grid;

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
