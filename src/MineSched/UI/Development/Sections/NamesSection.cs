/*
 * Sets up the heading-names stage of development editing: orbit and select tools over the 3D
 * canvas, a HeadingNamesAssignmentPanel exposed through its DevelopmentPanel attribute, and the
 * display options the user may toggle. DigPolygons is the only option switched on automatically
 * when the section becomes active. Connecting to the canvas puts localized feedback on the shared
 * orbit tool, and disconnecting clears it so other sections don't inherit the text.
 */
using System.Linq.Expressions;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.Graphics3D;
using MineSched.UI.Development.Tools;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Sections
{
    public class NamesSection: DevelopmentSection
    {
        public override Tool3D[] AllowedTools
        {
            get
            {
                // A fresh SelectTool is created on every read, while the orbit tool is the view's
                // shared instance.
                return new Tool3D[]
                           {
                               Canvas.View.OrbitTool,
                               new SelectTool(Canvas),
                           };
            }
        }

        [DevelopmentPanel("AB18FFC9-AF46-43bf-A149-B8C25ECD4F56")]
        public HeadingNamesAssignmentPanel OverviewPanel { get; set; }

        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                return new[]
                           {
                               Option.DigPolygons,
                               Option.Centrelines,
                               Option.Directions,
                               Option.HeadingNames,
                               Option.Connections,
                               Option.RelativeParameters,
                               Option.Profiles,
                               Option.Mesh,
                               Option.Grid,
                               Option.Axes,
                           };
            }
        }

        /// <summary>
        /// Options which will be automatically selected when the section is activated
        /// </summary>
        protected override Option[] AutoDisplayOptions
        {
            get { return new[] { Option.DigPolygons }; }
        }

        protected override void OnConnectCanvas()
        {
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Properties.Resources.Names_Section_Orbit_Tool_Feedback);
        }

        protected override void OnDisconnectCanvas()
        {
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
        }
    }
}
