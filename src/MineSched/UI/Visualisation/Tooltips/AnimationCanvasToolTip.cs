/*
 * Tooltip for the animation canvas that lists the text lines of an animation tag. The tag is taken
 * from the entity's data directly or, failing that, from the tag of an animation object held as
 * that data.
 */
using System.Drawing;
using DevExpress.Utils;
using MineSched.Graphics3D;
using MineSched.Graphics3DEyeshot;
using MineSched.Results3D;

namespace MineSched.UI.Visualisation.Tooltips
{
	class AnimationCanvasToolTip : DelayedTooltip
	{
		public AnimationCanvasToolTip(Graphics3DEyeshotControl view, Point point)
			: base(view, point) {}

		protected override bool ResolveTooltip(ToolTipControlInfo result, IGraphicsEntity element)
		{
			var tag = element.Data as AnimationTag;
			var animationObject = element.Data as AnimationObject;

			if (animationObject != null && animationObject.Tag != null)
			{
				tag = tag ?? animationObject.Tag;
			}

			if (tag != null)
			{
				// Overrides the data object set by the base class with the animation object, which
				// is null when the data was itself a tag.
				result.Object = animationObject;
				ToolTipItemCollection items = result.SuperTip.Items;

				// A tag with no text lines returns false, so no tooltip is shown.
				if (tag.Text != null && tag.Text.Length > 0)
				{
					foreach (string toolTipLine in tag.Text)
					{
						items.Add(toolTipLine);
					}

					return true;
				}
			}

			return false;
		}

		protected override bool CanShowTooltipForEntity(IGraphicsEntity entity)
		{
			return (entity.Data is AnimationObject) || (entity.Data is AnimationTag);
		}
	}
}
