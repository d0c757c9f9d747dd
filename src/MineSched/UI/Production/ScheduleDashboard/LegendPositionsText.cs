/*
 * Legend placements: no legend, or one of eight compass positions.
 */
namespace MineSched.UI.Production.ScheduleDashboard
{
	public enum LegendPositionsText
	{
		NoLegend,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		BottomLeft,
		Left,
		TopLeft,
	}
}
