using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MineSched.Model.Activities;
using MineSched.Model.Constraints;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Model
{
	/// <summary>
	/// Entity class that represents a mining location
	/// </summary>
	public class LocationDefinition : BaseLocationDefinition, ICloneable, ISequenceNode, INamedObject, IComparable
	{
		/// <summary>
		/// Sentinel returned by DTMObjectInt when DTMObject is empty or does not parse as an
		/// integer.
		/// </summary>
		public const int EmptyLocationDTMObject = -1;
		#region Public Enums

		/// <summary>
		/// Enum that indicates if the location is a mining or fill
		/// </summary>
		public enum LocationTypes 
		{ 
			Mining,
			Fill,
			Setting,
			Chain,
			BlockModel,
			Development,
			Path,
			DevelopmentByActivity,
			TemporaryStorage,
			UG,
			Location,
		}

		/// <summary>
		/// Enum that indicates the mining methods available for mining locations
		/// </summary>
		[EnumVariation("", "TooltipInfoMineBy", "TooltipInfoFillBy")]
		public enum MiningMethods
		{
			Benches,
			Polygons,
			Whole,
			BenchPolygons,
			/// <summary>
			/// 3D models with extruded polygons/solids
			/// </summary>
			Solids,
			SlopingFaces,
			Boundary,
			BoundaryWithHeight,
			AutoGroup,
			AutoGroup2,
			AutoGroup3,
			RecomputeAutoGroup,
			RecomputeAutoGroup2,
			Dipping,
			Slicing,
			Floor,
			Path,
			SolidETBS,
			SeamRoof,
			Line,
			Mechanized,
			ShrinkageStope,
			PillarBench,
			PillarStope,
			CableBolted,
			GroupChevron,
			StringChevron,
			Long,
			CutGroup,
			Cut,
			Slice,
			SlicingWide,
			SlicingFlitch,
			SlicingNarrow,
			BenchStrings,
			Stope,
			Elements,
			Level,
			Highwall,
			Flat,
			Stockpile,
			UndergroundLongwall,
			UndergroundShortwall,
			BoardPillar,
			RoomAndPillar,
			BenchContouring,
			Gantry,
			Longwall,
			Cut_and_cover,
			Top_Coal_Cave,
			UG,
			Sublevel,
		}

		/// <summary>
		/// Enum that indicates the directions available for mining locations
		/// </summary>
		[EnumVariation("", "TooltipInfo")]
		public enum Directions 
		{ 
			North, 
			East, 
			South, 
			West, 
			None, 
			All, 
			Radial, 
			Roaming,
			DField,
			Azimuth,
			Faceslice,
			SublevelSublift,
			SublevelSuperlift,
			FixedAngle,
			GroupNorthAscending,
			GroupNorthDescending,
			GroupSouthAscending,
			Curtain,
			Ring,
			Automatic,
			Down,
			Left,
			Right,
			Solid,
			Wander,
			Z,
			Up,
			Undefined,
			Custom,
			Fan,
			Round,
			Vertical,
			East2West,
			West2East,
			North2South,
			South2North,
			Compute_deepest_less_than_elevation_1,
			Compute_canditate_with_bigger_tonnes_than_elevation_less_than_1,
			NEtoSWBackhoe,
			NWtoSEBackhoe,
			SEtoNWBackhoe,
			Normal,
		}

		/// <summary>
		/// Enum that indicates the elevation references available for mining locations
		/// </summary>
		public enum BenchElevations 
		{ 
			Top, 
			Middle, 
			Bottom,
			KeepHomogenous,
			NoAdjustments,
			Centre,
			Floor,
			Index,
			MultipleBottom,
		}

		public enum PartialConstraintType
		{
			Undefined,
			/// <summary>
			/// Location polygon will be used for constraint
			/// </summary>
			Polygon,
			/// <summary>
			/// Solids will be used for constraint
			/// </summary>
			Solid,
			Constraint1,
			Constraint2,
			Constraint3,
			Constraint4,
			Constraint5,
			Constraint6,
			None,
			Millions,
			Mass,
			Thousands,
			Hundreds,
			Tens,
			Units,
			Tenths,
			Hundredths,
			Thousandths,
			NotApplicable,
			Spatial,
			External_Surface,
			Forward_External_Surface,
			Rear_External_Surface,
			Internal_Surface,
			Forward_Internal_Surface,
			Rear_Internal_Surface,
			Optimisation_Ring,
			Pillar,
		}

        /// <summary>
        /// Enum that indicates the start positions available for mining locations
        /// </summary>
        public enum StartPositionType
        {
            North,
            East,
            South,
            West,
            /// <summary>
            /// Deprecated Vulcan start position. The location file is assumed to be in a .str
            /// file that was created by Vulcan and is still straight from Vulcan.
            /// </summary>
			StringNumber,
			/// <summary>
			/// Deprecated Vulcan start position (but now almost certainly not straight from vulcan). 
			/// The location file is assumed to be in a .str file that was created by Vulcan. But 
			/// might have had its tail ends removed.
			/// </summary>
			XYCoordinate,
			/// <summary>
			/// The location file is assumed to be in a .str file that could have come from any system.
			/// </summary>
			StringFile,
			/// <summary>
			/// The location file is in the data node in a CSV like format. This format will ignore our private string data 
			/// tables.
			/// </summary>
			CSVFile,
            String,
            XY,
            Design,
            Shape,
            IndexedString,
            Time,
            StringTargets,
            UsingFile,
            AbsoluteCoordinate,
            DirectionsFile,
		}

		/// <summary>
		/// Enum that indicates the location configuration (ie is it on surface or underground).
		/// </summary>
		[NonLocalised]
		public enum LocationConfiguration
		{
			Unknown, Surface, Underground,
			CollectionMembership,
			Roamer,
			Rectangle,
			Both,
			OreBin,
			Horizontal,
			HeadingConfiguration,
			ExternallyCrushed,
		}

		/// <summary>
		/// Enum that indicates the location type together with its configuration.
		/// </summary>
		[NonLocalised]
		public enum LocationTypeAndConfig
		{
			Unknown, SurfaceMining, UndergroundMining, Fill,
			FullScenarioSurface,
			FullScenarioUnderground,
			StatioNareyPoint,
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Shared by every instance: turning this off silences property-change events on all
		/// locations at once, not just one.
		/// </summary>
		private static bool raiseEventsFlag = true;

		public static bool RaiseEventsFlag
		{
			get { return LocationDefinition.raiseEventsFlag; }
			set { LocationDefinition.raiseEventsFlag = value; }
		}

		protected override bool RaiseEvents()
		{
			return LocationDefinition.RaiseEventsFlag;
		}


		/// <summary>
		/// Active field. TRUE if this location is active for data generation, otherwise false.
		/// </summary>
		bool active;
		public override bool Active
		{
			get 
			{ 
				return this.active; 
			}
			set 
			{
				if (this.active != value)
				{
					this.active = value;
					this.FirePropertyChanged("Active");
				}
			}
		}

		/// <summary>
		/// Surface locations never belong to a collection, so the getter returns null for them even
		/// when a collection was assigned. Other locations fall back to
		/// MiningLocationsCollection.Default when none is set.
		/// </summary>
		public MiningLocationsCollection Collection
		{
			get { 
				return this.Configuration == LocationConfiguration.Surface? null 
					: this.collection ?? MiningLocationsCollection.Default;
			}
			set
			{
				// Old and new values are read through the getter, so the change event fires only
				// when the effective collection changes. Assigning a collection to a surface
				// location stays null on both sides and raises nothing.
				var oldValue = this.Collection;
				this.collection = value;
				var newValue = this.Collection;

				if (oldValue != newValue)
				{
					this.FirePropertyChanged("Collection");
				}
			}
		}

		/// <summary>
		/// The user defined parameters for this location.
		/// </summary>
		public LocationParameter UserParameters
		{
			get 
			{
				// Created lazily on first read and linked back to this location, so the getter
				// never returns null.
				if (this.userParams == null)
				{
					this.userParams = new LocationParameter() { LocationDefinition = this };
				}

				return this.userParams;
			}
			
		}

		/// <summary>
		/// Locate whether this location is Fill or Mining
		/// </summary>
		public LocationTypes LocationType
		{
			get
			{
				// Only Fill maps to Fill. Unknown, SurfaceMining and UndergroundMining all report
				// Mining.
				if (this.typeAndConfiguration == LocationTypeAndConfig.Fill)
				{
					return LocationTypes.Fill;
				}

				return LocationTypes.Mining;
			}
		}

		/// <summary>
		/// Locate whether this location is on surface or underground
		/// </summary>
		public LocationConfiguration Configuration
		{
			get
			{
				switch (this.typeAndConfiguration)
				{
					case LocationTypeAndConfig.Unknown: return LocationConfiguration.Unknown;
					case LocationTypeAndConfig.UndergroundMining: return LocationConfiguration.Underground;
					// SurfaceMining and Fill both report Surface, so a fill location counts as
					// surface and gets no collection.
					default: return LocationConfiguration.Surface;
				}
			}
		}

		/// <summary>
		/// Get/Set the <see cref="LocationTypeAndConfig"/>
		/// </summary>
		public LocationDefinition.LocationTypeAndConfig TypeAndConfiguration
		{
			get { return this.typeAndConfiguration; }
			set
			{
				if (this.typeAndConfiguration != value)
				{
					this.typeAndConfiguration = value;
					// LocationType and Configuration are derived from this value, so their change
					// events are raised with it for bound views.
					this.FirePropertyChanged("TypeAndConfiguration");
					this.FirePropertyChanged("LocationType");
					this.FirePropertyChanged("Configuration");
				}
			}
		}

		GeologicalModelSource geologicalSource;
		public GeologicalModelSource GeologicalSource
		{
			get { return this.geologicalSource; }
			set 
			{
				if (this.geologicalSource != value)
				{
					this.geologicalSource = value;
					this.FirePropertyChanged("GeologicalSource");
				}
			}
		}	

		Dictionary<Activity, ActivityLocationProperties> activityProperties = new Dictionary<Activity, ActivityLocationProperties>();
		public Dictionary<Activity, ActivityLocationProperties> ActivityProperties
		{
			get { return activityProperties; }
		}

		LocationDefinition.MiningMethods miningMethod;
		public LocationDefinition.MiningMethods MiningMethod
		{
			get { return this.miningMethod; }
			set
			{
				if (this.miningMethod != value)
				{
					this.miningMethod = value;
					this.FirePropertyChanged("MiningMethod");
				}
			}
		}

		string groupRange;
		public string GroupRange
		{
			get { return this.groupRange; }
			set
			{
				if (this.groupRange != value)
				{
					this.groupRange = value;
					this.FirePropertyChanged("GroupRange");
				}
			}
		}

		LocationDefinition.Directions direction;
		public LocationDefinition.Directions Direction
		{
			get { return this.direction; }
			set
			{
				if (this.direction != value)
				{
					this.direction = value;
					this.FirePropertyChanged("Direction");
				}
			}
		}

		decimal directionNumber;
		public decimal DirectionNumber
		{
			get { return this.directionNumber; }
			set
			{
				if (this.directionNumber != value)
				{
					this.directionNumber = value;
					this.FirePropertyChanged("DirectionNumber");
				}
			}
		}

		string directionDField;
		public string DirectionDField
		{
			get { return this.directionDField; }
			set
			{
				if (this.directionDField != value)
				{
					this.directionDField = value;
					this.FirePropertyChanged("DirectionDField");
				}
			}
		}

		bool consolidateBlocks;
		public bool ConsolidateBlocks
		{
			get { return this.consolidateBlocks; }
			set
			{
				if (this.consolidateBlocks != value)
				{
					this.consolidateBlocks = value;
					this.FirePropertyChanged("ConsolidateBlocks");
				}
			}
		}

		public bool ConsolidateBlocksConsideringMiningDirection
		{
			get
			{
				// Relies on the enum order: North, East, South and West come before None, so "<=
				// West" picks the four compass directions. Reordering Directions would change this
				// test. Azimuth and DField also qualify; None, All, Radial and Roaming do not.
				return this.ConsolidateBlocks && ((Direction == Directions.Azimuth) || (Direction <= Directions.West || (Direction == Directions.DField)));
			}
		}

		decimal blockSizeY;
		public decimal BlockSizeY
		{
			get { return this.blockSizeY; }
			set
			{
				if (this.blockSizeY != value)
				{
					this.blockSizeY = value;
					this.FirePropertyChanged("BlockSizeY");
				}
			}
		}

		decimal blockSizeX;
		public decimal BlockSizeX
		{
			get { return this.blockSizeX; }
			set
			{
				if (this.blockSizeX != value)
				{
					this.blockSizeX = value;
					this.FirePropertyChanged("BlockSizeX");
				}
			}
		}

		LocationDefinition.BenchElevations benchElevation;
		public LocationDefinition.BenchElevations BenchElevation
		{
			get { return this.benchElevation; }
			set
			{
				if (this.benchElevation != value)
				{
					this.benchElevation = value;
					this.FirePropertyChanged("BenchElevation");
				}
			}
		}

		string firstBenchElevation;
		public string FirstBenchElevation
		{
			get { return this.firstBenchElevation; }
			set
			{
				if (this.firstBenchElevation != value)
				{
					this.firstBenchElevation = value;
					this.FirePropertyChanged("FirstBenchElevation");
				}
			}
		}

		string lastBenchElevation;
		public string LastBenchElevation
		{
			get { return this.lastBenchElevation; }
			set
			{
				if (this.lastBenchElevation != value)
				{
					this.lastBenchElevation = value;
					this.FirePropertyChanged("LastBenchElevation");
				}
			}
		}

		string benchHeight;
		public string BenchHeight
		{
			get { return this.benchHeight; }
			set
			{
				if (this.benchHeight != value)
				{
					this.benchHeight = value;
					this.FirePropertyChanged("BenchHeight");
				}
			}
		}

		private IGeometrySource _stringGeometrySource;
		public IGeometrySource StringGeometrySource
		{
			get
			{
				return this._stringGeometrySource;
			}
			set
			{
				// The source is stored first; StringFilename holds only its serialized form and is
				// refreshed from it here.
				this._stringGeometrySource = value;
				var serialized = GeometrySourceFactory.ToSerialized(this._stringGeometrySource);
				// The first assignment only records the file name. GroupRange is left alone
				// because there was no earlier file for it to refer to.
				if (stringFilename == null)
				{
					stringFilename = (FileReference)serialized;
					FirePropertyChanged("StringFilename");
				}
				else if (stringFilename.Value != serialized)
				{
					stringFilename = (FileReference)serialized;
					FirePropertyChanged("StringFilename");
					//Need to wipe the string number constraint as it is no longer valid.
					if (miningMethod == MiningMethods.BenchPolygons || miningMethod == MiningMethods.Polygons)
					{
						// Written to the field directly, with its own event, so the setter's
						// equality check is bypassed and the event is raised even if the range was
						// already empty.
						this.groupRange = string.Empty;
						this.FirePropertyChanged("GroupRange");
					}
				}
			}
		}

		FileReference stringFilename;
		public FileReference StringFilename
		{
			get
			{
				return stringFilename;
			}
			set
			{
				if (stringFilename != value)
				{
					// The file name is not stored here; the new source is built from it and the
					// StringGeometrySource setter writes the serialized form back. The stored
					// value may therefore differ from the value assigned.
					this.StringGeometrySource = GeometrySourceFactory.FromSerialized(this.WorkingDirectory, (string)value);
				}
			}
		}

		FileReference dtmFilePath;
		public FileReference DTMFilePath
		{
			get
			{
				return dtmFilePath;
			}
			set
			{
				if (dtmFilePath != value)
				{
					// Goes through GeometrySource, which owns dtmFilePath and raises the
					// DTMFilePath event.
					this.GeometrySource = GeometrySourceFactory.FromSerialized(this.WorkingDirectory, (string)value);
				}
			}
		}

		string dtmObject;
		public string DTMObject
		{
			get
			{
				return dtmObject;
			}
			set
			{
				if (dtmObject != value)
				{
					dtmObject = value;
					FirePropertyChanged("DTMObject");
				}
			}
		}

		public int DTMObjectInt
		{
			get
			{
				int result;
				// An empty or non-numeric DTMObject gives -1 instead of throwing.
				if (string.IsNullOrEmpty(this.DTMObject) || !int.TryParse(this.DTMObject, out result))
				{
					return EmptyLocationDTMObject;
				}
				return result;
			}
		}

		FileReference solidsFilename;
		public FileReference SolidsFilename
		{
			get
			{
				return solidsFilename;
			}
			set
			{
				if (solidsFilename != value)
				{
					// Same round trip as StringFilename: SolidsGeometrySource stores the
					// serialized form and raises the event.
					this.SolidsGeometrySource = GeometrySourceFactory.FromSerialized(this.WorkingDirectory, (string)value);
				}
			}
		}

		private IGeometrySource _solidsGeometrySource;
		public IGeometrySource SolidsGeometrySource
		{
			get
			{
				return this._solidsGeometrySource;
			}
			set
			{
				this._solidsGeometrySource = value;
				var serialized = GeometrySourceFactory.ToSerialized(value);
				// The event is raised only when the serialized name actually changes, although the
				// source itself is always replaced.
				if (this.solidsFilename != (FileReference)serialized)
				{
					this.solidsFilename = (FileReference)serialized;
					this.FirePropertyChanged("SolidsFilename");
				}
			}
		}
		
		bool usePartialPercentages;
		public bool UsePartialPercentages
		{
			get
			{
				return usePartialPercentages;
			}
			set
			{
				if (usePartialPercentages != value)
				{
					usePartialPercentages = value;
					FirePropertyChanged("UsePartialPercentages");
				}
			}
		}

		PartialConstraintType partialConstraint;
		public PartialConstraintType PartialConstraint
		{
			get
			{
				return partialConstraint;
			}
			set
			{
				if (partialConstraint != value)
				{
					partialConstraint = value;
					FirePropertyChanged("PartialConstraint");
				}
			}
		}

		int partialPrecision;
		public int PartialPrecision
		{
			get
			{
				return partialPrecision;
			}
			set
			{
				if (partialPrecision != value)
				{
					partialPrecision = value;
					FirePropertyChanged("PartialPrecision");
				}
			}
		}

		decimal delayBeforeActivity;
		public decimal DelayBeforeActivity
		{
			get { return delayBeforeActivity; }
			set
			{
				if (delayBeforeActivity != value)
				{
					delayBeforeActivity = value;
					FirePropertyChanged("DelayBeforeActivity");
				}
			}
		}

		decimal delayAfterActivity;
		public decimal DelayAfterActivity
		{
			get { return delayAfterActivity; }
			set
			{
				if (delayAfterActivity != value)
				{
					delayAfterActivity = value;
					FirePropertyChanged("DelayAfterActivity");
				}
			}
		}

		FixedBindingList<ConstraintReference> constraints = new FixedBindingList<ConstraintReference>();
		public FixedBindingList<ConstraintReference> Constraints
		{
			get { return this.constraints; }
		}

		private IGeometrySource _upperGeometrySource;
		public IGeometrySource UpperGeometrySource
		{
			get
			{
				return this._upperGeometrySource;
			}
			set
			{
				this._upperGeometrySource = value;
				var serialized = GeometrySourceFactory.ToSerialized(this._upperGeometrySource);
				if (upperDTMFilename != serialized)
				{
					upperDTMFilename = serialized;
					this.FirePropertyChanged("UpperDTMFilename");
				}
			}
		}

		string upperDTMFilename;
		public string UpperDTMFilename
		{
			get
			{
				return this.upperDTMFilename;
			}
			set
			{
				if (this.upperDTMFilename != value)
				{
					// Resolved against WorkingDirectory, so relative names depend on the current
					// GeometrySource or DefaultWorkingDirectory.
					this.UpperGeometrySource = GeometrySourceFactory.FromSerialized(this.WorkingDirectory, value);
				}
			}
		}

		private IGeometrySource _lowerGeometrySource;
		public IGeometrySource LowerGeometrySource
		{
			get
			{
				return this._lowerGeometrySource;
			}
			set
			{
				this._lowerGeometrySource = value;
				var serialized = GeometrySourceFactory.ToSerialized(this._lowerGeometrySource);
				if (lowerDTMFilename != serialized)
				{
					lowerDTMFilename = serialized;
					this.FirePropertyChanged("LowerDTMFilename");
				}
			}
		}

		string lowerDTMFilename;
		public string LowerDTMFilename
		{
			get
			{
				return lowerDTMFilename;
			}
			set
			{
				if (lowerDTMFilename != value)
				{
					LowerGeometrySource = GeometrySourceFactory.FromSerialized(WorkingDirectory, value);
				}
			}
		}

		LocationDefinition.StartPositionType startPosition;
		public LocationDefinition.StartPositionType StartPosition
		{
			get { return startPosition; }
			set
			{
				if (startPosition != value)
				{
					startPosition = value;
					this.FirePropertyChanged("StartPosition");
				}
			}
		}

		Int32 startPositionStringNumber;
		public Int32 StartPositionStringNumber
		{
			get { return startPositionStringNumber; }
			set
			{
				if (startPositionStringNumber != value)
				{
					startPositionStringNumber = value;
					this.FirePropertyChanged("StartPositionStringNumber");
				}
			}
		}

		decimal startPositionX;
		public decimal StartPositionX
		{
			get { return startPositionX; }
			set
			{
				if (startPositionX != value)
				{
					startPositionX = value;
					this.FirePropertyChanged("StartPositionX");
				}
			}
		}

		private LocationTypeAndConfig typeAndConfiguration;

		decimal startPositionY;
		public decimal StartPositionY
		{
			get { return startPositionY; }
			set
			{
				if (startPositionY != value)
				{
					startPositionY = value;
					this.FirePropertyChanged("StartPositionY");
				}
			}
		}

		private FileReference startPositionFile;
		public FileReference StartPositionFile
		{
			get { return startPositionFile; }
			set
			{
				if (this.startPositionFile != value)
				{
					this.startPositionFile = value;
					this.FirePropertyChanged("StartPositionFile");
				}
			}
		}

		/// <summary>
		/// Holds the diagnostic report from the last model preparation.
		/// </summary>
		private XElement lastPrepareModelStatus;
		public XElement LastPrepareModelStatus
		{
			get { return lastPrepareModelStatus; }
			set
			{
				// No change event is raised here or for PrepareModelTimeStamp.
				this.lastPrepareModelStatus = value;
			}
		}

		/// <summary>
		/// Holds the time stamp for the last time the model was prepared on this location.
		/// </summary>
		private ModificationSnapshot prepareModelTimeStamp;
		public ModificationSnapshot PrepareModelTimeStamp
		{
			get { return prepareModelTimeStamp; }
			set
			{
				this.prepareModelTimeStamp = value;
			}
		}

		string comments;
		public string Comments
		{
			get { return this.comments; }
			set
			{
				if (this.comments != value)
				{
					this.comments = value;
					this.FirePropertyChanged("Comments");
				}
			}
		}

		/// <summary>
		/// User-defined variables assigned to this location.
		/// </summary>
		LocationParameter userParams;

		/// <summary>
		/// Whether this location takes the waste, preview, ore or reclaimed material that a
		/// material movement rule sends to its typed destinations.
		/// </summary>
		public bool IsWasteDestination { get; set; }
		public bool IsPreviewDestination { get; set; }
		public bool IsOreDestination { get; set; }
		public bool IsReclaimDestination { get; set; }

		#region Runtime Values
		private DTMDefinition dtm;
		public DTMDefinition DTM
		{
			get { return dtm; }
			// No change event is raised for the DTM.
			set { if (this.dtm != value) this.dtm = value; }
		}

		
		/// <summary>
		/// Location collection this location belongs to.
		/// </summary>
		MiningLocationsCollection collection;

		/// <summary>
		/// use <see cref="GeometrySource"/> instead
		/// </summary>
		IGeometrySource _geometrySource;

		/// <summary>
		/// Serialized <see cref="IGeometrySource"/>
		/// </summary>
		public IGeometrySource GeometrySource
		{
			get => this._geometrySource;
			set
			{
				// Replacing this source also changes WorkingDirectory, which the other geometry
				// setters use to resolve file names.
				this._geometrySource = value;
				var serialized = GeometrySourceFactory.ToSerialized(this._geometrySource);
				if (dtmFilePath != (FileReference)serialized)
				{
					dtmFilePath = (FileReference)serialized;
					FirePropertyChanged("DTMFilePath");
				}
			}
		}
		/// <summary>
		/// Returns the working directory for resolving relative geometry source files.
		/// The geometry source's working directory is used when a geometry source is set, otherwise the default working directory.
		/// </summary>
		public string WorkingDirectory => this.GeometrySource == null ? this.DefaultWorkingDirectory : this.GeometrySource.WorkingDirectory;

		/// <summary>
		/// Default working directory used when no geometry source is set.
		/// </summary>
		public string DefaultWorkingDirectory { get; set; }

		/// <summary>
		/// Stores the location detail summary data.
		/// </summary>
		/// <param name="data">A pre-keyed data dictionary</param>
		public void StoreLocationDetailData(IDictionary<string, SummaryData> data) => this.detailData = data;

		/// <summary>
		/// Returns the stored location detail summary data.
		/// </summary>
		/// <returns>The location detail data dictionary, or an empty dictionary if the location has none.</returns>
		public IDictionary<string, SummaryData> GetLocationDetailData()
		{
			// A new empty dictionary is returned on each call when nothing is stored, so writes to
			// it are not kept on the location.
			return this.detailData ?? new Dictionary<string, SummaryData>();
		}

		/// <summary>
		/// Backing store for the location detail summary data.
		/// </summary>
		IDictionary<string, SummaryData> detailData;

		#endregion
		#endregion

		#region Constructors
		public LocationDefinition()
			: base()
		{
			this.active = true;

			// Set through the properties, so change events are raised during construction whenever
			// RaiseEventsFlag is on.
			this.BlockSizeX = 50;
			this.BlockSizeY = 50;
			this.BenchElevation = BenchElevations.Middle;

			// Assigned to the field, so no event is raised.
			this.partialPrecision = 3;

            this.typeAndConfiguration = LocationTypeAndConfig.Unknown;
        }
		#endregion

		#region Public Methods
		public LocationDefinition Clone()
		{
			// MemberwiseClone shares every reference field with the source. Only the constraints
			// and activity properties are rebuilt below; geometry sources, user parameters,
			// collection and detail data remain shared.
			LocationDefinition result = (LocationDefinition)MemberwiseClone();

			//Deep copy
			result.ResetPropertyChanged();

			result.constraints = new FixedBindingList<ConstraintReference>();
			for (int i = 0; i < this.Constraints.Count; ++i)
			{
				// References whose Constraint is null are dropped, so the clone can hold fewer
				// entries than the source.
				if (this.Constraints[i].Constraint != null)
					result.Constraints.Add(new ConstraintReference(this.Constraints[i].Constraint.Clone()));
			}

			result.activityProperties = new Dictionary<Activity, ActivityLocationProperties>();
			foreach (KeyValuePair<Activity, ActivityLocationProperties> kvp in this.activityProperties)
			{
				// Activity keys are shared between the two locations; only the property values are
				// cloned.
				result.activityProperties[kvp.Key] = kvp.Value.Clone();
			}

			return result;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
		#region IComparable Members

		public int CompareTo(object otherObject)
		{
			// Ordering is by Name and ignores case. Any object that is not an ISequenceNode,
			// including null, sorts after this one.
			var other = otherObject as ISequenceNode;
			if (other != null)
				return String.Compare(this.Name, other.Name, StringComparison.OrdinalIgnoreCase);
			else
				return -1;
		}

		#endregion

		public override string ToString()
		{
			return this.Name;
		}

		#region ISequenceNode Members

		/// <summary>
		/// Locations take part in sequencing with no links of their own; both lists are always
		/// empty.
		/// </summary>
		IEnumerable<ISequenceNode> ISequenceNode.Predecessors
		{
			get { return new ISequenceNode[0]; }
		}

		IEnumerable<ISequenceNode> ISequenceNode.Succesors
		{
			get { return new ISequenceNode[0]; }
		}

		#endregion
		#endregion
	}
}
