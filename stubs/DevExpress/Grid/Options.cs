// Stand-in for the DevExpress WinForms grid: the option objects and appearance sets of the views.
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsBehavior
    {
        public ColumnViewOptionsBehavior()
        {
            Editable = true;
            AllowAddRows = DefaultBoolean.Default;
            AllowDeleteRows = DefaultBoolean.Default;
            AllowFixedGroups = DefaultBoolean.Default;
            AllowIncrementalSearch = false;
            AutoPopulateColumns = true;
            AutoSelectAllInEditor = true;
            AllowExpandCollapse = true;
            AllowRuntimeCustomization = true;
        }

        public bool Editable { get; set; }

        public bool ReadOnly { get; set; }

        public EditorShowMode EditorShowMode { get; set; }

        public DefaultBoolean AllowAddRows { get; set; }

        public DefaultBoolean AllowDeleteRows { get; set; }

        public DefaultBoolean AllowFixedGroups { get; set; }

        public bool AllowIncrementalSearch { get; set; }

        public bool AutoExpandAllGroups { get; set; }

        public bool AutoPopulateColumns { get; set; }

        public bool AutoSelectAllInEditor { get; set; }

        public bool AutoFocusNewRecord { get; set; }

        public bool FocusLeaveOnTab { get; set; }

        public bool AllowExpandCollapse { get; set; }

        public bool AllowRuntimeCustomization { get; set; }

        public bool ResizeRowValues { get; set; }

        public bool ResizeRowHeaders { get; set; }

        public bool ResizeHeaderPanel { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public ColumnViewOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
            EnableAppearanceHideSelection = true;
            UseIndicatorForSelection = true;
        }

        public bool MultiSelect { get; set; }

        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }

        public bool EnableAppearanceHideSelection { get; set; }

        public bool UseIndicatorForSelection { get; set; }
    }

    public class ColumnViewOptionsView
    {
        public ColumnViewOptionsView()
        {
            ShowFilterPanelMode = ShowFilterPanelMode.Default;
        }

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class ViewPrintOptionsBase
    {
        public ViewPrintOptionsBase()
        {
            UsePrintStyles = true;
            AutoWidth = true;
        }

        public bool UsePrintStyles { get; set; }

        public bool EnableAppearanceEvenRow { get; set; }

        public bool EnableAppearanceOddRow { get; set; }

        public bool AutoWidth { get; set; }
    }

    public class OptionsLayoutGrid
    {
        public bool StoreAllOptions { get; set; }

        public bool StoreAppearance { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
        public ColumnViewOptionsFilter()
        {
            AllowColumnMRUFilterList = true;
            AllowFilterEditor = true;
            AllowMRUFilterList = true;
        }

        public bool AllowColumnMRUFilterList { get; set; }

        public bool AllowFilterEditor { get; set; }

        public bool AllowMRUFilterList { get; set; }
    }

    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; }
    }

    /// <summary>The appearance sets of a view's parts (rows, headers, panels, lines).</summary>
    public class GridViewAppearances
    {
        public GridViewAppearances()
        {
            ColumnFilterButton = new AppearanceObject();
            ColumnFilterButtonActive = new AppearanceObject();
            Empty = new AppearanceObject();
            EvenRow = new AppearanceObject();
            FilterCloseButton = new AppearanceObject();
            FilterPanel = new AppearanceObject();
            FixedLine = new AppearanceObject();
            FocusedCell = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            FooterPanel = new AppearanceObject();
            GroupButton = new AppearanceObject();
            GroupFooter = new AppearanceObject();
            GroupPanel = new AppearanceObject();
            GroupRow = new AppearanceObject();
            HeaderPanel = new AppearanceObject();
            HideSelectionRow = new AppearanceObject();
            HorzLine = new AppearanceObject();
            OddRow = new AppearanceObject();
            Preview = new AppearanceObject();
            Row = new AppearanceObject();
            RowSeparator = new AppearanceObject();
            SelectedRow = new AppearanceObject();
            TopNewRow = new AppearanceObject();
            VertLine = new AppearanceObject();
            ViewCaption = new AppearanceObject();
            ViewBackground = new AppearanceObject();
            BandPanel = new AppearanceObject();
        }

        public AppearanceObject ColumnFilterButton { get; private set; }

        public AppearanceObject ColumnFilterButtonActive { get; private set; }

        public AppearanceObject Empty { get; private set; }

        public AppearanceObject EvenRow { get; private set; }

        public AppearanceObject FilterCloseButton { get; private set; }

        public AppearanceObject FilterPanel { get; private set; }

        public AppearanceObject FixedLine { get; private set; }

        public AppearanceObject FocusedCell { get; private set; }

        public AppearanceObject FocusedRow { get; private set; }

        public AppearanceObject FooterPanel { get; private set; }

        public AppearanceObject GroupButton { get; private set; }

        public AppearanceObject GroupFooter { get; private set; }

        public AppearanceObject GroupPanel { get; private set; }

        public AppearanceObject GroupRow { get; private set; }

        public AppearanceObject HeaderPanel { get; private set; }

        public AppearanceObject HideSelectionRow { get; private set; }

        public AppearanceObject HorzLine { get; private set; }

        public AppearanceObject OddRow { get; private set; }

        public AppearanceObject Preview { get; private set; }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject RowSeparator { get; private set; }

        public AppearanceObject SelectedRow { get; private set; }

        public AppearanceObject TopNewRow { get; private set; }

        public AppearanceObject VertLine { get; private set; }

        public AppearanceObject ViewCaption { get; private set; }

        public AppearanceObject ViewBackground { get; private set; }

        public AppearanceObject BandPanel { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public class GridOptionsView : ColumnViewOptionsView
    {
        public GridOptionsView()
        {
            ShowColumnHeaders = true;
            ShowGroupPanel = true;
            ShowIndicator = true;
            ShowDetailButtons = true;
            ShowGroupExpandCollapseButtons = true;
            ShowHorizontalLines = DefaultBoolean.Default;
            ShowVerticalLines = DefaultBoolean.Default;
            ColumnAutoWidth = true;
            ShowBands = true;
            EnableAppearanceEvenRow = false;
            EnableAppearanceOddRow = false;
            GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
            NewItemRowPosition = NewItemRowPosition.None;
        }

        public bool ColumnAutoWidth { get; set; }

        public bool EnableAppearanceEvenRow { get; set; }

        public bool EnableAppearanceOddRow { get; set; }

        public GroupFooterShowMode GroupFooterShowMode { get; set; }

        public bool RowAutoHeight { get; set; }

        public bool ShowColumnHeaders { get; set; }

        public bool ShowDetailButtons { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowGroupExpandCollapseButtons { get; set; }

        public bool ShowGroupPanel { get; set; }

        public DefaultBoolean ShowHorizontalLines { get; set; }

        public DefaultBoolean ShowVerticalLines { get; set; }

        public bool ShowIndicator { get; set; }

        public bool ShowBands { get; set; }

        public bool EnableIndentsInGroupsWithoutBorders { get; set; }

        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsBehavior : ColumnViewOptionsBehavior
    {
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
    }

    public class GridOptionsCustomization
    {
        public GridOptionsCustomization()
        {
            AllowColumnMoving = true;
            AllowColumnResizing = true;
            AllowFilter = true;
            AllowGroup = true;
            AllowQuickHideColumns = true;
            AllowSort = true;
        }

        public bool AllowColumnMoving { get; set; }

        public bool AllowColumnResizing { get; set; }

        public bool AllowFilter { get; set; }

        public bool AllowGroup { get; set; }

        public bool AllowQuickHideColumns { get; set; }

        public bool AllowRowSizing { get; set; }

        public bool AllowSort { get; set; }
    }

    public class GridOptionsNavigation
    {
        public GridOptionsNavigation()
        {
            AutoFocusNewRow = false;
            AutoMoveRowFocus = true;
        }

        public bool AutoFocusNewRow { get; set; }

        public bool AutoMoveRowFocus { get; set; }
    }

    public class GridOptionsMenu
    {
        public GridOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
            EnableGroupPanelMenu = true;
            ShowGroupSortSummaryItems = true;
        }

        public bool EnableColumnMenu { get; set; }

        public bool EnableFooterMenu { get; set; }

        public bool EnableGroupPanelMenu { get; set; }

        public bool ShowGroupSortSummaryItems { get; set; }

        public bool ShowGroupSummaryEditorItem { get; set; }
    }

    public class GridOptionsDetail
    {
        public GridOptionsDetail()
        {
            EnableMasterViewMode = true;
            ShowDetailTabs = true;
            AllowZoomDetail = true;
        }

        public bool EnableMasterViewMode { get; set; }

        public bool ShowDetailTabs { get; set; }

        public bool AllowZoomDetail { get; set; }

        public bool AutoZoomDetail { get; set; }

        public bool SmartDetailExpand { get; set; }
    }

    public class GridOptionsFilter : ColumnViewOptionsFilter
    {
    }

    public class GridOptionsPrint : ViewPrintOptionsBase
    {
    }
}
