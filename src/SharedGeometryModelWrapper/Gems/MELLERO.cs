/*
 * Declares integer-backed enumerations with explicit values: three in the Gems namespace for
 * database kind, workspace type and workspace subtype, and five in the outer namespace for
 * geometry data kind and segment or solid properties. Each member has an assigned number, so
 * converting to or from int gives these exact values whatever the member order.
 */
namespace SharedGeometryModelWrapper.Gems
{
    /// <summary>
    /// Access is 2 and SQL is 1, and no member holds 0, so default(DatabaseType) matches none of
    /// the named members.
    /// </summary>
    public enum DatabaseType : int
    {
        DATABASETYPE_ACCESS = 2,
        DATABASETYPE_SQL = 1,
        DATABASETYPE_UNDEFINED = -1
    }

    /// <summary>
    /// Numbers 24, 1 and 0 have no member, so casting 24 yields a value that Enum.IsDefined reports
    /// as undefined; default(WorkspaceType) is 0, which is also unnamed, not TYPE_UNDEFINED (-1).
    /// </summary>
    public enum WorkspaceType : int
    {
        TYPE_PCSLC = 29,
        TYPE_GEOSTATISTICS = 28,
        TYPE_BLOCKS = 27,
        TYPE_BLOCKMODEL = 26,
        TYPE_TUNNEL = 25,
        TYPE_BLOCKCAVE = 23,
        TYPE_POINTAREA = 22,
        TYPE_RINGAREAS = 21,
        TYPE_INSTRUMENT = 20,
        TYPE_ROADDATA = 19,
        TYPE_ROADPROJECT = 18,
        TYPE_WORKINGPERIOD = 17,
        TYPE_AREAS = 16,
        TYPE_PITDESIGN = 15,
        TYPE_PERIODPLANS = 14,
        TYPE_PERIODS = 13,
        TYPE_BLOCKMODEL_V54 = 12,
        TYPE_JOBS = 11,
        TYPE_OBSERVATIONS = 10,
        TYPE_CSTATIONS = 9,
        TYPE_TIN = 8,
        TYPE_CUTEVALSCENARIO = 7,
        TYPE_POLYLINE = 6,
        TYPE_DRILLHOLE = 5,
        TYPE_OTHER = 4,
        TYPE_TRAVERSE = 3,
        TYPE_POINT = 2,
        TYPE_UNDEFINED = -1
    }

