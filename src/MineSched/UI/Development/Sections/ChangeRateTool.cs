using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MineSched.Graphics3D;
using MineSched.UI.Development.Tools;
using MineSched.Logic.Development;
using MineSched.UI.Properties;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Sections {
	/// <summary>
	/// Tool that finds or creates a MAX_RATE rule at the clicked point, then moves that rule's
	/// length while the mouse is dragged along the heading.
	/// </summary>
	class ChangeRateTool : HeadingPointSelectTool {
		ResourcesSection section;

		public ChangeRateTool(ResourcesSection section)
			: base(section.Canvas) {
			ToolbarIcon = Resources._52addparameters32;
			OverlayIcon = Resources._52addparameters24;

			this.section = section;
		}

		public override void Initialise(IGraphics3D view) {
			ToolFeedback = Localizer.Format(() => Resources.Development_Resources_Change_Rate_Tool_Feedback);
			base.Initialise(view);
		}

		public override void Cleanup(IGraphics3D view) {
			ToolFeedback = "";
			base.Cleanup(view);
		}

		public override void DrawElastic(IGraphics3DOverlay g) {
			// if we're on top of a parameter, highlight the parameter
			if (currentPointOnHeading != null && FocusedObject != null && FocusedObject is MiningRateRule) {
				PointF pt = Canvas.View.WorldToScreen(currentPointOnHeading.Point);
				g.DrawScreenCircle(pt.X, pt.Y, 8);
			} else {
				// draw the label if we're not drawing a current parameter highlight
				base.DrawElastic(g);
			}
			// Every heading the selected rule's location accepts gets a circle at the rule's
			// length.
			if (section.SelectedMiningRateRule != null) {
				foreach (Heading HeadingToDraw in section.SelectedMiningRateRuleHeadings) {
					PointOnHeading position = HeadingHelper.GetClosestPoint(HeadingToDraw, Convert.ToDouble(section.SelectedMiningRateRule.Length));
					PointF pt = Canvas.View.WorldToScreen(position.Point);
					g.DrawScreenCircle(pt.X, pt.Y, 12);
				}
			}
		}

		protected override void SelectPoint(IGraphics3D view, PointOnHeading point, object obj) {
			// pen-click behaviour on a heading
			// note: allow a mouse movement on the same heading to update the last created rule
			// instead of this creation block, so long as it is on the same heading that this 
			// was created on 
			if (point != null) {
				// A press, or a move with no rule selected, finds or creates a rule. Only a drag
				// with a selected rule moves it.
				if (section.SelectedMiningRateRule == null || !MovingAlongHeading) {
						// always find or otherwise create a max rate rule at any change rate tool mouse-down 
						MiningRateRule r = section.FindMiningRateRule(point);

						if (r == null) {
							r = section.CreateMaxRateMiningRateRule(point);
						}

					// remember the one we've made, in case we need to move it along the heading
					section.SelectedMiningRateRule = r;

					Canvas.Focus();
					return;
				}
			}

			// point-drag behaviour on a heading
			if (point == null) {
				// clear selection if we're dragging away from the heading; there 
				// is no longer anything to change rates against
				section.SelectedMiningRateRule = null;
			} else {
				// Length is stored as decimal, so the double distance is converted. Reassigning
				// the rule makes views refresh even though the object is the same.
				if (MovingAlongHeading) {
					// update the mining rate rule that we're moving 
					MiningRateRule rule = section.SelectedMiningRateRule;
					rule.Length = Convert.ToDecimal(point.DistanceAlongHeading);
					// reselect the rule so that the views pick up the change
					section.SelectedMiningRateRule = rule;

					// select the 3D view in case it wasn't selected originally
					Canvas.Focus();
				}
			}
		}
	}
}
