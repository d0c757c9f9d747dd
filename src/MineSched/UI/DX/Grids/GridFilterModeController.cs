/*
 * Drives a DevExpress grid view's row filtering from a set of chosen objects, using a check button
 * and a caption label that it adds to a CommonListControls bar. FilteredObjects feeds
 * CreateFilterLookup, which fills a dictionary. The grid's CustomRowFilter event then asks
 * AcceptItem about each row, and subclasses decide matches in ShouldObjectBeVisible. The
 * FilterMode setter is the hub: it swaps between two GridPresets, syncs the button, rebuilds the
 * lookup, refreshes the grid and raises FilterModeChanged. Data source, row count and visibility
 * changes on the grid re-run the filtering or the caption, and Dispose detaches those grid
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.UI.Development;

namespace MineSched.UI.DX.Grids
{
    /// <summary>
    /// TRow is the row object type; AcceptItem rejects items of any other type.
    /// </summary>
    public abstract class GridFilterModeController<TRow> : IDisposable, IGridFilterModeController where TRow : class
    {
        [NonLocalised]
        public enum FilterType { Default = 0, Auto = 1 }

        private readonly GridView gridView;
        private readonly CommonListControls listControls;
        private FilterType filterMode;

        private BarButtonItem button;
        private BarStaticItem label;

        public event EventHandler FilterModeChanged;
        public event EventHandler FilterApplied;

        private object[] filteredObjects;
        private bool showCustomListControls;
        private GridPreset defaultPreset;
        private GridPreset autoFilterPreset;

        /// <summary>
        /// Maps each filtered object to true. ApplyGridFilter replaces it with a new instance each
        /// time, so a reference taken earlier from FilteredObjectsLookup stops tracking later
        /// changes.
        /// </summary>
        private IDictionary<object, bool> filterLookup = new Dictionary<object, bool>();

        protected GridFilterModeController(
            GridView gridView,
            CommonListControls listControls,
            GridFilteringGroupingBehaviour filteringGroupingBehaviour, 
             FilterType filterType = FilterType.Default,
            GridFilteringButtonStyle newGroupForButton= GridFilteringButtonStyle.DontShowInNewGroup)
        {
            // Default-mode preset: columns can be moved and sorted, and grouping and the group
            // panel are on only for GridFilteringGroupingBehaviour.AllowGrouping. The built-in
            // column filter is off in both presets; rows are hidden through CustomRowFilter
            // instead.
            defaultPreset = new GridPreset("Unfiltered", g =>
            {
                g.OptionsCustomization.AllowColumnMoving = true;
                g.OptionsCustomization.AllowFilter = false;
                g.OptionsCustomization.AllowGroup = filteringGroupingBehaviour == GridFilteringGroupingBehaviour.AllowGrouping;
                g.OptionsCustomization.AllowSort = true;

                g.OptionsView.ShowGroupPanel = filteringGroupingBehaviour == GridFilteringGroupingBehaviour.AllowGrouping;
            });

            // Auto-filter preset locks the column order and turns grouping and the group panel
            // off, leaving only sorting.
            autoFilterPreset = new GridPreset("AutoFilter", g =>
            {
                g.OptionsCustomization.AllowColumnMoving = false;
                g.OptionsCustomization.AllowFilter = false;
                g.OptionsCustomization.AllowGroup = false;
                g.OptionsCustomization.AllowSort = true;

                g.OptionsView.ShowGroupPanel = false;
            });

            this.gridView = gridView;
            this.listControls = listControls;

            // The button and label must exist before FilterMode is set below, because its setter
            // writes to both of them.
            CreateCustomListControls(newGroupForButton == GridFilteringButtonStyle.ShowInNewGroup);
            // The field starts false, so this assignment passes the change check and runs
            // UpdateControlVisibility.
            ShowCustomListControls = true;

            label.Caption = Localizer.Format(() => Resources.GridUnfiltered);

            gridView.InitNewRow += _GridView_InitNewRow;

            // Applies the matching preset, syncs the button and builds the first lookup;
            // CustomRowFilter is only attached after this.
            FilterMode = filterType;

            gridView.CustomRowFilter += _GridView_CustomRowFilter;

            gridView.DataSourceChanged += _GridView_DataSourceChanged;
            gridView.RowCountChanged += _GridView_RowCountChanged;
            gridView.GridControl.VisibleChanged += Grid_VisibleChanged;
        }

        /// <summary>
        /// Detaches every grid handler that the constructor attached.
        /// </summary>
        public virtual void Dispose()
        {
            gridView.InitNewRow -= _GridView_InitNewRow;
            gridView.CustomRowFilter -= _GridView_CustomRowFilter;

            gridView.DataSourceChanged -= _GridView_DataSourceChanged;
            gridView.RowCountChanged -= _GridView_RowCountChanged;
            gridView.GridControl.VisibleChanged -= Grid_VisibleChanged;
        }

        void _GridView_RowCountChanged(object sender, EventArgs e)
        {
            UpdateFilterCaption();
        }

        void _GridView_DataSourceChanged(object sender, EventArgs e)
        {
            ApplyGridFilter();
        }

        /// <summary>
        /// Refilters only when the grid becomes visible, not when it is hidden.
        /// </summary>
        void Grid_VisibleChanged(object sender, EventArgs e)
        {
            if (gridView.GridControl != null && gridView.GridControl.Visible)
            {
                ApplyGridFilter();
            }
        }

        public bool ShowCustomListControls
        {
            get
            {
                return showCustomListControls;
            }
            set
            {
                if (showCustomListControls != value)
                {
                    showCustomListControls = value;
                    UpdateControlVisibility();
                }
            }
        }

        public GridView GridView
        {
            get { return gridView; }
        }

        /// <summary>
        /// Setting a preset applies it to the grid at once, whatever the current FilterMode is; the
        /// next mode change reapplies whichever preset matches that mode.
        /// </summary>
        public GridPreset DefaultPreset
        {
            get { return defaultPreset; }
            set
            {
                defaultPreset = value;
                GridHelper.ApplyPreset(gridView, defaultPreset);
            }
        }

        public GridPreset AutoFilterPreset
        {
            get { return autoFilterPreset; }
            set
            {
                autoFilterPreset = value;
                GridHelper.ApplyPreset(gridView, autoFilterPreset);
            }
        }

        /// <summary>
        /// Subclasses can override this to decide when grouping is cleared and when the lookup
        /// alone decides which rows pass in AcceptItem.
        /// </summary>
        public virtual bool ShouldApplyFilter
        {
            get { return filterMode == FilterType.Auto; }
        }

        public FilterType FilterMode
        {
            get { return filterMode; }
            set
            {
                // The order matters. The lookup is cleared, grouping is dropped if filtering
                // applies, the matching preset is applied and the button is synced. Only then does
                // ApplyGridFilter rebuild the lookup and refresh, so FilterModeChanged handlers
                // run after the rows are refiltered.
                filterMode = value;               

                RemoveFilters();

                if (ShouldApplyFilter)
                {
                    gridView.ClearGrouping();
                }

                if (filterMode == FilterType.Auto)
                {
                    GridHelper.ApplyPreset(gridView, AutoFilterPreset);
                    label.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    GridHelper.ApplyPreset(gridView, DefaultPreset);
                    label.Visibility = BarItemVisibility.Always;
                }

                // Keeps the check button in step when the mode is set from code or from saved
                // settings rather than by a click.
                button.Down = (filterMode == FilterType.Auto);

                ApplyGridFilter();
                OnFilterModeChanged();

                UpdateControlVisibility();
            }
        }

        public string[] FilteredObjectNames
        {
            get
            {
                // Only INamedObject entries with a non-empty name are kept, in their original
                // order; duplicates are not removed.
                return FilteredObjects.OfType<INamedObject>()
                    .Select(o => new { o, name = o.Name })
                    .Where(a => !String.IsNullOrEmpty(a.name))
                    .Select(a => a.name)
                    .ToArray();
            }
        }

        public virtual object[] FilteredObjects
        {
            // Never returns null: an unset value reads as an empty array.
            get { return filteredObjects ?? new INamedObject[0]; }
            set
            {
                // Setting the objects rebuilds the lookup and refreshes the grid straight away.
                filteredObjects = value;
                ApplyGridFilter();
            }
        }

        public IDictionary<object, bool> FilteredObjectsLookup
        {
            get { return filterLookup; }
        }

        public BarButtonItem ButtonItem
        {
            // Looks the button up by key in listControls instead of returning the field, and gives
            // null if that item is not a BarButtonItem.
            get { return listControls.GetItem("AutoFilterButton") as BarButtonItem; }
        }

        public void RemoveFilters()
        {
            filterLookup.Clear();
        }

        public virtual IEnumerable<XElement> SaveSettings()
        {
            // Stores only the mode, as a boolean that is true for Auto.
            return new XElement[]
                       {
                           new XElement("filtering", FilterMode == FilterType.Auto),
                       };
        }

        public virtual void LoadSettings(XElement x)
        {
            if (x != null)
            {
                var filteringElement = x.Element("filtering");
                if (filteringElement != null)
                {
                    // The text goes through bool.Parse, so anything other than a boolean literal
                    // throws FormatException. A null argument or a missing element leaves the mode
                    // unchanged.
                    FilterMode = bool.Parse(filteringElement.Value) ? FilterType.Auto : FilterType.Default;
                }
            }
        }

        public bool AcceptItem(object item)
        {
            var obj = item as TRow;

            // A row passes if filtering is off or the lookup is empty, and CanObjectBeVisible
            // allows it. It also passes if the lookup is non-empty and ShouldObjectBeVisible
            // matches it. For example, in Auto mode with two selected objects only
            // ShouldObjectBeVisible decides. With none selected, CanObjectBeVisible decides, and
            // the base version of it shows every row.
            return (obj != null) &&
                   ((!ShouldApplyFilter || filterLookup.Count == 0) && CanObjectBeVisible(obj) ||
                   (filterLookup.Count > 0 && ShouldObjectBeVisible(obj, filterLookup)));
        }

        private void HandleCustomRowFiltering(TRow rowData, RowFilterEventArgs e)
        {
            // A null row leaves the event untouched, so the grid's own filtering decides that row.
            if (rowData != null)
            {
                e.Visible = AcceptItem(rowData);

                // Handled makes the grid use e.Visible in place of its built-in filter result.
                e.Handled = true;
            }
        }

        protected abstract bool ShouldObjectBeVisible(TRow obj, IDictionary<object, bool> selectedObjects);

        protected virtual bool CanObjectBeVisible(TRow obj)
        {
            return true;
        }

        /// <summary>
        /// Each filtered object becomes a key mapped to true, and repeated objects collapse into
        /// one entry.
        /// </summary>
        protected virtual void CreateFilterLookup(IDictionary<object, bool> result)
        {
            foreach (var o in FilteredObjects)
            {
                result[o] = true;
            }
        }

        private void _GridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            // The row at the new handle is cast directly to TRow.
            var row = (TRow)gridView.GetRow(e.RowHandle);

            if ((row != null) && (FilterMode == FilterType.Auto))
            {
                InitNewFilterModeRow(row);
            }

            // Posts any open editor value and refreshes, so the new row is filtered with its
            // initial values.
            gridView.PostEditor();
            gridView.RefreshData();
        }

        private void _GridView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // The event gives a data source index, which is turned into a row handle before the
            // row object is fetched.
            var rowData = (TRow)gridView.GetRow(gridView.GetRowHandle(e.ListSourceRow));

            HandleCustomRowFiltering(rowData, e);
        }

        protected void ApplyGridFilter()
        {
            // Clearing empties the old dictionary before a fresh one replaces it, so anyone still
            // holding the old reference also sees it empty.
            RemoveFilters();

            filterLookup = new Dictionary<object, bool>();

            CreateFilterLookup(filterLookup);

            // Re-runs row filtering, which raises CustomRowFilter against the new lookup.
            gridView.RefreshData();

            // The caption reads RowCount after the refresh, so it reports the filtered count.
            UpdateFilterCaption();

            OnFilterApplied();
        }

        /// <summary>
        /// Shows or hides both bar items together by key; this is where the label's initial Never
        /// visibility gets lifted.
        /// </summary>
        private void UpdateControlVisibility()
        {
            if (ShowCustomListControls)
            {
                listControls.GetItem("AutoFilterButton").Visibility = BarItemVisibility.Always;
                listControls.GetItem("AutoFilterLabel").Visibility = BarItemVisibility.Always;
            }
            else
            {
                listControls.GetItem("AutoFilterButton").Visibility = BarItemVisibility.Never;
                listControls.GetItem("AutoFilterLabel").Visibility = BarItemVisibility.Never;
            }
        }
                
        private void UpdateFilterCaption()
        {
           // Also re-asserts bar item visibility on every row count change.
           UpdateControlVisibility();

            var realCount = gridView.RowCount;

            switch (FilterMode)
            {
                case FilterType.Default:
                    label.Caption = Localizer.Format(() => Resources.GridUnfiltered);
                    return;
                case FilterType.Auto:
                    // For example, 0 rows shows the no-result text, 1 row shows the single form,
                    // and 5 rows shows the multiple form with 5 passed as its argument.
                    switch (realCount)
                    {
                        case 0:
                            label.Caption = Localizer.Format(() => Resources.GridFilterNoResult);
                            break;
                        case 1:
                            label.Caption = Localizer.Format(() => Resources.Format_FilteredBySingle);
                            break;
                        default:
                            label.Caption = Localizer.Format(() => Resources.Format_FilteredByMultiple, realCount);
                            break;
                    }
                    break;
            }
        }

        protected abstract void InitNewFilterModeRow(TRow row);

        private void OnFilterModeChanged()
        {
            if (FilterModeChanged != null)
            {
                FilterModeChanged(this, new EventArgs());
            }
        }

        protected void OnFilterApplied()
        {
            if (FilterApplied != null)
            {
                FilterApplied(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// save the reference to the custom list controls, so that we discard them if we create new controls before ever calling dispose
        /// </summary>
        private void CreateCustomListControls(bool newGroupForButton)
        {
            RemoveCustomListControl();


            button = new BarButtonItem
            {
                ButtonStyle = BarButtonStyle.Check,
                Caption = "Auto Filter",
                Glyph = Resources.filter16,
                Id = 2,
                Name = "_Button"
            };

            button.SuperTip = SuperTipHelper.UpdateSuperTip(
                button.SuperTip, Localizer.Format(() => Resources.CanvasFiltering_Tooltip),
                Localizer.Format(() => Resources.CanvasFiltering_Caption), null);

            // The button is appended at the current end of the item list, and its click handler
            // sets FilterMode from the button's Down state.
            listControls.AddCustomItem("AutoFilterButton", button,
                delegate { FilterMode = button.Down ? FilterType.Auto : FilterType.Default; }, listControls.ItemCount, false, newGroupForButton);

            // The label starts hidden with empty text; UpdateControlVisibility and
            // UpdateFilterCaption fill it in later.
            label = new BarStaticItem
            {
                Caption = string.Empty,
                Id = 4,
                Name = "_Label",
                TextAlignment = System.Drawing.StringAlignment.Near,
                Visibility = BarItemVisibility.Never
            };

            listControls.AddCustomItem("AutoFilterLabel", label, null, listControls.ItemCount, false, false);
        }

        private void RemoveCustomListControl()
        {
            listControls.RemoveItem("AutoFilterButton");
            listControls.RemoveItem("AutoFilterLabel");
        }
    }
}
