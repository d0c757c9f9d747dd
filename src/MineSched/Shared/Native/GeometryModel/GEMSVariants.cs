namespace MineSched.Shared.Native.GeometryModel
{
    /// <summary>
    /// The VARIANT numbers of GEMS polyline records.
    /// </summary>
    public enum GEMSPolylineVariant
    {
        Generic = 0,
        StatusLine = 1,
        TieLine = 2,
        ThreeDRing = 3,
        CadPitFeature = 4,
        Polygon = 5,
        DrillholeTrace = 6,
        Tunnel = 7,
        RouteSegment = 8,
        GenericDratatoString = 9
    }

    /// <summary>
    /// The VARIANT numbers of GEMS TIN records.
    /// </summary>
    public enum GEMSTinVariant
    {
        Geology = 0,
        Excavation = 1,
        Surface = 2
    }

    /// <summary>
    /// The VARIANTEX numbers of GEMS TIN records; a new header row's 0 is a plain TIN.
    /// </summary>
    public enum GEMSTinVariantEx
    {
        NotAWireframe = 0,
        GeologySolid = 1,
        ExcavationSolid = 2,
        ExcavationSurface = 3,
        SeamSolid = 4,
        SeamSurface = 5,
        TopographicSurface = 6
    }
}
