/*
 * Enumerates the ways a development profile's shape can be defined.
 */
namespace MineSched.Model.Development
{
	public enum ProfileType
	{
		Rectangle,
		Circle,
		StringFile,
		Path,
		MODEL,
		TEMPLATE,
		ASCIICADFile,
		Geometry,
		Polygon,
		Arch,
	}
}
