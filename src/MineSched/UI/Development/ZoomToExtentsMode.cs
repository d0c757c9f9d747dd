/*
 * Chooses whether zoom to extents covers all scene content or specific objects.
 */
using MineSched.Util.Localization;

namespace MineSched.UI.Development
{
	[NonLocalised]
	public enum ZoomToExtentsMode
	{
		AllSceneContent,
		SpecificObjects
	}
}
