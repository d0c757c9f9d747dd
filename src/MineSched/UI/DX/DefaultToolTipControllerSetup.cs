using System;
using DevExpress.Utils;

namespace MineSched.UI.DX
{
	/// <summary>
	/// The setup shared by the tool tip controllers of the scenario-aware controls: while
	/// DontAllowTooltipsUntilAfter lies ahead, none of them shows a tool tip.
	/// </summary>
	public class DefaultToolTipControllerSetup
	{
		public static readonly DefaultToolTipControllerSetup Default = new DefaultToolTipControllerSetup();

		public static DateTime DontAllowTooltipsUntilAfter = DateTime.MinValue;

		public void Setup(ToolTipController controller)
		{
			controller.BeforeShow += Controller_BeforeShow;
		}

		public void Remove(ToolTipController controller)
		{
			controller.BeforeShow -= Controller_BeforeShow;
		}

		private void Controller_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
		{
			if (DateTime.Now < DontAllowTooltipsUntilAfter)
			{
				e.Show = false;
			}
		}
	}
}
