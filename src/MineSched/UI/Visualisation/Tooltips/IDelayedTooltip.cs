/*
 * Lets a tooltip source decide, when a tooltip is about to show, whether and what to display.
 */
using DevExpress.Utils;
using MineSched.Graphics3D;

namespace MineSched.UI.Visualisation.Tooltips
{
	public interface IDelayedTooltip{
		void Process(ToolTipControllerShowEventArgs e);
	}
}
