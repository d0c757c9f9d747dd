/*
 * Base for tooltips resolved at show time for a fixed screen point in a 3D view. Process first
 * hides the tooltip, then finds the first entity under the point that the subclass accepts. It
 * builds a super tooltip with that entity's data as the selected object and lets the subclass fill
 * it. Only a successful resolve shows the tooltip, and any exception leaves it hidden.
 */
using System;
using System.Drawing;
using DevExpress.Utils;
using MineSched.Graphics3D;

namespace MineSched.UI.Visualisation.Tooltips
{
	public abstract class DelayedTooltip : IDelayedTooltip
	{
		private readonly IGraphics3D view;
		private readonly Point point;

		protected DelayedTooltip(IGraphics3D view, Point point)
		{
			this.view = view;
			this.point = point;
		}

		public override bool Equals(object obj)
		{
			var other = obj as DelayedTooltip;

			if (other != null)
			{
				// Two tooltips are equal when each coordinate differs by less than 2 pixels and
				// they share the same view instance. For example, (10,10) and (11,11) match, but
				// (10,10) and (12,10) do not.
				if (Math.Abs(other.point.X - this.point.X) < 2)
				{
					if (Math.Abs(other.point.Y - this.point.Y) < 2)
					{
						return ReferenceEquals(view, other.view);
					}
				}
			}

			return false;
		}

		public override int GetHashCode()
		{
			return point.GetHashCode();
		}

		public void Process(ToolTipControllerShowEventArgs e)
		{
			e.Show = false;

			try
			{
				var element = view.GetFirstEntityUnderMouse(point, CanShowTooltipForEntity);

				if (element != null)
				{
					if (element.Data != null)
					{
						var result = new ToolTipControlInfo();
						result.ToolTipType = ToolTipType.SuperTip;
						result.SuperTip = new SuperToolTip();
						result.Object = element.Data;

						bool resolved = ResolveTooltip(result, element);

						if (resolved)
						{
							Apply(e, result);
							e.Show = true;
						}
					}
				}
			}
			catch {}
		}

		protected abstract bool ResolveTooltip(ToolTipControlInfo result, IGraphicsEntity element);

		private void Apply(ToolTipControllerShowEventArgs dest, ToolTipControlInfo src)
		{
			dest.ToolTipType = src.ToolTipType;
			dest.SuperTip = src.SuperTip;
			((ToolTipControllerEventArgsBase) dest).SelectedObject = src.Object;
		}

		protected abstract bool CanShowTooltipForEntity(IGraphicsEntity entity);
	}
}
