/*
 * Shows scheduled items as a grouped tree list in the left pane of a split container and as a bar
 * chart in the right pane, with custom scroll bars and a zoom slider under the chart. Data enters
 * through DataSource. Each list change regroups the items by the Levels keys into a GanttItem
 * tree, sets the chart's view range from the items' dates and hands the flattened items to the
 * tree list. The horizontal scroll bar counts days from the view range start. The vertical bar
 * mirrors the tree list's own scroll state. The zoom slider sets pixels per day. The
 * updatingScrollBar flag stops scroll-bar updates from re-entering one another.
 */
namespace MineSched.UI.Gantt
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	using System.Windows.Forms;

	using MineSched.UI.DX;
	using MineSched.Util;
	using MineSched.Util.Localization;
	using MineSched.WinForms.RunTimeCustomisation;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraTreeList;
	using System.Reflection;
	using DevExpress.XtraTreeList.Scrolling;

	public class GanttTaskAndBarView : UserControl
	{
		/// <summary>
		/// True only while the constructor runs, so FitChart, which the sample data source reaches
		/// through ConnectDataSource, sizes nothing until OnLoad or a later connection.
		/// </summary>
		readonly bool initialising;
		/// <summary>
		/// Ordered grouping keys, outermost first; RebuildItems matches known names
		/// case-insensitively and treats any other non-empty name as a text parameter name.
		/// </summary>
		readonly List< string > levels;
		BindingList<ScheduledItem> dataSource;
		/// <summary>
		/// Re-entrancy guard: while it is true, UpdateScrollBar returns at once.
		/// </summary>
		bool updatingScrollBar;
		/// <summary>
		/// Starts at -1 before any row has been set.
		/// </summary>
		int firstVisibleRow = -1;
		bool groupLastLevelOntoSingleLine;
		/// <summary>
		/// Cached bold variant of the tree's cell font for parent rows; replaced when the base font
		/// changes and released in Dispose.
		/// </summary>
		System.Drawing.Font boldFont;

		IContainer components;
		GanttTreeList treeList1;
		DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		BindingSource myTaskBindingSource;
		DevExpress.XtraEditors.HScrollBar hScrollBar1;
		BindingSource ganttItemBindingSource;
		DevExpress.XtraTreeList.Columns.TreeListColumn colStart;
		DevExpress.XtraTreeList.Columns.TreeListColumn colEnd;
		DevExpress.XtraTreeList.Columns.TreeListColumn colDuration;
		SplitContainer splitContainer1;
		GanttBarView ganttBarView1;
		DevExpress.XtraEditors.VScrollBar vScrollBar1;
		BindingSource bindingSource1;
		Panel panel1;
		ZoomTrackBarControl zoomTrackBarControl1;
		NaturalSortingTreeListColumnModifier naturalSortingTreeListColumnModifier1;
		RuntimeResourceComponent runtimeResourceComponent1;

		public GanttTaskAndBarView ()
		{
			this.initialising = true;
			this.updatingScrollBar = false;

			InitializeComponent ();

			// InitializeComponent leaves both links null, so the two panes can be joined only
			// after it has run.
			this.ganttBarView1.GanttTree = this.treeList1;
			this.treeList1.GanttView = this;

			// Default grouping: Location rows, each holding Group rows.
			this.levels = new List< string > { "Location", "Group" };

			this.hScrollBar1.Minimum = 0;
			this.hScrollBar1.Maximum = 100;
			this.hScrollBar1.Value = 0;
			// 24 pixels per day is the zoom mark at slider position 20, which is the slider's
			// initial value, so chart and slider agree from the start.
			this.ganttBarView1.PixelsPerDay = 24;

			// Goes through the DataSource setter, which subscribes to ListChanged and builds the
			// first tree.
			CreteDefaultItems ();

			UpdateColumnHeaderHeight ();
			UpdateScrollBar ();

			this.hScrollBar1.ValueChanged += HScrollBar1_ValueChanged;

			// Cleared last, so later data-source connections and OnLoad size the columns and
			// splitter.
			this.initialising = false;
		}

		/// <summary>
		/// Gets the time scales.
		/// </summary>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
		public BindingList< TimeScale > TimeScales {
			get {
				return this.ganttBarView1.TimeScales;
			}
		}

		/// <summary>
		/// Gets or sets data source
		/// </summary>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public BindingList< ScheduledItem > DataSource {
			get {
				return this.dataSource;
			}
			set {
				// Assigning the list already held does nothing, not even a rebuild. Assigning null
				// only detaches the old list, and the rows already shown stay until the next
				// rebuild.
				if (!ReferenceEquals (this.dataSource, value)) {

					if (this.dataSource != null) {
						DisconnectDataSource ();
					}
					this.dataSource = value;
					if (this.dataSource != null) {
						ConnectDataSource ();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets periods.
		/// </summary>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IEnumerable< WinForms.TimeSlider.TimePeriodDefinition > Periods {
			get {
				return this.ganttBarView1.Periods;
			}
			set {
				this.ganttBarView1.Periods = value;
			}
		}

		/// <summary>
		/// Gets or sets grouping.
		/// </summary>
		public IEnumerable< string > Levels {
			get {
				return this.levels;
			}
			set {
				// Replaces the whole grouping and always rebuilds, even when the new keys match
				// the old ones.
				this.levels.Clear ();
				this.levels.AddRange (value);
				RebuildItems ();
			}
		}

		/// <summary>
		/// Gets or sets grouping of last level on single line.
		/// </summary>
		public bool GroupLastLevelOntoSingleLine {
			get {
				return this.groupLastLevelOntoSingleLine;
			}
			set {
				// Rebuilds only on a real change.
				if ( this.groupLastLevelOntoSingleLine != value ) {
					this.groupLastLevelOntoSingleLine = value;
					RebuildItems ();
				}
			}
		}

		/// <summary>
		/// Gets or sets the first visible day.
		/// </summary>
		public DateTime FirstVisibleDay {
			get {
				return this.ganttBarView1.FirstVisibleDay;
			}
			set {
				// The time of day is dropped, so the chart always starts on a day boundary.
				this.ganttBarView1.FirstVisibleDay = value.Date;
			}
		}

		/// <summary>
		/// Gets or sets view range.
		/// </summary>
		public DateRange ViewRange {
			get {
				return this.ganttBarView1.ViewRange;
			}
			set {
				this.ganttBarView1.ViewRange = value;
			}
		}

		internal int FirstVisibleRow {
			get {
				return this.firstVisibleRow;
			}
			set {
				this.firstVisibleRow = value;
				// Forwarded so the bar view knows the same first row as the tree.
				this.ganttBarView1.FirstVisibleRow = value;
			}
		}

		internal void InvalidateChart ()
		{
			this.ganttBarView1.Invalidate ();
		}

		protected override void OnLoad (EventArgs e)
		{
			base.OnLoad (e);

			// Runs here because initialising is false by now and the control is being shown.
			FitChart ();
		}

		protected override void OnSizeChanged ( EventArgs e )
		{
			// Layout inside the base call can resize the scroll bars, whose SizeChanged handlers
			// call UpdateScrollBar. The flag mutes those calls, and one update runs after layout
			// has settled.
			this.updatingScrollBar = true;
			try {
				base.OnSizeChanged (e);
			}
			finally {
				this.updatingScrollBar = false;
			}
			UpdateScrollBar ();
		}

		void ConnectDataSource ()
		{
			// Subscribe first, then build rows, then sync the scroll bars with the new range, then
			// size the tree pane to the new columns.
			this.dataSource.ListChanged += DataSource_ListChanged;
			RebuildItems ();

			UpdateScrollBar ();
			FitChart ();
		}

		void DisconnectDataSource ()
		{
			this.dataSource.ListChanged -= DataSource_ListChanged;
		}

		/// <summary>
		/// The splitter position is the indicator width plus the tree's scroll bar width plus each
		/// best-fit column width plus 2, then plus 5. For example, indicator 40, scroll bar 17 and
		/// columns 100, 80, 80, 60 give 40 + 17 + 328 = 385, so the splitter sits at 390.
		/// </summary>
		void FitChart ()
		{
			if (!this.initialising) {
				var requiredWidth = treeList1.IndicatorWidth + this.treeList1.VScroll.Width;
				this.treeList1.ForceInitialize ();
				// All nodes are expanded before BestFit so that nested rows count when each column
				// is measured.
				this.treeList1.ExpandAll ();
				for ( var i = 0 ; i < this.treeList1.Columns.Count ; ++i ) {
					var col = this.treeList1.Columns [i];
					col.BestFit ();
					requiredWidth += col.Width + 2;
				}

				this.splitContainer1.SplitterDistance = requiredWidth + 5;
			}
		}

		void RebuildItems ()
		{
			if (DataSource != null) {
				// One selector per grouping level, in the order of levels; the creator receives
				// them outermost first.
				List< Func< ScheduledItem, string >> grouping = new List< Func< ScheduledItem, string > >();
				foreach (var level in this.levels) {
					if ( string.Equals(level, "Activity", StringComparison.OrdinalIgnoreCase)) {
						grouping.Add( s => s.Activity);
					}
					else if ( string.Equals(level, "Location", StringComparison.OrdinalIgnoreCase)) {
						grouping.Add( s => s.Location);
					}
					else if ( string.Equals(level, "Group", StringComparison.OrdinalIgnoreCase)) {
						// An empty Group is mapped to null, the same as a missing one.
						grouping.Add( s => string.IsNullOrEmpty( s.Group ) ? null : s.Group );
					}
					else if ( level != string.Empty ) {
						// Each selector keeps its own copy of the level name it reads.
						string group = level;
						grouping.Add( s => s.TextParameterValue(group));
					}
				}

				var rootItems = GanttItemCreator.CreateItemTree (DataSource, grouping.ToArray ());
				if (this.groupLastLevelOntoSingleLine) {
					GroupLastLevelOnSingleLine ( rootItems );
				}

				SetItems ( rootItems );
			}
			else {
				// Without a data source the tree is emptied.
				SetItems ( new GanttItem[0] );
			}
		}

		/// <summary>
		/// Walks the tree depth first. Any leaf that has a parent marks that parent as showing its
		/// children inline. Leaves at root level have no parent and are left unchanged.
		/// </summary>
		void GroupLastLevelOnSingleLine ( IEnumerable<GanttItem> items )
		{
			foreach ( var item in items ) {
				if ( item.Children.Count > 0 ) {
					GroupLastLevelOnSingleLine ( item.Children );
				}
				else if ( item.Parent != null && item.Children.Count == 0) {
					item.Parent.IsInlineChildren = true;
				}
			}
		}

		/// <summary>
		/// Eight sample items in two pits, dated from today. The last PIT2 item starts and ends on
		/// day 12, so it has zero length.
		/// </summary>
		void CreteDefaultItems ()
		{
			var list = new List< ScheduledItem >
			{
				new ScheduledItem ( "MINING", "PIT1", "1", new DateRange ( DateTime.Today.AddDays ( 0 ), DateTime.Today.AddDays ( 2 ) ) ),
				new ScheduledItem ( "MINING", "PIT1", "2", new DateRange ( DateTime.Today.AddDays ( 2 ), DateTime.Today.AddDays ( 3 ) ) ),
				new ScheduledItem ( "MINING", "PIT1", "3", new DateRange ( DateTime.Today.AddDays ( 3 ), DateTime.Today.AddDays ( 5 ) ) ),
				new ScheduledItem ( "MINING", "PIT1", "4", new DateRange ( DateTime.Today.AddDays ( 5 ), DateTime.Today.AddDays ( 6 ) ) ),

				new ScheduledItem ( "MINING", "PIT2", "1", new DateRange ( DateTime.Today.AddDays ( 6 ), DateTime.Today.AddDays ( 8 ) ) ),
				new ScheduledItem ( "MINING", "PIT2", "2", new DateRange ( DateTime.Today.AddDays ( 8 ), DateTime.Today.AddDays ( 10 ) ) ),
				new ScheduledItem ( "MINING", "PIT2", "3", new DateRange ( DateTime.Today.AddDays ( 10 ), DateTime.Today.AddDays ( 12 ) ) ),
				new ScheduledItem ( "MINING", "PIT2", "4", new DateRange ( DateTime.Today.AddDays ( 12 ), DateTime.Today.AddDays ( 12 ) ) ),
			};

			// Each item becomes the predecessor of the next, so the chain also crosses from the
			// last PIT1 item to the first PIT2 item.
			for (int i = 1; i < list.Count; i++) {
				list[i].Predecessors.Add ( list[i - 1] );
			}
			DataSource = new BindingList<ScheduledItem>(list);
		}

		void SetItems ( IEnumerable<GanttItem> rootItems )
		{
			// The tree list receives every item at every depth as one flat array.
			var items = GanttItem.GetAllItems ( rootItems ).ToArray ();

			// When no range can be found, the tree is cleared and the view range keeps its old
			// value.
			var range = DateRange.FindRange ( items.Select ( i => i.Range ) );
			if ( range.HasValue ) {
				this.ganttBarView1.ViewRange = range.Value;

				//Extend Day Range by one
				this.ganttBarView1.ViewRange = new DateRange ( this.ganttBarView1.ViewRange.Start.Date, this.ganttBarView1.ViewRange.End.Date.AddDays ( 1 ) );

				this.treeList1.DataSource = items;
				this.treeList1.RefreshDataSource ();
			}
			else {
				this.treeList1.DataSource = new GanttItem[ 0 ];
			}
			// ExpandAll runs only once the handle exists; before that, FitChart expands the tree
			// on load.
			if ( this.treeList1.IsHandleCreated ) {
				this.treeList1.ExpandAll ();
			}
			UpdateScrollBar ();
		}

		void UpdateScrollBar ()
		{
			// Setting scroll values and FirstVisibleDay can raise handlers that call back into
			// this method; the flag turns those nested calls into no-ops.
			if ( !this.updatingScrollBar ) {
				this.updatingScrollBar = true;
				try {
					UpdateHorizontalScrollBar ();
					UpdateVerticalScrollBar ();
				}
				finally {
					this.updatingScrollBar = false;
				}
			}
		}

		/// <summary>
		/// Reads the tree list's non-public ScrollInfo property by reflection and copies its
		/// vertical range, position and step sizes to vScrollBar1. If the property is not found or
		/// has another type, the bar is left as it is.
		/// </summary>
		private void UpdateVerticalScrollBar ()
		{
			var prop = treeList1.GetType().GetProperty ("ScrollInfo",
			                                            BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

			if ( prop != null ) {
				var scrollInfo = prop.GetValue ( this.treeList1, null ) as ScrollInfo;
				if ( scrollInfo != null ) {
					this.vScrollBar1.Minimum = scrollInfo.VScroll.Minimum;
					this.vScrollBar1.Maximum = scrollInfo.VScroll.Maximum;
					this.vScrollBar1.Value = scrollInfo.VScroll.Value;
					this.vScrollBar1.LargeChange = scrollInfo.VScroll.LargeChange;
					this.vScrollBar1.SmallChange = scrollInfo.VScroll.SmallChange;
				}
			}
		}

		void UpdateHorizontalScrollBar ()
		{
			this.hScrollBar1.Minimum = 0;
			// One scroll unit is one day. The bar is enabled only when the range holds more days
			// than fit and more than one day is visible.
			if ( ganttBarView1.TotalDays > ganttBarView1.VisibleDays && ganttBarView1.VisibleDays > 1 ) {
				this.hScrollBar1.Maximum = ganttBarView1.TotalDays - 1;
				// For example, 30 total days and 10 visible give Maximum 29 and LargeChange 10.
				this.hScrollBar1.LargeChange = ganttBarView1.VisibleDays;

				this.hScrollBar1.Visible = true;
				this.hScrollBar1.Enabled = true;
			}
			else {
				// The bar is disabled and reset, but it stays visible.
				this.hScrollBar1.Enabled = false;
				this.hScrollBar1.Value = 0;
			}
			// Clamps the end. With the range ending on day 30 and 10 visible days, a first visible
			// day of 25 is moved back to day 20, and the bar value becomes 30 - 10 = 20.
			if ( ganttBarView1.FirstVisibleDay > ganttBarView1.ViewRange.End.AddDays ( -ganttBarView1.VisibleDays ) ) {
				this.hScrollBar1.Value = ganttBarView1.TotalDays - ganttBarView1.VisibleDays;
				ganttBarView1.FirstVisibleDay = ganttBarView1.ViewRange.End.AddDays ( -ganttBarView1.VisibleDays );
			}
			// The start is clamped after the end, so when the range is shorter than the visible
			// days the range start wins.
			if ( ganttBarView1.FirstVisibleDay < ganttBarView1.ViewRange.Start ) {
				ganttBarView1.FirstVisibleDay = ganttBarView1.ViewRange.Start;
			}
		}

		void SetFirstVisibleDay ()
		{
			// The bar value is a day offset, so value 5 shows the range start plus 5 days.
			this.ganttBarView1.FirstVisibleDay = this.ganttBarView1.ViewRange.Start.AddDays ( this.hScrollBar1.Value );
		}

		void UpdateColumnHeaderHeight ()
		{
			// Gives the tree's column header the same height as the chart's time-scale header.
			this.treeList1.ColumnPanelRowHeight = this.ganttBarView1.HeaderHeight;
		}

		#region Event Handlers

		/// <summary>
		/// Every kind of list change, including a single item edit, rebuilds the whole tree.
		/// </summary>
		void DataSource_ListChanged ( object sender, ListChangedEventArgs e )
		{
			RebuildItems ();
		}

		void TreeList1_CustomDrawNodeCell ( object sender, CustomDrawNodeCellEventArgs e )
		{
			var item = this.treeList1.GetDataRecordByNode ( e.Node ) as GanttItem;
			if ( item != null ) {
				// Rows with children are drawn in bold.
				if ( item.Children.Any () ) {
					var baseFont = e.Appearance.Font;
					// A new bold font is made only when the base font's name, size or unit differs
					// from the cached one.
					if ( this.boldFont == null || this.boldFont.Name != baseFont.Name || this.boldFont.Size != baseFont.Size || this.boldFont.Unit != baseFont.Unit ) {
						if ( this.boldFont != null ) {
							this.boldFont.Dispose ();
						}
						this.boldFont = new System.Drawing.Font ( baseFont, System.Drawing.FontStyle.Bold );
					}
					e.Appearance.Font = this.boldFont;
				}
			}
		}

		void HScrollBar1_ValueChanged ( object sender, EventArgs e )
		{
			SetFirstVisibleDay ();
		}

		void HScrollBar1_SizeChanged ( object sender, EventArgs e )
		{
			UpdateScrollBar ();
		}

		void GanttBarView1_ViewRangeChanged ( object sender, EventArgs e )
		{
			UpdateScrollBar ();
		}

		void TreeList1_Scrolled ( object sender, EventArgs e )
		{
			UpdateScrollBar ();
		}

		void VScrollBar1_ValueChanged ( object sender, EventArgs e )
		{
			if (this.treeList1.VScroll != null) {
				// Drives the tree list's own scrolling from the visible bar; the tree's Scrolled
				// event then syncs the bars back.
				this.treeList1.VScroll.Value = this.vScrollBar1.Value;
			}
		}

		void VScrollBar1_SizeChanged ( object sender, EventArgs e )
		{
			UpdateScrollBar ();
		}

		void GanttBarView1_TimeScalesChanged ( object sender, EventArgs e )
		{
			UpdateColumnHeaderHeight ();
		}

		void TreeList1_GetNodeDisplayValue ( object sender, GetNodeDisplayValueEventArgs e )
		{
			if ( e.Column == colDuration ) {
				// Duration is a count of days. For example, 2.5 gives 2 days and round(0.5 × 24) =
				// 12 hours, so "2d 12h".
				double d = Convert.ToDouble ( e.Value);
				int days = ( int )Math.Floor ( d );
				int hours = ( int )Math.Round ( ( d - days ) * 24 );
				// A fraction near a whole day rounds to 24 hours. For example, 1.99 gives 23.76,
				// which rounds to 24, so the result is shown as 2d 0h.
				if ( hours == 24 ) {
					days++;
					hours = 0;
				}
				e.Value = string.Format ( "{0}d {1}h", days, hours );
			}
		}

		void ZoomTrackBarControl1_ValueChanged ( object sender, EventArgs e )
		{
			var length = this.ViewRange.End - this.ViewRange.Start;
			var totalLength = length.TotalDays;

			// Aims for about 200 pixels across the whole range when zoomed fully out, then snaps
			// down to the mark below. For example, 60 days gives 200 / 60 ≈ 3.33, and the first
			// larger mark is 4.0, so 2.0 is used. Values of 6 or more end at the last pair and
			// give 4.0.
			double minHourRange = 200 / totalLength;
			var minMarks = new [] { 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1.0, 2.0, 4.0, 6.0 };
			for ( int i = 1 ; i < minMarks.Length ; ++i ) {
				if ( minHourRange < minMarks [ i ] || i + 1 == minMarks.Length ) {
					minHourRange = minMarks [ i - 1 ];
					break;
				}
			}

			// Slider positions 0, 20 and 40 map to the snapped minimum, 24 and 144 pixels per day.
			// The segment from 0 to 20 eases with a cubic curve.
			var marks = new [] {
				new ZoomMark ( 0, minHourRange, ZoomMark.ZoomInterpolation.NonLinear ),
				new ZoomMark ( 20, 24.0 ),
				new ZoomMark ( 40, 144.0 )
			};
			for ( int i = 1 ; i < marks.Length ; ++i ) {
				// Picks the first segment whose upper mark reaches the slider value. For example,
				// at 30 the segment is 20→40, t = 0.5, giving 84 pixels per day. At 10 with a
				// minimum of 2, t = 0.5 cubes to 0.125, giving 24 × 0.125 + 2 × 0.875 = 4.75.
				if ( this.zoomTrackBarControl1.Value <= marks [ i ].Value || i + 1 == marks.Length ) {
					this.ganttBarView1.PixelsPerDay = ZoomMark.Mix ( marks [ i - 1 ], marks [ i ], this.zoomTrackBarControl1.Value );
					break;
				}
			}

			UpdateScrollBar ();
		}

		void SplitContainer1_SplitterMoved ( object sender, SplitterEventArgs e )
		{
			UpdateScrollBar ();
		}

		void GanttBarView1_MouseWheel ( object sender, MouseEventArgs e )
		{
			// Only Control alone zooms, not Control with other modifiers. Each wheel event moves
			// the zoom one slider step, whatever the delta size.
			if ( ModifierKeys == Keys.Control ) {
				this.zoomTrackBarControl1.Value += Math.Sign ( e.Delta );
			}
			else {
				// Without Control, each event scrolls two units; wheel up gives a positive delta
				// and moves toward the top.
				this.vScrollBar1.Value -= 2 * Math.Sign ( e.Delta );
			}
		}

		#endregion

		protected override void Dispose ( bool disposing )
		{
			if ( disposing && this.components != null ) {
				this.components.Dispose ();
			}
			// The bold font is not held by components, so it is released here on its own.
			if ( disposing && this.boldFont != null ) {
				this.boldFont.Dispose ();
				this.boldFont = null;
			}
			base.Dispose ( disposing );
		}

		void InitializeComponent ()
		{
			this.components = new Container ();
			var resources = new ComponentResourceManager ( typeof ( GanttTaskAndBarView ) );
			this.splitContainer1 = new SplitContainer ();
			this.treeList1 = new GanttTreeList ();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn ();
			this.colStart = new DevExpress.XtraTreeList.Columns.TreeListColumn ();
			this.colEnd = new DevExpress.XtraTreeList.Columns.TreeListColumn ();
			this.colDuration = new DevExpress.XtraTreeList.Columns.TreeListColumn ();
			this.ganttItemBindingSource = new BindingSource ( this.components );
			this.ganttBarView1 = new GanttBarView ();
			this.vScrollBar1 = new DevExpress.XtraEditors.VScrollBar ();
			this.panel1 = new Panel ();
			this.hScrollBar1 = new DevExpress.XtraEditors.HScrollBar ();
			this.zoomTrackBarControl1 = new ZoomTrackBarControl ();
			this.myTaskBindingSource = new BindingSource ( this.components );
			this.bindingSource1 = new BindingSource ( this.components );
			this.naturalSortingTreeListColumnModifier1 = new NaturalSortingTreeListColumnModifier ( this.components );
			this.runtimeResourceComponent1 = new RuntimeResourceComponent ( this.components );
			this.splitContainer1.Panel1.SuspendLayout ();
			this.splitContainer1.Panel2.SuspendLayout ();
			this.splitContainer1.SuspendLayout ();
			( ( ISupportInitialize )this.treeList1 ).BeginInit ();
			( ( ISupportInitialize )this.ganttItemBindingSource ).BeginInit ();
			( ( ISupportInitialize )this.ganttBarView1 ).BeginInit ();
			this.panel1.SuspendLayout ();
			( ( ISupportInitialize )this.zoomTrackBarControl1 ).BeginInit ();
			( ( ISupportInitialize )this.zoomTrackBarControl1.Properties ).BeginInit ();
			( ( ISupportInitialize )this.myTaskBindingSource ).BeginInit ();
			( ( ISupportInitialize )this.bindingSource1 ).BeginInit ();
			( ( ISupportInitialize )this.naturalSortingTreeListColumnModifier1 ).BeginInit ();
			( ( ISupportInitialize )this.runtimeResourceComponent1 ).BeginInit ();
			this.SuspendLayout ();
			//
			// splitContainer1
			//
			resources.ApplyResources ( this.splitContainer1, "splitContainer1" );
			// The tree pane keeps its width when the control resizes, so only the chart pane grows
			// or shrinks.
			this.splitContainer1.FixedPanel = FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add ( this.treeList1 );
			this.splitContainer1.Panel2.Controls.Add ( this.ganttBarView1 );
			this.splitContainer1.Panel2.Controls.Add ( this.vScrollBar1 );
			this.splitContainer1.Panel2.Controls.Add ( this.panel1 );
			resources.ApplyResources ( this.splitContainer1.Panel2, "splitContainer1.Panel2" );
			this.splitContainer1.SplitterMoved += SplitContainer1_SplitterMoved;
			//
			// treeList1
			//
			resources.ApplyResources ( this.treeList1, "treeList1" );
			this.treeList1.Columns.AddRange ( new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.treeListColumn1,
				this.colStart,
				this.colEnd,
				this.colDuration
			} );
			this.treeList1.CustomizationFormBounds = new System.Drawing.Rectangle ( 714, 149, 208, 310 );
			this.treeList1.DataSource = this.ganttItemBindingSource;
			this.treeList1.GanttView = null;
			// FitChart adds this indicator width when it sizes the tree pane.
			this.treeList1.IndicatorWidth = 40;
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsBehavior.Editable = false;
			this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList1.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.treeList1.OptionsView.AutoWidth = false;
			this.treeList1.TreeLineStyle = LineStyle.None;
			this.treeList1.CustomDrawNodeCell += TreeList1_CustomDrawNodeCell;
			this.treeList1.Scrolled += TreeList1_Scrolled;
			this.treeList1.GetNodeDisplayValue += TreeList1_GetNodeDisplayValue;
			//
			// treeListColumn1
			//
			resources.ApplyResources ( this.treeListColumn1, "treeListColumn1" );
			// Column field names bind to GanttItem members.
			this.treeListColumn1.FieldName = "Name";
			this.treeListColumn1.Name = "treeListColumn1";
			this.naturalSortingTreeListColumnModifier1.SetUseNaturalSorting ( this.treeListColumn1, true );
			//
			// colStart
			//
			resources.ApplyResources ( this.colStart, "colStart" );
			this.colStart.FieldName = "Start";
			this.colStart.Name = "colStart";
			this.naturalSortingTreeListColumnModifier1.SetUseNaturalSorting ( this.colStart, false );
			//
			// colEnd
			//
			resources.ApplyResources ( this.colEnd, "colEnd" );
			this.colEnd.FieldName = "End";
			this.colEnd.Name = "colEnd";
			this.naturalSortingTreeListColumnModifier1.SetUseNaturalSorting ( this.colEnd, false );
			//
			// colDuration
			//
			resources.ApplyResources ( this.colDuration, "colDuration" );
			this.colDuration.FieldName = "Duration";
			// A custom format type; the shown text comes from TreeList1_GetNodeDisplayValue.
			this.colDuration.Format.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colDuration.Name = "colDuration";
			this.naturalSortingTreeListColumnModifier1.SetUseNaturalSorting ( this.colDuration, false );
			//
			// ganttItemBindingSource
			//
			this.ganttItemBindingSource.DataSource = typeof ( GanttItem );
			//
			// ganttBarView1
			//
			this.ganttBarView1.Appearance.BackColor = System.Drawing.Color.White;
			this.ganttBarView1.Appearance.BackColor2 = System.Drawing.Color.White;
			this.ganttBarView1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources ( this.ganttBarView1, "ganttBarView1" );
			this.ganttBarView1.GanttTree = null;
			this.ganttBarView1.Name = "ganttBarView1";
			this.ganttBarView1.PixelsPerDay = 24;
			this.ganttBarView1.MouseWheel += GanttBarView1_MouseWheel;
			this.ganttBarView1.TimeScalesChanged += GanttBarView1_TimeScalesChanged;
			this.ganttBarView1.ViewRangeChanged += GanttBarView1_ViewRangeChanged;
			this.ganttBarView1.SizeChanged += HScrollBar1_SizeChanged;
			//
			// vScrollBar1
			//
			resources.ApplyResources ( this.vScrollBar1, "vScrollBar1" );
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.ValueChanged += VScrollBar1_ValueChanged;
			this.vScrollBar1.SizeChanged += VScrollBar1_SizeChanged;
			//
			// panel1
			//
			resources.ApplyResources ( this.panel1, "panel1" );
			this.panel1.Controls.Add ( this.hScrollBar1 );
			this.panel1.Controls.Add ( this.zoomTrackBarControl1 );
			this.panel1.Name = "panel1";
			//
			// hScrollBar1
			//
			resources.ApplyResources ( this.hScrollBar1, "hScrollBar1" );
			this.hScrollBar1.Maximum = 200;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.ValueChanged += HScrollBar1_ValueChanged;
			this.hScrollBar1.SizeChanged += HScrollBar1_SizeChanged;
			//
			// zoomTrackBarControl1
			//
			resources.ApplyResources ( this.zoomTrackBarControl1, "zoomTrackBarControl1" );
			this.zoomTrackBarControl1.MinimumSize = new System.Drawing.Size ( 0, 17 );
			this.zoomTrackBarControl1.Name = "zoomTrackBarControl1";
			this.zoomTrackBarControl1.Properties.LargeChange = 10;
			// A slider range of 0 to 40 matches the first and last zoom marks, so Mix never
			// extrapolates.
			this.zoomTrackBarControl1.Properties.Maximum = 40;
			this.zoomTrackBarControl1.Properties.ScrollThumbStyle = ScrollThumbStyle.ArrowDownRight;
			// Set before the handler is attached, so no zoom is computed during setup.
			this.zoomTrackBarControl1.Value = 20;
			this.zoomTrackBarControl1.ValueChanged += ZoomTrackBarControl1_ValueChanged;
			//
			// runtimeResourceComponent1
			//
			this.runtimeResourceComponent1.ParentControl = this;
			this.runtimeResourceComponent1.ParentControlName = "System.Windows.Forms.UserControl";
			//
			// GanttTaskAndBarView
			//
			resources.ApplyResources ( this, "$this" );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add ( this.splitContainer1 );
			this.Name = "GanttTaskAndBarView";
			this.splitContainer1.Panel1.ResumeLayout ( false );
			this.splitContainer1.Panel2.ResumeLayout ( false );
			this.splitContainer1.ResumeLayout ( false );
			( ( ISupportInitialize )this.treeList1 ).EndInit ();
			( ( ISupportInitialize )this.ganttItemBindingSource ).EndInit ();
			( ( ISupportInitialize )this.ganttBarView1 ).EndInit ();
			this.panel1.ResumeLayout ( false );
			( ( ISupportInitialize )this.zoomTrackBarControl1.Properties ).EndInit ();
			( ( ISupportInitialize )this.zoomTrackBarControl1 ).EndInit ();
			( ( ISupportInitialize )this.myTaskBindingSource ).EndInit ();
			( ( ISupportInitialize )this.bindingSource1 ).EndInit ();
			( ( ISupportInitialize )this.naturalSortingTreeListColumnModifier1 ).EndInit ();
			( ( ISupportInitialize )this.runtimeResourceComponent1 ).EndInit ();
			this.ResumeLayout ( false );
		}

		/// <summary>
		/// A slider position paired with a pixels-per-day value. Mix blends two neighbouring marks,
		/// and the Interpolation of the lower mark chooses the curve.
		/// </summary>
		struct ZoomMark
		{
			public readonly int Value;
			readonly double PixelsPerDay;
			readonly ZoomInterpolation Interpolation;

			public ZoomMark ( int value, double pixelsPerDay )
			{
				this.Value = value;
				this.PixelsPerDay = pixelsPerDay;
				this.Interpolation = ZoomInterpolation.Linear;
			}

			public ZoomMark ( int value, double pixelsPerDay, ZoomInterpolation interp )
			{
				this.Value = value;
				this.PixelsPerDay = pixelsPerDay;
				this.Interpolation = interp;
			}

			internal static double Mix ( ZoomMark from, ZoomMark to, int value )
			{
				// t is 0 at the lower mark and 1 at the upper mark.
				double t = ( double )( value - from.Value ) / ( to.Value - from.Value );
				if ( from.Interpolation == ZoomInterpolation.NonLinear ) {
					// Cubing t keeps the zoom close to the lower mark for most of the segment,
					// then rises quickly near the upper mark.
					t = t * t * t;
				}
				double pixelsPerDay = to.PixelsPerDay * t + from.PixelsPerDay * ( 1.0 - t );
				return pixelsPerDay;
			}

			[NonLocalised]
			public enum ZoomInterpolation
			{
				Linear = 0,
				NonLinear = 1,
			}
		}
	}
}
