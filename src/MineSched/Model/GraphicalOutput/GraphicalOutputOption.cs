/*
 * Holds the settings for each kind of graphical output a schedule can produce: blocks, bench
 * plans, end-of-period surfaces and development. Each comes in two forms, one that writes files
 * and a Gems form that writes to a workspace through a geometry source. Each option class sets its
 * defaults in its constructor and derives from OptionalEntity. Only the file-based Development
 * option goes through GraphicalOutputOptionalEntity, which reads the file format from the parent
 * DefaultSettings to decide which outputs are possible. The Gems classes raise change
 * notifications for each geometry source and for the summary computed from it.
 */
using System;
using System.Collections.Generic;
using MineSched.Expression;
using MineSched.Util;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.Model.GraphicalOutput
{
    /// <summary>
    /// Base for output options that depend on the file format chosen in the parent settings, which
    /// decides whether polylines or triangulations can be written.
    /// </summary>
    public abstract class GraphicalOutputOptionalEntity : OptionalEntity
    {
        /// <summary>
        /// The parent link is not serialized, so it must be supplied again through the constructor
        /// when the object is rebuilt.
        /// </summary>
        [NonSerialized]
        private readonly DefaultSettings _parent;

        /// <summary>
        /// The field is readonly, so a derived option stays tied to the DefaultSettings it was
        /// built with for its whole lifetime.
        /// </summary>
        protected GraphicalOutputOptionalEntity(DefaultSettings parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Derived classes read the selected graphical output file format through this property; it
        /// returns whatever was passed to the constructor, including null.
        /// </summary>
        public DefaultSettings Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// Reads through Parent, so this throws if the entity was built without a parent.
        /// </summary>
        public bool PolylinesSupported()
        {
            return Parent.GraphicalOutputFileFormat.IsPolylineDataSupported();
        }

        /// <summary>
        /// Works like PolylinesSupported but asks about triangulations; Development uses the result
        /// to decide whether solids can be written.
        /// </summary>
        public bool TriangulationsSupported()
        {
            return Parent.GraphicalOutputFileFormat.IsTriangulationDataSupported();
        }

        /// <summary>
        /// Each derived class decides whether it applies to the parent's chosen format; Development
        /// also uses this as one of the gates inside HasValidConfiguration.
        /// </summary>
        public abstract bool IsCompatibleWithSelectedProduct();
        /// <summary>
        /// Each derived class reports whether the option, as currently set, would produce any
        /// output.
        /// </summary>
        public abstract bool HasValidConfiguration();
    }

    #region Blocks
    /// <summary>
    /// Settings for writing scheduled blocks to files. Unlike Development it has no parent link, so
    /// nothing here checks whether the chosen file type can hold solids.
    /// </summary>
    [Serializable]
    public class Blocks : OptionalEntity
    {
        public Blocks()
        {
            FilenamePrefix = "graphical_results";
            // Default shrinkage is 10, while the workspace block and bench plan options default to
            // 0.
            Shrinkage = 10;
            CreateSolids = true;
            FileType = GeometrySourceType.DratatoDTMFile;
            // Locations defaults to every item and Qualities to none, so a new option selects all
            // locations and no qualities.
            Locations = FilterHelper.All;
            DecimalPlaces = 2;
            Qualities = FilterHelper.Nothing;
        }

        public String FilenamePrefix { get; set; }
        public GeometrySourceType FileType { get; set; }
        public Decimal Shrinkage { get; set; }
        public Boolean CreateSolids { get; set; }
        public ItemFilter Locations { get; set; }
        public Int32 DecimalPlaces { get; set; }
        public ItemFilter Qualities { get; set; }
        /// <summary>
        /// DrapeBlocksOnDTMs is not set in the constructor, so it starts false.
        /// </summary>
        public Boolean DrapeBlocksOnDTMs { get; set; }
    }
    #endregion

    #region GemsBlocks
    /// <summary>
    /// Settings for writing blocks to a Gems workspace. The destination is a geometry source rather
    /// than a filename prefix and file type, and FieldMappings holds the GemsFieldMapping entries
    /// for that destination.
    /// </summary>
    [Serializable]
    public class GemsBlocks : OptionalEntity
    {
        private GemsGeometrySource _geometrySource;
        public GemsBlocks()
        {
            Active = false;
            Shrinkage = 0;

            // The three name fields each hold one GemsBlocksNameMappingEnum value, and their
            // defaults are period, location and group, in that order.
            Name1 = GemsBlocksNameMappingEnum.Period;
            Name2 = GemsBlocksNameMappingEnum.Location;
            Name3 = GemsBlocksNameMappingEnum.Group; 

            // FieldMappings starts as an empty list, so callers can add to it without a null
            // check. Its setter is public, so the list can still be replaced, including with null.
            FieldMappings = new List<GemsFieldMapping>();
        }

        public GemsBlocksNameMappingEnum Name1 { get; set; }
        public GemsBlocksNameMappingEnum Name2 { get; set; }
        public GemsBlocksNameMappingEnum Name3 { get; set; }

        public Decimal Shrinkage { get; set; }

        /// <summary>
        /// The setter has no equality check, so both notifications fire on every assignment, even
        /// when the same source is assigned again.
        /// </summary>
        public GemsGeometrySource GeometrySource
        {
            get
            {
                return _geometrySource;
            }
            set
            {
                _geometrySource = value;
                // The summary is derived from the source, so its change is raised too for bound
                // views to refresh the displayed path.
                RaisePropertyChanged("GeometrySource");
                RaisePropertyChanged("GeometrySourceSummary");
            }
        }

        /// <summary>
        /// Computed on each read from the current source; it is never stored.
        /// </summary>
        public String GeometrySourceSummary { get { return GeometrySourceFactory.ToAbsolutePathSerialized(_geometrySource); } }

        public IList<GemsFieldMapping> FieldMappings { get; set; }
    }
    #endregion

    #region BenchPlans
    /// <summary>
    /// Settings for writing bench plans to files. It defaults to an ASCII string file type, while
    /// Blocks defaults to a DTM file type.
    /// </summary>
    [Serializable]
    public class BenchPlans : OptionalEntity
    {
        public BenchPlans()
        {
            Active = false;
            FilenamePrefix = "results_by_elev";
            FileType = GeometrySourceType.DratatoASCIIStringFile;
            // A shrinkage of 10 matches the file-based Blocks default, while the Gems bench plan
            // option starts at 0.
            Shrinkage = 10;
            Locations = FilterHelper.All;
            DecimalPlaces = 2;
            Qualities = FilterHelper.Nothing;
        }

        public String FilenamePrefix { get; set; }
        public GeometrySourceType FileType { get; set; }
        public Decimal Shrinkage { get; set; }
        public ItemFilter Locations { get; set; }
        public Int32 DecimalPlaces { get; set; }
        public ItemFilter Qualities { get; set; }
    }
    #endregion

    #region GemsBenchPlans
    /// <summary>
    /// Workspace form of bench plans. Unlike GemsBlocks it has no name fields, only shrinkage, a
    /// destination source and field mappings.
    /// </summary>
    [Serializable]
    public class GemsBenchPlans : OptionalEntity
    {
        private GemsGeometrySource _geometrySource;
        public GemsBenchPlans()
        {
            Active = false;
            Shrinkage = 0;

            FieldMappings = new List<GemsFieldMapping>();
        }

        public Decimal Shrinkage { get; set; }

        /// <summary>
        /// Follows the same pattern as GemsBlocks: the summary is derived from the source, so both
        /// property names are raised together.
        /// </summary>
        public GemsGeometrySource GeometrySource
        {
            get
            {
                return _geometrySource;
            }
            set
            {
                _geometrySource = value;
                RaisePropertyChanged("GeometrySource");
                RaisePropertyChanged("GeometrySourceSummary");
            }
        }

        /// <summary>
        /// Recomputed from _geometrySource on every read by converting it to a serialized absolute
        /// path; it is never cached.
        /// </summary>
        public String GeometrySourceSummary { get { return GeometrySourceFactory.ToAbsolutePathSerialized(_geometrySource); } }

        public IList<GemsFieldMapping> FieldMappings { get; set; }
    }
    #endregion

    #region EndOfPeriodSurfaces
    /// <summary>
    /// Settings for writing end-of-period surfaces to files, with separate grid spacings in X and
    /// Y.
    /// </summary>
    [Serializable]
    public class EndOfPeriodSurfaces : OptionalEntity
    {
        public EndOfPeriodSurfaces()
        {
            Active = false;
            FilenamePrefix = "results_eop";
            FileType = GeometrySourceType.DratatoDTMFile;
            // Default surface grid of 25 by 25 in each direction.
            GridSpacingX = 25;
            GridSpacingY = 25;
        }

        public String FilenamePrefix { get; set; }
        public GeometrySourceType FileType { get; set; }
        public Decimal GridSpacingX { get; set; }
        public Decimal GridSpacingY { get; set; }
    }
    #endregion

    #region GemsEndOfPeriodSurfaces
    /// <summary>
    /// Workspace form of end-of-period surfaces. Unlike the other Gems options it has no
    /// FieldMappings list, and its grid spacings default to 25 like the file-based form.
    /// </summary>
    [Serializable]
    public class GemsEndOfPeriodSurfaces : OptionalEntity
    {
        private GemsGeometrySource _geometrySource;
        public GemsEndOfPeriodSurfaces()
        {
            Active = false;
            PeriodNameField = GemsEndOfPeriodSurfacesNameFieldEnum.Name1;
            GridSpacingX = 25;
            GridSpacingY = 25;
        }

        public Decimal GridSpacingX { get; set; }
        public Decimal GridSpacingY { get; set; }
        public GemsEndOfPeriodSurfacesNameFieldEnum PeriodNameField { get; set; }

        /// <summary>
        /// The source and its summary are raised together, because bound views show the summary and
        /// it is computed from this field.
        /// </summary>
        public GemsGeometrySource GeometrySource
        {
            get
            {
                return _geometrySource;
            }
            set
            {
                _geometrySource = value;
                RaisePropertyChanged("GeometrySource");
                RaisePropertyChanged("GeometrySourceSummary");

            }
        }

        public String GeometrySourceSummary { get{return GeometrySourceFactory.ToAbsolutePathSerialized(_geometrySource);} }
    }
    #endregion

    #region Development
    /// <summary>
    /// Development output writes solids as triangulations, and walls and centrelines as polylines,
    /// each gated by what the selected file format supports.
    /// </summary>
    [Serializable]
    public class Development : GraphicalOutputOptionalEntity
    {
        /// <summary>
        /// These are backing fields so the setters can raise change notifications, which lets bound
        /// views refresh when a file type or a Create flag changes.
        /// </summary>
        private GeometrySourceType _triangulationFileType;
        private GeometrySourceType _polylineFileType;

        /// <summary>
        /// The Create flags record only what the user asked for. The CanCreate methods say whether
        /// Active and the format allow each output, and HasValidConfiguration needs both.
        /// </summary>
        private Boolean _createSolids;
        private Boolean _createWalls;
        private Boolean _createCentrelines;

        /// <summary>
        /// The constructor assigns through the properties, so change notifications already fire
        /// while it runs. The format checks later read through Parent, so the parent passed here
        /// must be usable by then.
        /// </summary>
        public Development(DefaultSettings parent) : base(parent)
        {
            FilenamePrefix = "development";
            TriangulationFileType = GeometrySourceType.DratatoDTMFile;
            PolylineFileType = GeometrySourceType.DratatoASCIIStringFile;
            CreateSolids = true;
            CreateWalls = true;
            // Solids and walls start on and centrelines start off. So once the option is active,
            // and the format is compatible and supports triangulations or polylines, a new option
            // already has a valid configuration.
            CreateCentrelines = false;

            HeadingsFilter = FilterHelper.All;

            DecimalPlaces = 2;

            QualitiesFilter = FilterHelper.Nothing;
        }

        public String FilenamePrefix { get; set; }

        /// <summary>
        /// Kept apart from PolylineFileType, so triangulated and polyline outputs can each use
        /// their own file type.
        /// </summary>
        public GeometrySourceType TriangulationFileType
        {
            get
            {
                return _triangulationFileType;
            }

            set
            {
                _triangulationFileType = value;
                RaisePropertyChanged("TriangulationFileType");
            }
        }

        public GeometrySourceType PolylineFileType
        {
            get
            {
                return _polylineFileType;
            }

            set
            {
                _polylineFileType = value;
                RaisePropertyChanged("PolylineFileType");
            }
        }

        public Boolean CreateSolids
        {
            get
            {
                return _createSolids;
            }

            set
            {
                _createSolids = value;
                RaisePropertyChanged("CreateSolids");
            }
        }

        /// <summary>
        /// Solids need triangulation support in the chosen format as well as the option being
        /// active.
        /// </summary>
        public Boolean CanCreateSolids()
        {
            // Active is tested first, and && short-circuits, so an inactive option returns false
            // without reading Parent.
            return Active && TriangulationsSupported();
        }

        public Boolean CreateWalls
        {
            get
            {
                return _createWalls;
            }

            set
            {
                _createWalls = value;
                RaisePropertyChanged("CreateWalls");
            }
        }

        /// <summary>
        /// Walls and centrelines both need polyline support, so one format check gates both.
        /// </summary>
        public Boolean CanCreateWalls()
        {
            return Active && PolylinesSupported();
        }

        public Boolean CreateCentrelines
        {
            get
            {
                return _createCentrelines;
            }

            set
            {
                _createCentrelines = value;
                RaisePropertyChanged("CreateCentrelines");
            }
        }

        public Boolean CanCreateCentrelines()
        {
            return Active && PolylinesSupported();
        }

        public ItemFilter HeadingsFilter { get; set; }

        public Int32 DecimalPlaces { get; set; }

        public ItemFilter QualitiesFilter { get; set; }

        /// <summary>
        /// Compares the parent's format with a single ProductType value, so any other format counts
        /// as compatible.
        /// </summary>
        public override bool IsCompatibleWithSelectedProduct()
        {
            // Development output is not offered when the chosen format is the results format.
            return Parent.GraphicalOutputFileFormat != ProductType.MineSched_Results;
        }

        /// <summary>
        /// Valid only when active, compatible, and at least one requested output is also supported
        /// by the format. For example, walls on with a format that has no polylines, and solids and
        /// centrelines off, gives false.
        /// </summary>
        public override bool HasValidConfiguration()
        {
            // These early returns mean an inactive or incompatible option is never reported valid,
            // whatever its Create flags are.
            if (!Active) return false;
            if (!IsCompatibleWithSelectedProduct()) return false;

            // An output counts only when it is both allowed and requested. For example, solids on
            // with triangulation support makes this true, and the result below is then true even
            // with walls and centrelines off.
            var canDevsBeSolids = CanCreateSolids() && CreateSolids;
            var canDevsBeCentrelines = CanCreateCentrelines() && CreateCentrelines;
            var canDevsBeWalls = CanCreateWalls() && CreateWalls;

            // Any one output that is both allowed and requested is enough for the configuration to
            // be valid.
            return canDevsBeSolids || canDevsBeCentrelines || canDevsBeWalls;
        }
    }
    #endregion

    #region GemsDevelopment
    /// <summary>
    /// Workspace form of development output, with its own geometry source and field mappings for
    /// solids, walls, centrelines and tunnels. It derives from OptionalEntity directly, so it has
    /// no parent and makes no format checks.
    /// </summary>
    [Serializable]
    public class GemsDevelopment : OptionalEntity
    {
        /// <summary>
        /// Each of these sources has a matching Summary property, and its setter raises
        /// notifications for both names.
        /// </summary>
        private GemsGeometrySource _solidsGeometrySource;
        private GemsGeometrySource _wallsGeometrySource;
        private GemsGeometrySource _centrelinesGeometrySource;
        /// <summary>
        /// The tunnels source is not serialized, so it is null after the object is rebuilt and must
        /// be set again.
        /// </summary>
        [NonSerialized]
        private GemsGeometrySource _tunnelsGeometrySource;

        public GemsDevelopment()
        {
            // All development outputs to the workspace start off; the user must turn each on.
            CreateSolids = false;
            // The solids name fields default to generated, location and period, in that order.
            SolidsName1 = GemsDevelopmentSolidsNameMappingEnum.Generated;
            SolidsName2 = GemsDevelopmentSolidsNameMappingEnum.Location;
            SolidsName3 = GemsDevelopmentSolidsNameMappingEnum.Period;

            CreateWalls = false;
            CreateCentrelines = false;

            HeadingsFilter = FilterHelper.All;

            // All four mapping lists start empty, so each output can receive mappings without a
            // null check.
            CentrelinesFieldMappings = new List<GemsFieldMapping>();
            WallsFieldMappings = new List<GemsFieldMapping>();
            SolidsFieldMappings = new List<GemsFieldMapping>();
            TunnelsFieldMappings = new List<GemsFieldMapping>();
        }
        
        public Boolean CreateSolids { get; set; }
        /// <summary>
        /// Assigning a source refreshes both the source and its derived summary for bound views.
        /// </summary>
        public GemsGeometrySource SolidsGeometrySource
        {
            get
            {
                return _solidsGeometrySource;
            }
            set
            {
                _solidsGeometrySource = value;
                RaisePropertyChanged("SolidsGeometrySource");
                RaisePropertyChanged("SolidsGeometrySourceSummary");
            }
        }
        public String SolidsGeometrySourceSummary { get { return GeometrySourceFactory.ToAbsolutePathSerialized(_solidsGeometrySource); } }
        public IList<GemsFieldMapping> SolidsFieldMappings { get; set; }
        public GemsDevelopmentSolidsNameMappingEnum SolidsName1 { get; set; }
        public GemsDevelopmentSolidsNameMappingEnum SolidsName2 { get; set; }
        public GemsDevelopmentSolidsNameMappingEnum SolidsName3 { get; set; }


        public Boolean CreateWalls { get; set; }
        public GemsGeometrySource WallsGeometrySource
        {
            get
            {
                return _wallsGeometrySource;
            }
            set
            {
                _wallsGeometrySource = value;
                RaisePropertyChanged("WallsGeometrySource");
                RaisePropertyChanged("WallsGeometrySourceSummary");
            }
        }
        public String WallsGeometrySourceSummary { get { return GeometrySourceFactory.ToAbsolutePathSerialized(_wallsGeometrySource); } }

        public IList<GemsFieldMapping> WallsFieldMappings { get; set; }


        public Boolean CreateCentrelines { get; set; }
        public GemsGeometrySource CentrelinesGeometrySource
        {
            get
            {
                return _centrelinesGeometrySource;
            }
            set
            {
                _centrelinesGeometrySource = value;
                RaisePropertyChanged("CentrelinesGeometrySource");
                RaisePropertyChanged("CentrelinesGeometrySourceSummary");
            }
        }
        public String CentrelinesGeometrySourceSummary { get { return GeometrySourceFactory.ToAbsolutePathSerialized(_centrelinesGeometrySource); } }
        public IList<GemsFieldMapping> CentrelinesFieldMappings { get; set; }

        /// <summary>
        /// UpdateTunnels is not set in the constructor, so it starts false. It pairs with the
        /// tunnels source below.
        /// </summary>
        public Boolean UpdateTunnels { get; set; }
        public GemsGeometrySource TunnelsGeometrySource
        {
            get
            {
                return _tunnelsGeometrySource;
            }
            set
            {
                _tunnelsGeometrySource = value;
                RaisePropertyChanged("TunnelsGeometrySource");
                RaisePropertyChanged("TunnelsGeometrySourceSummary");
            }
        }

        /// <summary>
        /// After the object is rebuilt from serialized form, this is computed from a null tunnels
        /// source until the source is set again.
        /// </summary>
        public String TunnelsGeometrySourceSummary { get { return GeometrySourceFactory.ToAbsolutePathSerialized(_tunnelsGeometrySource); } }
        public IList<GemsFieldMapping> TunnelsFieldMappings { get; set; }

        /// <summary>
        /// Defaults to all headings. This form has no qualities filter, unlike the file-based
        /// Development.
        /// </summary>
        public ItemFilter HeadingsFilter { get; set; }
    }
    #endregion

    /// <summary>
    /// Plain holder that pairs a workspace URI with field mappings. It has no Active flag, no
    /// defaults and no change notifications, so FieldMappings starts null.
    /// </summary>
    [Serializable]
    public class GemsHaulageResultMapping
    {
        public String WorkspacseUri { get; set; }
        public IList<GemsFieldMapping> FieldMappings { get; set; }
    }
}
