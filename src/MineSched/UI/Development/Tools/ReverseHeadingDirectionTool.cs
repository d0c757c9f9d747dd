/*
 * Reverses the direction of the headings the user clicks. On activation it clears the selection
 * and forces heading arrows on. Each mouse up lets the base select tool update the selection, then
 * queues ReverseSelectedHeadings. That method reverses every selected heading, recomputes
 * precedences once and broadcasts the changed headings. It then clears the selection so the next
 * click starts fresh. Cleanup turns the forced arrows back off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Tools
{
    public class ReverseHeadingDirectionTool : SelectTool
    {
        public ReverseHeadingDirectionTool(DevelopmentCanvas canvas)
            : base(canvas)
        {
            this.ToolbarIcon = Properties.Resources._50reverseheading32;
            this.OverlayIcon = Properties.Resources._50reverseheading24;
        }

        #region Private methods

        /// <summary>
        /// Only Heading objects are taken from the selection; anything else selected is ignored.
        /// </summary>
        private IEnumerable<Heading> SelectedHeadings
        {
            get { return this.Canvas.Selection.SelectedObjects.OfType<Heading>(); }
        }

        #endregion Private methods

        #region implemented abstract members of Tool3D

        protected override bool CanSelect(object data)
        {
            return data is Heading;
        }

        public override void Initialise(IGraphics3D view)
        {
            base.Initialise(view);

            // Starts from an empty selection, so anything selected before the tool was chosen is
            // not reversed by the first click.
            this.Selection.SetSelection((object[])null, SelectionAction.Set);
            this.Canvas.Graphics.HeadingsDrawer.ForceShowHeadingArrows = true;
            this.ToolFeedback = Localizer.Format(() => Properties.Resources.Development_Reverse_Select_Heading);
        }

        public override void Cleanup(IGraphics3D view)
        {
            // Graphics can be null here, so only the arrow reset is skipped and base cleanup still
            // runs.
            if (this.Canvas.Graphics != null)
            {
                this.Canvas.Graphics.HeadingsDrawer.ForceShowHeadingArrows = false;
            }
            base.Cleanup(view);
        }

        public override void OnMouseUp(Mouse3DArgs args)
        {
            base.OnMouseUp(args);

            // Deferred through the canvas action queue instead of being done inside the mouse
            // handler.
            this.Canvas.ActionQueue.Add(this.ReverseSelectedHeadings);
        }

        private void ReverseSelectedHeadings()
        {
            // Copy the SelectedObjects into a list to handle the problem the underlying collection is modified (due to SetSelection()
            // being called as a part of Validate() on the changed sequence)
            Heading[] headings = this.SelectedHeadings.ToArray();

            // With no headings selected, nothing is reversed, recalculated or broadcast, but the
            // selection is still cleared below.
            if (headings.Length > 0)
            {
                foreach (Heading heading in headings)
                {
                    heading.Reverse();
                }

                // Runs after all reversals, so precedences are recalculated once per batch, with
                // the flag set to true and no progress reporting.
                DevelopmentHelper.CalculatePrecedences(this.CurrentDevelopment, true, new MineSched.Util.MineSchedTasks.NoProgressFeedback());

                // Broadcast
                this.Canvas.CurrentDevelopment.Design.BroadcastHeadingsChanged(this, headings);
            }

            // Cleared on every mouse up, so each click acts only on what it selected.
            this.Selection.SetSelection((object[])null, SelectionAction.Set);
        }

        #endregion implemented abstract members of Tool3D
    }
}
