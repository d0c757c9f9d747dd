namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// The values are fixed numbers, so they can be stored or compared by value; 5 for Polygon must
    /// not be renumbered.
    /// </summary>
    public enum GemsPolylineVariant
    {
        Generic = 0,
        // A closed ring round each development chunk: the GEMS 3D ring.
        WallChunking = 3,
        Polygon = 5,
        // The centreline of a development heading: the GEMS tunnel.
        CenterlinePaths = 7,
    }

    /// <summary>
    /// Excavation starts at 1, so the default value 0 is not a member of this enum.
    /// </summary>
    public enum GemsSolidVariant
    {
        Excavation = 1,
        Surface = 2,
        // A development chunk's solid, which carries no material of its own.
        NonMaterialCause = 3,
    }
}
