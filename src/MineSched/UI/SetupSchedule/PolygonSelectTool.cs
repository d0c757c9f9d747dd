/*
 * Picks sequenced objects of the current schedule in the development canvas. The candidate list is
 * every sequenced object in the schedule. Hit testing under the mouse first keeps only active
 * sequenced objects, then takes the first one that is also visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule
{
    public class PolygonSelectTool : SelectTool
    {
        public PolygonSelectTool(DevelopmentCanvas canvas)
            : base(canvas)
        {
        }

        public override void Initialise(IGraphics3D view)
        {
            base.Initialise(view);
            // Clears the feedback text after base initialisation, so this tool shows no prompt.
            ToolFeedback = String.Empty;
        }

        protected override bool CanSelect(object data)
        {
            var sequencedObject = data as SequencedObject;
            if (sequencedObject != null)
            {
                return sequencedObject.Visible;
            }
            return false;
        }

        protected override IEnumerable<object> GetSelectionCandidatesMatchingFilters()
        {
            return CurrentSchedule.SequencedObjects;
        }

        protected override IGraphicsEntity GetEntityUnderMouse(Mouse3DArgs args)
        {
            // The viewport filter lets only active sequenced objects through. CanSelect then also
            // requires them to be visible, so an active but hidden object is skipped for the next
            // hit, and the result is null when none qualifies.
            IEnumerable<IGraphicsEntity> entities =
                args.Viewport.GetEntitiesUnderMouse(
                    args.CurrentPos, (e => (e != null && e.Data is SequencedObject && ((SequencedObject) e.Data).Active))
                    );

            return entities.FirstOrDefault(e => this.CanSelect(e.Data));
        }
    }
}
