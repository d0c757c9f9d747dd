/*
 * Picks schedule objects in the 3D development view, either by clicking one entity or by dragging
 * a screen box that becomes a world-space frustum. Mouse down records the start point and the
 * entity under the cursor, mouse move grows the box or hot-tracks the hovered entity, and mouse up
 * applies the result to the canvas Selection, with Ctrl adding or toggling, Shift subtracting and
 * a plain gesture replacing it. Subclasses narrow what can be picked by overriding CanSelect and
 * the candidate source. The dragging flag links the three mouse handlers, and Cancel or Cleanup
 * can clear it mid-gesture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Tools
{
    public class SelectTool : DevelopmentTool3D, IHasFocusedObject
    {
        /// <summary>
        /// True from a left-button press until its release or a Cancel; OnMouseUp ignores releases
        /// while it is false.
        /// </summary>
        private bool dragging;
        /// <summary>
        /// Set once the pointer moves more than 3 pixels on either axis during a press; it decides
        /// between box and click on release.
        /// </summary>
        private bool actuallyDragged;
        private Point startPoint;
        private Point endPoint;
        private IGraphicsHotTrackedEntity focusedEntity;
        /// <summary>
        /// Captured at press time, so a click selects what was under the cursor when the button
        /// went down, not where it was released.
        /// </summary>
        private IGraphicsEntity entityUnderMouseDown;
        public event EventHandler FocusedObjectChanged;
        /// <summary>
        /// Static, so the crossing mode is shared by every select tool; it is handed to PlaneFilter
        /// for each box selection.
        /// </summary>
        private static bool selectUsingCrossing = true;
        private static readonly Image AddIcon = Resources.add;
        private static readonly Image DeleteIcon = Resources.delete;

        public SelectTool(DevelopmentCanvas canvas)
            : base(canvas)
        {
            ToolbarIcon = Resources.OGMP_tool_select32;
        }

        public static bool SelectUsingCrossing
        {
            get { return selectUsingCrossing; }
            set { selectUsingCrossing = value; }
        }

        public override Image OverlayIcon
        {
            get
            {
                // Exact equality means Ctrl+Shift together matches neither check and falls back to
                // the base icon.
                if (Control.ModifierKeys == Keys.Control)
                    return AddIcon;

                if (Control.ModifierKeys == Keys.Shift)
                    return DeleteIcon;

                return base.OverlayIcon;
            }

            protected set
            {
                base.OverlayIcon = value;
            }
        }

        public IGraphicsHotTrackedEntity FocusedEntity
        {
            get { return focusedEntity; }

            set
            {
                var originalFocusedObject = FocusedObject;

                if (!ReferenceEquals(focusedEntity, value))
                {
                    if (focusedEntity != null)
                    {
                        EraseFocus(focusedEntity);
                    }

                    // An entity that disallows hot tracking is stored as null, so it is never
                    // highlighted.
                    focusedEntity = value != null && !value.AllowHotTracking ? null : value;

                    if (focusedEntity != null)
                    {
                        DrawFocus(focusedEntity);
                    }

                    // Compares Data objects, so moving focus between two entities with the same
                    // Data raises no event.
                    if (!ReferenceEquals(originalFocusedObject, FocusedObject))
                    {
                        OnFocusedObjectChanged();
                    }
                }
            }
        }

        public object FocusedObject
        {
            get
            {
                return FocusedEntity == null ? null : FocusedEntity.Data;
            }
        }

        public override void Initialise(IGraphics3D view)
        {
            dragging = false;
            ToolFeedback = Localizer.Format(() => Resources.Select_Tool_Feedback);
            base.Initialise(view);
        }

        public override void Cleanup(IGraphics3D view)
        {
            dragging = false;
            // Going through the property erases the current highlight and may raise
            // FocusedObjectChanged.
            FocusedEntity = null;
            ToolFeedback = String.Empty;
            base.Cleanup(view);
        }

        public override bool Cancel()
        {
            // Cancel works in stages: the first call abandons a drag, making the next mouse up
            // return early; a later call clears the selection; false means nothing was cancelled.
            if (dragging)
            {
                dragging = false;
                return true;
            }

            if (Selection.SelectedObjects.Any())
            {
                // Deselect everything
                Selection.SetSelection(null, SelectionAction.Set);
                return true;
            }

            return false;
        }

        public override void DrawElastic(IGraphics3DOverlay g)
        {
            // The rubber band only appears after a real drag, not for small movement during a
            // click.
            if (dragging && actuallyDragged)
            {
                g.DrawScreenBox(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
            }

            if (FocusedObject != null)
            {
                // Only heading parameters and tracked actuals drawn as point entities get an
                // 8-pixel circle at their projected screen position.
                if (FocusedObject is HeadingParameter || FocusedObject is TrackedActual)
                {
                    if (FocusedEntity is IGraphicsPointEntity)
                    {
                        PointF screenPosition = Canvas.View.WorldToScreen(((IGraphicsPointEntity) FocusedEntity).Position);
                        g.DrawScreenCircle(screenPosition.X, screenPosition.Y, 8f);
                    }
                }
            }
        }

        public override void OnMouseDown(Mouse3DArgs args)
        {
            // Requires exactly the left button, so a left press while another button is held
            // starts nothing.
            if (args.ButtonsDown != MouseButtons.Left)
                return;

            actuallyDragged = false;
            entityUnderMouseDown = GetEntityUnderMouse(args);

            dragging = true;
            startPoint = args.CurrentPos;
            endPoint = args.CurrentPos;
            args.ToolActivated = true;
        }

        protected virtual IGraphicsEntity GetEntityUnderMouse(Mouse3DArgs args)
        {
            return args.Viewport.GetEntityUnderMouse(args.CurrentPos);
        }

        public override void OnMouseUp(Mouse3DArgs args)
        {
            if (args.ButtonChanged != MouseButtons.Left) return;
            if (!dragging) return;

            // Focus is dropped on every completed gesture; the next mouse move re-establishes it.
            FocusedEntity = null;

            if (actuallyDragged)
            {
                Plane[] frustum = GetFrustumFromViewportExtents(args.Viewport);
                // An empty plane set skips the selection change, but the display is still marked
                // changed.
                if (frustum.Length > 0)
                {
                    var planeFilter = new PlaneFilter(frustum, SelectUsingCrossing);
                    Func<object, bool> predicate = CanSelect;
                    // Items must pass CanSelect and be INamedObject before the frustum test; with
                    // Ctrl and Shift both held the Ctrl branch wins and adds.
                    var candidates = GetSelectionCandidatesMatchingFilters().Where(predicate).ToArray();
                    var toBeSelected = candidates.OfType<INamedObject>().Where(planeFilter.AcceptItem).ToArray();

                    if (args.ControlDown)
                    {
                        Selection.SetSelection(toBeSelected, SelectionAction.Add);
                    }
                    else if (args.ShiftDown)
                    {
                        Selection.SetSelection(toBeSelected, SelectionAction.Subtract);
                    }
                    else
                    {
                        Selection.SetSelection(toBeSelected, SelectionAction.Set);
                    }
                }

                args.DisplayChanged = true;
            }
            else
            {
                // Not enough movement: consider this a single-point "mouse click"

                // was there a successful hit at that point?
                // do the same data type filtering as in the select-object operation
                bool hit = entityUnderMouseDown != null && CanSelect(entityUnderMouseDown.Data);
                // A miss passes null, so a plain click on empty space clears the selection via
                // Set.
                object toBeSelected = hit ? entityUnderMouseDown .Data : null;

                // Ctrl is tested first, so a Ctrl+Shift click toggles rather than subtracts.
                if (args.ControlDown)
                {
                    // Ctrl-click uses Toggle whereas Ctrl-drag uses Add; the two paths deliberately
                    // differ.
                    Selection.SetSelectionSingle(toBeSelected, SelectionAction.Toggle);
                }
                else if (args.ShiftDown)
                {
                    Selection.SetSelectionSingle(toBeSelected, SelectionAction.Subtract);
                }
                else
                {
                    Selection.SetSelectionSingle(toBeSelected, SelectionAction.Set);
                }
            }

            // Set on both paths, even when the click or box hit nothing.
            args.SelectionChanged = true;

            dragging = false;
            actuallyDragged = false;
        }

        protected virtual IEnumerable<object> GetSelectionCandidatesMatchingFilters()
        {
            return FilteredScheduleSetup.ScheduleItems;
        }

        protected virtual bool CanSelect(object data)
        {
            // Subclasses replace this type list to limit the tool to other objects.
            return (data is Heading) || (data is HeadingParameter) || (data is LocationDefinition) || (data is ManualConnection || data is ManualPrecedence);
        }

        private Plane[] GetFrustumFromViewportExtents(IGraphics3D graphics)
        {
            // Normalising the corners lets the box be dragged in any direction.
            Point min = new Point(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y));
            Point max = new Point(Math.Max(startPoint.X, endPoint.X), Math.Max(startPoint.Y, endPoint.Y));

            // give a ±1 pixel margin for single-pixel drag boxes, just for convenience in click
            
            if (max.X - min.X <= 1)
            {
                // Example: a drag from (100, 200) to (101, 260) counts as a drag on Y, but its X
                // span of 1 widens to 99..102 so the frustum is not degenerate.
                min.X -= 1;
                max.X += 1;
            }

            // The same widening applies to a box 0 or 1 pixel tall.
            if (max.Y - min.Y <= 1)
            {
                min.Y -= 1;
                max.Y += 1;
            }

            // The screen rectangle becomes world-space planes that PlaneFilter tests items
            // against.
            Frustum f = graphics.ScreenToFrustum(min, max, CoordinateSpace.World);
            return f.Planes;
        }

        public override void OnMouseMove(Mouse3DArgs args)
        {
            if (dragging)
            {
                // While dragging, only the box corner is updated and hot tracking is skipped.
                endPoint = args.CurrentPos;

                // Example: from a start of (100, 100), reaching (103, 100) is still a click, (104,
                // 100) makes it a drag, and moving back does not undo it.
                if (Math.Abs(endPoint.X - startPoint.X) > 3 || Math.Abs(endPoint.Y - startPoint.Y) > 3)
                    actuallyDragged = true;

                args.DisplayChanged = true;
                return;
            }

            IGraphicsEntity entity = GetEntityUnderMouse(args);

            if (entity == null && FocusedEntity != null)
            {
                FocusedEntity = null;
                args.DisplayChanged = true;
            }
            else if (!ReferenceEquals(entity, FocusedEntity))
            {
                // Highlighting needs both the canvas selection and this tool to accept the data;
                // an entity that is not hot-trackable becomes null through the as cast.
                if (entity != null && Canvas.Selection.CanSelect(entity.Data) && CanSelect(entity.Data))
                {
                    FocusedEntity = entity as IGraphicsHotTrackedEntity;
                }
                else
                {
                    FocusedEntity = null;
                }

                args.DisplayChanged = true;
            }
        }

        protected virtual void DrawFocus(IGraphicsHotTrackedEntity entity)
        {
            SetFocusedState(entity, true);
        }

        protected virtual void EraseFocus(IGraphicsHotTrackedEntity entity)
        {
            SetFocusedState(entity, false);
        }

        private void SetFocusedState(IGraphicsHotTrackedEntity entity, bool focused)
        {
            IGraphicsHotTrackedEntity c = entity;
            if (c != null)
            {
                c.IsHotTracked = focused;
                // Requests a deferred repaint so the changed highlight state gets drawn.
                Canvas.View.RepaintViewLater();
            }
        }

        private void OnFocusedObjectChanged()
        {
            if (FocusedObjectChanged != null)
                FocusedObjectChanged(this, EventArgs.Empty);
        }
    }
}
