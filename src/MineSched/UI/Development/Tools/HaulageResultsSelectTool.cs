/*
 * Box or click selection in the development view restricted to haulage result lines, with
 * candidates taken from the current schedule rather than the filtered schedule items; everything
 * else comes from SelectTool.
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
    public class HaulageResultsSelectTool : SelectTool
    {
        public HaulageResultsSelectTool(DevelopmentCanvas canvas)
            : base(canvas)
        {
        }

        public override void Initialise(IGraphics3D view)
        {
            base.Initialise(view);
            // Set after base.Initialise, so this text replaces the generic feedback the base class
            // assigns.
            ToolFeedback = Localizer.Format(() => Resources.HaulageSelectTool_Feedback);
        }

        protected override bool CanSelect(object data)
        {
            return data is HaulageResultLine;
        }

        protected override IEnumerable<object> GetSelectionCandidatesMatchingFilters()
        {
            // Only box selection reads this source; a click relies on CanSelect alone.
            return CurrentSchedule.HaulageResultLines;
        }
    }
}
