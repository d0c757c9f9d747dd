/*
 * Box or click selection in the development view restricted to haul lines from the current
 * schedule, reusing all mouse handling and hot tracking from SelectTool.
 */
using System.Collections.Generic;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model.Haulage;
using MineSched.UI.Properties;
using MineSched.UI.Development.Tools;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Tools
{
    public class HaulageSelectTool : SelectTool
    {
        public HaulageSelectTool(DevelopmentCanvas canvas)
            : base(canvas)
        {
        }

        public override void Initialise(IGraphics3D view)
        {
            base.Initialise(view);

            // Assigned after base.Initialise so it overwrites the base select-tool feedback text.
            ToolFeedback = Localizer.Format(() => Resources.HaulageSelectTool_Feedback);
        }

        protected override bool CanSelect(object data)
        {
            return data is HaulLine;
        }

        protected override IEnumerable<object> GetSelectionCandidatesMatchingFilters()
        {
            return CurrentSchedule.HaulLines;
        }
    }
}