    /// <summary>
    /// Unlike the workspace and database enums, 0 is named here, so a default WorkspaceSubtype
    /// reads as SUBTYPE_NORMAL rather than SUBTYPE_UNDEFINED; values 10 and 32 to 34 have no
    /// member.
    /// </summary>
    public enum WorkspaceSubtype : int
    {
        SUBTYPE_POLYGON_SLC_RING = 63,
        SUBTYPE_SLC_TUNNEL = 62,
        SUBTYPE_THREEDSEMIVARIOGRAM = 61,
        SUBTYPE_LINEARSEMIVARIOGRAM = 60,
        SUBTYPE_BASICSTATISTICS = 59,
        SUBTYPE_PRODUCTION_SCHEDULER = 58,
        SUBTYPE_TUNNEL = 57,
        SUBTYPE_CMS_TUNNEL_FEEDER = 56,
        SUBTYPE_CMS_GEN_STORAGE = 55,
        SUBTYPE_CMS_FEEDER_TABLE = 54,
        SUBTYPE_CMS_STATUS_LOOKUP = 53,
        SUBTYPE_CMS_SYSINFO = 52,
        SUBTYPE_SCHEDULER_CUT = 51,
        SUBTYPE_ROUTE = 50,
        SUBTYPE_ROUTESEGMENT = 49,
        SUBTYPE_TIEPOINT = 48,
        SUBTYPE_INVENTORY = 47,
        SUBTYPE_PRODUCTION = 46,
        SUBTYPE_LOOKUP = 45,
        SUBTYPE_WORKLOCATION = 44,
        SUBTYPE_EQUIPMENT = 43,
        SUBTYPE_EQUIPMENTMODEL = 42,
        SUBTYPE_ACTIVITY = 41,
        SUBTYPE_SCHEDULER_PLAN = 40,
        SUBTYPE_EXPLOSIVE = 39,
        SUBTYPE_FILE_BLOB = 38,
        SUBTYPE_BUCKETDATA_STRING = 37,
        SUBTYPE_TODAY = 36,
        SUBTYPE_BUCKETDATA = 35,
        SUBTYPE_DAILYTONS = 31,
        SUBTYPE_PRODSCHEDULES = 30,
        SUBTYPE_BUCKETS = 29,
        SUBTYPE_DRAWPOINT = 28,
        SUBTYPE_SLICE = 27,
        SUBTYPE_UNDERGROUNDPLAN = 26,
        SUBTYPE_ROADLINES = 25,
        SUBTYPE_WORKINGPERIOD = 24,
        SUBTYPE_OPENPITLTP = 23,
        SUBTYPE_SURFACE_BLAST = 22,
        SUBTYPE_POLY_STANDARD = 21,
        SUBTYPE_STATUSMAP = 20,
        SUBTYPE_STP = 19,
        SUBTYPE_POLY_PITDESIGN = 18,
        SUBTYPE_POLY_NORMAL = 17,
        SUBTYPE_MINIMALBLOCKMODEL = 16,
        SUBTYPE_PARTIALBLOCKMODEL = 15,
        SUBTYPE_STANDARDBLOCKMODEL = 14,
        SUBTYPE_SETOUT = 13,
        SUBTYPE_PICKUP = 12,
        SUBTYPE_STATION = 11,
        SUBTYPE_TRAVERSE_LOC_LOC = 9,
        SUBTYPE_TRAVERSE_LOC_ANGLE = 8,
        SUBTYPE_CUTEVAL = 7,
        SUBTYPE_BLAST = 6,
        SUBTYPE_POLYGON_BLAST_RING = 5,
        SUBTYPE_POLYGON_DRIFT = 4,
        SUBTYPE_POLYGON_ORECONTROL = 3,
        SUBTYPE_POLYGON_GEOLOGICAL = 2,
        SUBTYPE_OTHER = 1,
        SUBTYPE_NORMAL = 0,
        SUBTYPE_UNDEFINED = -1
    }
}


namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// StringType is 0, so a default GeometryDataType is StringType.
    /// </summary>
    public enum GeometryDataType : int
    {
        SurfaceType = 1,
        StringType = 0
    }

    /// <summary>
    /// Indeterminate is 1 and the members run to 3, leaving default 0 unnamed; SolidDirection and
    /// SegmentShapeType use the same 1-to-3 layout.
    /// </summary>
    public enum SegmentDirection : int
    {
        SegmentDirection_Clockwise = 3,
        SegmentDirection_Anti_Clockwise = 2,
        SegmentDirection_Indeterminate = 1
    }

    public enum SolidDirection : int
    {
        SolidDirection_Solid = 3,
        SolidDirection_Void = 2,
        SolidDirection_Indeterminate = 1
    }

    /// <summary>
    /// Vertical is 0 and Indeterminate is 3, unlike the neighbouring enums where Indeterminate is
    /// 1, so a default value reads as Vertical.
    /// </summary>
    public enum SegmentPlaneOrientation : int
    {
        SegmentPlaneOrientationIndeterminate = 3,
        SegmentPlaneOrientationOblique = 2,
        SegmentPlaneOrientationHorizontal = 1,
        SegmentPlaneOrientationVertical = 0
    }

    public enum SegmentShapeType : int
    {
        SegmentShapeType_Convex = 3,
        SegmentShapeType_Concave = 2,
        SegmentShapeType_Indeterminate = 1
    }
}
