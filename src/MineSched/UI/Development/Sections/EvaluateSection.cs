using System.Linq.Expressions;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.Graphics3D;
using MineSched.UI.Development.Tools;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Sections
{
    /// <summary>
    /// Read-only evaluation section: charts pane plus orbit and select tools.
    /// </summary>
    internal class EvaluateSection : DevelopmentSection
    {
        /// <summary>
        /// Gets or sets the charts pane.
        /// </summary>
        /// <value>The charts pane.</value>
        [DevelopmentPanel("3321C23E-9081-420c-8D57-6721B68A95A8")]
        public EvaluateChartsPane ChartsPane { get; set; }
        
        /// <summary>
        /// Gets the allowed tools.
        /// </summary>
        /// <value>The allowed tools.</value>
        public override Tool3D[] AllowedTools
        {
            get
            {
                // Only viewing and selection are offered here; no editing tools are listed.
                return new Tool3D[]
                           {
                               Canvas.View.OrbitTool,
                               new SelectTool(Canvas),
                           };
            }
        }

        /// <summary>
        /// Gets display options
        /// </summary>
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
                               Option.Profiles,
                               Option.Mesh,
                               Option.Grid,
                               Option.Axes,
                           };
            }
        }

        #region implementation

        /// <summary>
        /// Called when connection to canvas should be made.
        /// </summary>
        protected override void OnConnectCanvas()
        {
            // Set on connect and cleared on disconnect because the orbit tool is shared with the
            // other sections.
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Properties.Resources.Evaluate_Section_Orbit_Tool_Feedback);
        }

        /// <summary>
        /// Called when disconnection from canvas should be made.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
        }

        #endregion
    }
}
