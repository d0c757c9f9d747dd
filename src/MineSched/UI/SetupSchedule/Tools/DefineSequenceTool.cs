/*
 * Tool that builds a chain of precedences between locations as the user clicks them in turn. Each
 * click on a new location adds a PrecedenceDefinition to the current schedule, running from the
 * previously clicked location to the new one. The clicked locations and their graphics entities
 * are kept in two parallel lists, and the nested painter labels each clicked entity with its
 * 1-based click number. Cancel and Cleanup clear both lists and the labels so the next chain
 * starts empty. The tool also exposes a focused object and raises FocusedObjectChanged when it
 * changes.
 */
using System;
using System.Collections.Generic;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;

namespace MineSched.UI.SetupSchedule.Tools
{
    internal class DefineSequenceTool : DevelopmentTool3D, IHasFocusedObject
    {
        #region Fields

        /// <summary>
        /// The two lists are kept in step, so the same index refers to the same click. An entry in
        /// clickedEntities can be null when no entity in the view carries that location.
        /// </summary>
        private readonly List<LocationDefinition> clickedObjects = new List<LocationDefinition>();
        private readonly List<IGraphicsEntity> clickedEntities = new List<IGraphicsEntity>();

        private object focusedObject;
        private readonly SequencePainter painter;

        #endregion

        #region Construction

        public DefineSequenceTool(DevelopmentCanvas canvas)
            : base(canvas)
        {
            ToolbarIcon = Resources._51connectheadings32;
            OverlayIcon = Resources._51connectheadings24;
            painter = new SequencePainter(this);
        }

        #endregion

        #region Events

        public event EventHandler FocusedObjectChanged;

        #endregion

        #region Properties

        public object FocusedObject
        {
            get { return focusedObject; }

            set
            {
                // Reference comparison means that assigning the same instance raises no event,
                // while an equal but different instance does.
                if (object.ReferenceEquals(focusedObject, value) == false)
                {
                    focusedObject = value;
                    OnFocusedObjectChanged();
                }
            }
        }

        #endregion

        public override bool Cancel()
        {
            // The lists are cleared before base.Cancel so the chain and its labels restart on the
            // next click.
            clickedObjects.Clear();
            clickedEntities.Clear();
            painter.Reset();

            return base.Cancel();
        }

        private LocationDefinition LastClickedObject
        {
            get
            {
                // Returns null before the first click. That is why the first click only records a
                // location and creates no precedence.
                if (clickedObjects.Count > 0)
                {
                    return clickedObjects[clickedObjects.Count - 1];
                }

                return null;
            }
        }

        public override void Cleanup(IGraphics3D view)
        {
            clickedObjects.Clear();
            clickedEntities.Clear();
            painter.Reset();
            base.Cleanup(view);
        }

        public override void OnMouseDown(Mouse3DArgs args)
        {
            // Only the entity directly under the cursor is examined; a click that does not land on
            // a location does nothing.
            IGraphicsEntity entity = args.Viewport.GetEntityUnderMouse(args.CurrentPos);

            if (entity != null && entity.Data != null && entity.Data is LocationDefinition)
            {
                ProcessNext((LocationDefinition)entity.Data);
            }
        }

        private void ProcessNext(LocationDefinition locationDefinition)
        {
            // A repeated click on the last location is ignored, so no location ever precedes
            // itself. A click on an earlier location is accepted: clicking A, B, A adds A→B and
            // then B→A.
            if (locationDefinition != null && !object.Equals(locationDefinition, LastClickedObject))
            {
                if (LastClickedObject != null)
                {
                    // The precedence goes into the schedule at once, before the tool is cancelled
                    // or cleaned up.
                    CurrentSchedule.Precedences.Add(new PrecedenceDefinition
                    {
                        Predecessor = LastClickedObject,
                        Successor = locationDefinition,
                    });
                }

                clickedObjects.Add(locationDefinition);
                // The entity is found by a scan of the view, and it is needed only to place the
                // number label.
                clickedEntities.Add(GetEntity(Canvas.View, locationDefinition));
                UpdateGraphicalFeedback();
            }
        }

        private void OnFocusedObjectChanged()
        {
            if (FocusedObjectChanged != null)
            {
                FocusedObjectChanged(this, EventArgs.Empty);
            }
        }

        private void UpdateGraphicalFeedback()
        {
            // Every label is removed and redrawn, so the numbers always match the current list.
            painter.Reset();
            painter.Draw();
        }

        protected static LocationDefinition GetLocation(Mouse3DArgs args)
        {
            // Entities are tried in the order returned, and the first one that carries a location
            // wins.
            var entities = args.Viewport.GetEntitiesUnderMouseFast(args.CurrentPos, 4);
            foreach (var entity in entities)
            {
                var location = GetLocation(entity);
                if (location != null)
                {
                    return location;
                }
            }
            return null;
        }

        protected static LocationDefinition GetLocation(IGraphicsEntity entity)
        {
            LocationDefinition retval = null;

            if (entity != null && entity.Data is LocationDefinition)
            {
                retval = (LocationDefinition)entity.Data;
            }

            return retval;
        }

        protected static IGraphicsEntity GetEntity(IGraphics3D view, object tag)
        {
            // A null tag returns null at once. Otherwise the method returns the first entity in
            // the view whose Data equals the tag, or null if none does.
            if (tag != null)
            {
                foreach (IGraphicsEntity entity in view.Entities)
                {
                    if (entity.Data != null && entity.Data.Equals(tag))
                    {
                        return entity;
                    }
                }
            }
            return null;
        }

        #region Sequence Painter

        /// <summary>
        /// Reads the tool's private lists directly, so it must be redrawn after every change to
        /// them.
        /// </summary>
        private class SequencePainter : ToolFeedbackPainter
        {
            private DefineSequenceTool tool;

            public SequencePainter(DefineSequenceTool tool)
                : base(tool)
            {
                this.tool = tool;
            }

            public void Draw()
            {
                // The label is i + 1, so the first click shows "1". A null entity is skipped but
                // its index is still used, so later labels keep their click order.
                for (int i = 0; i < tool.clickedEntities.Count; i++)
                {
                    IGraphicsEntity entity = tool.clickedEntities[i];
                    if (entity != null)
                    {
                        IGraphicsLabel text = tool.Canvas.View.CreateLabel(
                            tool.Canvas.View.GetEntityCentre(entity), (i + 1).ToString(),
                            System.Drawing.SystemFonts.CaptionFont,
                            System.Drawing.Color.Black, 10, "Default");
                        Add(text);
                    }
                }
                tool.Canvas.View.UpdateCameraAndRepaintViewLater();
            }
        }

        #endregion
    }
}
