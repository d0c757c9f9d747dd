using System;

namespace MineSched.Util
{
    /// <summary>
    /// The kinds of file offered by the open and save dialogs. Each single bit has its own dialog
    /// filter; the combined members stand for several kinds at once and the second names of a kind
    /// share its value.
    /// </summary>
    [Flags]
    public enum FileTypes : long
    {
        None = 0,
        Unknown = None,

        Excel = 1L << 0,
        MineSchedProject51 = 1L << 1,
        MineSchedProduction = 1L << 2,
        MineSchedProject2003 = 1L << 3,
        MineSched61 = 1L << 4,
        MineSchedBinary = 1L << 5,
        MineSched71BinaryProdOnly = 1L << 6,
        MineSched8 = 1L << 7,
        MineSched81 = 1L << 8,
        MineSched82 = 1L << 9,

        // Geological models
        WireFrame = 1L << 10,
        Polyline = 1L << 11,
        Surface = 1L << 12,
        Point = 1L << 13,
        Solid = 1L << 14,
        GridSurface = 1L << 15,

        SurfaceString = 1L << 16,
        Triangulation = 1L << 17,
        AccessDatabase = 1L << 18,
        Csv = 1L << 19,
        Png = 1L << 20,
        Bitmap = 1L << 21,
        Jpeg = 1L << 22,
        Zip = 1L << 23,
        All = 1L << 24,
        GemsProjectFiles = 1L << 25,
        GemsWorkspace = 1L << 26,
        Dataset = 1L << 27,
        TextFiles = 1L << 28,
        DesignFiles = 1L << 29,
        MicromineSurfaceFile = 1L << 30,
        MicromineSurfaceIn = 1L << 31,
        DatamineBlockModelDat = 1L << 32,
        MineSchedBinProd = 1L << 33,
        DeadEnd1 = 1L << 34,
        DeadEnd2 = 1L << 35,
        DeadEnd3 = 1L << 36,
        MineSched200 = 1L << 37,
        MineSched42 = 1L << 38,

        /// <summary>
        /// Adds the combined "All file types" entry to a dialog; it has no filter of its own.
        /// </summary>
        AllSupported = 1L << 39,

        // Scenarios
        MineSchedCurrentVersion = MineSched8,
        ScenarioLatest = MineSched8,
        ScenarioV61 = MineSchedProject2003,
        V60Scenario = MineSchedProduction,
        Xls = Excel,
        ExcelWorkbookFiles = Excel,

        // Other second names
        CSV = Csv,
        CSV_File = Csv,
        DirectionFile = Csv,
        DataMuckpileSource = Csv,
        PNG = Png,
        ZipFiles = Zip,
        MSAccessDatabase = AccessDatabase,
        GemsProject = GemsProjectFiles,
        GemsSelect = GemsWorkspace,
        FILE_TYPE_GEMSWORKSPACE = GemsWorkspace,
        StringFile = SurfaceString,
        String_File = SurfaceString,
        PolygonFile = SurfaceString,
        HaulageGeometry = SurfaceString,
        StringTableExtensions = SurfaceString,
        GifFiles = Triangulation,
        BlockModelSerialisationExtensions = Triangulation,
        DigitalTerrainModelVisualisation = Triangulation,

        // Combinations
        DataAnyExceptCsv = WireFrame | Polyline | Surface | Point | Solid | GridSurface,
        Image = Png | Bitmap | Jpeg,
        ImageFile = Image,
        Picture = Image,
        Geometry = SurfaceString | Triangulation,
        AllArrayStringFiles = SurfaceString | MicromineSurfaceFile | MicromineSurfaceIn,
    }
}
