/*
 * Keeps a DevExpress grid view and a development canvas showing the same model objects in step, in
 * both directions. Canvas selection and the current tool's focused object are matched to visible
 * grid row handles and passed to the base class through SetRowHighlights. Grid hover is matched
 * back to canvas entities, which are then hot-tracked. The constructor subscribes to tool changes,
 * selection changes and optional filter events, and Dispose unsubscribes them while the canvas is
 * still set. Both directions map rows to model objects through TransformGridRowObjects, and the
 * dictionaries serve as sets that are cleared and refilled on each update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.UI.DX.Grids;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Util;

namespace MineSched.UI.SetupSchedule.Detail
{
    public class CanvasSelectionSyncronizer : GridSelectionSyncronizer
    {
        private DevelopmentCanvas canvas;

        private readonly IGridFilterModeController filterController;

        /// <summary>
        /// The current tool when it implements IHasFocusedObject, otherwise null; it is kept so its
        /// FocusedObjectChanged handler can be removed when the tool changes.
        /// </summary>
        private IHasFocusedObject selectTool;

        /// <summary>
        /// Only the entities this class turned on, so ClearHighlight resets these and no others.
        /// </summary>
        private readonly List<IGraphicsHotTrackedEntity> hoverEntities =
            new List<IGraphicsHotTrackedEntity>();

        /// <summary>
        /// Both row sets are kept so that a selection update and a focus update can each resend the
        /// other's latest set through SetRowHighlights.
        /// </summary>
        private readonly Dictionary<int, bool> lastSelectedRows = new Dictionary<int, bool>();
        private readonly Dictionary<int, bool> lastHighlightedRows = new Dictionary<int, bool>();

        /// <summary>
        /// Snapshot of the canvas selection, so that UpdateSelectedRows(false) can recompute row
        /// handles without reading the canvas again.
        /// </summary>
        private readonly Dictionary<object, bool> lastSelectedCanvasObjects =
            new Dictionary<object, bool>();

        /// <summary>
        /// Scratch sets reused on each call to avoid allocating; their contents are only meaningful
        /// during one update.
        /// </summary>
        private readonly Dictionary<object, bool> objectsPendingFocusInCanvas =
            new Dictionary<object, bool>();

        private readonly Dictionary<object, bool> objectsPendingFocusInGrid =
            new Dictionary<object, bool>();

        public CanvasSelectionSyncronizer(
            DevelopmentCanvas canvas,
            GridView grid,
            IGridFilterModeController filterController = null
        ) : base(grid)
        {
            this.canvas = canvas;
            this.filterController = filterController;
            // ConnectCanvas also runs OnToolChanged, so a tool that is already active is hooked up
            // at once.
            ConnectCanvas();
        }

        public DevelopmentCanvas Canvas
        {
            get { return canvas; }
        }

        public override void Dispose()
        {
            // Runs before canvas is nulled, because unhooking and ClearHighlight both go through
            // the canvas.
            DisconnectCanvas();
            DisconnectTool();

            canvas = null;
            base.Dispose();
        }

        /// <summary>
        /// By default only the hovered row is used and selectedRowHandles is ignored; an override
        /// can add objects for the selected rows.
        /// </summary>
        protected virtual void GetObjectsToHighlight(
            int hoverRowHandle,
            int[] selectedRowHandles,
            Dictionary<object, bool> objects)
        {
            Add(objects, Grid, hoverRowHandle);
        }

        protected sealed override void HighlightObjectsForRow(
            int hoverRowHandleHandle,
            int[] selectedRowHandleHandles
        )
        {
            // Cleared first so objects from the previously hovered row are not hot-tracked again.
            objectsPendingFocusInCanvas.Clear();
            if (Grid != null)
            {
                GetObjectsToHighlight(
                    hoverRowHandleHandle,
                    selectedRowHandleHandles,
                    objectsPendingFocusInCanvas
                );
            }
            SetHighlight();
        }

        internal void Add(Dictionary<object, bool> objects, GridView gridView, params int[] rowHandles)
        {
            if (rowHandles == null)
                return;

            foreach (int rowHandle in rowHandles)
            {
                // Negative handles are skipped. For example, handles {-1, 3} add only row 3's
                // objects.
                if (rowHandle < 0)
                    continue;
                IEnumerable<object> rowObjects = TransformGridRowObjects(gridView.GetRow(rowHandle));
                if (rowObjects == null)
                    continue;
                foreach (object o in rowObjects)
                {
                    if (o == null)
                        continue;
                    // Objects become keys of a set, so an object reached from two rows is stored
                    // once.
                    objects[o] = true;
                }
            }
        }

        protected virtual object[] TransformGridRowObjects(object rowObject)
        {
            return new[] { rowObject };
        }

        private void ConnectCanvas()
        {
            canvas.CurrentToolChanged += Canvas_CurrentToolChanged;
            canvas.Selection.SelectionChanged += Selection_SelectionChanged;
            if (filterController != null)
            {
                filterController.FilterApplied += Selection_SelectionChanged;
            }
            OnToolChanged();
        }

        private void DisconnectCanvas()
        {
            lastSelectedRows.Clear();
            lastHighlightedRows.Clear();
            lastSelectedCanvasObjects.Clear();
            // Clears hot-tracking on the canvas before its events are unhooked.
            ClearHighlight();
            DisconnectTool();
            canvas.CurrentToolChanged -= Canvas_CurrentToolChanged;
            canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
            if (filterController != null)
            {
                filterController.FilterApplied -= Selection_SelectionChanged;
            }
        }

        private void Canvas_CurrentToolChanged(object sender, EventArgs e)
        {
            OnToolChanged();
        }

        private void OnToolChanged()
        {
            // A tool without IHasFocusedObject leaves selectTool null. The next change then
            // differs from null again and is handled normally.
            if (!ReferenceEquals(Canvas.CurrentTool, selectTool))
            {
                DisconnectTool();
                selectTool = Canvas.CurrentTool as IHasFocusedObject;
                ConnectTool();
            }
        }

        private void ConnectTool()
        {
            if (selectTool != null)
            {
                selectTool.FocusedObjectChanged += SelectTool_FocusedObjectChanged;
            }
        }

        private void DisconnectTool()
        {
            if (selectTool != null)
            {
                selectTool.FocusedObjectChanged -= SelectTool_FocusedObjectChanged;
            }
        }

        /// <summary>
        /// Only rows that pass the current filter are returned, each paired with its row handle.
        /// </summary>
        protected KeyValuePair<int, TRow>[] GetVisibleRows<TRow>() where TRow : class
        {
            int[] visibleRows = GridHelper.GetVisibleRowIndexes(Grid);
            return GridHelper.GetRowsOfType<TRow>(Grid, visibleRows);
        }

        protected virtual void GetRowsForObjects(
            IDictionary<object, bool> selected,
            Dictionary<int, bool> rows)
        {
            foreach (KeyValuePair<int, object> e in GetVisibleRows<object>())
            {
                object[] objects = TransformGridRowObjects(e.Value);
                // A row is marked if any of its transformed objects is in the given set. The
                // tool's focused object also marks its row, even when the rows are being collected
                // for the selection.
                if (objects.Any(selected.ContainsKey))
                {
                    rows[e.Key] = true;
                }

                if (selectTool != null && objects.Contains(selectTool.FocusedObject))
                {
                    rows[e.Key] = true;
                }
            }
        }

        private void SelectTool_FocusedObjectChanged(object sender, EventArgs e)
        {
            UpdateFocusedRows();
        }


        protected override void UpdateFocusedRows()
        {
            // Cleared before the check, so a null focused object removes all focus highlighting.
            lastHighlightedRows.Clear();
            object focused = selectTool != null ? selectTool.FocusedObject : null;
            if (focused != null)
            {
                objectsPendingFocusInGrid.Clear();
                objectsPendingFocusInGrid[focused] = true;
                GetRowsForObjects(objectsPendingFocusInGrid, lastHighlightedRows);
            }
            // The last selection rows are sent again together with the new focus rows.
            SetRowHighlights(lastSelectedRows, lastHighlightedRows);
        }

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            // FilterApplied is also routed here because filtering changes which row handles are
            // visible, so the rows must be recomputed.
            UpdateSelectedRows(true);
        }

        protected override void UpdateSelectedRows(bool updateFromSource)
        {
            if (Canvas != null)
            {
                // With false, the stored snapshot is reused instead of the live canvas selection.
                if (updateFromSource)
                {
                    lastSelectedCanvasObjects.Clear();
                    lastSelectedCanvasObjects.SafeAddRange(
                        Canvas.Selection.SelectedObjects,
                        o => o,
                        o => true
                    );
                }
                lastSelectedRows.Clear();
                GetRowsForObjects(lastSelectedCanvasObjects, lastSelectedRows);
                SetRowHighlights(lastSelectedRows, lastHighlightedRows);
            }
        }

        private void ClearHighlight()
        {
            // Repaints only when something was actually hot-tracked.
            if (Canvas != null && (hoverEntities.Count > 0))
            {
                foreach (IGraphicsHotTrackedEntity entity in hoverEntities)
                {
                    entity.IsHotTracked = false;
                }
                Canvas.View.RepaintViewLater();
                hoverEntities.Clear();
            }
        }

        private void SetHighlight()
        {
            // The previous hover highlight is removed before the new set is built.
            ClearHighlight();
            if (Canvas != null)
            {
                foreach (IGraphicsEntity graphicsEntity in Canvas.View.Entities)
                {
                    if (!(graphicsEntity is IGraphicsHotTrackedEntity))
                        continue;
                    if (graphicsEntity.Data == null)
                        continue;
                    // The entity must be hot-trackable, carry data, and have that data among the
                    // objects from the hovered row.
                    if (!objectsPendingFocusInCanvas.ContainsKey(graphicsEntity.Data))
                        continue;
                    // Location definitions are highlighted only when the canvas selection would
                    // accept them.
                    if (graphicsEntity.Data is LocationDefinition)
                    {
                        if (!Canvas.Selection.CanSelect(graphicsEntity.Data))
                            continue;
                    }
                    hoverEntities.Add((IGraphicsHotTrackedEntity) graphicsEntity);
                    // When full headings are displayed, a heading is drawn by several entities, so
                    // every hot-trackable entity of that heading is highlighted with it.
                    if (Canvas.CurrentDevelopment.DisplayOptions[DisplayOptions.Option.DisplayFullHeadings] &&
                        graphicsEntity.Data is Heading)
                    {
                        var others =
                            Canvas.Graphics.GetEntities(graphicsEntity.Data as Heading).OfType<
                                IGraphicsHotTrackedEntity>();
                        hoverEntities.AddRange(others);
                    }
                }

                // Flags are set after the list is complete, so one deferred repaint covers them
                // all.
                foreach (IGraphicsHotTrackedEntity entity in hoverEntities)
                {
                    entity.IsHotTracked = true;
                }
                Canvas.View.RepaintViewLater();
            }
        }
    }
}
