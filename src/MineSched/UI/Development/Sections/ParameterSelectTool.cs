using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.Handler;
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Sections {
	class ParameterSelectTool : HeadingPointSelectTool {
		ParametersSection section;

		public ParameterSelectTool(ParametersSection parametersSection)
			: base(parametersSection.Canvas) {
			section = parametersSection;
			ToolbarIcon = Resources._52addparameters32;
			OverlayIcon = Resources._52addparameters24;
		}

		/// <summary>
		/// A handled section clear short-circuits the call, so base.Cancel, and with it any drag
		/// reset, is skipped.
		/// </summary>
		public override bool Cancel() {
			// make sure that we remove the select point overlay when the tool is unselected
			bool handled = section.SelectPoint(null, Canvas.View);
			return handled || base.Cancel();
		}

		public override void Initialise(IGraphics3D view) {
			section.SelectPoint(null, view); // clear any selections previously made
			ToolFeedback = Localizer.Format(() => Resources.Parameter_Select_Tool_Feedback);
			base.Initialise(view);
		}

		public override void Cleanup(IGraphics3D view) {
			section.SelectPoint(null, view); // clean up any selections made using this tool
			// make sure that the status feedback message is cleared 
			// when a different tool is selected
			ToolFeedback = string.Empty;
			base.Cleanup(view);
		}

		public override void DrawElastic(IGraphics3DOverlay g) {
			// if we're on top of a parameter, highlight it
			if (currentPointOnHeading != null && FocusedObject != null && FocusedObject is HeadingParameter) {
				PointF pt = Canvas.View.WorldToScreen(currentPointOnHeading.Point);
				g.DrawScreenCircle(pt.X, pt.Y, 8);
			} else {
				base.DrawElastic(g);
			}

			// A circle also marks the row selected in the section's grid, independent of hover.
			PointF? selection = section.SelectedRowScreenPos;
			if (selection != null) {
				PointF pt = section.SelectedRowScreenPos.Value;
				g.DrawScreenCircle(pt.X, pt.Y, 12);
			}
		}

		protected override void SelectPoint(IGraphics3D view, PointOnHeading p, object obj) {
			section.SelectPoint(p, view);
			// p is never null here, because PerformSelection only calls SelectPoint with a
			// non-null point.
			CurrentDevelopment.Design.BroadcastHeadingsChanged(this, p.Heading);
		}
	}
}
