/*
 * Holds a fixed, statically built catalogue of geometry source type descriptions and answers
 * queries over it. Each query starts from the single private list and filters it by subclass and
 * source type, by supported data type, or for export. Export queries leave out any entry whose
 * product appears in InvalidExportProductTypes. Two Dratato entries are also exposed as public
 * fields and reused inside the list, so both routes return the same instances. The list order is
 * kept for display, and the static fields it reads must be initialised before it, as noted below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;

namespace MineSched.Util.Shared.Geometry.GeometrySourceTypes
{
    /// <summary>
    /// All members are static and the catalogue is built once, the first time the class is used;
    /// nothing in this class adds, removes or reorders entries afterwards.
    /// </summary>
    public static class GeometrySourceTypeInfoManager
    {
        /// <summary>
        /// Returns the backing list itself rather than a copy, so enumeration follows the declared
        /// catalogue order. AllTriangulationSourceTypeInfos, AllPolylineSourceTypeInfos and the
        /// per-product extension methods all start from this property.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<GeometrySourceTypeInfo> AllGeometrySourceTypeInfos
        {
            get { return _pluginTypeInfos; }
        }

        /// <summary>
        /// Filters out products listed in InvalidExportProductTypes; with the current list this
        /// drops only the ArcInfo shape file, the one ArcInfo entry. ToList takes a snapshot, so
        /// each read builds a new list.
        /// </summary>
        public static IEnumerable<GeometrySourceTypeInfo> AllExportGeometrySourceTypeInfos
        {
            get { return _pluginTypeInfos.Where(t => !InvalidExportProductTypes.Contains(t.Product)).ToList(); }
        }

        /// <summary>
        /// Looks up the single catalogue entry for a source type and returns it already typed as
        /// the requested subclass. The subclass filter runs before the type match, so an entry
        /// whose runtime class is not TGeometrySourceTypeInfo or derived from it is never found
        /// here. For example
        /// GetInfo&lt;GeometryFileTypeInfo&gt;(GeometrySourceType.MinexGeometryFile) returns the
        /// entry with extension .gm3.
        /// </summary>
        public static TGeometrySourceTypeInfo GetInfo<TGeometrySourceTypeInfo>(GeometrySourceType sourceType)
            where TGeometrySourceTypeInfo : GeometrySourceTypeInfo
        {
            // ToArray scans the whole catalogue instead of stopping at the first match, which is
            // what lets the duplicate check below see a second entry.
            var geometrySourceTypeInfos = AllGeometrySourceTypeInfos.OfType<TGeometrySourceTypeInfo>().Where(t => t.Type == sourceType).ToArray();

            // Two entries of the requested subclass with the same source type are a catalogue
            // error, so this is reported as SystemException rather than as an argument problem.
            if (geometrySourceTypeInfos.Length > 1)
            {
                throw new SystemException("Geometry source type should only be defined once");
            }

            // Finding no entry of that subclass for the source type means the caller asked for
            // something not catalogued; the ArgumentException names the sourceType parameter.
            if (geometrySourceTypeInfos.Length == 0)
            {
                throw new ArgumentException(string.Format("Unable to find information for source type: {0}", sourceType), "sourceType");
            }

            return geometrySourceTypeInfos[0];
        }

        /// <summary>
        /// This is a deferred query: it runs again on each enumeration and keeps, in catalogue
        /// order, the entries whose IsDataTypeSupported accepts Triangulation. Whether entries
        /// declared as PolylineAndTriangulation, such as the AutoCAD ones, appear here depends on
        /// that method.
        /// </summary>
        public static IEnumerable<GeometrySourceTypeInfo> AllTriangulationSourceTypeInfos
        {
            get { return AllGeometrySourceTypeInfos.Where(t => t.IsDataTypeSupported(GeometryDataType.Triangulation)); }
        }

        /// <summary>
        /// This applies the same deferred filter as above, for Polyline.
        /// </summary>
        public static IEnumerable<GeometrySourceTypeInfo> AllPolylineSourceTypeInfos
        {
            get { return AllGeometrySourceTypeInfos.Where(t => t.IsDataTypeSupported(GeometryDataType.Polyline)); }
        }

        /// <summary>
        /// Maps a data type to the matching entry set. PolylineAndTriangulation returns the whole
        /// catalogue, not only the entries that support both types, and each single-type case
        /// returns one of the deferred queries above.
        /// </summary>
        public static IEnumerable<GeometrySourceTypeInfo> GetGeometrySourcesForType(GeometryDataType dataType)
        {
            // Only these three exact values are handled; GeometryDataType.None or any other value
            // falls through.
            switch (dataType)
            {
                case GeometryDataType.Polyline:
                    return AllPolylineSourceTypeInfos;
                case GeometryDataType.Triangulation:
                    return AllTriangulationSourceTypeInfos;
                case GeometryDataType.PolylineAndTriangulation:
                    return AllGeometrySourceTypeInfos;
            }

            // Unhandled data types get a new empty list, so callers can enumerate the result
            // without a null check.
            return new List<GeometrySourceTypeInfo>();
        }

        /// <summary>
        /// Applies the same export exclusion as AllExportGeometrySourceTypeInfos to the set for one
        /// data type: when the ArcInfo shape file is in that set, it is removed.
        /// </summary>
        public static IEnumerable<GeometrySourceTypeInfo> GetExportGeometrySourcesForType(GeometryDataType dataType)
        {
            // ToList makes the result a snapshot, unlike the deferred sets it filters.
            return GetGeometrySourcesForType(dataType).Where(t => !InvalidExportProductTypes.Contains(t.Product)).ToList();
        }

        /* NOTE: Order by product then source type for UI display */
        public static readonly GeometryFileTypeInfo DratatoDtmFileTypeInfo = new GeometryFileTypeInfo(GeometrySourceType.DratatoDTMFile,
                                                                                                     () => GeometrySourceTypeResources.DratatoDtmFile,
                                                                                                     ProductType.Dratato,
                                                                                                     GeometryDataType.Triangulation,
                                                                                                     ".dtm",
                                                                                                     "dratato2dtm:",
                                                                                                     true);

        /// <summary>
        /// Like the DTM field above, this instance is also placed in the catalogue list. The
        /// display name is passed as a lambda, so the resource property is read only when the
        /// delegate runs, not during static initialisation. Its .str extension is shared with
        /// MicromineStringFile, and several entries share a prefix such as "datamineStr:" or
        /// "Micromine:". Neither an extension nor a prefix alone therefore picks a single entry;
        /// GetInfo keys on the source type.
        /// </summary>
        public static readonly GeometryFileTypeInfo DratatoStringFileTypeInfo = new GeometryFileTypeInfo(GeometrySourceType.DratatoASCIIStringFile,
                                                                                                        () => GeometrySourceTypeResources.DratatoStringFile,
                                                                                                        ProductType.Dratato,
                                                                                                        GeometryDataType.Polyline,
                                                                                                        ".str",
                                                                                                        "dratato2str:",
                                                                                                        true);

        /// <summary>
        /// This array is read only inside the export lambdas at call time, never during
        /// initialisation, so its place among the static fields does not matter. Every product
        /// listed here is left out of both export queries.
        /// </summary>
        public static readonly ProductType[] InvalidExportProductTypes = { ProductType.ArcInfo };

        /// <summary>
        /// Static fields initialise in textual order, so the two Dratato fields above must stay
        /// declared before this list. If they were moved below it, the list would hold nulls in
        /// their place.
        /// </summary>
        private static IList<GeometrySourceTypeInfo> _pluginTypeInfos = new List<GeometrySourceTypeInfo>
        {
            /* NOTE: Order by product then source type for UI display */
            new GeometryNonFileTypeInfo(GeometrySourceType.GEMSProjectFile,
                                        () => GeometrySourceTypeResources.GEMSProjectFile,
                                        ProductType.GEMS,
                                        GeometryDataType.PolylineAndTriangulation,
                                        "gsidb:",
                                        true),

            new GeometryFileTypeInfo(GeometrySourceType.DataminePolylineDMFile,
                                     () => GeometrySourceTypeResources.DatamineStringFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Polyline,
                                     "_pt.dm",
                                     "datamineStr:",
                                     true),

            new GeometryFileTypeInfo(GeometrySourceType.DataminePolylineASCFile,
                                     () => GeometrySourceTypeResources.DatamineStringFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Polyline,
                                     "_pt.asc",
                                     "datamineStr:"),

            new GeometryFileTypeInfo(GeometrySourceType.DataminePolylineDATFile,
                                     () => GeometrySourceTypeResources.DatamineStringFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Polyline,
                                     "_pt.dat",
                                     "datamineStr:"),

            new GeometryFileTypeInfo(GeometrySourceType.DataminePolylineDDFFile,
                                     () => GeometrySourceTypeResources.DatamineStringFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Polyline,
                                     "_pt.ddf",
                                     "datamineStr:"),

            new GeometryFileTypeInfo(GeometrySourceType.DatamineWireframeDMFile,
                                     () => GeometrySourceTypeResources.DatamineWireframeFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Triangulation,
                                     "_tr.dm",
                                     "datamineWireFrame:",
                                     true),

            new GeometryFileTypeInfo(GeometrySourceType.DatamineWireframeASCFile,
                                     () => GeometrySourceTypeResources.DatamineWireframeFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Triangulation,
                                     "_tr.asc",
                                     "datamineWireFrame:"),

            new GeometryFileTypeInfo(GeometrySourceType.DatamineWireframeDATFile,
                                     () => GeometrySourceTypeResources.DatamineWireframeFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Triangulation,
                                     "_tr.dat",
                                     "datamineWireFrame:"),

            new GeometryFileTypeInfo(GeometrySourceType.DatamineWireframeDDFFile,
                                     () => GeometrySourceTypeResources.DatamineWireframeFile,
                                     ProductType.Datamine,
                                     GeometryDataType.Triangulation,
                                     "_tr.ddf",
                                     "datamineWireFrame:"),

            DratatoDtmFileTypeInfo,
            DratatoStringFileTypeInfo,

            new GeometryFileTypeInfo(GeometrySourceType.AutoCadDWGFile,
                                     () => GeometrySourceTypeResources.AutocadDrawingFile,
                                     ProductType.AutoCad,
                                     GeometryDataType.PolylineAndTriangulation,
                                     ".dwg",
                                     "Autocad:",
                                     useInternalParser: false,
                                     checkSumImport: true),

            new GeometryFileTypeInfo(GeometrySourceType.AutoCadDXFFile,
                                     () => GeometrySourceTypeResources.AutocadDrawingInterchangeFormatFile,
                                     ProductType.AutoCad,
                                     GeometryDataType.PolylineAndTriangulation,
                                     ".dxf",
                                     "Autocad:",
                                     useInternalParser: false),

            new GeometryFileTypeInfo(GeometrySourceType.ArcInfoShapeFile,
                                     () => GeometrySourceTypeResources.ArcInfoShapeFile,
                                     ProductType.ArcInfo,
                                     GeometryDataType.Polyline,
                                     ".shp",
                                     "arcinfo:",
                                     useInternalParser: false,
                                     checkSumImport: true),

            new GeometryFileTypeInfo(GeometrySourceType.MapInfoInterchangeFormatFile,
                                     () => GeometrySourceTypeResources.MapInfoInterchangeFormatFile,
                                     ProductType.MapInfo,
                                     GeometryDataType.Polyline,
                                     ".mif",
                                     "mapinfo:",
                                     useInternalParser: false),

            new GeometryFileTypeInfo(GeometrySourceType.MapInfoTabFile,
                                     () => GeometrySourceTypeResources.MapInfoTabFile,
                                     ProductType.MapInfo,
                                     GeometryDataType.Polyline,
                                     ".tab",
                                     "mapinfo:",
                                     useInternalParser: false,
                                     checkSumImport: true),

            new GeometryFileTypeInfo(GeometrySourceType.MinexTriangulationFile,
                                     () => GeometrySourceTypeResources.MinexTriangulationFile,
                                     ProductType.Minex,
                                     GeometryDataType.Triangulation,
                                     ".tr5",
                                     "minextri5:",
                                     true),

            new GeometryFileTypeInfo(GeometrySourceType.MinexGeometryFile,
                                     () => GeometrySourceTypeResources.MinexGeometryFile,
                                     ProductType.Minex,
                                     GeometryDataType.Polyline,
                                     ".gm3",
                                     "MinexGM3:",
                                     true),

            new GeometryFileTypeInfo(GeometrySourceType.MicromineDataFile,
                                     () => GeometrySourceTypeResources.MicromineDataFile,
                                     ProductType.Micromine,
                                     GeometryDataType.PolylineAndTriangulation,
                                     ".dat",
                                     "Micromine:",
                                     useInternalParser: false,
                                     checkSumImport: true),

            new GeometryFileTypeInfo(GeometrySourceType.MicromineMMFile,
                                     () => GeometrySourceTypeResources.MicromineMMFile,
                                     ProductType.Micromine,
                                     GeometryDataType.Polyline,
                                     ".mm",
                                     "Micromine:",
                                     useInternalParser: false),

            new GeometryFileTypeInfo(GeometrySourceType.MicromineStringFile,
                                     () => GeometrySourceTypeResources.MicromineStringFile,
                                     ProductType.Micromine,
                                     GeometryDataType.Polyline,
                                     ".str",
                                     "Micromine:",
                                     useInternalParser: false),

            new GeometryFileTypeInfo(GeometrySourceType.MicromineOutlineFile,
                                     () => GeometrySourceTypeResources.MicromineOutlineFile,
                                     ProductType.Micromine,
                                     GeometryDataType.Polyline,
                                     ".out",
                                     "Micromine:",
                                     useInternalParser: false),

            new GeometryFileTypeInfo(GeometrySourceType.VulcanDesignDatabaseFile,
                                     () => GeometrySourceTypeResources.VulcanDesignDatabaseFile,
                                     ProductType.Vulcan,
                                     GeometryDataType.Polyline,
                                     ".dgd",
                                     "VulcanDesignDatabase:",
                                     useInternalParser: false,
                                     checkSumImport: true),

            new GeometryFileTypeInfo(GeometrySourceType.VulcanTriangulationFile,
                                     () => GeometrySourceTypeResources.VulcanTriangulationFile,
                                     ProductType.Vulcan,
                                     GeometryDataType.Triangulation,
                                     ".00t",
                                     "VulcanTriangulation:",
                                     useInternalParser: false,
                                     checkSumImport: true)
        };
    }
}
