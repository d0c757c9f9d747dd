/*
 * Names the items of the animation canvas menu: development and production display modes with
 * their menu headers, colouring choices, and activity, stockpile and layer toggles.
 */
namespace MineSched.UI.Visualisation
{
	public enum AnimationCanvasMenuItem
	{
		DisplayDevelopmentMenu,
		DisplayDevelopmentAsAdd,
		DisplayDevelopmentAsRemove,
		DisplayDevelopmentAsIndividual,
		DisplayDevelopmentNone,
		DisplayProductionMenu,
		DisplayProductionAsAdd,
		DisplayProductionAsRemove,
		DisplayProductionAsIndividual,
		DisplayProductionNone,
		ColourByMenu,
		ColourByLocation,
		ColourByPeriod,
		ShowActivities,
		ShowStockpiles,
		Layers,
	}
}
