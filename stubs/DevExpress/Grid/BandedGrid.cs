// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid.Views.BandedGrid): banded grid views, whose
// columns stand in bands. The stand-in shows a band's visible columns side by side in band order under their
// own headers; the band captions are kept for the code that reads them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class OptionsBand
    {
        public OptionsBand()
        {
            AllowHotTrack = true;
            AllowPress = true;
            AllowSize = true;
            ShowCaption = true;
            AllowMove = true;
        }

        public bool AllowHotTrack { get; set; }

        public bool AllowPress { get; set; }

        public bool AllowSize { get; set; }

        public bool AllowMove { get; set; }

        public bool FixedWidth { get; set; }

        public bool ShowCaption { get; set; }
    }

    public class GridBand : Component
    {
        private string name = string.Empty;
        private bool visible = true;

        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
            Children = new GridBandCollection(null, this);
            AppearanceHeader = new AppearanceObjectEx();
            OptionsBand = new OptionsBand();
            Caption = string.Empty;
            Width = 75;
        }

        public string Name
        {
            get { return Site != null ? Site.Name : name; }
            set
            {
                name = value ?? string.Empty;
                if (Site != null)
                    Site.Name = name;
            }
        }

        public string Caption { get; set; }

        public string CustomizationCaption { get; set; }

        public string ToolTip { get; set; }

        public object Tag { get; set; }

        public int Width { get; set; }

        public int MinWidth { get; set; }

        public int VisibleIndex { get { return View != null && visible ? View.Bands.IndexOf(this) : -1; } }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; View?.LayoutChanged(); }
        }

        public FixedStyle Fixed { get; set; }

        public AppearanceObjectEx AppearanceHeader { get; private set; }

        public OptionsBand OptionsBand { get; private set; }

        public GridBandColumnCollection Columns { get; private set; }

        public GridBandCollection Children { get; private set; }

        public GridBand ParentBand { get; internal set; }

        public BandedGridView View { get; internal set; }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView view;
        private readonly GridBand parent;

        internal GridBandCollection(BandedGridView view, GridBand parent)
        {
            this.view = view;
            this.parent = parent;
        }

        public GridBand this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands)
                Add(band);
        }

        public GridBand AddBand(string caption)
        {
            var band = new GridBand { Caption = caption };
            Add(band);
            return band;
        }

        protected override void InsertItem(int index, GridBand item)
        {
            base.InsertItem(index, item);
            item.ParentBand = parent;
            item.View = view ?? parent?.View;
            (view ?? parent?.View)?.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            (view ?? parent?.View)?.LayoutChanged();
        }
    }

    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band)
        {
            this.band = band;
        }

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (BandedGridColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            if (item.OwnerBand != null && item.OwnerBand != band)
                item.OwnerBand.Columns.Remove(item);
            base.InsertItem(index, item);
            item.SetOwnerBand(band);
            band.View?.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            BandedGridColumn column = this[index];
            base.RemoveItem(index);
            column.SetOwnerBand(null);
            band.View?.LayoutChanged();
        }
    }

    public class BandedGridColumn : GridColumn
    {
        private GridBand ownerBand;

        public BandedGridColumn()
        {
            RowCount = 1;
        }

        public int RowCount { get; set; }

        public int RowIndex { get; set; }

        /// <summary>
        /// RowCount, RowIndex, ColVIndex and AutoFillDown are only stored in this stub. Columns in
        /// a band are ordered by VisibleIndex alone, whereas DevExpress places a banded column
        /// within its band by ColVIndex.
        /// </summary>
        public int ColVIndex { get; set; }

        public bool AutoFillDown { get; set; }

        public GridBand OwnerBand
        {
            get { return ownerBand; }
            set
            {
                if (ownerBand == value)
                    return;
                if (ownerBand != null)
                    ownerBand.Columns.Remove(this);
                if (value != null)
                    value.Columns.Add(this);
            }
        }

        internal void SetOwnerBand(GridBand band)
        {
            ownerBand = band;
        }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view)
        {
        }

        public new BandedGridColumn this[int index] { get { return base[index] as BandedGridColumn; } }

        public new BandedGridColumn this[string fieldName] { get { return base[fieldName] as BandedGridColumn; } }

        public new BandedGridColumn Add()
        {
            return (BandedGridColumn)base.Add();
        }

        public new BandedGridColumn ColumnByFieldName(string fieldName)
        {
            return base.ColumnByFieldName(fieldName) as BandedGridColumn;
        }

        public new BandedGridColumn ColumnByName(string columnName)
        {
            return base.ColumnByName(columnName) as BandedGridColumn;
        }
    }

    public class BandedGridOptionsView : GridOptionsView
    {
    }

    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this, null);
        }

        public BandedGridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        protected override string ViewName { get { return "BandedGridView"; } }

        public GridBandCollection Bands { get; private set; }

        public new BandedGridColumnCollection Columns { get { return (BandedGridColumnCollection)base.Columns; } }

        protected override GridColumnCollection CreateColumnCollection()
        {
            return new BandedGridColumnCollection(this);
        }

        protected internal override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }

        protected override BaseViewHandler CreateHandler()
        {
            return new BandedGridHandler(this);
        }

        protected override BaseViewInfo CreateViewInfo()
        {
            return new BandedGridViewInfo(this);
        }

        /// <summary>The visible columns band by band (bands in order), then those in no band.</summary>
        internal override IEnumerable<GridColumn> OrderVisibleColumns(IEnumerable<GridColumn> visible)
        {
            List<GridColumn> shown = visible.ToList();
            var result = new List<GridColumn>();
            // Only band order counts here, and a band's Fixed setting is never read. DevExpress
            // keeps bands that are fixed left or right at that edge of the view.
            foreach (GridBand band in AllBands(Bands))
            {
                if (!band.Visible)
                    continue;
                result.AddRange(shown.Where(c => (c as BandedGridColumn)?.OwnerBand == band));
            }
            result.AddRange(shown.Where(c => !result.Contains(c)));
            return result;
        }

        private static IEnumerable<GridBand> AllBands(IEnumerable<GridBand> bands)
        {
            foreach (GridBand band in bands)
            {
                yield return band;
                foreach (GridBand child in AllBands(band.Children))
                    yield return child;
            }
        }

        public new BandedGridHitInfo CalcHitInfo(Point pt)
        {
            return base.CalcHitInfo(pt) as BandedGridHitInfo ?? new BandedGridHitInfo { HitPoint = pt };
        }
    }

    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView()
        {
        }

        public AdvBandedGridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        protected override string ViewName { get { return "AdvBandedGridView"; } }

        protected override BaseViewHandler CreateHandler()
        {
            return new AdvBandedGridHandler(this);
        }

        protected override BaseViewInfo CreateViewInfo()
        {
            return new AdvBandedGridViewInfo(this);
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridHitInfo : GridHitInfo
    {
        public GridBand Band { get; set; }

        public bool InBandPanel { get; set; }
    }

    public class BandedGridViewInfo : GridViewInfo
    {
        public BandedGridViewInfo(BandedGridView view) : base(view)
        {
        }

        public new BandedGridView View { get { return (BandedGridView)base.View; } }

        public override GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo grid = base.CalcHitInfo(pt);
            var info = new BandedGridHitInfo
            {
                HitTest = grid.HitTest,
                Column = grid.Column,
                RowHandle = grid.RowHandle,
                HitPoint = grid.HitPoint,
                View = grid.View
            };
            var column = grid.Column as BandedGridColumn;
            // In this stub, InBandPanel is set for a point on a column header, and Band is that
            // column's band. In DevExpress, InBandPanel means the point is over the band panel,
            // where the band headers are.
            if (column != null && grid.InColumnPanel)
            {
                info.Band = column.OwnerBand;
                info.InBandPanel = true;
            }
            return info;
        }
    }

    public class AdvBandedGridViewInfo : BandedGridViewInfo
    {
        public AdvBandedGridViewInfo(AdvBandedGridView view) : base(view)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.Handler
{
    public class BandedGridHandler : GridHandler
    {
        public BandedGridHandler(BandedGridView view) : base(view)
        {
        }

        public new BandedGridView View { get { return (BandedGridView)base.View; } }

        protected override GridRowNavigator CreateRowNavigator()
        {
            return new BandedGridRegularRowNavigator(this);
        }
    }

    public class AdvBandedGridHandler : BandedGridHandler
    {
        public AdvBandedGridHandler(AdvBandedGridView view) : base(view)
        {
        }

        public new AdvBandedGridView View { get { return (AdvBandedGridView)base.View; } }
    }

    public class BandedGridRegularRowNavigator : GridRegularRowNavigator
    {
        public BandedGridRegularRowNavigator(GridHandler handler) : base(handler)
        {
        }
    }
}
