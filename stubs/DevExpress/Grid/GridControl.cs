// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid): the grid control. It holds the data source,
// the views (MainView shows the data), the repository items of the in-place editors and the registered view
// kinds; the main view's rows are shown in a hosted DataGridView (virtual mode) that the view fills and paints.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : Control, ISupportInitialize, IToolTipControlClient
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private readonly GridDisplay display;
        private readonly FooterPanel footer;
        private readonly ViewCollection viewCollection;
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private InfoCollection availableViews;
        private BaseView mainView;
        private object dataSource;
        private string dataMember = string.Empty;
        private int initCount;
        private bool loaded;

        public GridControl()
        {
            viewCollection = new ViewCollection(this);
            LookAndFeel = new UserLookAndFeel(this);
            LevelTree = new GridLevelTree();
            display = new GridDisplay(this) { Dock = DockStyle.Fill };
            footer = new FooterPanel(this) { Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(display);
            Controls.Add(footer);
            Size = new Size(400, 200);
        }

        public event EventHandler Load;

        public event KeyEventHandler EditorKeyDown;

        public UserLookAndFeel LookAndFeel { get; private set; }

        public GridLevelTree LevelTree { get; private set; }

        public ViewCollection ViewCollection { get { return viewCollection; } }

        public ViewCollection Views { get { return viewCollection; } }

        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }

        public PersistentRepository ExternalRepository { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public bool ShowOnlyPredefinedDetails { get; set; }

        public bool UseEmbeddedNavigator { get; set; }

        public bool IsInitializing { get { return initCount > 0; } }

        /// <summary>The kinds of views this grid can make, by view name.</summary>
        public InfoCollection AvailableViews
        {
            get
            {
                if (availableViews == null)
                {
                    availableViews = new InfoCollection();
                    RegisterAvailableViewsCore(availableViews);
                }
                return availableViews;
            }
        }

        /// <summary>
        /// This stub registers only the grid, banded, advanced banded and layout views. The
        /// DevExpress grid also offers other kinds, such as CardView, so CreateView gives null for
        /// those names here.
        /// </summary>
        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
            collection.Add(new AdvBandedGridInfoRegistrator());
            collection.Add(new LayoutViewInfoRegistrator());
        }

        /// <summary>Makes a view of a registered kind for this grid.</summary>
        public BaseView CreateView(string viewName)
        {
            BaseInfoRegistrator registrator = AvailableViews[viewName];
            return registrator != null ? registrator.CreateView(this) : null;
        }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        public BaseView MainView
        {
            get
            {
                if (mainView == null && !IsInitializing)
                    MainView = CreateDefaultView();
                return mainView;
            }
            set
            {
                if (mainView == value)
                    return;
                var oldView = mainView as ColumnView;
                if (oldView != null)
                    oldView.HideEditor();
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    if (!IsInitializing)
                        value.SetDataSourceCore(dataSource, dataMember);
                }
                display.SetView(value as ColumnView);
            }
        }

        public BaseView DefaultView { get { return MainView; } }

        public BaseView FocusedView { get { return mainView; } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource == value)
                    return;
                dataSource = value;
                if (!IsInitializing && MainView != null)
                    mainView.SetDataSourceCore(dataSource, dataMember);
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set
            {
                dataMember = value ?? string.Empty;
                if (!IsInitializing && mainView != null)
                    mainView.SetDataSourceCore(dataSource, dataMember);
            }
        }

        /// <summary>Reads the data source anew (its rows and fields).</summary>
        public void RefreshDataSource()
        {
            if (MainView != null)
                mainView.SetDataSourceCore(dataSource, dataMember);
        }

        /// <summary>Makes the main view and binds it now instead of when the control is first shown.</summary>
        public void ForceInitialize()
        {
            if (MainView != null && !loaded)
                OnLoaded();
        }

        public BaseView GetViewAt(Point p)
        {
            return ClientRectangle.Contains(p) ? mainView : null;
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
            {
                if (MainView != null)
                    mainView.SetDataSourceCore(dataSource, dataMember);
                if (IsHandleCreated)
                    OnLoaded();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            (ToolTipController ?? ToolTipController.DefaultController).AddClientControl(this);
            if (!IsInitializing && MainView != null && !loaded)
                OnLoaded();
        }

        private void OnLoaded()
        {
            loaded = true;
            foreach (BaseView view in viewCollection.ToArray())
                view.RaiseLoaded();
            display.SyncLayout();
            Load?.Invoke(this, EventArgs.Empty);
        }

        bool IToolTipControlClient.ShowToolTips { get { return true; } }

        /// <summary>The hint under a point: a column header's tool tip, or the full text of a cut-off cell.</summary>
        ToolTipControlInfo IToolTipControlClient.GetObjectInfo(Point point)
        {
            var view = display.View;
            if (view == null || !display.ClientRectangle.Contains(point))
                return null;
            DataGridView.HitTestInfo hit = display.HitTest(point.X, point.Y);
            var column = display.GetGridColumn(hit.ColumnIndex);
            if (column == null)
                return null;
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                return string.IsNullOrEmpty(column.ToolTip) ? null : new ToolTipControlInfo(column, column.ToolTip);
            if (hit.Type != DataGridViewHitTestType.Cell)
                return null;
            int handle = view.GetVisibleRowHandle(hit.RowIndex);
            if (!view.IsDataRow(handle))
                return null;
            string text = view.GetRowCellDisplayText(handle, column);
            Rectangle cell = display.GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false);
            if (string.IsNullOrEmpty(text) || TextRenderer.MeasureText(text, display.Font).Width <= cell.Width - 4)
                return null;
            return new ToolTipControlInfo(handle.ToString() + "," + column.AbsoluteIndex, text);
        }

        internal GridDisplay Display { get { return display; } }

        internal FooterPanel Footer { get { return footer; } }

        /// <summary>Puts an in-place editor over its cell and gives it the focus.</summary>
        internal void ShowEditorControl(BaseEdit editor)
        {
            editor.KeyDown += OnEditorKeyDown;
            display.Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
        }

        internal void HideEditorControl(BaseEdit editor, bool hadFocus)
        {
            editor.KeyDown -= OnEditorKeyDown;
            display.Controls.Remove(editor);
            if (hadFocus)
                display.Focus();
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(this, e);
        }

        internal void RaiseEditorKeyDown(KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(this, e);
        }

        internal void FocusDisplay()
        {
            display.Focus();
        }

        internal void RaiseMouseDown(MouseEventArgs e) { OnMouseDown(e); }

        internal void RaiseMouseUp(MouseEventArgs e) { OnMouseUp(e); }

        internal void RaiseMouseMove(MouseEventArgs e) { OnMouseMove(e); }

        internal void RaiseClick(EventArgs e) { OnClick(e); }

        internal void RaiseDoubleClick(EventArgs e) { OnDoubleClick(e); }

        internal void RaiseMouseEnter(EventArgs e) { OnMouseEnter(e); }

        internal void RaiseMouseLeave(EventArgs e) { OnMouseLeave(e); }

        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }

        internal void RaiseDragEnter(DragEventArgs e) { OnDragEnter(e); }

        internal void RaiseDragOver(DragEventArgs e) { OnDragOver(e); }

        internal void RaiseDragDrop(DragEventArgs e) { OnDragDrop(e); }

        internal void RaiseDragLeave(EventArgs e) { OnDragLeave(e); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            display.Focus();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            display.SyncLayout();
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; display.AllowDrop = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BaseView view in viewCollection.ToArray())
                    view.Dispose();
                LookAndFeel.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class ViewCollection : Collection<BaseView>
    {
        private readonly GridControl grid;

        internal ViewCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                if (!Contains(view))
                    Add(view);
        }

        internal BaseView[] ToArray()
        {
            var result = new BaseView[Count];
            CopyTo(result, 0);
            return result;
        }

        protected override void InsertItem(int index, BaseView item)
        {
            if (Contains(item))
                return;
            base.InsertItem(index, item);
            if (item.GridControl != grid)
                item.GridControl = grid;
        }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    using DevExpress.XtraGrid.Views.Base.Handler;
    using DevExpress.XtraGrid.Views.Base.ViewInfo;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.BandedGrid.Handler;
    using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.Handler;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid.Views.Layout;

    /// <summary>A registered kind of view: makes the view, its view info and its handler.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }

        public abstract BaseView CreateView(GridControl grid);

        public virtual BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new BaseViewInfo(view);
        }

        public virtual BaseViewHandler CreateHandler(BaseView view)
        {
            return new BaseViewHandler(view);
        }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new GridViewInfo(view as GridView);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new GridHandler(view as GridView);
        }
    }

    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName { get { return "BandedGridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new BandedGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new BandedGridViewInfo(view as BandedGridView);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new BandedGridHandler(view as BandedGridView);
        }
    }

    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName { get { return "AdvBandedGridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new AdvBandedGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new AdvBandedGridViewInfo(view as AdvBandedGridView);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new AdvBandedGridHandler(view as AdvBandedGridView);
        }
    }

    public class LayoutViewInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "LayoutView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new LayoutView(grid);
        }
    }

    /// <summary>The registered view kinds of a grid control.</summary>
    public class InfoCollection : Collection<BaseInfoRegistrator>
    {
        public BaseInfoRegistrator this[string viewName]
        {
            get
            {
                for (int i = Count - 1; i >= 0; i--)
                    if (this[i].ViewName == viewName)
                        return this[i];
                return null;
            }
        }
    }
}
