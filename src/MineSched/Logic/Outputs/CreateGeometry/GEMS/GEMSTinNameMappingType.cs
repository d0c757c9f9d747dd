/*
 * Undefined is member zero and so the default; the others are Period, Location, Group and
 * Elevation.
 */
namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
    public enum GEMSTinNameMappingType
    {
        Undefined,
        Period,
        Location,
        Group,
        Elevation
    }
}
