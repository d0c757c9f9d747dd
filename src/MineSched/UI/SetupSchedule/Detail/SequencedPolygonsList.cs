/*
 * Shows the sequenced objects of the active sequencable location in a grid and keeps their
 * sequence numbers consistent with the canvas polygon sequence tool. Setting
 * ActiveSequencableLocation rebuilds the schedule's SequencedObjects for that location, binds them
 * to the grid and applies the location's stored sequence string. Sequence changes from a typed
 * grid value, the move buttons, or the canvas (seen through ListChanged and buffered) all go
 * through UpdateSequence. UpdateSequence renumbers and recolours the objects, refreshes
 * visibility, buttons and grid, and raises SequenceChanged. The updatingSequence flag keeps the
 * list's own ListChanged events from being fed back in while the class changes numbers itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using MineSched.Logic;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Tools;
using MineSched.WinForms;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Detail
{
	public partial class SequencedPolygonsList : Development.DevelopmentPanel
	{
		#region Fields
		/// <summary>
		/// Backing field; the property setter rebuilds the list only when a different location is
		/// assigned.
		/// </summary>
		private ISequencableLocation activeSequencableLocation;
		private SequencedPolygonCanvasSelectionSyncronizer syncronizer;
		private BarButtonItem barButtonShowSequencedObjects;
		private BarButtonItem barButtonSequenceBack;
		private BarButtonItem barButtonSequenceForward;
		/// <summary>
		/// True while this class writes sequence numbers, so SequencedObjects_ListChanged does not
		/// buffer those writes as outside changes.
		/// </summary>
		private bool updatingSequence;
		/// <summary>
		/// Collects SequenceNumber changes made outside the grid; its Fire event runs
		/// UpdateSequence.
		/// </summary>
		private TimedEventBuffer<EventArgs> bufferedSeqNumberChanges;
		/// <summary>
		/// Item whose sequence number was just typed in the spin editor, captured in
		/// repositoryItemSpinEdit1_Validating and consumed and cleared by UpdateSequence.
		/// </summary>
		private MineSched.Model.SequencedObject lastEditedGridItem;
		/// <summary>
		/// That item's number before the edit, or -1 when no item was found; UpdateSequence
		/// compares it with the new value to know whether the item moved later or earlier.
		/// </summary>
		private int lastEditedGridItemOrigValue;
		/// <summary>
		/// Used by GridView_CustomColumnSort, because the designer sets colSequenceNumber to custom
		/// sort mode.
		/// </summary>
		private SequencedPolygonComparer comparer = new SequencedPolygonComparer();
		#endregion

		public SequencedPolygonsList()
		{
			InitializeComponent();

			// Sequence change notifications are on unless a caller turns them off.
			RaiseSequenceChangedEvents = true;

			CreateCustomListControls();
			bufferedSeqNumberChanges = new TimedEventBuffer<EventArgs>(50);
			bufferedSeqNumberChanges.Fire += (s, e) => UpdateSequence();
		}

		#region Events
		public event EventHandler SelectionChanged;
		public event EventHandler SequenceChanged;
		#endregion

		#region Public properties
		/// <summary>
		/// Null when the focused row is a group row or holds something other than a
		/// SequencedObject, because of the as cast.
		/// </summary>
		public MineSched.Model.SequencedObject CurrentFocusedItem
		{
			get
			{
				return this.gridView.GetRow(this.gridView.FocusedRowHandle) as MineSched.Model.SequencedObject;
			}
		}

		public MineSched.Model.LocationDefinition ActiveLocation
		{
			get
			{
				if (this.ActiveSequencableLocation == null)
					return null;
				
				return this.ActiveSequencableLocation.Location;
			}
		}

		/// <summary>
		/// Changing the location rebuilds the list and picks the first column caption from the type
		/// of the first object: a SequencedSolid gets the object caption, anything else or an empty
		/// list gets the polygon caption.
		/// </summary>
		internal ISequencableLocation ActiveSequencableLocation
		{
			get
			{
				return this.activeSequencableLocation;
			}
			set
			{
				if (this.activeSequencableLocation != value)
				{
					this.activeSequencableLocation = value;
					this.UpdateSequencedObjectsList();

					if (this.CurrentSchedule.SequencedObjects.Count > 0 && this.CurrentSchedule.SequencedObjects[0] is SequencedSolid)
						this.colStringNumber.Caption = Localizer.Format(() => Resources.SequencedPolygonsList_ColumnCaption_Object);
					else
						this.colStringNumber.Caption = Localizer.Format(() => Resources.SequencedPolygonsList_ColumnCaption_Polygon);
				}
			}
		}

		/// <summary>
		/// Group rows and invalid handles are dropped; the query is lazy, so it reflects the
		/// selection at the time it is enumerated.
		/// </summary>
		public IEnumerable<MineSched.Model.SequencedObject> SelectedItems
		{
			get
			{
				return this.gridView.GetSelectedRows()
					.Where(i => !this.gridView.IsGroupRow(i) && this.gridView.IsValidRowHandle(i))
					.Select(i=>this.gridView.GetRow(i) as MineSched.Model.SequencedObject);
			}
		}
		#endregion

		public bool RaiseSequenceChangedEvents { get; set; }

		/// <summary>
		/// Tells a direct edit of one grid row apart from changes that come from the canvas or from
		/// multi-row selections.
		/// </summary>
		private bool IsEditingSingleGridRow
		{
			get
			{
				return this.gridView.IsFocusedView && this.gridView.SelectedRowsCount == 1;
			}
		}

		#region Public methods
		public void ApplySequence(string sequence)
		{
			// Events stay off during the bulk reset so the grid and SequencedObjects_ListChanged
			// do not react per item; one ResetBindings follows instead.
			this.CurrentSchedule.SequencedObjects.RaiseListChangedEvents = false;

			foreach (MineSched.Model.SequencedObject item in this.CurrentSchedule.SequencedObjects)
			{
				item.SequenceNumber = 0;
			}

			// Items are looked up by the text of their StringNumber, so entries in the sequence
			// string must match that text exactly.
			IDictionary<string, SequencedObject> activeItemsSafeDict =
				ListTools.SafeToDictionary(this.CurrentSchedule.SequencedObjects, p => p.StringNumber.ToString());

			// Format is numbers separated by ';' or ','. Empty entries are dropped, so "3;;1;" gives item
			// 3 = 1, item 1 = 2, and every other item stays 0 (unsequenced). An empty string
			// leaves all items at 0.
			string[] sequenceArr = sequence.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);

			// The counter advances only on a match, so with no item 9, "5;9;2" gives item 5 = 1
			// and item 2 = 2; a repeated entry such as "1;1" leaves item 1 at 2.
			int i = 1;
			foreach (string polyNumber in sequenceArr)
			{
				if (activeItemsSafeDict.ContainsKey(polyNumber))
				{
					MineSched.Model.SequencedObject item = activeItemsSafeDict[polyNumber];
					item.SequenceNumber = i++;
				}
			}

			GraphicalSequencingHelper.SetColourBySequence(this.CurrentSchedule.SequencedObjects);

			// raise list changed events
			this.CurrentSchedule.SequencedObjects.RaiseListChangedEvents = true;
			this.CurrentSchedule.SequencedObjects.ResetBindings();

			// Normalises the numbers and raises SequenceChanged, as for any other sequence change.
			this.UpdateSequence();
		}
		#endregion

		#region Scenario events
		protected override void OnConnectScenario()
		{
			this.CurrentSchedule.SequencedObjects.ListChanged += new ListChangedEventHandler(this.SequencedObjects_ListChanged);

			// Clearing the field first makes the setter below see a change even when the workflow
			// tag is the same location, forcing a rebuild.
			this.activeSequencableLocation = null;
			// If the workflow tag is not an ISequencableLocation this is null and nothing is
			// rebuilt.
			this.ActiveSequencableLocation = this.Workflow.CurrentState.Tag as ISequencableLocation;
			this.SetFocusedItem(this.CurrentSchedule.SequencedObjects.FirstOrDefault());

			this.UpdateSequence();
		}

		protected override void OnDisconnectScenario()
		{
			// Binding to the type only leaves the grid with its columns but no rows from the
			// disconnected schedule.
			this.sequencedPolygonBindingSource.DataSource = typeof(Model.SequencedObject);

			this.CurrentSchedule.SequencedObjects.ListChanged -= new ListChangedEventHandler(this.SequencedObjects_ListChanged);

			this.SetFocusedItem(null);
		}
		#endregion

        #region Canvas events
		protected override void OnConnectCanvas()
		{
			this.Canvas.CurrentToolChanged += new EventHandler(this.Canvas_CurrentToolChanged);

			// Created for each canvas connection and disposed in OnDisconnectCanvas.
			this.syncronizer = new SequencedPolygonCanvasSelectionSyncronizer(this.Canvas, this.gridView, null);
		}

		protected override void OnDisconnectCanvas()
		{
			this.Canvas.CurrentToolChanged -= new EventHandler(this.Canvas_CurrentToolChanged);

			this.syncronizer.Dispose();
			this.syncronizer = null;
		}
		#endregion

		#region Settings
		/// <summary>
		/// Stores the grid layout and the show-sequenced toggle under one "SequencedPolygonsList"
		/// element, read back by OnLoadSettings.
		/// </summary>
		protected override void OnSaveSettings(ApplicationSettings settings)
		{
			settings.Set(new System.Xml.Linq.XElement("SequencedPolygonsList",
				new System.Xml.Linq.XElement("grid", GridLayoutHelper.GetLayoutXML(this.gridView)),
				new System.Xml.Linq.XElement("showsequencedpolygons", this.barButtonShowSequencedObjects.Down)));
		}

		protected override void OnLoadSettings(ApplicationSettings settings)
		{
			var element = settings["SequencedPolygonsList"];
			GridLayoutHelper.SetLayoutXML(this.gridView, element.Element("grid"));

			bool showSequenced;
			var showSequencedElement = element.Element("showsequencedpolygons");
			// A missing or unparsable value falls back to showing sequenced objects.
			bool resolvedShowSequenced = Boolean.TryParse(showSequencedElement != null ? showSequencedElement.Value : string.Empty, out showSequenced);
			this.barButtonShowSequencedObjects.Down = resolvedShowSequenced ? showSequenced : true;

			this.UpdateSequencedObjectVisibility();
		}
		#endregion

		/// <summary>
		/// Suppressed while RaiseSequenceChangedEvents is false.
		/// </summary>
		private void OnSequenceChanged()
		{
			if (this.RaiseSequenceChangedEvents && this.SequenceChanged != null)
			{
				this.SequenceChanged(this, EventArgs.Empty);
			}
		}

		#region Private methods
		private void UpdateSequencedObjectsList()
		{
			if (this.ActiveSequencableLocation != null)
			{
				GraphicalSequencingHelper.RebuildSequencedObjectsForLocation(this.CurrentScenario, this.ActiveLocation);

				//need this hack to refresh the grid because of its bad architecture
				this.sequencedPolygonBindingSource.DataSource = this.CurrentSchedule.SequencedObjects;

				// A null stored sequence is treated as empty, leaving every object unsequenced.
				this.ApplySequence(this.ActiveSequencableLocation.PolygonSequence ?? string.Empty);
			}

		}

		/// <summary>
		/// While updatingSequence is set, only the canvas redraw runs. A Reset refocuses the tool;
		/// a SequenceNumber change not made by a single-row grid edit is buffered and later handled
		/// by UpdateSequence.
		/// </summary>
		private void SequencedObjects_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (updatingSequence == false)
			{
				if (e.ListChangedType == ListChangedType.Reset)
				{
					// Grid list changes also handled in the view.FocusedRowChange
					this.SetFocusedItem(this.CurrentFocusedItem);
				}
				else if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor.Name == "SequenceNumber" && !IsEditingSingleGridRow)
				{
					// when a node is moved outside the grid view we use this to update the sequence numbers here
					this.bufferedSeqNumberChanges.Buffer(this.Canvas, e);
				}
			}

			this.InvalidateBenchPolyCanvasGraphics();
		}

		/// <summary>
		/// Redraws only when the current canvas tool is a PolygonSequenceTool.
		/// </summary>
		private void InvalidateBenchPolyCanvasGraphics()
		{
			if (this.Canvas != null)
			{
				PolygonSequenceTool tool = this.Canvas.CurrentTool as PolygonSequenceTool;
				if (tool != null) tool.InvalidateGraphicalFeedback();
			}
		}

		/// <summary>
		/// For a grouped "Location" column, the group row text becomes the name of the location of
		/// the data row returned for that group.
		/// </summary>
		private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column.FieldName == "Location" && e.Column.GroupIndex >= 0)
			{
				int dataSourceRowHandle = e.RowHandle;
				if (this.gridView.IsGroupRow(dataSourceRowHandle))
				{
					dataSourceRowHandle = this.gridView.GetDataRowHandleByGroupRowHandle(dataSourceRowHandle);
					MineSched.Model.SequencedObject item = this.gridView.GetRow(dataSourceRowHandle) as MineSched.Model.SequencedObject;
					if (item != null)
					{
						e.DisplayText = item.Location.Name;
					}
				}
			}
		}

		/// <summary>
		/// Group row handles are mapped to a data row so the tool still gets an item when a group
		/// row is focused.
		/// </summary>
		private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// need to get the data source row handle (not grouped row handle) if the grid has focus
			int dataSourceRow = e.FocusedRowHandle;
			if (this.gridView.IsGroupRow(dataSourceRow))
				dataSourceRow = this.gridView.GetDataRowHandleByGroupRowHandle(dataSourceRow);

			MineSched.Model.SequencedObject item = this.gridView.GetRow(dataSourceRow) as MineSched.Model.SequencedObject;
			if (item != null)
			{
				// force refresh of graphical tools
				this.SetFocusedItem(item);
			}

			//force update of common list control buttons
			this.UpdateCommonListControlItems();
		}

		private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			this.OnSelectionChanged();
		}

		/// <summary>
		/// A new tool may or may not be a PolygonSequenceTool, so focus, visibility and button
		/// state are all reapplied.
		/// </summary>
		private void Canvas_CurrentToolChanged(object sender, EventArgs e)
		{
			this.SetFocusedItem(this.CurrentFocusedItem);
			this.UpdateSequencedObjectVisibility();
			this.UpdateCommonListControlItems();
		}

		/// <summary>
		/// Does nothing unless the current tool is a PolygonSequenceTool; null clears the tool's
		/// focused object.
		/// </summary>
		private void SetFocusedItem(MineSched.Model.SequencedObject item)
		{
			if (this.Canvas != null)
			{
				PolygonSequenceTool tool = this.Canvas.CurrentTool as PolygonSequenceTool;
				if (tool != null)
					tool.FocusedObject = item;
			}
		}

		private void BarButtonShowSequencedPolys_ItemClick(object sender, EventArgs e)
		{
			this.UpdateSequencedObjectVisibility();
		}

		/// <summary>
		/// Forward means the row above, so delta is -1.
		/// </summary>
		private void BarButtonSequenceForward_ItemClick(object sender, EventArgs e)
		{
			this.MoveItemInSequence(this.gridView.FocusedRowHandle, -1);
		}

		private void BarButtonSequenceBack_ItemClick(object sender, EventArgs e)
		{
			this.MoveItemInSequence(this.gridView.FocusedRowHandle, 1);
		}

		/// <summary>
		/// Swaps the sequence numbers of the focused row and the row delta away. Example: focused
		/// row 3 holding 4 and row 2 holding 3 with delta -1 end as 3 and 4.
		/// </summary>
		private void MoveItemInSequence(int focusedRow, int delta)
		{
			// move forward in sequence = greater sequence number = -1 shift
			// move back in sequence = smaller sequence number = +1 shift
			MineSched.Model.SequencedObject dragged = this.gridView.GetRow(focusedRow) as MineSched.Model.SequencedObject;
			// Stops on zero delta and when the target row is before the first or past the last
			// row.
			if (dragged != null && delta != 0 &&
				this.gridView.IsValidRowHandle(this.gridView.FocusedRowHandle + delta))
			{
				MineSched.Model.SequencedObject adjacent = this.gridView.GetRow(this.gridView.FocusedRowHandle + delta) as MineSched.Model.SequencedObject;
				if (adjacent != null)
				{
					// Holds the grid's re-sort until both numbers are swapped.
					this.gridView.BeginDataUpdate();

					// don't want the event when swapping the sequence numbers
					updatingSequence = true;
					int sequence = dragged.SequenceNumber;
					dragged.SequenceNumber = adjacent.SequenceNumber;
					adjacent.SequenceNumber = sequence;
					updatingSequence = false;

					this.gridView.EndDataUpdate();

					this.gridView.RefreshData();
					// Renumbers, refreshes and raises SequenceChanged for the swap.
					this.UpdateSequence();
				}
			}
		}

		private void UpdateCommonListControlItems()
		{
			// sequenceTool is true only when a canvas exists and its current tool is not a
			// PolygonSequenceTool. In that case the move buttons show and the sequence column is
			// editable; otherwise the buttons are hidden and the column is read-only.
			bool sequenceTool = this.Canvas != null && !(this.Canvas.CurrentTool is PolygonSequenceTool);
			DevExpress.XtraBars.BarItemVisibility visibile = sequenceTool ?
				DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;

			commonListControls.GetItem("SequenceForward").Visibility = visibile;
			commonListControls.GetItem("SequenceBackward").Visibility = visibile;

			this.colSequenceNumber.OptionsColumn.AllowEdit = sequenceTool;

			if (sequenceTool)
			{
				// we don't have scenario in this application, so have to do this verbose way
				bool showForward = false;
				bool showBack = false;

				int row = this.gridView.FocusedRowHandle;
				MineSched.Model.SequencedObject item = this.gridView.IsValidRowHandle(row) ? this.gridView.GetRow(this.gridView.FocusedRowHandle)
					as MineSched.Model.SequencedObject : null;
				bool hasSequence = this.CurrentSchedule != null && item != null && item.SequenceNumber > 0;
				if (hasSequence)
				{
					IList<MineSched.Model.SequencedObject> items = GraphicalSequencingHelper.GetSequenced(this.CurrentSchedule.SequencedObjects, true);
					// Forward is enabled unless the focused row is the top row; back is enabled
					// while the row is below the count of sequenced items minus one. With 5
					// sequenced items, row 4 disables back. An unsequenced item (0) disables both.
					showForward = row != 0; //not first row
					showBack = row < items.Count - 1; //not last row
				}
				commonListControls.GetItem("SequenceForward").Enabled = showForward;
				commonListControls.GetItem("SequenceBackward").Enabled = showBack;
			}
		}

		/// <summary>
		/// Does nothing without an active location.
		/// </summary>
		private void UpdateSequence()
		{
			// avoid doing scenario manipulation during sequencing
			if (this.ActiveLocation != null)
			{
				// Keeps this method's own renumbering from being buffered as an outside change.
				updatingSequence = true;
				// After a typed edit, the item is removed and reinserted by position. Its new
				// index is that of the last remaining item whose number is at or below the new
				// value, plus one if the value was raised. Example with A1 B2 C3 D4 in list order:
				// B set to 4 inserts after D, giving A C D B; D set to 2 inserts at B's index,
				// giving A D B C. If no remaining item is at or below the new value, the item is
				// not reinserted before renumbering.
				if (lastEditedGridItem != null)
				{
					IList<MineSched.Model.SequencedObject> changedList = GraphicalSequencingHelper.GetSequenced(this.CurrentSchedule.SequencedObjects, true);
					changedList.Remove(lastEditedGridItem);
					MineSched.Model.SequencedObject itemBeforeEditedOne = changedList
						.LastOrDefault(p => p.SequenceNumber <= lastEditedGridItem.SequenceNumber);
					if (itemBeforeEditedOne != null)
					{
						int i = changedList.IndexOf(itemBeforeEditedOne);
						if (lastEditedGridItemOrigValue < lastEditedGridItem.SequenceNumber)
						{
							i++;
						}
						changedList.Insert(i, lastEditedGridItem);
					}
					GraphicalSequencingHelper.RenumberSequenceByListOrder(changedList);
					lastEditedGridItem = null;
				}
				else
				{
					// Changes from outside the grid are renumbered without a reference item.
					GraphicalSequencingHelper.RenumberSequence(this.CurrentSchedule.SequencedObjects, false);
				}
				// set colour independent of sequenced objects visibility
				GraphicalSequencingHelper.SetColourBySequence(this.CurrentSchedule.SequencedObjects);

				this.UpdateSequencedObjectVisibility();
				this.UpdateCommonListControlItems();
				this.InvalidateBenchPolyCanvasGraphics();
				this.gridView.RefreshData();
				// Cleared before raising the event so changes made by its handlers are seen again.
				this.updatingSequence = false;
				this.OnSequenceChanged();
			}
		}

		private void RepositoryItemEdit_EditValueChanged(object sender, EventArgs e)
		{
			// need to post the editor data here so it takes into account CellValueChanged
			this.gridView.PostEditor();
		}

		/// <summary>
		/// The toggle button state decides whether sequenced objects are shown on the canvas.
		/// </summary>
		private void UpdateSequencedObjectVisibility()
		{
			bool show = this.barButtonShowSequencedObjects.Down;
			GraphicalSequencingHelper.UpdateSequencedVisibility(this.CurrentSchedule.SequencedObjects, show);
			this.InvalidateBenchPolyCanvasGraphics();
		}

		private void OnSelectionChanged()
		{
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Appends three buttons after the existing items. UpdateCommonListControlItems looks up
		/// the first two by their keys "SequenceForward" and "SequenceBackward".
		/// </summary>
		private void CreateCustomListControls()
		{
			this.barButtonSequenceForward = new BarButtonItem
			{
				Name = "barButtonSequenceForward",
				Glyph = Resources.arrow_up,
				ButtonStyle = BarButtonStyle.Default,
				PaintStyle = BarItemPaintStyle.CaptionGlyph,
				Visibility = BarItemVisibility.Always,
				SuperTip = SuperTipHelper.CreateSuperTip("Move polygon forward in sequence"),
			};
			this.commonListControls.AddCustomItem("SequenceForward", barButtonSequenceForward,
				this.BarButtonSequenceForward_ItemClick, this.commonListControls.ItemCount);

			this.barButtonSequenceBack = new BarButtonItem
			{
				Name = "barButtonSequenceBack",
				Glyph = Resources.arrow_down,
				ButtonStyle = BarButtonStyle.Default,
				PaintStyle = BarItemPaintStyle.CaptionGlyph,
				Visibility = BarItemVisibility.Always,
				SuperTip = SuperTipHelper.CreateSuperTip("Move polygon backward in sequence"),
			};
			this.commonListControls.AddCustomItem("SequenceBackward", barButtonSequenceBack,
				this.BarButtonSequenceBack_ItemClick, this.commonListControls.ItemCount);

			// Check-style button that starts down, so sequenced objects show until loaded settings
			// say otherwise.
			this.barButtonShowSequencedObjects = new BarButtonItem
			{
				Name = "barButtonShowSequencedPolys",
				Glyph = Resources.poly_show_sequenced_16,
				ButtonStyle = BarButtonStyle.Check,
				Down = true,
				PaintStyle = BarItemPaintStyle.CaptionGlyph,
				Visibility = BarItemVisibility.Always,
				SuperTip = SuperTipHelper.CreateSuperTip("Show sequenced polygons in canvas"),
			};
			this.commonListControls.AddCustomItem("ShowSequencedPolygons", barButtonShowSequencedObjects,
				this.BarButtonShowSequencedPolys_ItemClick, this.commonListControls.ItemCount);
		}
		#endregion

		#region set sorting order for grid
		private void GridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			GridView view = sender as GridView;
			if (view != null)
			{
				// Handled stops the grid from applying its own comparison after the comparer's
				// result.
				e.Result = this.comparer.Compare(e.RowObject1 as Model.SequencedObject, e.RowObject2 as Model.SequencedObject);
				e.Handled = true;
			}
		}

		/************************************************************************/
		/* turn off sorting glyphs in grid column header                        */
		/************************************************************************/
		private void GridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			// Removing the glyph and recalculating bounds lets the header text use the freed
			// space.
			DevExpress.Utils.Drawing.DrawElementInfo element = GridHelper.FindSortGlyphElement(e.Info);
			if (element != null)
			{
				e.Info.InnerElements.Remove(element);
				e.Painter.CalcObjectBounds(e.Info);
			}
		}
		#endregion

		/************************************************************************/
		/* draw blank in sequence number cell where sequence number = 0         */
		/************************************************************************/
		private void MineSchedGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			MineSched.Model.SequencedObject seqObj = this.gridView.GetRow(e.RowHandle) as MineSched.Model.SequencedObject;
			if (seqObj != null && e.Column.FieldName == "SequenceNumber" && seqObj.SequenceNumber == 0)
				e.DisplayText = string.Empty;
		}

		/// <summary>
		/// Records the item and its old number before the new value is committed;
		/// gridView_CellValueChanged then calls UpdateSequence, which uses them.
		/// </summary>
		private void repositoryItemSpinEdit1_Validating(object sender, CancelEventArgs e)
		{
			if (IsEditingSingleGridRow)
			{
				lastEditedGridItem = gridView.GetRow(gridView.FocusedRowHandle) as MineSched.Model.SequencedObject;
				lastEditedGridItemOrigValue = lastEditedGridItem != null ? lastEditedGridItem.SequenceNumber : -1;
			}
		}

		/// <summary>
		/// Only single-row grid edits are handled here; other changes arrive through
		/// SequencedObjects_ListChanged.
		/// </summary>
		private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (IsEditingSingleGridRow)
			{
				this.gridView.PostEditor();
				UpdateSequence();
			}
		}
	}
}
