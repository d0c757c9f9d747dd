/*
 * Provides a 3D canvas tool that sets the order of schedule polygons (SequencedObject) by clicking
 * them. On each mouse move the viewport is hit-tested for active sequenced entities, and the first
 * visible one becomes FocusedObject. Changing focus records the previous item, updates
 * ActiveLocation, redraws hot-tracking through the nested painter and raises FocusedObjectChanged.
 * A mouse down on the focused item can toggle its sequence number, and then every sequenced object
 * is recoloured by its order. Cancel and Cleanup reset the painter's feedback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using System.Windows.Forms;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;

namespace MineSched.UI.SetupSchedule.Tools
{
    internal class PolygonSequenceTool : DevelopmentTool3D, IHasFocusedObject
    {
        public PolygonSequenceTool(DevelopmentCanvas canvas) : base(canvas)
        {
            ToolbarIcon = UI.Properties.Resources._04addpolygonsequence32;
            OverlayIcon = UI.Properties.Resources._10polygonsequence32;
            painter = new PolygonSequencePainter(this);
        }

        public event EventHandler FocusedObjectChanged;

        /// <summary>
        /// Gets/sets the object the cursor is currently over
        /// </summary>
        public object FocusedObject
        {
            get
            {
                return focusedObject;
            }
            set
            {
                // Any value that is not a SequencedObject becomes null and clears the focus.
                // focusedObject and focusedItem therefore always hold the same reference.
                var so = value as SequencedObject;

                // The reference check means repeated mouse moves over the same item cause no
                // redraw and raise no event.
                if (!object.ReferenceEquals(focusedObject, so))
                {
                    // The old item is saved before it is overwritten so the painter can switch off
                    // its hot-tracking.
                    lastFocusedItem = focusedObject as SequencedObject;
                    focusedObject = so;
                    focusedItem = focusedObject as SequencedObject;

                    // ActiveLocation changes only when focus lands on an item. Moving off all
                    // items leaves it as it was, and only Cancel clears it.
                    if (focusedItem != null)
                        ActiveLocation = focusedItem.Location;

                    // Hot-tracking is updated before the event fires, so handlers already see the
                    // new highlighting.
                    InvalidateGraphicalFeedback();
                    OnFocusedObjectChanged();
                }
            }
        }

        /// <summary>
        /// Gets the sequence element under the cursor
        /// </summary>
        public SequencedObject FocusedItem
        {
            get { return this.focusedItem; }
        }

        /// <summary>
        /// Gets/sets the last clicked item
        /// </summary>
        public SequencedObject LastClickedItem { get; set; }

        /// <summary>
        /// Gets the sequence element which the cursor was previously
        /// over
        /// </summary>
        public SequencedObject PreviousFocusedItem
        {
            get { return this.lastFocusedItem; }
        }

        /// <summary>
        /// Gets all sequenced objects for the schedule, in the correct
        /// sequenced order
        /// </summary>
        public IEnumerable<SequencedObject> Sequence
        {
            get
            {
                // This is recomputed from CurrentSchedule on every get rather than cached.
                return GraphicalSequencingHelper.GetSequenced(CurrentSchedule.SequencedObjects, true);
            }
        }

        internal MineSched.Model.LocationDefinition ActiveLocation
        {
            get { return this.activeLocation; }
            private set
            {
                // When the location is unchanged, the redraw is skipped.
                if (!object.ReferenceEquals(this.activeLocation, value))
                {
                    activeLocation = value;
                    InvalidateGraphicalFeedback();
                }
            }
        }

        /// <summary>
        /// Re-colours generic polygons depending on their place in the sequence
        /// </summary>
        public void ReColourSequence()
        {
            GraphicalSequencingHelper.SetColourBySequence(
                CurrentSchedule.SequencedObjects);

            this.InvalidateGraphicalFeedback();
        }

        public override void OnMouseDown(Mouse3DArgs args)
        {
            // The click acts on the item found by the last mouse move, not on a new hit test.
            var item = FocusedItem;

            if (item != null)
            {
                this.ApplySequence(item, args);
                // Recolouring runs on every click over an item, even when ApplySequence changed
                // nothing, such as a right click or a click on a hidden item.
                ReColourSequence();
            }
        }

        public override void OnMouseMove(Mouse3DArgs args)
        {
            IEnumerable<SequencedObject> allTested;
            // When no visible item is under the cursor, this sets focus to null, which clears the
            // hot-tracking.
            FocusedObject = GetFirstSequencedItemUnderMouse(args, out allTested);
            this.allSequencedUnderMouse = allTested;
        }

        public void InvalidateGraphicalFeedback()
        {
            this.painter.Reset();
            this.painter.Draw();
        }

        /// <summary>
        /// Reset the sequence numbers
        /// </summary>
        public void RenumberSequence()
        {
            // This only renumbers. It does not recolour or redraw; ReColourSequence does that.
            GraphicalSequencingHelper.RenumberSequence(CurrentSchedule.SequencedObjects, false);
        }

        internal IGraphicsEntity GetEntityForPolygon(SequencedObject item)
        {
            // Only selectable entities match. The painter looks them up through this method, so it
            // never hot-tracks an entity that is not selectable.
            return Canvas.View.Entities.FirstOrDefault(
                e =>
                    e.Selectable && e.Data == item);
        }

        protected static SequencedObject GetPolygon(IGraphicsEntity entity)
        {
            if (entity == null)
                return null;

            return entity.Data as SequencedObject;
        }

        /// <summary>
        /// Override to ensure any graphical feedback of sequencing is removed
        /// </summary>
        public override bool Cancel()
        {
            ActiveLocation = null;
            LastClickedItem = null;
            painter.Reset();
            return base.Cancel();
        }

        public override void Cleanup(IGraphics3D view)
        {
            painter.Reset();
            base.Cleanup(view);
        }

        protected static IGraphicsEntity GetEntity(IGraphics3D view, object tag)
        {
            if (tag == null)
                return null;

            // Unlike GetEntityForPolygon, this matches with Equals, ignores whether the entity is
            // selectable, and returns null for a null tag.
            return view.Entities.FirstOrDefault(
                ent => ent.Data != null && ent.Data.Equals(tag));
        }

        protected SequencedObject GetFirstSequencedItemUnderMouse(Mouse3DArgs args, out IEnumerable<SequencedObject> allTested)
        {
            // The filter keeps only entities whose Data is an active SequencedObject. Visibility
            // is tested afterwards.
            var found = args.Viewport.GetEntitiesUnderMouse(args.CurrentPos, e =>
            {
                var p = GetPolygon(e);

                return p != null && p.Active;
            });

            // allTested is a deferred Select, so it is evaluated again each time it is enumerated.
            allTested = found.Select(e => GetPolygon(e));

            // Active but hidden items stay in allTested but can never take focus.
            return allTested.FirstOrDefault(p => p.Visible);
        }

        private void ToggleVisibility(SequencedObject item, Mouse3DArgs args)
        {
            if (item.Location.MiningMethod == MineSched.Model.LocationDefinition.MiningMethods.Sublevel)
            {
                if ((args.ButtonsDown & MouseButtons.Left) != 0 ||
                    (args.ButtonsDown & MouseButtons.Right) != 0)
                {
                    // Left or right mouse toggles sublevel to visible/not visible
                    item.Visible = !item.Visible;
                    return;
                }
            }
            else if (item.Location.MiningMethod == MineSched.Model.LocationDefinition.MiningMethods.Cut)
            {
                if ((args.ButtonsDown & MouseButtons.Left) != 0 && item.Visible)
                {
                    item.Visible = false;
                    return;
                }
                else if ((args.ButtonsDown & MouseButtons.Right) != 0)
                {
                    item = this.allSequencedUnderMouse.LastOrDefault(p => !p.Visible) ?? item;
                    item.Visible = true;
                }
            }
        }

        private void ApplySequence(SequencedObject item, Mouse3DArgs args)
        {
            // Only a left click on a visible item changes the number. An item numbered 4 goes to
            // 0. An item at 0, or at a negative number, gets whatever FindNextSequenceNumber
            // returns for all current items.
            if ((args.ButtonsDown & MouseButtons.Left) != 0 && item.Visible)
            {
                // Left mouse toggles cut to/from undefined (0)
                var allItems = GraphicalSequencingHelper.GetSequenced(CurrentSchedule.SequencedObjects, false);

                item.SequenceNumber =
                    item.SequenceNumber > 0 ?
                    0 : GraphicalSequencingHelper.FindNextSequenceNumber(allItems);

                // LastClickedItem is updated only when a sequence number actually changed.
                LastClickedItem = item;
            }
        }

        private void OnFocusedObjectChanged()
        {
            if (FocusedObjectChanged != null)
                FocusedObjectChanged(this, EventArgs.Empty);
        }

        #region State

        /// <summary>
        /// This is set only through the FocusedObject setter, so it is either null or a
        /// SequencedObject.
        /// </summary>
        private object focusedObject;

        private PolygonSequencePainter painter;

        private LocationDefinition activeLocation;

        private SequencedObject focusedItem;

        private SequencedObject lastFocusedItem;

        private IEnumerable<SequencedObject> allSequencedUnderMouse;

        #endregion

        /// <summary>
        /// Drives hover feedback by switching IsHotTracked on the graphics entities of the previous
        /// and current focused items.
        /// </summary>
        private class PolygonSequencePainter : ToolFeedbackPainter
        {
            public PolygonSequencePainter(PolygonSequenceTool tool) : base(tool)
            {
                this.tool = tool;
            }

            private PolygonSequenceTool tool;

            public void Draw()
            {
                // The previous entity is cleared before the current one is set. If both lookups
                // return the same entity, it ends up hot-tracked.
                var ent = tool.GetEntityForPolygon(tool.PreviousFocusedItem) as IGraphicsHotTrackedEntity;
                if (ent != null)
                    ent.IsHotTracked = false;

                ent = tool.GetEntityForPolygon(tool.FocusedItem) as IGraphicsHotTrackedEntity;
                if (ent != null)
                    ent.IsHotTracked = ent.Selectable;

                // The repaint is queued rather than done at once, so several redraws in a row do
                // not each repaint the view.
                tool.Canvas.View.RepaintViewLater();
            }
        }
    }
}
