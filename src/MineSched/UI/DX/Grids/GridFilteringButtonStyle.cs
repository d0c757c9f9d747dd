/*
 * Two options, excluded from localisation, for whether a grid's filtering button goes in a new
 * group.
 */
using MineSched.Util.Localization;

namespace MineSched.UI.DX.Grids
{
	[NonLocalised]
	public enum GridFilteringButtonStyle
	{
		ShowInNewGroup,
		DontShowInNewGroup
	}
}
