using System;

namespace MineSched.Util.Shared.Geometry.GeometrySourceTypes
{
    #region enums
    /// <summary>
    /// This represents the geometry data typeType
    /// </summary>
    [Flags]
    public enum GeometryDataType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Represents data that is a collection of connected points forming a line.
        /// </summary>
        Polyline = 1 << 0,

        /// <summary>
        /// Represents the data is a triangulation solid.
        /// </summary>
        Triangulation = 1 << 1,

        /// <summary>
        /// PolylineAndTriangulation
        /// </summary>
        PolylineAndTriangulation = Polyline | Triangulation,
    }

    /// <summary>
    /// GeometrySourceType
    /// </summary>
    public enum GeometrySourceType
    {
        /// <summary>
        /// GEMS
        /// </summary>
        GEMSProjectFile, //Polyline or Trianglation

        /// <summary>
        /// Shapefile : http://en.wikipedia.org/wiki/Shapefile
        /// </summary>
        ArcInfoShapeFile, //polyline

        /// <summary>
        /// AutoCad
        /// </summary>
        AutoCadDWGFile, //Polyline

        /// <summary>
        /// AutoCad
        /// </summary>
        AutoCadDXFFile, //polyline

        /// <summary>
        /// Datamine
        /// </summary>
        DataminePolylineDMFile, //  Polyline 

        /// <summary>
        /// Datamine
        /// </summary>
        DataminePolylineASCFile, //Ploylinq

        /// <summary>
        /// Datamine
        /// </summary>
        DataminePolylineDATFile, //Polyline 

        /// <summary>
        /// Datamine
        /// </summary>
        DataminePolylineDDFFile, //Polyline

        /// <summary>
        /// Datamine
        /// </summary>
        DatamineWireframeDMFile, //Trianglation

        /// <summary>
        /// Datamine
        /// </summary>
        DatamineWireframeASCFile,//Trianglation

        /// <summary>
        /// Datamine
        /// </summary>
        DatamineWireframeDATFile,//Trianglation

        /// <summary>
        /// Datamine
        /// </summary>
        DatamineWireframeDDFFile,//Trianglation

        /// <summary>
        /// 3D Polyline.
        /// </summary>
        DratatoASCIIStringFile, //Polyline

        /// <summary>
        /// 3D Polylinr
        /// </summary>
        DratatoBinaryStringFile, //Polyline

        /// <summary>
        /// Dratato
        /// </summary>
        DratatoDTMFile,//Trianglation

        /// <summary>
        /// MineXTriangulation
        /// </summary>
        MinexTriangulationFile, //Trianglation

        /// <summary>
        /// MineXGeometry
        /// </summary>
        MinexGeometryFile,//Polyline

        /// <summary>
        /// MapInfoInterchange
        /// </summary>
        MapInfoInterchangeFormatFile, //Polyline

        /// <summary>
        /// MapInfoTab
        /// </summary>
        MapInfoTabFile,//Polyline

        /// <summary>
        /// MicromineData
        /// </summary>
        MicromineDataFile, //Reference File

        /// <summary>
        /// micromine
        /// </summary>
        MicromineMMFile, //Polyline

        /// <summary>
        /// micromine
        /// </summary>
        MicromineStringFile,//Polyline

        /// <summary>
        /// micromine DXF polyline
        /// </summary>
        MicromineOutlineFile, // Polyline

        /// <summary>
        /// Vulcan
        /// </summary>
        VulcanDesignDatabaseFile,

        /// <summary>
        /// Vulcan
        /// </summary>
        VulcanTriangulationFile,

        /// <summary>
        /// Members have no explicit values, so a member placed before this one changes the number
        /// of every member after it, including any stored values.
        /// </summary>
        MicrostationDesignFile, // Design File.
    }

    /// <summary>
    /// this is the produt of the geometry file.
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// Values are implicit and start at 0 for Dratato, so reordering the members changes their
        /// stored numbers.
        /// </summary>
        Dratato,
        GEMS,
        Minex,
        ArcInfo,
        AutoCad,
        Datamine,
        MapInfo,
        Micromine,
        Microstation,
        Vulcan,
        MineSched_Results,
    }
    #endregion
}
