/*
 * Holds the whole setup of a mine schedule as bindable lists of definitions, all created by Init
 * from the constructor, and answers queries over them. Name lookups are dictionaries built on
 * first read: CreateLookup hooks the source list's ListChanged event to empty the dictionary, and
 * the property getter refills it through UpdateLookup whenever it finds it empty. Combined views
 * join several lists into one, such as all material holders, and feed wildcard and exact-name
 * resolution. Changes to the location list go to two handlers in turn. The first keeps the initial
 * production and surface priority lists and the development design's locations in step; the second
 * raises LocationsWithGraphicsChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using MineSched.Model.Development;
using MineSched.Model.Activities;
using MineSched.Model.Haulage;
using MineSched.Util;
using SpreadsheetGear;

namespace MineSched.Model
{
	/// <summary>
	/// Root object of a schedule's setup. Every list field is non-null once the constructor has run
	/// Init, so getters that read them need no null checks except for the priority-change lists,
	/// which may be set to null.
	/// </summary>
	public class ScheduleDefinition
	{
		/// <summary>
		/// Matches one character allowed in a location name: a word character, a hyphen or a slash.
		/// InvalidLocationNameCharacters is its complement and is the pattern MakeSafeName
		/// replaces.
		/// </summary>
		public static readonly Regex ValidLocationNameCharacters = new Regex(@"[\w\-/]");
		public static readonly Regex InvalidLocationNameCharacters = new Regex(@"[^\w\-/]");
		/// <summary>
		/// Same as the location pattern without the slash, so a plain name may not contain '/'.
		/// </summary>
		public static readonly Regex ValidNameCharacters = new Regex(@"[\w\-]");
		public static readonly Regex InvalidNameCharacters = new Regex(@"[^\w\-]");
		/// <summary>
		/// Unanchored and starred, so it matches the longest leading run of allowed characters,
		/// which may be empty; for example Match("ab/c") yields "ab" and Match("/x") yields "".
		/// </summary>
		public static readonly Regex ValidName = new Regex(@"(\w|\-)*");
		public static readonly Regex ValidLocationName = new Regex(@"(\w|\-|/)*");

		/// <summary>
		/// Built on the first read of MaterialHolders and excluded from binary serialization along
		/// with allResources.
		/// </summary>
		[NonSerialized]
		private CombinedBindingList<IMaterialHolder> materialHolders;
		[NonSerialized]
		private CombinedBindingList<Resource> allResources;
		/// <summary>
		/// Combined view of quality definitions, user calculations and user parameters, built on
		/// first read of GenericValues.
		/// </summary>
		private CombinedBindingList<INamedObject> genericValues;
		private FixedBindingList<GeologicalModelSource> geologicalModels;
		private FixedBindingList<MiningLocationsCollection> collections;
		private FixedBindingList<MaterialClassDefinition> materialClasses;
		/// <summary>
		/// Each lookup dictionary stays null until its property is first read. After that it is
		/// emptied by its list's ListChanged handler and refilled on the next read.
		/// </summary>
		private Dictionary<string, INamedObject> materialClassesLookup;
		private FixedBindingList<MaterialQualityDefinition> materialQualityDefinitions;
		private Dictionary<string, INamedObject> materialQualityDefinitionsLookup;
		private Dictionary<string, INamedObject> genericValuesLookup;
		private FixedBindingList<LocationDefinition> locations;
		private Dictionary<string, INamedObject> locationsLookup;
		private Dictionary<string, INamedObject> materialHoldersLookup;
		/// <summary>
		/// Backing store for Workbook and WorkbookSet, which both delegate to it.
		/// </summary>
		private WorkbookWrapper workbook;

		private FixedBindingList<MiningResource> miningResources;
		private Dictionary<string, INamedObject> miningResourcesLookup;
		private FixedBindingList<ResourceCapacityRule> resourceCapacityRules;
		private FixedBindingList<Calendar> calendars;
		private FixedBindingList<MiningRateRule> productionRateRules;
		private FixedBindingList<MaterialMovementRule> materalMovementRules;
		private FixedBindingList<TruckDefinition> truckDefinitions;
		private FixedBindingList<ProductionPropertyRule> productionProperties;
		private FixedBindingList<ProductionPropertyRule> precedenceProperties;
		private FixedBindingList<SpatialRelationshipDefinition> spatialRelationships;
		private FixedBindingList<PolygonPrecedenceDefinition> polygonPrecendences;
		private FixedBindingList<QualityTargetRule> qualityTargetRules;
		private FixedBindingList<MaterialRatioTargetRule> materialRatioTargetRules;
		private FixedBindingList<ProductionPropertyRule> targetPropertyRules;
		private FixedBindingList<UserCalculationDefinition> userCalculations;
		private Dictionary<string, INamedObject> userCalculationsLookup;
		private FixedBindingList<UserDefinedParameterDefinition> userDefinedParameters;
		private Dictionary<string, INamedObject> userDefinedParametersLookup;
		/// <summary>
		/// One instance shared with developmentSetup (set in Init) and passed to every
		/// PriorityDefinition this class creates.
		/// </summary>
		private PriorityColumns priorityColumns;
		private FixedBindingList<CutoffDefinition> cutoffDefinitions;
		private FixedBindingList<GlobalMaterialClassAssignment> globalMaterialClassAssignments;
		private MineSched.Model.Activities.ActivitySetup activitySetup;
		private FixedBindingList<ActivityAnimationDefinition> activityAnimationDefinitions;
		private FixedBindingList<ResourceAnimationDefinition> resourceAnimationDefinitions;
		private FixedBindingList<CustomReportDefinition> customReports;
		private FixedBindingList<DevelopmentDefinition> developmentCollections;
		private FixedBindingList<ProcessDefinition> processes;
		private FixedBindingList<StockpileDefinition> stockpiles;
		/// <summary>
		/// Weak, so this definition does not keep its scenario alive; Scenario returns null once
		/// the target is collected or if none was set.
		/// </summary>
		private WeakReference scenario;
		private DirectoryReference workingDirectory;
		private FixedBindingList<ManualBlockPrecedenceDefinition> manualBlockPrecedences;
		private FixedBindingList<LocationPrecedence> locationPrecedences;
		private FixedBindingList<StopePrecedenceDefinition> stopePrecedences;
		private FixedBindingList<PrecedenceDefinition> precedences;
		private DevelopmentSetup developmentSetup;
		private FixedBindingList<GroupLocationConstraintRule> groupLocationConstraints;
		private FixedBindingList<SchedulingPeriodDefinition> periodDefinitions;
		private FixedBindingList<SequencedObject> sequencedObjects;
		/// <summary>
		/// Cache for LocationsSortedByName. The LocationsLookup change hook sets it to null, and
		/// EnsureSortedLocations rebuilds it when it is null or its length differs from the
		/// location count.
		/// </summary>
		private LocationDefinition[] sortedLocations;
		private FixedBindingList<PriorityDefinition> productionInitialPriorityDefinitions;
		private FixedBindingList<PriorityDefinition> productionPriorityDefinitionChanges;
		private FixedBindingList<PriorityDefinition> surfaceInitialPriorityDefinitions;
		private FixedBindingList<PriorityDefinition> surfacePriorityDefinitionChanges;
		private FixedBindingList<HaulLine> haulLines;
		private readonly LegacyHaulageConfiguration legacyHaulageConfiguration = new LegacyHaulageConfiguration();
		private FixedBindingList<HaulLineCollection> haulLineCollections;
		private FixedBindingList<HaulRoute> haulRoutes;
		private Dictionary<string, INamedObject> haulRoutesLookup;
		private FixedBindingList<HaulageResultLine> haulageResultLines;
		/// <summary>
		/// Raised only through OnPropertyChanged, which is called for the production and surface
		/// initial priority lists.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Shared by all instances; GetRandomColor draws every step and channel offset from it.
		/// </summary>
		private static readonly Random Rand = new Random();
		/// <summary>
		/// Static and mutable: after the first pass, GetRandomColor writes shifted colours back
		/// into it, so every instance sees the altered palette. It holds 15 entries.
		/// </summary>
		private static Color[] palette = new Color[] {Color.Green, Color.Gold, Color.DarkRed, Color.Blue, Color.Cyan, Color.Magenta, Color.Yellow, Color.Orange, Color.Pink, Color.PowderBlue, Color.Tan, Color.Brown, Color.Lime, Color.Tomato, Color.Ivory };
		/// <summary>
		/// Advanced before use and never reset. Starting from 0, the first call moves it to 1 and
		/// returns palette[1], so palette[0] is only ever a base for a shifted colour.
		/// </summary>
		private static int lastColor;
		/// <summary>
		/// Built once on first read. The scenario configuration at that moment decides whether the
		/// extra actuals resource is appended.
		/// </summary>
		private CombinedBindingList<MiningResource> resourcesWithActuals;
		/// <summary>
		/// The three naming flags default to true; their setters invalidate prepared model state
		/// when a value actually changes.
		/// </summary>
		private bool isMaterialClassScalePartial = true;
		private bool isMaterialClassNamingPartialPrefix = true;
		private bool isAttributeNamingQualityPrefix = true;
		/// <summary>
		/// Static instances shared by every definition; HaulLineCollections adds these same objects
		/// when its list is empty.
		/// </summary>
		public static HaulLineCollection DefaultHaulLineCollection = new HaulLineCollection(HaulLineCollection.DefaultCollectionName, HaulLineCollection.Types.Ramp);
		public static HaulLineCollection DefaultBenchHaulLineCollection = new HaulLineCollection(HaulLineCollection.DefaultBenchCollectionName, HaulLineCollection.Types.Bench);

		/// <summary>
		/// Reads the field rather than the property, so it does not seed the defaults. Except uses
		/// the collection type's equality and, being a set operation, also drops repeated entries.
		/// </summary>
		public IEnumerable<HaulLineCollection> NonDefaultHaulLineCollections
		{
			get { return haulLineCollections.Except(new HaulLineCollection[] {DefaultHaulLineCollection, DefaultBenchHaulLineCollection}); }
		}

		/// <summary>
		/// Hands out display colours. The first 14 calls return palette entries 1 to 14 unchanged.
		/// After that, each call shifts an entry's channels by a random amount and stores the
		/// result, so colours keep varying as the counter wraps round the palette.
		/// </summary>
		public static Color GetRandomColor()
		{
			// Steps by 1 until the counter reaches the palette length, then by 1 or 2, since
			// Rand.Next(1, 3) returns 1 or 2.
			if (lastColor < palette.Length)
				lastColor++;
			else
				lastColor += Rand.Next(1, 3);
			Color nextColor;
			int index = lastColor % palette.Length;
			Color paletteColor = palette[index];
			// The counter is already incremented here, so only values 1 to 14 take the plain
			// branch. The call that moves it to 15 wraps to index 0 and is shifted.
			if (lastColor < palette.Length)
			{
				nextColor = paletteColor;
			}
			else
			{
				// Adds 50 to 99 to each channel modulo 256. For example, Green (0,128,0) plus
				// offsets 60, 70 and 80 gives (60,198,80).
				int newRed = (paletteColor.R + Rand.Next(50, 100)) % 256;
				int newGreen = (paletteColor.G + Rand.Next(50, 100)) % 256;
				int newBlue = (paletteColor.B + Rand.Next(50, 100)) % 256;
				// Rejects near-black results (all channels below 50) and exact matches of Red and
				// YellowGreen.
				bool isCloseToBlack = (newRed < 50) && (newGreen < 50) && (newBlue < 50);
				bool imageRedCloseToPureRed = (newRed == Color.Red.R) && (newGreen == Color.Red.G) && (newBlue == Color.Red.B);
				bool imageYellowGreenCloseToYellowGreen = newRed == Color.YellowGreen.R && newGreen == Color.YellowGreen.G && newBlue == Color.YellowGreen.B;
				// Rerolls all three channels fully at random until none of the rejection tests
				// holds.
				while (isCloseToBlack || imageRedCloseToPureRed || imageYellowGreenCloseToYellowGreen)
				{
					newRed = Rand.Next(256);
					newGreen = Rand.Next(256);
					newBlue = Rand.Next(256);
					isCloseToBlack = (newRed < 50) && (newGreen < 50) && (newBlue < 50);
					imageRedCloseToPureRed = (newRed == Color.Red.R) && (newGreen == Color.Red.G) && (newBlue == Color.Red.B);
					imageYellowGreenCloseToYellowGreen = (newRed == Color.YellowGreen.R) && (newGreen == Color.YellowGreen.G) && (newBlue == Color.YellowGreen.B);
				}
				nextColor = Color.FromArgb(255, newRed, newGreen, newBlue);
				// Stored back, so the next visit to this index shifts from this colour rather than
				// from the original.
				palette[index] = nextColor;
			}
			return nextColor;
		}


		/// <summary>
		/// Allocates every list and hooks the location events through Init; no property is usable
		/// before this runs.
		/// </summary>
		public ScheduleDefinition()
		{
			Init();
		}

		public DateTime SchedulingStartDate { get; set; }

		public FixedBindingList<SchedulingPeriodDefinition> PeriodDefinitions { get { return periodDefinitions; } }

		public FixedBindingList<HaulLine> HaulLines { get { return haulLines; } }

		public LegacyHaulageConfiguration LegacyHaulageConfiguration { get { return legacyHaulageConfiguration; } }

		public FixedBindingList<HaulageResultLine> HaulageResultLines { get { return haulageResultLines; } }

		/// <summary>
		/// Never returns an empty list: when empty, it first adds the two static default
		/// collections, which raises the list's change events.
		/// </summary>
		public FixedBindingList<HaulLineCollection> HaulLineCollections
		{
			get
			{
				if (haulLineCollections.Count == 0)
				{
					haulLineCollections.Add(DefaultHaulLineCollection);
					haulLineCollections.Add(DefaultBenchHaulLineCollection);
				}
				return haulLineCollections;
			}
		}

		public FixedBindingList<HaulRoute> HaulRoutes { get { return haulRoutes; } }

		/// <summary>
		/// First read creates the dictionary with Scenario.NameComparer and subscribes it to
		/// HaulRoutes changes. Because the dictionary starts empty it is filled at once, and any
		/// list change empties it until the next read. With no routes it stays empty and the refill
		/// runs on every read.
		/// </summary>
		public Dictionary<string, INamedObject> HaulRoutesLookup
		{
			get
			{
				if (haulRoutesLookup == null)
					haulRoutesLookup = CreateLookup(HaulRoutes);
				if (haulRoutesLookup.Count == 0)
					UpdateLookup(HaulRoutes, haulRoutesLookup);
				return haulRoutesLookup;
			}
		}

		/// <summary>
		/// Sums PeriodCount over all period definitions; for example, definitions of 12 and 4
		/// periods give 16, and an empty list gives 0.
		/// </summary>
		public int TotalPeriodCount { get {return PeriodDefinitions.Sum(p => p.PeriodCount ); } }

		public FixedBindingList<GeologicalModelSource> GeologicalModels { get { return geologicalModels; } }

		/// <summary>
		/// Seeds MiningLocationsCollection.Default when empty, so material-holder views always
		/// contain at least that collection.
		/// </summary>
		public FixedBindingList<MiningLocationsCollection> Collections
		{
			get
			{
				if (collections.Count == 0)
					collections.Add(MiningLocationsCollection.Default);
				return collections;
			}
		}

		public bool UsesPartialAttributes { get; set; }

		public FixedBindingList<MaterialClassDefinition> MaterialClasses{ get { return materialClasses; } }

		/// <summary>
		/// Backs GetMaterialClass, using the same build, clear and refill cycle as the other
		/// lookups.
		/// </summary>
		public Dictionary<string, INamedObject> MaterialClassesLookup
		{
			get
			{
				if (materialClassesLookup == null)
					materialClassesLookup = CreateLookup(MaterialClasses);
				if (materialClassesLookup.Count == 0)
					UpdateLookup(MaterialClasses, materialClassesLookup);
				return materialClassesLookup;
			}
		}

		public FixedBindingList<MaterialQualityDefinition> MaterialQualityDefinitions{ get { return materialQualityDefinitions; } }

		public Dictionary<string, INamedObject> MaterialQualityDefinitionsLookup
		{
			get
			{
				if (materialQualityDefinitionsLookup == null)
					materialQualityDefinitionsLookup = CreateLookup(MaterialQualityDefinitions);
				if (materialQualityDefinitionsLookup.Count == 0)
					UpdateLookup(MaterialQualityDefinitions, materialQualityDefinitionsLookup);
				return materialQualityDefinitionsLookup;
			}
		}

		/// <summary>
		/// Built from the three source lists on first read. Later reads reuse the same combined
		/// view rather than rebuilding it.
		/// </summary>
		public CombinedBindingList<INamedObject> GenericValues
		{
			get
			{
				if (genericValues == null)
					genericValues = CreateCombinedList<INamedObject>(MaterialQualityDefinitions, UserCalculations, UserDefinedParameters);
				return genericValues;
			}
		}

		/// <summary>
		/// Keyed by the names of quality definitions, user calculations and user parameters
		/// together, so when two share a name the one added later by UpdateLookup wins. That is a
		/// user parameter over a calculation over a quality definition.
		/// </summary>
		public Dictionary<string, INamedObject> GenericValuesLookup
		{
			get
			{
				if (genericValuesLookup == null)
					genericValuesLookup = CreateLookup(GenericValues);
				if (genericValuesLookup.Count == 0)
					UpdateLookup(GenericValues, genericValuesLookup);
				return genericValuesLookup;
			}
		}

		/// <summary>
		/// Starts from the development values and adds the production ones; both sides return an
		/// empty set when no user parameter has this name.
		/// </summary>
		public HashSet<string> GetTextParameterValues(string TextParameterName)
		{
			HashSet<string> allTextParameterValues = GetDevelopmentTextParameterValues(TextParameterName);
			allTextParameterValues.UnionWith(GetProductionTextParameterValues(TextParameterName));

			return allTextParameterValues;
		}

		/// <summary>
		/// The user defined parameter of the given name, or null when there is none.
		/// </summary>
		public UserDefinedParameterDefinition FindUserDefinedParameter(string name)
		{
			INamedObject parameter;
			// A name found in the lookup that is not a user parameter also yields null, through
			// the as cast.
			return UserDefinedParametersLookup.TryGetValue(name, out parameter) ? parameter as UserDefinedParameterDefinition : null;
		}

		/// <summary>
		/// Returns all unique text parameter values in a hashset from the production setup
		/// </summary>
		/// <param name="textParameterName"></param>
		public HashSet<string> GetProductionTextParameterValues(string textParameterName)
		{
			// The set uses the default string comparer, so values differing only in case are kept
			// separately.
			var AllTextParameterValues = new HashSet<string>();
			var userDefinedParameterDefinition = FindUserDefinedParameter(textParameterName);
			if (userDefinedParameterDefinition == null)
				return AllTextParameterValues;
			// The parameter's background text counts as a value when it is not empty.
			string defaultValue = userDefinedParameterDefinition.BackgroundText;
			if (!string.IsNullOrEmpty(defaultValue))
				AllTextParameterValues.Add(defaultValue);
			// Reads each location's value for the parameter through its UserParameters property
			// descriptors, turns it into text, and drops nulls and empty strings.
			foreach (object value in Locations.Select(locationDefinition => locationDefinition.UserParameters.Properties.GetValue(userDefinedParameterDefinition, locationDefinition.UserParameters)).Where(value => value != null && !string.IsNullOrEmpty(value.ToString())))
				AllTextParameterValues.Add(value.ToString());
			return AllTextParameterValues;
		}

		/// <summary>
		/// Returns all unique text parameter values in a hashset from the development setup
		/// </summary>
		/// <param name="TextParameterName"></param>
		public HashSet<string> GetDevelopmentTextParameterValues(string TextParameterName)
		{
			var AllTextParameterValues = new HashSet<string>();
			var userDefinedParameterDefinition = FindUserDefinedParameter(TextParameterName);
			if (userDefinedParameterDefinition != null)
			{
				string defaultValue = userDefinedParameterDefinition.BackgroundText;
				if (!string.IsNullOrEmpty(defaultValue))
					AllTextParameterValues.Add(defaultValue);
				//Add parameter values in Initial Conditions
				foreach (var heading in DevelopmentSetup.Design.Headings)
				{
					// Reuses defaultValue for each design heading's initial value of the
					// parameter; empty values are skipped.
					defaultValue = (string)heading.InitialParameters[userDefinedParameterDefinition];
					if (!string.IsNullOrEmpty(defaultValue))
						AllTextParameterValues.Add(defaultValue);
				}
			}
			return AllTextParameterValues;
		}

		public FixedBindingList<LocationDefinition> Locations{ get { return locations; } }

		public Dictionary<string, INamedObject> LocationsLookup
		{
			get
			{
				// The extra action also drops the sorted-location cache on every list change,
				// including renames that leave the count unchanged. Until this lookup is first
				// read, only a count change makes EnsureSortedLocations rebuild the cache.
				if (locationsLookup == null)
					locationsLookup = CreateLookup(Locations, ()=> sortedLocations = null);
				if (locationsLookup.Count == 0)
					UpdateLookup(Locations, locationsLookup);
				return locationsLookup;
			}
		}

		/// <summary>
		/// Underground locations that have a geometry source, kept in the natural name order of
		/// LocationsSortedByName.
		/// </summary>
		public LocationDefinition[] LocationsWithGraphics
		{
			get { return LocationsSortedByName.Where(l => (l.Configuration == LocationDefinition.LocationConfiguration.Underground) && (l.GeometrySource != null)).ToArray(); }
		}

		public LocationDefinition[] LocationsSortedByName
		{
			get
			{
				EnsureSortedLocations();
				return sortedLocations;
			}
		}

		/// <summary>
		/// Rebuilds the cache with NaturalComparer.CurrentCultureIgnoreCase when it is null or out
		/// of size. An empty location list gives an empty array rather than null.
		/// </summary>
		private void EnsureSortedLocations()
		{
			if (Locations != null && Locations.Count > 0)
			{
				if ((sortedLocations == null) || (sortedLocations.Length != Locations.Count))
				{
					sortedLocations = Locations.OrderBy(h => h.Name, NaturalComparer.CurrentCultureIgnoreCase).ToArray();
				}
			}
			else
			{
				sortedLocations = new LocationDefinition[0];
			}
		}

		/// <summary>
		/// Lazily filtered views: they are evaluated on each enumeration against the current list.
		/// </summary>
		public IEnumerable<LocationDefinition> MiningLocations { get { return Locations.Where(l => l.LocationType == LocationDefinition.LocationTypes.Mining); } }

		public IEnumerable<LocationDefinition> FillLocations { get { return Locations.Where(l => l.LocationType == LocationDefinition.LocationTypes.Fill); } }

		/// <summary>
		/// Locations first, then stockpiles, as one sequence of base definitions.
		/// </summary>
		public IEnumerable<BaseLocationDefinition> LocationsAndStockpiles { get { return Locations.Cast<BaseLocationDefinition>().Concat(Stockpiles); } }

		public CombinedBindingList<IMaterialHolder> MaterialHolders
		{
			get
			{
				if (materialHolders == null)
					materialHolders = CreateCombinedList<IMaterialHolder>(Collections, Locations, Processes, Stockpiles, DevelopmentCollections);
				return materialHolders;
			}
		}

		public Dictionary<string, INamedObject> MaterialHoldersLookup
		{
			get
			{
				// When two holders share a name, UpdateLookup keeps the later one in the combined
				// order; for example, a stockpile named like a location replaces the location's
				// entry.
				if (materialHoldersLookup == null)
					materialHoldersLookup = CreateLookup(MaterialHolders);
				if (materialHoldersLookup.Count == 0)
					UpdateLookup(MaterialHolders, materialHoldersLookup);
				return materialHoldersLookup;
			}
		}

		/// <summary>
		/// Resolves a holder name or wildcard against the lookup to the holders it names, each named
		/// collection followed by its member locations when the predicate accepts the collection.
		/// When nothing is resolved the text is added to unresolved, if given.
		/// </summary>
		public IEnumerable<IMaterialHolder> ResolveMaterialHolders(IDictionary<string, INamedObject> lookup, string wildcardOrName, bool caseSensitive,
			ICollection<string> unresolved, Func<IMaterialHolder, bool> predicate, bool emptyMeansAll)
		{
			// Converts the text to a filter over the lookup's keys. Empty text selects every entry
			// or none, depending on emptyMeansAll.
			var holders = lookup.Filter(FilterHelper.WildcardToFilter(wildcardOrName,
				emptyMeansAll ? FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll : FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, lookup, caseSensitive));
			// Each match is followed by the locations whose Collection is that holder, but only
			// when it is a MiningLocationsCollection and the predicate accepts it. Distinct
			// removes a location reached both directly and through its collection. Example: a
			// wildcard matching collection PitA with locations L1 and L2 gives PitA, L1, L2.
			var resolved = holders.OfType<IMaterialHolder>()
				.SelectMany(h => new[] { h }.Concat(Locations.Where(l => h is MiningLocationsCollection && l.Collection == h && predicate(h))))
				.Distinct().ToList();
			// The original text is recorded once, and only when nothing at all resolved.
			if (unresolved != null && resolved.Count == 0)
				unresolved.Add(wildcardOrName);
			return resolved;
		}

		public IMaterialHolder GetMaterialHolderByName(string name)
		{
			INamedObject result;

			// Null or empty names return null without building the lookup.
			if (!string.IsNullOrEmpty(name) && MaterialHoldersLookup.TryGetValue(name, out result))
				return result as IMaterialHolder;
			return null;
		}

		public IWorkbookSet WorkbookSet { get { return workbook.WorkbookSet; } }

		public IWorkbook Workbook
		{
			get { return workbook.Workbook; }
			set { workbook.Workbook = value; }
		}

		/// <summary>
		/// Returns an empty dictionary keyed by Scenario.NameComparer whose only upkeep is being
		/// cleared by the list's ListChanged event, followed by the optional extra action. Filling
		/// it is left to UpdateLookup in the calling getter. Each call adds another handler that
		/// keeps the dictionary reachable from the list.
		/// </summary>
		internal static Dictionary<string, INamedObject> CreateLookup(IBindingList list, Action listChangedAction = null)
		{
			Dictionary<string, INamedObject> lookup = new Dictionary<string, INamedObject>(Scenario.NameComparer);
			list.ListChanged += (s, e) =>
			{
				lookup.Clear();
				if (listChangedAction != null)
					listChangedAction();
			};
			return lookup;
		}

		/// <summary>
		/// Trims, turns each character outside word characters, hyphen and slash into an
		/// underscore, and interns the result. For example, " Pit A.1 " becomes "Pit_A_1", and null
		/// becomes an empty string.
		/// </summary>
		public static string MakeSafeName(string name)
		{
			string str = name != null ? name.Trim() : string.Empty;
			return string.Intern(InvalidLocationNameCharacters.Replace(str, "_"));
		}

		public FixedBindingList<MiningResource> MiningResources { get { return miningResources; } }

		/// <summary>
		/// Needs Scenario to be set on first read. For an underground scenario it is a view of
		/// MiningResources alone. Otherwise it also holds a one-item list with a
		/// DevelopmentResource named ACTUALS_RESOURCE, created here and held only by this view.
		/// </summary>
		public CombinedBindingList<MiningResource > MiningResourcesWithActuals
		{
			get
			{
				if (resourcesWithActuals == null)
				{
					if (this.Scenario.Configuration == ScenarioConfigurations.Underground)
					{
						resourcesWithActuals = CreateCombinedList<MiningResource>(MiningResources);
					}
					else
					{
						var actuals = new FixedBindingList<MiningResource> {new DevelopmentResource {Name = "ACTUALS_RESOURCE"}};
						resourcesWithActuals = CreateCombinedList<MiningResource>(MiningResources, actuals);
					}
				}
				return resourcesWithActuals;
			}
		}

		public Dictionary<string, INamedObject> MiningResourcesLookup
		{
			get
			{
				if (miningResourcesLookup == null)
					miningResourcesLookup = CreateLookup(MiningResources);
				if (miningResourcesLookup.Count == 0)
					UpdateLookup(MiningResources, miningResourcesLookup);
				return miningResourcesLookup;
			}
		}

		public CombinedBindingList<Resource> AllResources
		{
			get
			{
				// Mining resources followed by the activity setup's resources; built once from the
				// lists present at first read.
				if (allResources == null)
					allResources = CreateCombinedList<Resource>(MiningResources, ActivitySetup.Resources);
				return allResources;
			}
		}

		/// <summary>
		/// Uses the dictionary indexer, so repeated names overwrite and the last item wins. Items
		/// with a secondary name are also reachable under that name.
		/// </summary>
		internal static void UpdateLookup<T>(IEnumerable<T> items, Dictionary<string, INamedObject> lookup) where T : INamedObject
		{
			foreach (var item in items)
			{
				lookup[item.Name] = item;
				var withSecondary = item as ISecondaryNamedObject;
				if (withSecondary != null)
					lookup[withSecondary.SecondaryName] = item;
			}
		}

		public FixedBindingList<ResourceCapacityRule> ResourceCapacityRules { get { return resourceCapacityRules; } }

		public FixedBindingList<Calendar> Calendars { get { return calendars; } }

		public FixedBindingList<MiningRateRule> ProductionRateRules { get { return productionRateRules; } }

		public FixedBindingList<MaterialMovementRule> MaterialMovementRules { get { return materalMovementRules; } }

		/// <summary>
		/// Named material movement definitions; an absent name reads as null.
		/// </summary>
		public MaterialMovementDefinitions MaterialMovements { get { return materialMovements; } }
		private readonly MaterialMovementDefinitions materialMovements = new MaterialMovementDefinitions();

		public FixedBindingList<TruckDefinition> TruckDefinitions { get { return truckDefinitions; } }

		public FixedBindingList<ProductionPropertyRule> ProductionProperties { get { return productionProperties; } }

		public FixedBindingList<ProductionPropertyRule> PrecedenceProperties { get { return precedenceProperties; } }

		public FixedBindingList<SpatialRelationshipDefinition> SpatialRelationships { get { return spatialRelationships; } }

		public FixedBindingList<PolygonPrecedenceDefinition> PolygonPrecedences { get { return polygonPrecendences; } }

		public FixedBindingList<QualityTargetRule> QualityTargetRules { get { return qualityTargetRules; } }

		public FixedBindingList<MaterialRatioTargetRule> MaterialRatioTargetRules { get { return materialRatioTargetRules; } }

		public FixedBindingList<ProductionPropertyRule> TargetPropertyRules { get { return targetPropertyRules; } }

		public FixedBindingList<UserCalculationDefinition> UserCalculations { get { return userCalculations; } }

		public Dictionary<string, INamedObject> UserCalculationsLookup
		{
			get
			{
				if (userCalculationsLookup == null)
					userCalculationsLookup = CreateLookup(UserCalculations);
				if (userCalculationsLookup.Count == 0)
					UpdateLookup(UserCalculations, userCalculationsLookup);
				return userCalculationsLookup;
			}
		}

		public FixedBindingList<UserDefinedParameterDefinition> UserDefinedParameters { get { return userDefinedParameters; } }

		public Dictionary<string, INamedObject> UserDefinedParametersLookup
		{
			get
			{
				if (userDefinedParametersLookup == null)
					userDefinedParametersLookup = CreateLookup(UserDefinedParameters);
				if (userDefinedParametersLookup.Count == 0)
					UpdateLookup(UserDefinedParameters, userDefinedParametersLookup);
				return userDefinedParametersLookup;
			}
		}

		public PriorityColumns PriorityColumns { get { return priorityColumns; } }

		public FixedBindingList<CutoffDefinition> CutoffDefinitions { get { return cutoffDefinitions; } }

		public FixedBindingList<GlobalMaterialClassAssignment> GlobalMaterialClassAssignments { get { return globalMaterialClassAssignments; } }

		public MineSched.Model.Activities.ActivitySetup ActivitySetup { get { return activitySetup; } }

		public FixedBindingList<ActivityAnimationDefinition> ActivityAnimationDefinitions { get { return activityAnimationDefinitions; } }

		public FixedBindingList<ResourceAnimationDefinition> ResourceAnimationDefinitions { get { return resourceAnimationDefinitions; } }

		public IDictionary<string, string> PeriodAnimationColours
		{
			get { return periodAnimationColours; }
			set { periodAnimationColours = value; }
		}

		/// <summary>
		/// A copy of the keys taken on each read; changing it leaves the dictionary untouched.
		/// </summary>
		public IList<string> PeriodAnimationColourKeys
		{
			get { return new List<string>(PeriodAnimationColours.Keys); }
		}
		
		public IDictionary<string, string> MaterialClassAnimationColours
		{
			get { return materialClassAnimationColours; }
			set { materialClassAnimationColours = value; }
		}

		public IList<string> MaterialClassAnimationColourKeys
		{
			get { return new List<string>(MaterialClassAnimationColours.Keys); }
		}
		
		private IDictionary<string, string> periodAnimationColours = new Dictionary<string, string>();
		private IDictionary<string, string> materialClassAnimationColours = new Dictionary<string, string>();

		public FixedBindingList<CustomReportDefinition> CustomReports { get { return customReports; } }

		/// <summary>
		/// Seeds DevelopmentDefinition.Default when empty, just as Collections seeds its default.
		/// </summary>
		public FixedBindingList<DevelopmentDefinition> DevelopmentCollections
		{
			get
			{
				if (developmentCollections.Count == 0)
					developmentCollections.Add(DevelopmentDefinition.Default);
				return developmentCollections;
			}
		}

		public FixedBindingList<ProcessDefinition> Processes { get { return processes; } }

		public FixedBindingList<StockpileDefinition> Stockpiles { get { return stockpiles; } }

		/// <summary>
		/// First holder whose name equals the text under current-culture, case-insensitive
		/// comparison.
		/// </summary>
		private IMaterialHolder FindMaterialHolder<T>(IList<T> holders, string name) where T : IMaterialHolder
		{
			return holders.FirstOrDefault(elem => elem.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase));
		}

		/// <summary>
		/// Checks collections, locations, development collections, processes and then stockpiles,
		/// returning the first hit. This order differs from the one MaterialHoldersLookup uses.
		/// </summary>
		private IMaterialHolder FindMaterialHolder(string name)
		{
			IMaterialHolder result;
			result = FindMaterialHolder(Collections, name);
			if (result != null)
				return result;
			result = FindMaterialHolder(Locations, name);
			if (result != null)
				return result;
			result = FindMaterialHolder(DevelopmentCollections, name);
			if (result != null)
				return result;
			result = FindMaterialHolder(Processes, name);
			if (result != null)
				return result;
			return FindMaterialHolder(Stockpiles, name);
		}

		/// <summary>
		/// Appends to result without clearing it and skips elements with a null name, so callers
		/// can gather several lists into one result.
		/// </summary>
		public void FindObjectsMatching<T, U>(IEnumerable<T> listToSearch, Regex r, List<U> result) where T : U, INamedObject
		{
			foreach (var element in listToSearch)
			{
				if (element.Name != null && r.IsMatch(element.Name))
					result.Add(element);
			}
		}

		/// <summary>
		/// Gathers matches from processes, stockpiles, locations, development collections and
		/// collections in that order, with no removal of duplicates.
		/// </summary>
		public IEnumerable<IMaterialHolder> FindObjectsMatching(string p)
		{
			var re = new Regex(FilterHelper.WildcardToRegex(p));
			var result = new List<IMaterialHolder>();
			FindObjectsMatching(Processes, re, result);
			FindObjectsMatching(Stockpiles, re, result);
			FindObjectsMatching(Locations, re, result);
			FindObjectsMatching(DevelopmentCollections, re, result);
			FindObjectsMatching(Collections, re, result);
			return result;
		}

		public IEnumerable<IMaterialHolder> FindLocationsMatching(string p)
		{
			// An exact name in LocationsLookup returns just that location, even when the text
			// would also match others as a wildcard.
			if (LocationsLookup.ContainsKey(p))
			{
				return new IMaterialHolder[] { LocationsLookup[p] as IMaterialHolder };
			}

			else
			{
				var re = new Regex(FilterHelper.WildcardToRegex(p));
				var result = new List<IMaterialHolder>();
				FindObjectsMatching(Locations, re, result);
				return result;
			}
		}

		public IEnumerable<IMaterialHolder> FindStockpilesMatching(string p)
		{
			var re = new Regex(FilterHelper.WildcardToRegex(p));
			var result = new List<IMaterialHolder>();
			FindObjectsMatching(Stockpiles, re, result);
			return result;
		}
		
		public IEnumerable<IMaterialHolder> FindProcessesMatching(string p)
		{
			var re = new Regex(FilterHelper.WildcardToRegex(p));
			var result = new List<IMaterialHolder>();
			FindObjectsMatching(Processes, re, result);
			return result;
		}
		
		/// <summary>
		/// Uses WildcardFilter over the resources rather than the regex path used by
		/// GetMiningResourcesMatching.
		/// </summary>
		public IEnumerable<MiningResource> FindMiningResourcesMatching(string wildcard)
		{
			return FilterHelper.Filter(MiningResources, new WildcardFilter(wildcard));
		}

		/// <summary>
		/// Splits the name into prefix and trailing number, then tries prefix+delim+n until no
		/// existing name equals it under Scenario.NameEqualityComparer. Example: names Pit, Pit1,
		/// Pit2 and name "Pit" with start -1 and increment 1 give a start of max(1, 0) = 1; Pit1
		/// and Pit2 are taken, so the result is Pit3. A null or empty name throws
		/// ArgumentException.
		/// </summary>
		public static string GetUniqueName(IEnumerable<string> names, string name, string delim, bool forceSuffix, int startSuffix, int increment)
		{
			string prefix;
			int firstSuffix;
			if (!IsValidNameFormat(name, delim, out prefix, out firstSuffix))
				throw new ArgumentException(string.Format("Object name {0} is not in valid form.", name));
			// A negative start continues from the name's own suffix: "Pit5" with increment 1
			// starts at 6, and a name without a suffix starts at the increment.
			if (startSuffix < 0)
				startSuffix = Math.Max(increment, firstSuffix + increment);
			// With forceSuffix, a name lacking a number gets one even when the bare name is free;
			// a name that already ends in digits is kept as is.
			if (forceSuffix)
			{
				if (firstSuffix < 0)
				{
					name = string.Format("{0}{1}{2}", prefix, delim, startSuffix);
					startSuffix += increment;
				}
			}
			// A null names sequence skips the clash check, so the possibly suffixed name is
			// returned at once.
			while (names != null && names.Any(n => Scenario.NameEqualityComparer.Equals(n, name)))
			{
				name = string.Format("{0}{1}{2}", prefix, delim, startSuffix);
				startSuffix += increment;
			}
			return name;
		}

		public static string GetUniqueName<TNamed>(IEnumerable<TNamed> namedObjects, string name, string delim, bool forceSuffix, int startSuffix, int increment) where TNamed : INamedObject
		{
			// A null sequence is treated as no existing names.
			string[] names = namedObjects == null ? new string[0] : namedObjects.Select(n => n.Name).ToArray();
			return GetUniqueName(names, name, delim, forceSuffix, startSuffix, increment);
		}

		public static string GetUniqueName<TNamed>(IEnumerable<TNamed> namedObjects, string name, string delim, bool forceSuffix, int startSuffix) where TNamed : INamedObject
		{
			// Fixes the increment at 1.
			return GetUniqueName(namedObjects, name, delim, forceSuffix, startSuffix, 1);
		}

		public static string GetUniqueName<TNamed>(IEnumerable<TNamed> namedObjects, string name, string delim, int startSuffix) where TNamed : INamedObject
		{
			return GetUniqueName(namedObjects, name, delim, false, startSuffix);
		}

		/// <summary>
		/// No delimiter and a derived start: "Pit" among Pit and Pit1 yields Pit2.
		/// </summary>
		public static string GetUniqueName<TNamed>(IEnumerable<TNamed> namedObjects, string name) where TNamed : INamedObject
		{
			return GetUniqueName(namedObjects, name, null, -1);
		}
		
		public static string GetUniqueName<TNamed>(IEnumerable<TNamed> namedObjects, string name, int startSuffix) where TNamed : INamedObject
		{
			return GetUniqueName(namedObjects, name, null, startSuffix);
		}


		/// <summary>
		/// Returns false only when the name is empty or the pattern cannot span it. Otherwise
		/// prefix is the shortest leading text followed by an optional delimiter and optional
		/// digits up to the end, and suffix is those digits or -1.
		/// </summary>
		public static bool IsValidNameFormat(string name, string delimiter, out string prefix, out int suffix)
		{
			bool isMatch = false;
			prefix = String.Empty;
			suffix = -1;
			if (!string.IsNullOrEmpty(name))
			{
				// The delimiter is escaped and optional. With "_", "Pit_3" gives Pit and 3, "Pit3"
				// gives Pit and 3, and "Pit_" gives Pit and -1; with no delimiter, "123" gives 1
				// and 23, since the prefix needs one character.
				string regExp = string.Format("^(.+?)(?:{0})?(\\d+)?$",  string.IsNullOrEmpty(delimiter) ? delimiter : Regex.Escape(delimiter));
				var m = Regex.Match(name, regExp);
				isMatch = m.Success;
				if (isMatch)
				{
					prefix = m.Groups[1].Value;
					// Digits too large for int fail to parse, so the suffix becomes -1 while the
					// digits stay out of the prefix.
					if (!int.TryParse(m.Groups[2].Value, out suffix))
						suffix = -1;
				}
			}
			return isMatch;
		}


		public MaterialQualityDefinition GetMaterialQuality(string name)
		{
			INamedObject qualityDefinition = null;
			// Null for a missing name or an entry of another type. The dictionary rejects a null
			// name with an exception.
			MaterialQualityDefinitionsLookup.TryGetValue(name, out qualityDefinition);
			return qualityDefinition as MaterialQualityDefinition;
		}

		public MaterialClassDefinition GetMaterialClass(string modelValue)
		{
			INamedObject materialClass = null;
			MaterialClassesLookup.TryGetValue(modelValue, out materialClass);
			return materialClass as MaterialClassDefinition;
		}

		public Scenario Scenario
		{
			get
			{
				if (scenario != null && scenario.IsAlive)
					return (Scenario)scenario.Target;
				return null;
			}
			// Assigning null stores an empty weak reference, so the getter returns null.
			set { scenario = new WeakReference(value); }
		}

		public DirectoryReference WorkingDirectory
		{
			get { return workingDirectory; }
			set { workingDirectory = value; }
		}

		internal static CombinedBindingList<T> CreateCombinedList<T>(params IBindingList[] source)
		{
			return new CombinedBindingList<T>(source);
		}

		public ProcessDefinition GetProcessByName(string name)
		{
			// Exact, case-sensitive comparison, unlike the lookups, which use
			// Scenario.NameComparer.
			return Processes.Where(p => p.Name == name).FirstOrDefault();
		}

		public MiningResource GetMiningResourceByName(string name)
		{
			return MiningResources.Where(p => p.Name == name).FirstOrDefault();
		}

		public IEnumerable<Resource> GetMiningResourcesMatching(string p)
		{
			var r = new Regex(FilterHelper.WildcardToRegex(p));
			var result = new List<Resource>();
			FindObjectsMatching(MiningResources, r, result);
			return result;
		}

		public IEnumerable<Calendar> GetHolidayCalendarsMatching(string p)
		{
			var r = new Regex(FilterHelper.WildcardToRegex(p));
			var result = new List<Calendar>();
			// Only calendars of the Holiday type are matched against the wildcard.
			FindObjectsMatching(Calendars.Where(c => c.Type == Calendar.CalendarType.Holiday), r, result);
			return result;
		}

		public FixedBindingList<ManualBlockPrecedenceDefinition> ManualBlockPrecedences { get { return manualBlockPrecedences; } }

		public FixedBindingList<LocationPrecedence> LocationPrecedences { get { return locationPrecedences; } }

		public FixedBindingList<StopePrecedenceDefinition> StopePrecedences { get { return stopePrecedences; } }

		public FixedBindingList<PrecedenceDefinition> Precedences { get { return precedences; } }

		public DevelopmentSetup DevelopmentSetup
		{ 
			get { return developmentSetup; }
		}

		public FixedBindingList<GroupLocationConstraintRule> GroupLocationConstraints { get { return groupLocationConstraints; } }

		public FixedBindingList<SequencedObject> SequencedObjects { get { return sequencedObjects; } }

		/// <summary>
		/// Created empty on demand; assigning null makes the next read create a fresh list.
		/// </summary>
		public FixedBindingList<PriorityDefinition> ProductionPriorityDefinitionChanges
		{
			get
			{
				if (productionPriorityDefinitionChanges == null)
					productionPriorityDefinitionChanges = new FixedBindingList<PriorityDefinition>();
				return productionPriorityDefinitionChanges;
			}
			set { productionPriorityDefinitionChanges = value; }
		}

		public FixedBindingList<PriorityDefinition> ProductionInitialPriorityDefinitions
		{
			get
			{
				// Rebuilt when null, or when empty while underground mining locations exist, so it
				// cannot stay empty while such locations exist. The rebuild replaces the list
				// object with one SpecificItemFilter definition per location, in ordinal
				// case-insensitive name order (for locations b, A, c: A, b, c), and raises
				// PropertyChanged.
				if (productionInitialPriorityDefinitions == null || (productionInitialPriorityDefinitions.Count == 0 && SortedUndergroundMiningLocations.Any()))
				{
					productionInitialPriorityDefinitions = new FixedBindingList<PriorityDefinition>();
					using (productionInitialPriorityDefinitions.UpdateBlock(true))
					{
						foreach (var prodLocation in SortedUndergroundMiningLocations)
						{
							productionInitialPriorityDefinitions.Add(
								new PriorityDefinition(PriorityColumns)
								{
									LocationWildcard = new SpecificItemFilter(prodLocation)
								});
						}
					}
					OnPropertyChanged("ProductionInitialPriorityDefinitions");
				}
				return productionInitialPriorityDefinitions;
			}
			set
			{
				productionInitialPriorityDefinitions = value;
				OnPropertyChanged("ProductionInitialPriorityDefinitions");
			}
		}

		/// <summary>
		/// Only LocationDefinitions can pass the predicate, so the cast holds. The order is ordinal
		/// case-insensitive, not the natural order of LocationsSortedByName.
		/// </summary>
		public BaseLocationDefinition[] SortedUndergroundMiningLocations
		{
			get
			{
				return
					MaterialHolders.Where(IsUndergroundMiningLocation).
						OrderBy(h => h.Name, StringComparer.OrdinalIgnoreCase).
						Cast<BaseLocationDefinition>().ToArray();
			}
		}

		public BaseLocationDefinition[] SortedUndergroundMiningLocationsAndStockpiles
		{
			get
			{
				// Needs Scenario set. In a surface-and-underground scenario stockpiles are left
				// out; otherwise they are included.
				bool isSurfaceAndUnderground = (Scenario.Configuration == ScenarioConfigurations.SurfaceAndUnderground);
				var holders = isSurfaceAndUnderground 
								?MaterialHolders.Where(IsUndergroundMiningLocation)
								: MaterialHolders.Where(IsUndergroundMiningLocationOrStockpile);
				return
					holders.
						OrderBy(h => h.Name, StringComparer.OrdinalIgnoreCase).
						Cast<BaseLocationDefinition>().ToArray();
			}
		}

		public IDictionary<string, INamedObject> UndergroundMiningLocationsAndStockpilesLookup
		{
			get
			{
				// Built afresh on every read from the sorted array, keyed case-insensitively.
				return ListTools.SafeToDictionary(SortedUndergroundMiningLocationsAndStockpiles.Cast<INamedObject>(), loc => loc.Name, StringComparer.OrdinalIgnoreCase);
			}
		}
		
		public FixedBindingList<PriorityDefinition> SurfacePriorityDefinitionChanges
		{
			get
			{
				if (surfacePriorityDefinitionChanges == null)
					surfacePriorityDefinitionChanges = new FixedBindingList<PriorityDefinition>();
				return surfacePriorityDefinitionChanges;
			}
			set { surfacePriorityDefinitionChanges = value; }
		}

		public FixedBindingList<PriorityDefinition> SurfaceInitialPriorityDefinitions
		{
			get
			{
				// Same rebuild rule as the production list, but for surface mining locations.
				if (surfaceInitialPriorityDefinitions == null || (surfaceInitialPriorityDefinitions.Count == 0 && SortedSurfaceLocations.Any()))
				{
					surfaceInitialPriorityDefinitions = new FixedBindingList<PriorityDefinition>();
					using (surfaceInitialPriorityDefinitions.UpdateBlock(true))
					{
						foreach (var surfLocation in SortedSurfaceLocations)
						{
							surfaceInitialPriorityDefinitions.Add(
								new PriorityDefinition(PriorityColumns)
								{
									LocationWildcard = new SpecificItemFilter(surfLocation)
								});
						}
					}
					OnPropertyChanged("SurfaceInitialPriorityDefinitions");
				}
				return surfaceInitialPriorityDefinitions;
			}
			set
			{
				surfaceInitialPriorityDefinitions = value;
				OnPropertyChanged("SurfaceInitialPriorityDefinitions");
			}
		}

		public BaseLocationDefinition[] SortedSurfaceLocations
		{
			get
			{
				return
					MaterialHolders.Where(IsSurfaceLocation).
						OrderBy(h => h.Name, StringComparer.OrdinalIgnoreCase).
						Cast<BaseLocationDefinition>().ToArray();
			}
		}

		public BaseLocationDefinition[] SortedSurfaceLocationsAndStockpiles
		{
			get
			{
				return
					MaterialHolders.Where(IsSurfaceLocationOrStockpile).
						OrderBy(h => h.Name, StringComparer.OrdinalIgnoreCase).
						Cast<BaseLocationDefinition>().ToArray();
			}
		}

		public IDictionary<string, INamedObject> SurfaceLocationsAndStockpilesLookup
		{
			get
			{
				return ListTools.SafeToDictionary(SortedSurfaceLocationsAndStockpiles.Cast<INamedObject>(), loc => loc.Name, StringComparer.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Null holders are rejected; any stockpile passes, as does a location of type and
		/// configuration SurfaceMining.
		/// </summary>
		private static bool IsSurfaceLocationOrStockpile(IMaterialHolder holder)
		{
			return (holder != null) && (holder is StockpileDefinition || IsSurfaceLocation(holder));
		}

		private static bool IsSurfaceLocation(IMaterialHolder holder)
		{
			var location = holder as LocationDefinition;
			if (location != null)
				return (location.TypeAndConfiguration == LocationDefinition.LocationTypeAndConfig.SurfaceMining);
			return false;
		}

		/// <summary>
		/// Production, development and surface lists in that order, each with its initial list
		/// before its changes; ProcessPriorityColumnChanges walks them in this order.
		/// </summary>
		private IEnumerable<FixedBindingList<PriorityDefinition>> PriorityDefinitionBindingLists
		{
			get
			{
				// Built on every read from the current lists. Reading it runs the getters of all
				// six lists, which may build the initial ones.
				return new List<FixedBindingList<PriorityDefinition>>
				{
					ProductionInitialPriorityDefinitions, ProductionPriorityDefinitionChanges, 
					DevelopmentSetup.DevelopmentInitialPriorityDefinitions, DevelopmentSetup.DevelopmentPriorityDefinitionChanges,
					SurfaceInitialPriorityDefinitions, SurfacePriorityDefinitionChanges
				};
			}
		}

		/// <summary>
		/// Each of the three flag setters passes the old and new values to InvalidateModelLocations
		/// before storing the new one.
		/// </summary>
		public bool IsMaterialClassScalePartial
		{
			get { return isMaterialClassScalePartial; }
			set
			{
				InvalidateModelLocations(isMaterialClassScalePartial, value);
				isMaterialClassScalePartial = value;
			}
		}

		public bool IsMaterialClassNamingPartialPrefix
		{
			get { return isMaterialClassNamingPartialPrefix; }
			set
			{
				InvalidateModelLocations(isMaterialClassNamingPartialPrefix, value);
				isMaterialClassNamingPartialPrefix = value;
			}
		}

		public bool IsAttributeNamingQualityPrefix
		{
			get { return isAttributeNamingQualityPrefix; }
			set
			{
				InvalidateModelLocations(isAttributeNamingQualityPrefix, value);
				isAttributeNamingQualityPrefix = value;
			}
		}

		/// <summary>
		/// Does nothing when the value is unchanged. Otherwise every location's
		/// LastPrepareModelStatus is cleared and every design heading is marked as not having a
		/// current prepared model.
		/// </summary>
		private void InvalidateModelLocations(bool previousValue, bool newValue)
		{
			if (previousValue != newValue)
			{
				foreach (var locationDefinition in Locations)
				{
					locationDefinition.LastPrepareModelStatus = null;
				}
				foreach (var designHeading in DevelopmentSetup.Design.Headings)
				{
					designHeading.IsPrepareModelCurrent = false;
				}
			}
		}

		/// <summary>
		/// With a null callback, the priority lists are not even read, so no initial list is
		/// rebuilt. The callback's result is ignored, and it runs once for each of the six lists.
		/// </summary>
		public void ProcessPriorityColumnChanges(string[] newPriorityColumnNames, Func<ScheduleDefinition, string[], FixedBindingList<PriorityDefinition>, bool> applyPriorityColumnChange)
		{
			if (applyPriorityColumnChange != null)
			{
				foreach (var priorityDefinitionBindingList in PriorityDefinitionBindingLists)
				{
					applyPriorityColumnChange(this, newPriorityColumnNames, priorityDefinitionBindingList);
				}
			}
		}

		private static bool IsUndergroundMiningLocationOrStockpile(IMaterialHolder holder)
		{
			return (holder != null) && (holder is StockpileDefinition || IsUndergroundMiningLocation(holder));
		}

		/// <summary>
		/// Null and non-location holders fail; a location must be of the Mining type and the
		/// Underground configuration.
		/// </summary>
		private static bool IsUndergroundMiningLocation(IMaterialHolder holder)
		{
			var location = holder as LocationDefinition;
			return (location != null &&
				   (location.LocationType == LocationDefinition.LocationTypes.Mining) &&
				   (location.Configuration == LocationDefinition.LocationConfiguration.Underground));
		}

		private void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// priorityColumns must exist before developmentSetup takes it, so both share one instance.
		/// ActivitySetup receives this definition while the remaining fields are still unassigned.
		/// </summary>
		private void Init()
		{
			workbook = new WorkbookWrapper();
			UsesPartialAttributes = false;
			calendars = new FixedBindingList<Calendar>();
			periodDefinitions = new FixedBindingList<SchedulingPeriodDefinition>();
			geologicalModels = new FixedBindingList<GeologicalModelSource>();
			collections = new FixedBindingList<MiningLocationsCollection>();
			materialClasses = new FixedBindingList<MaterialClassDefinition>();
			materialQualityDefinitions = new FixedBindingList<MaterialQualityDefinition>();
			miningResources = new FixedBindingList<MiningResource>();
			resourceCapacityRules = new FixedBindingList<ResourceCapacityRule>();
			productionRateRules = new FixedBindingList<MiningRateRule>(); 
			materalMovementRules = new FixedBindingList<MaterialMovementRule>();
			truckDefinitions = new FixedBindingList<TruckDefinition>();
			productionProperties = new FixedBindingList<ProductionPropertyRule>();
			precedenceProperties = new FixedBindingList<ProductionPropertyRule>();
			spatialRelationships = new FixedBindingList<SpatialRelationshipDefinition>();
			polygonPrecendences = new FixedBindingList<PolygonPrecedenceDefinition>();
			qualityTargetRules = new FixedBindingList<QualityTargetRule>();
			materialRatioTargetRules = new FixedBindingList<MaterialRatioTargetRule>();
			targetPropertyRules = new FixedBindingList<ProductionPropertyRule>();
			userCalculations = new FixedBindingList<UserCalculationDefinition>();
			userDefinedParameters = new FixedBindingList<UserDefinedParameterDefinition>();
			priorityColumns = new PriorityColumns();
			cutoffDefinitions = new FixedBindingList<CutoffDefinition>();
			globalMaterialClassAssignments = new FixedBindingList<GlobalMaterialClassAssignment>();
			activitySetup = new MineSched.Model.Activities.ActivitySetup(this);
			activityAnimationDefinitions = new FixedBindingList<ActivityAnimationDefinition>();
			resourceAnimationDefinitions = new FixedBindingList<ResourceAnimationDefinition>();
			customReports = new FixedBindingList<CustomReportDefinition>();
			processes = new FixedBindingList<ProcessDefinition>();
			stockpiles = new FixedBindingList<StockpileDefinition>();
			locations = new FixedBindingList<LocationDefinition>();
			developmentCollections = new FixedBindingList<DevelopmentDefinition>();
			manualBlockPrecedences = new FixedBindingList<ManualBlockPrecedenceDefinition>();
			locationPrecedences = new FixedBindingList<LocationPrecedence>();
			stopePrecedences = new FixedBindingList<StopePrecedenceDefinition>();
			precedences = new FixedBindingList<PrecedenceDefinition>();
			developmentSetup = new DevelopmentSetup();
			developmentSetup.PriorityColumns = this.PriorityColumns;
			groupLocationConstraints = new FixedBindingList<GroupLocationConstraintRule>();
			sequencedObjects = new FixedBindingList<SequencedObject>();

			haulLines = new FixedBindingList<HaulLine>();
			haulLineCollections = new FixedBindingList<HaulLineCollection>();
			haulRoutes = new FixedBindingList<HaulRoute>();
			haulageResultLines = new FixedBindingList<HaulageResultLine>();

			// Both handlers go on the same list object and run in subscription order: priorities
			// and design locations first, then the graphics event. A LocationsLookup hook, if
			// added later, runs after them.
			Locations.ListChanged += HandleLocationsChangedEvent;
			locations.ListChanged += LocationsOnListChanged;
		}

		private void LocationsOnListChanged(object sender, ListChangedEventArgs e)
		{
			// Reset, add and delete always count. An item change counts only for the Name,
			// DTMObject, DTMObjectInt or DTMFilePath properties.
			bool geometryDefinitionReferenceChanged = (e.ListChangedType == ListChangedType.Reset) ||
													  (e.ListChangedType == ListChangedType.ItemAdded) ||
													  (e.ListChangedType == ListChangedType.ItemDeleted) ||
													  ((e.ListChangedType == ListChangedType.ItemChanged) && ((e.PropertyDescriptor.Name == "Name") || (e.PropertyDescriptor.Name == "DTMObject") || (e.PropertyDescriptor.Name == "DTMObjectInt") || (e.PropertyDescriptor.Name == "DTMFilePath")));
			if (geometryDefinitionReferenceChanged)
			{
				OnLocationsWithGraphicsChanged();
			}
		}

		public event EventHandler LocationsWithGraphicsChanged;

		private void OnLocationsWithGraphicsChanged()
		{
			if (LocationsWithGraphicsChanged != null)
				LocationsWithGraphicsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// A deletion, or an event without a valid index such as a reset, is applied to both
		/// initial lists, since the removed location's kind cannot be read. Otherwise only the list
		/// matching the changed location's kind is updated; other kinds leave priorities alone. In
		/// every case the design's locations are replaced by a fresh array and the wildcard cache
		/// is reset.
		/// </summary>
		protected void HandleLocationsChangedEvent(object sender, ListChangedEventArgs e)
		{
			var locationsList = sender as FixedBindingList<LocationDefinition>;
			if (locationsList != null)
			{
				if ((e.ListChangedType == ListChangedType.ItemDeleted) || (e.NewIndex < 0))
				{
					ApplyLocationsListChange(e, locationsList, SurfaceInitialPriorityDefinitions);
					ApplyLocationsListChange(e, locationsList, ProductionInitialPriorityDefinitions);
				}
				else
				{
					var changedLocation = locationsList[e.NewIndex];
					if (IsSurfaceLocation(changedLocation))
					{
						// Read before the getter runs. If the list was null or empty, the getter
						// rebuilds it from locations that already include the new one, so adding
						// it again would duplicate its definition.
						bool surfaceRebuilt = surfaceInitialPriorityDefinitions == null || surfaceInitialPriorityDefinitions.Count == 0;
						var surfaceDefinitions = SurfaceInitialPriorityDefinitions;
						if (!surfaceRebuilt || e.ListChangedType != ListChangedType.ItemAdded)
							ApplyLocationsListChange(e, locationsList, surfaceDefinitions);
					}
					else if (IsUndergroundMiningLocation(changedLocation))
					{
						// Same guard as the surface branch, for the production list.
						bool productionRebuilt = productionInitialPriorityDefinitions == null || productionInitialPriorityDefinitions.Count == 0;
						var productionDefinitions = ProductionInitialPriorityDefinitions;
						if (!productionRebuilt || e.ListChangedType != ListChangedType.ItemAdded)
							ApplyLocationsListChange(e, locationsList, productionDefinitions);
					}
				}
				this.DevelopmentSetup.Design.Locations = Locations.ToArray();
				NamedWildcardHelper.ResetMRUCache();
			}
		}

		/// <summary>
		/// Brings one initial priority list in line with one location-list event; other event types
		/// are ignored.
		/// </summary>
		private void ApplyLocationsListChange(ListChangedEventArgs e, FixedBindingList<LocationDefinition> locations, FixedBindingList<PriorityDefinition> initialPriorityDefinitions)
		{
			switch (e.ListChangedType)
			{
				case ListChangedType.Reset:
					// The emptied list is rebuilt by its getter on the next read if matching
					// locations exist.
					initialPriorityDefinitions.Clear();
					break;
				case ListChangedType.ItemAdded:
					var newLocation = locations[e.NewIndex];
					// Appended at the end rather than at the new location's sorted position.
					initialPriorityDefinitions.Add(
						new PriorityDefinition(PriorityColumns)
						{
							LocationWildcard = new SpecificItemFilter(newLocation)
						});
					break;
				case ListChangedType.ItemDeleted:
					// Removes every definition whose wildcard no longer matches any location still
					// in the list, which also drops definitions left stale by earlier changes.
					var defsToRemove =
						initialPriorityDefinitions.Where(
							priorityDefinition => !FilterHelper.AnyMatchFilter(locations, priorityDefinition.LocationWildcard)).ToList();
					initialPriorityDefinitions.Remove(defsToRemove);
					break;
				case ListChangedType.ItemChanged:
					var updatedLocation = locations[e.NewIndex];
					// Only Name changes act. The first definition whose wildcard matches no
					// current location is pointed at the renamed location, and the search stops
					// there.
					if (e.PropertyDescriptor.DisplayName.Equals("Name"))
					{
						foreach (var priorityDefinition in initialPriorityDefinitions)
						{
							if (!FilterHelper.AnyMatchFilter(locations, priorityDefinition.LocationWildcard))
							{
								priorityDefinition.LocationWildcard = new SpecificItemFilter(updatedLocation);
								break;
							}
						}
					}
					break;
			}
		}
	}
}
