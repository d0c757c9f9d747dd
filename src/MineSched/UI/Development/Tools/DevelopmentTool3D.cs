/*
 * Gives development-view 3D tools the canvas they act on, with its selection, schedule,
 * development and filtered setup as pass-through properties. Each property reads the canvas on
 * every access, so values follow its current state rather than being captured at construction.
 */
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;

namespace MineSched.UI.Development.Tools
{
    public class DevelopmentTool3D : Tool3D
    {
        private readonly DevelopmentCanvas canvas;

        public DevelopmentTool3D(DevelopmentCanvas canvas)
        {
            // The canvas is fixed for the tool's lifetime; if it is null, every property except
            // Canvas throws on access.
            this.canvas = canvas;
        }

        public DevelopmentCanvas Canvas
        {
            get { return canvas; }
        }

        public ISelectionList Selection
        {
            get { return canvas.Selection; }
        }

        public ScheduleDefinition CurrentSchedule
        {
            get { return canvas.CurrentSchedule; }
        }

        public DevelopmentSetup CurrentDevelopment
		{
			get { return canvas.CurrentDevelopment; }
        }

        public FilteredScheduleSetup FilteredScheduleSetup
        {
            get { return canvas.FilteredScheduleSetup; }
        }
    }
}
