/*
 * Reads the legacy resource and activity XML into temporary objects and rebuilds them as
 * resources, activities, per-location settings, rules and precedences in the reader's current
 * scenario. Import parses resources before activities, because each activity's resource filter is
 * resolved against the resources already read. ConvertActivities then runs fixed steps that share
 * one name-to-activity dictionary and one map from each new activity to the legacy definitions
 * merged into it. First it creates the activities, then it deactivates them at every mining
 * location, copies the resources, converts the properties and finally lays out the diagram. The
 * reader's scenario is changed in place throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MineSched.Util;
using MineSched.Util.Localization;
using System.ComponentModel;
using System.Diagnostics;
using MineSched.Model.Activities;
using System.IO;
using System.Windows.Input;
using System.Drawing;
using System.Globalization;

namespace MineSched.Model.IO.XML
{
	/**
	 * Handles the importing of the old resource and activity definitions.
	 */
	internal class OldActivityImporter
	{
		/// <summary>
		/// Holds one parsed legacy activity. Several definitions with the same name are merged into
		/// a single new Activity during conversion.
		/// </summary>
		internal class OldActivityDefinition
		{
			/// <summary>
			/// Legacy activities with this name are mapped onto the scenario's built-in mining
			/// activity instead of creating a custom one. The match uses
			/// Scenario.NameEqualityComparer.
			/// </summary>
			public static readonly string MiningActivityName = "MINING";
			
			[NonLocalised]
			public enum ActivityType { Location, Polygon };

			[NonLocalised]
			public enum QuantityMethod { FixedNumeric, RelativeExpression, CSVFile };


			/// <summary>
			/// Backing fields for the filter properties. Their getters return FilterHelper.Nothing
			/// when a field is null, so callers never receive null.
			/// </summary>
			private ItemFilter miningLocationsWildcard;
			private ItemFilter resourcesWildcard;
			private ItemFilter quantityMaterials;

			/// <summary>
			/// These defaults match the DefaultValue attributes and the fallbacks ReadActivity
			/// passes to ScenarioReader. Active is not set here and starts as false, but
			/// ReadActivity defaults it to true.
			/// </summary>
			public OldActivityDefinition()
			{
				this.ActivityName = String.Empty;
				this.Type = ActivityType.Location;
				this.QuantityEntryMethod = OldActivityDefinition.QuantityMethod.FixedNumeric;
				this.MiningLocationsWildcard = FilterHelper.All;
				this.QuantityMaterials = FilterHelper.All;
				this.DelayBeforeActivity = 0;
				this.DelayAfterActivity = 0;
				this.DelayBetweenPolygons = 0;
				this.HonourProductionPrec = false;
				this.HonourDevelopmentPrec = false;
				this.UsePolygonPrecOtherLocations = false;
				this.UsePolygonPrecSameLocation = false;
				this.ResourceCapacityInActivity = 0;
				this.ResourceIndivLocationRate = 0;
				this.MaxResourcesInIndivLocation = 1;
				this.ActivityLocationPriority = 100;
				this.EqualRatesEqualPriorities = true;
				this.AllowReducedResourceRates = true;
				this.AllowActivitySplits = true;
			}
			/**
			 * Is the activity active
			 * 
			 */
			public bool Active
			{
				set;
				get;
			}

			/**
			 * free comment field
			 * @param comments
			 */
			public string Comments
			{
				get;
				set;
			}
			/**
			 * Activity name
			 * 
			 */
			public string ActivityName
			{
				set;
				get;
			}
			/**
			 * MS Project name prefix for the task
			 * 
			 */
			public string MSProjectNamePrefix
			{
				get;
				set;
			}
			/**
			 * MS Project name suffix for the task (usually the quantity units)
			 * 
			 */
			public string MSProjectNameSuffix
			{
				get;
				set;
			}

			/**
			 * Is the activity a single location activity or a set of activities over
			 * multiple polygons?
			 * 
			 */
			public OldActivityDefinition.ActivityType Type
			{
				set;
				get;
			}
			/**
			 * The type of quantity used in the activity.
			 * 
			 */
			public OldActivityDefinition.QuantityMethod QuantityEntryMethod
			{
				set;
				get;
			}

			/**
			 * Returns/sets the wildcard to be used to get all the material production objects
			 */
			[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
			public ItemFilter MiningLocationsWildcard
			{
				// If null was assigned, this falls back to FilterHelper.Nothing, not to the All
				// default set by the constructor.
				get { return this.miningLocationsWildcard ?? FilterHelper.Nothing; }
				set { this.miningLocationsWildcard = value; }
			}


			/**
			 * Returns/sets the string denoting which polygons in the selected MiningLocation are in
			 * this activity.
			 * 
			 * eg: "2,4-7"
			 */
			public string PolygonStringRange
			{
				// ReadActivity assigns this only when Type is Polygon, so it stays null for
				// location activities.
				get;
				set;
			}

			/**
			 * Returns/sets the ancillary activity which precedes this activity at the same mining location.
			 */
			public string PreviousActivity
			{
				get;
				set;
			}


			/**
			 * Returns/sets the ancillary activity which follows this activity at the same mining location.
			 */
			public string NextActivity
			{
				get;
				set;
			}

			/**
			 * Returns/sets the number of production days after a date which satisifies the EarliestStartDate at 
			 * any mining location before any resources can be worked on this activity there.
			 */
			[DefaultValue(0)]
			public decimal DelayBeforeActivity
			{
				get;
				set;
			}

			/**
			 * Returns/sets the number of production days after the end of the first polygon in any mining location 
			 * before the next polygon can be worked on for this activity.
			 */
			[DefaultValue(0)]
			public decimal DelayBetweenPolygons
			{
				get;
				set;
			}

			/**
			 * Returns/sets the number of production days after the end of the last polygon in any mining location 
			 * before the update date for the next activity at that location is set.
			 */
			[DefaultValue(0)]
			public decimal DelayAfterActivity
			{
				get;
				set;
			}

			/**
			 * Returns/sets whether this activity honours the production precedences.
			 * 
			 * The production precedence are those defined relative to the material production 
			 * schedule for this material production object.
			 */
			[DefaultValue(false)]
			public bool HonourProductionPrec
			{
				get;
				set;
			}

			/**
			 * Returns/sets the comma-separated list of the ancillary activities which need to be
			 * completed for this activity types at the current mining location before work should
			 * be begun on this activity at that mining location.
			 * 
			 */
			public string ProductionPrecActivities
			{
				get;
				set;
			}

			/**
			 * Returns/sets whether to include the predecessor activity of another mining location as a precedence to this activity.
			 */
			[DefaultValue(false)]
			public bool UsePolygonPrecOtherLocations
			{
				get;
				set;
			}

			/**
			 * Returns/sets the list of activities which we should use as precedences from predecssor activities of other mining locations.
			 */
			public string PolygonPrecOtherLocationActivities
			{
				get;
				set;
			}

			/**
			 * Returns/sets whether to honour the activity at the same mining location as a precedence for the splits activities of this activity.
			 */
			[DefaultValue(false)]
			public bool UsePolygonPrecSameLocation
			{
				get;
				set;
			}

			/// <summary>
			/// Returns/sets the list of activities which we should use as split precedences at the same mining location.
			/// </summary>
			public string PolygonPrecSameLocationActivities
			{
				get;
				set;
			}

			/**
			 * Returns/sets whether this activity honours the development precedences.
			 */
			[DefaultValue(false)]
			public bool HonourDevelopmentPrec
			{
				get;
				set;
			}

			/**
			 * Returns/sets the date that defines the earliest date that resource can start work on this
			 * activity at each mining location (ie, that this activity can be worked on at any mining 
			 * location) on the activity satisfying the delay before activity precedences.
			 */
			public DateTime? EarliestStartDate
			{
				set;
				get;
			}

			/**
			 * Returns/sets the fixed numeric or relative expression quantity.
			 * 
			 * Backing field for the quantity value.
			 */
			public string FixedOrRelQuantity { set; get; }

			/**
			 * Gets/sets the fixed numeric value to be used by the activity.
			 * 
			 * If this value is a materials production class this value is ignored.
			 * 
			 * If this value is set to a parseable decimal number the activity will
			 * be defined as a fixed numeric quantity. Otherwise it will be a
			 * relative expression quantity.
			 */
			public decimal FixedNumericQuantity 
			{ 
				// TryParse leaves v at 0 when the text is null or not a number in the current
				// culture. A relative expression such as "1.5*x" therefore reads back as 0.
				get 
				{ 
					decimal v;
					decimal.TryParse(FixedOrRelQuantity, out v);
					return v;
				} 
				// Formats with the current culture, so the getter's TryParse reads back the same
				// value as long as the culture has not changed.
				set { this.FixedOrRelQuantity = Convert.ToString(value); }
			}

			/**
			 * Gets/sets the relative expression value to be used by the activity.
			 * 
			 * If this value is a materials production class this value is ignored.
			 * 
			 * If this value is set to a parseable decimal number the activity will
			 * be defined as a fixed numeric quantity. Otherwise it will be a
			 * relative expression quantity.
			 */
			public string RelativeExpressionQuantity 
			{ 
				get 
				{
					// The relative-expression and CSV-file accessors share one backing string with
					// the fixed quantity, so whichever was set last wins. QuantityEntryMethod
					// decides how that string is interpreted.
					return this.FixedOrRelQuantity; 
				} 
				set { this.FixedOrRelQuantity = value; }
			}

			/**
			 * Gets/sets the relative expression value to be used by the activity.
			 * 
			 * If this value is a materials production class this value is ignored.
			 * 
			 * If this value is set to a parseable decimal number the activity will
			 * be defined as a fixed numeric quantity. Otherwise it will be a
			 * relative expression quantity.
			 */
			public string CSVFileQuantity
			{
				get
				{
					return this.FixedOrRelQuantity;
				}
				set { this.FixedOrRelQuantity = value; }
			}

			/**
			 * Returns/sets the wildcard to be used to get all the material production classes to act as
			 * the quantity for this activity
			 * 
			 * This bool is only used if the QuantityEntryMethod is QuantityMethod#RelativeExpression.
			 */
			[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
			public ItemFilter QuantityMaterials
			{
				set { this.quantityMaterials = value; }
				// Same null fallback to FilterHelper.Nothing as MiningLocationsWildcard.
				get { return this.quantityMaterials ?? FilterHelper.Nothing; }
			}

			/**
			 * MS Project quantity units for the task (for the prefix of the name)
			 * 
			 */
			public string MSProjectQuantityUnits
			{
				set;
				get;
			}

			/**
			 *	Returns/sets the maximum amount of production material that can be produced for this activity for this resource
			 * at a mining location.
			 * 
			 * Typically applicable to drilling rigs where the rate of drilling is constant regardless of number of drilling rigs.
			 * 
			 * If this value is set 0 then the resource can be used on multiple mining objects at any one time. Otherwise
			 * the number of this resource working on mining objects at any one time will be reduced to preserve this 
			 * material production runrate. 
			 */
			public decimal ResourceCapacityInActivity
			{
				set;
				get;
			}
			/**
			 * Returns/sets individual mining location runrate for activities of this resource doing this activity.
			 * 
			 * If this value is 0 no runrate rule is applied.
			 */
			public decimal ResourceIndivLocationRate
			{
				set;
				get;
			}

			/**
			 * Returns/sets the maximum resources that can be used at an individual mining location/polygon for this activities.
			 */
			[DefaultValue(1)]
			public int MaxResourcesInIndivLocation
			{
				set;
				get;
			}

			/**
			 * The priority that the scheduler will use when allocating the resource to the mining location.
			 * @param activityLocationPriority the activityLocationPriority to set
			 */
			[DefaultValue(100)]
			public int ActivityLocationPriority
			{
				set;
				get;
			}

			/**
			 * Does the resource allocation need to obey priorities strictly, does it or can it
			 * try and use the same priority for some or all of the resources.
			 * @param equalRatesEqualPriorities the equalRatesEqualPriorities to set
			 */
			[DefaultValue(true)]
			public bool EqualRatesEqualPriorities
			{
				set;
				get;
			}

			/**
			 * @param allowReducedResourceRates the allowReducedResourceRates to set
			 */
			[DefaultValue(true)]
			public bool AllowReducedResourceRates
			{
				set ;
				get;
			}

			/**
			 * Gets/sets whether the work can be re-allocated if previously assigned.
			 */
			[DefaultValue(true)]
			public bool AllowActivitySplits
			{
				set;
				get;
			}
			/**
			 * Gets the image representing the activity for a graphical scheduler.
			 */
			public Image Image
			{
				set;
				get;
			}

			/**
			 * Returns/sets the set of resources that are members of this view.
			 */
			[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
			public ItemFilter ResourcesWildcard
			{
				// Same null fallback; ReadActivity sets this only when a work element is present.
				get { return this.resourcesWildcard ?? FilterHelper.Nothing; }
				set { this.resourcesWildcard = value; }
			}
		}

		/// <summary>
		/// Supplies the target scenario and is used for inline resource parsing.
		/// </summary>
		private readonly ScenarioReader reader;

		/// <summary>
		/// Both lists are null until Import fills them. ReadActivity reads oldResources while the
		/// activity list is still being filled.
		/// </summary>
		private List<Resource> oldResources;
		private List<OldActivityDefinition> oldActivities;

		public OldActivityImporter (ScenarioReader reader)
		{
			this.reader = reader;
		}

		/// <summary>
		/// When this is null, Import does nothing, even if ActivitiesXml is set.
		/// </summary>
		public XElement ActivityResourcesXml { get; set; }

		public XElement ActivitiesXml { get; set; }


		private Scenario CurrentScenario
		{
			get { return this.reader.Scenario; }
		}

		private ScheduleDefinition Schedule
		{
			get { return this.CurrentScenario.ScheduleDefinition; }
		}

		public void Import()
		{
			// Returns before touching the scenario, so nothing is imported without a resources
			// section.
			if (ActivityResourcesXml == null) return;

			oldResources = new List<Resource>();
			oldActivities = new List<OldActivityDefinition>();

			// Resources must be read first, because ReadActivity builds each activity's resource
			// filter from oldResources.
			ScenarioReader.ReadList(oldResources, ActivityResourcesXml, "resource", ReadActivityResource);
			ScenarioReader.ReadList(oldActivities, ActivitiesXml, "activity", ReadActivity);

			ConvertActivities();
		}
		/// <summary>
		/// The order matters. All activities are created before any property is converted, so a
		/// previous, next or precedence name resolves no matter where it appears in the file. The
		/// deactivation pass runs before the property pass, which re-activates only the locations a
		/// definition's wildcard matches. Layout runs last because it walks the precedences created
		/// here.
		/// </summary>
		private void ConvertActivities()
		{
			Dictionary<string, Activity> nameToActivity = new Dictionary<string, Activity>(Scenario.NameEqualityComparer);
			Dictionary<Activity, List<OldActivityDefinition>> newToOldActivityMap = new Dictionary<Activity, List<OldActivityDefinition>>();
			// Seeding the mining name means legacy MINING entries are merged into the existing
			// mining activity rather than creating a custom activity.
			nameToActivity[OldActivityDefinition.MiningActivityName] = this.CurrentScenario.ScheduleDefinition.ActivitySetup.MiningActivity;
			// Gives the mining activity its own empty list, so its legacy definitions are
			// collected and converted like any other.
			newToOldActivityMap[Schedule.ActivitySetup.MiningActivity] = new List<OldActivityDefinition>();

			ConvertActivityTypes(nameToActivity, newToOldActivityMap);
			InitialiseAllActivitiesToInactive();
			ConvertResources();
			ConvertAllActivityProperties(nameToActivity, newToOldActivityMap);
			LayoutActivities();
		}

		/// <summary>
		/// The first definition with a given name creates the Activity and copies the
		/// activity-level settings. Later definitions with that name are only appended to the map,
		/// so their splitting and allocation flags are not applied. For example, if "DRILL" appears
		/// first as a location and then as a polygon, the activity is not split by polygon.
		/// </summary>
		private void ConvertActivityTypes(Dictionary<string, Activity> nameToActivity, Dictionary<Activity, List<OldActivityDefinition>> newToOldActivityMap)
		{
			foreach (OldActivityDefinition oldActivity in oldActivities)
			{
				Activity newActivity;
				// For the seeded mining name this lookup succeeds, so the built-in mining
				// activity's own settings are never overwritten here.
				if (!nameToActivity.TryGetValue(oldActivity.ActivityName, out newActivity))
				{	    
					newActivity = new Activity();
					newActivity.CustomName = oldActivity.ActivityName;
					newActivity.Type = ActivityType.Custom;
					this.Schedule.ActivitySetup.Activities.Add(newActivity);
					nameToActivity[oldActivity.ActivityName] = newActivity;
					newToOldActivityMap[newActivity] = new List<OldActivityDefinition>();

					// A polygon activity becomes one split per polygon: splitting is enabled and
					// each split covers one object.
					if (oldActivity.Type == OldActivityDefinition.ActivityType.Polygon)
					{
						newActivity.Splitting = ActivitySplitting.Polygon;
						newActivity.SplittingEnabled = true;
						newActivity.SplitByObjectCount = 1;
					}

					newActivity.EqualResourceDistribution = oldActivity.EqualRatesEqualPriorities;
					newActivity.AllowReducedRates = oldActivity.AllowReducedResourceRates;
					newActivity.AllowResourceReallocation = oldActivity.AllowActivitySplits;
					newActivity.Comments = oldActivity.Comments;
				}

				// Runs for every definition, including the one that created the activity, so each
				// list keeps the definitions in file order.
				newToOldActivityMap[newActivity].Add(oldActivity);
			}
		}

		/// <summary>
		/// Only the name, the active flag and clones of the calendars are carried over. The new
		/// resources are added after the activities, which ReadActivity has already linked to the
		/// temporary resources by name filter.
		/// </summary>
		private void ConvertResources()
		{
			foreach (Resource oldResource in oldResources)
			{
				ActivityResource newResource = new ActivityResource();
				newResource.Name = oldResource.Name;
				newResource.Active = oldResource.Active;
				// Each calendar is cloned before it is added, not shared with the temporary
				// resource.
				newResource.Calendars.AddRange(oldResource.Calendars.Select(c => c.Clone()));
				Schedule.ActivitySetup.Resources.Add(newResource);
			}
		}

		/// <summary>
		/// Converts every collected definition in turn. One link set is shared across all of them,
		/// so a previous/next pair named by several definitions yields a single precedence.
		/// </summary>
		private void ConvertAllActivityProperties(Dictionary<string, Activity> nameToActivity, Dictionary<Activity, List<OldActivityDefinition>> newToOldActivityMap)
		{
			HashSet<Tuple<Activity, Activity>> precedenceLinks = new HashSet<Tuple<Activity, Activity>>();

			foreach (var kvp in newToOldActivityMap)
			{
				Activity newActivity = kvp.Key;
				foreach (OldActivityDefinition oldActivity in kvp.Value)
				{
					ConvertActivityProperties(newActivity, nameToActivity, oldActivity);
					// The mining activity gets no capacity or rate rules; its legacy definitions
					// only adjust location delays.
					if (newActivity.Type != ActivityType.Mining)
						ConvertCapacityAndRates(oldActivity, newActivity);

					ConvertPreviousNextActivity(oldActivity, newActivity, precedenceLinks, nameToActivity);
				}
			}
		}

		/// <summary>
		/// For every mining-type location, this ensures each non-mining activity has a properties
		/// entry and marks it inactive. That includes activities already in the scenario before the
		/// import. ConvertAncillaryActivityProperties later sets Active again only at the locations
		/// whose wildcard matches.
		/// </summary>
		private void InitialiseAllActivitiesToInactive()
		{
			foreach (LocationDefinition location in this.Schedule.Locations)
			{
				if (location.LocationType != LocationDefinition.LocationTypes.Mining) continue;

				foreach (Activity newActivity in this.Schedule.ActivitySetup.Activities)
				{
					if (newActivity.Type == ActivityType.Mining) continue;

					ActivityLocationProperties props;
					if (!location.ActivityProperties.TryGetValue(newActivity, out props))
					{
						props = new ActivityLocationProperties();
						location.ActivityProperties[newActivity] = props;
					}
					props.Active = false;
				}
			}
		}
		
		/// <summary>
		/// Places every activity reachable from the start set along a diagonal, in the order
		/// produced by DepthFirst, and gives non-mining activities a random image colour.
		/// </summary>
		private void LayoutActivities()
		{
			// find the starts (ones with no precedences)
			IEnumerable<Activity> start = Schedule.ActivitySetup.Activities
				.Where(a => !Schedule.ActivitySetup.Precedences.Any(p => p.Successor == a));
			// edge case: ensure we have at least 1 start, or else DepthFirst() will not work at all.
			if (!start.Any() && Schedule.ActivitySetup.Activities.Any())
				start = new[] { Schedule.ActivitySetup.Activities.FirstOrDefault() };

			// calculate the depth-first list of nodes
			var ordered = start.DepthFirst(a =>
				Schedule.ActivitySetup.Precedences.Where(p => p.Predecessor == a).Select(p => p.Successor));

			// lay the nodes out from top left diagonally to bottom right
			int i = 0;
			// Each step moves 110 units right and 110 down: the first activity sits at (0,0), the
			// second at (110,110) and the third at (220,220).
			foreach (Activity activity in ordered)
			{
				activity.CanvasLocation = new Diagram.PointD(i * 110, i * 110);
				// The mining activity keeps its existing colour.
				if (activity.Type != ActivityType.Mining)
					activity.ImageColor = ColorHelper.GetRandomColor();
				++i;
			}
		}


		/// <summary>
		/// Names that are null or unknown resolve to null, and AddLinkIfNeeded then skips that
		/// side. Otherwise it links previous to current and current to next.
		/// </summary>
		private void ConvertPreviousNextActivity(OldActivityDefinition oldActivity, Activity newActivity, HashSet<Tuple<Activity, Activity>> precedenceLinks, Dictionary<string, Activity> nameToActivity)
		{
			// see if they exist as activities...
			Activity previousActivity = FindActivity(oldActivity.PreviousActivity, nameToActivity);
			Activity nextActivity = FindActivity(oldActivity.NextActivity, nameToActivity);

			// and the current one
			Activity current = newActivity;

			// add appropriate precedences between them
			AddLinkIfNeeded(previousActivity, current, precedenceLinks);
			AddLinkIfNeeded(current, nextActivity, precedenceLinks);
		}

		/// <summary>
		/// Adds one capacity rule and one MAX_RATE rate rule for each legacy definition, so several
		/// definitions with the same name produce several rules for one activity. Both rules take
		/// the definition's Active flag. The filters are rebuilt from the legacy filters' text.
		/// </summary>
		private void ConvertCapacityAndRates(OldActivityDefinition oldActivity, Activity newActivity)
		{
			// A capacity of 0 is copied as is.
			Schedule.ActivitySetup.Capacities.Add(new ResourceCapacityRule()
				{
					Activities = new SpecificItemFilter( newActivity),
					Active = oldActivity.Active, // is the rule enabled?
					ResourcesWildcard = new WildcardFilter(oldActivity.ResourcesWildcard.ToString()),
					Capacity = oldActivity.ResourceCapacityInActivity, 
				});

			// setup a default rate rules.
			Schedule.ActivitySetup.Rates.Add(new ProductionRateRule()
				{
					Active = oldActivity.Active,
					Parameter = "MAX_RATE",
					Value = oldActivity.ResourceIndivLocationRate.ToString(CultureInfo.CurrentCulture),
					Activity = newActivity,
                    LocationWildcard = new WildcardFilter(oldActivity.MiningLocationsWildcard.ToString()),
					ResourceWildcard = new WildcardFilter(oldActivity.ResourcesWildcard.ToString()),
                    DateOrEvent = ConvertDateEvent(oldActivity.EarliestStartDate),
				});
		}

		/// <summary>
		/// Visits only the mining locations the definition's location wildcard accepts. A
		/// non-mining activity receives per-location properties there, while a MINING definition
		/// adjusts the location's own delays.
		/// </summary>
		private void ConvertActivityProperties(Activity newActivity, Dictionary<string, Activity> nameToActivity, OldActivityDefinition oldActivity)
		{
			foreach (LocationDefinition location in this.Schedule.MiningLocations)
			{
				if (!oldActivity.MiningLocationsWildcard.AcceptItem(location)) continue;

				else if (newActivity.Type != ActivityType.Mining)
					ConvertAncillaryActivityProperties(nameToActivity, oldActivity, newActivity, location);
				else ConvertMiningProperties(oldActivity, newActivity, location);
			}
		}

		/// <summary>
		/// Adds a precedence only when both ends exist, the pair has not already been added during
		/// this import, and at least one end is not the mining activity. Tuple equality compares
		/// the two activities, so the same pair seen twice is detected. Precedences already in the
		/// scenario are not checked against this set.
		/// </summary>
		private void AddLinkIfNeeded(Activity previousActivity, Activity nextActivity, HashSet<Tuple<Activity, Activity>> precedenceLinks)
		{
			if (
				previousActivity != null
				&& nextActivity != null
				// don't duplicate links
				&& !precedenceLinks.Contains(Tuple.Create(previousActivity, nextActivity))
				// don't allow links between Mining and Mining
				&& (previousActivity.Type != ActivityType.Mining || nextActivity.Type != ActivityType.Mining)
			)
			{
				precedenceLinks.Add(Tuple.Create(previousActivity, nextActivity));
				this.Schedule.ActivitySetup.Precedences.Add(new ActivityPrecedence()
				{
					Predecessor = previousActivity,
					Successor = nextActivity
				});
			}
		}

		/// <summary>
		/// No date gives null; otherwise the result is an event list holding a single event built
		/// from the date.
		/// </summary>
		private static EventList ConvertDateEvent(DateTime? earliestStartDate)
		{
			if (!earliestStartDate.HasValue) return null;
			
			return new EventList(SchedulingEvent.FromDate(earliestStartDate.Value));
		}

		/// <summary>
		/// Fetches or creates the properties for this activity at the location and overwrites them
		/// from the definition. When several definitions match the same location, the last one
		/// processed wins.
		/// </summary>
		private void ConvertAncillaryActivityProperties(Dictionary<string, Activity> nameToActivity, OldActivityDefinition oldActivity, Activity newActivity, LocationDefinition miningLocation)
		{
			ActivityLocationProperties props;
			if (!miningLocation.ActivityProperties.TryGetValue(newActivity, out props))
			{
				props = new ActivityLocationProperties();
				miningLocation.ActivityProperties[newActivity] = props;
			}

			props.Active = oldActivity.Active;
			props.Comments = oldActivity.Comments;

			const decimal ZERO = 0;
            // Delays are copied only when positive, so a zero leaves any value already in the
            // properties unchanged.
            if (oldActivity.DelayBeforeActivity > ZERO) 
                props.DelayBeforeActivity = oldActivity.DelayBeforeActivity;
            if (oldActivity.DelayAfterActivity > ZERO) 
                props.DelayAfterActivity = oldActivity.DelayAfterActivity;

			props.Comments = oldActivity.Comments;
			props.HonourDevelopmentPrec = oldActivity.HonourDevelopmentPrec;
			// The legacy text is looked up as one activity name; if nothing matches, the reference
			// is null. UseProductionPrecedences still follows the legacy flag either way.
			props.ProductionPrecedencesActivity = oldActivity.HonourProductionPrec ? FindActivity(oldActivity.ProductionPrecActivities, nameToActivity) : null;
			props.UseProductionPrecedences = oldActivity.HonourProductionPrec;
            props.MSProjectNamePrefix = oldActivity.MSProjectNamePrefix;
            props.MSProjectNameSuffix = oldActivity.MSProjectNameSuffix;
            props.MSProjectQuantityUnits = oldActivity.MSProjectQuantityUnits;
            props.QuantityMaterials = oldActivity.QuantityMaterials;

            // Copies the quantity through the accessor that matches the method. The fixed numeric
            // path re-parses the stored string, so text that is not a number in the current
            // culture becomes 0. Any other enum value throws.
            if (oldActivity.QuantityEntryMethod == OldActivityDefinition.QuantityMethod.FixedNumeric)
            {
                props.QuantityEntryMethod = ActivityLocationProperties.QuantityMethod.FixedNumeric;
                props.FixedNumericQuantity = oldActivity.FixedNumericQuantity;
            }
            else if (oldActivity.QuantityEntryMethod == OldActivityDefinition.QuantityMethod.RelativeExpression)
            {
                props.QuantityEntryMethod = ActivityLocationProperties.QuantityMethod.RelativeExpression;
                props.RelativeExpressionQuantity = oldActivity.RelativeExpressionQuantity;
            }
            else if (oldActivity.QuantityEntryMethod == OldActivityDefinition.QuantityMethod.CSVFile)
            {
                props.QuantityEntryMethod = ActivityLocationProperties.QuantityMethod.CSVFile;
                props.CSVFileQuantity = oldActivity.CSVFileQuantity;
            }
            else throw new InvalidOperationException();

            // Polygon split settings apply only when the merged activity splits by polygon and
            // this definition is a polygon one. A polygon definition merged into a location-type
            // activity therefore gets none of them.
            if (newActivity.Splitting == ActivitySplitting.Polygon && oldActivity.Type == OldActivityDefinition.ActivityType.Polygon)
            {

                props.DelayBetweenPolygons = oldActivity.DelayBetweenPolygons;
                props.ActivityOnOtherLocationForSplitPrecedences = oldActivity.UsePolygonPrecOtherLocations ? FindActivity(oldActivity.PolygonPrecOtherLocationActivities, nameToActivity) : null;
                props.ActivityOnSameLocationForSplitPrecedences = oldActivity.UsePolygonPrecSameLocation ? FindActivity(oldActivity.PolygonPrecSameLocationActivities, nameToActivity) : null;
                // The Use flags end up true only when the flag was set and the named activity was
                // found.
                props.UseActivityOnOtherLocationForSplitPrecedences = props.ActivityOnOtherLocationForSplitPrecedences != null && oldActivity.UsePolygonPrecOtherLocations;
                props.UseActivityOnSameLocationForSplitPrecedences = props.ActivityOnSameLocationForSplitPrecedences != null && oldActivity.UsePolygonPrecSameLocation;
            }
		}

		/// <summary>
		/// Only active MINING definitions change the location, and only with positive delays. A
		/// later matching definition overwrites an earlier one's value.
		/// </summary>
		private void ConvertMiningProperties(OldActivityDefinition oldActivity, Activity newActivity, LocationDefinition miningLocation)
		{
			if (oldActivity.Active)
			{
				if (oldActivity.DelayBeforeActivity > 0)
					miningLocation.DelayBeforeActivity = oldActivity.DelayBeforeActivity;

                if (oldActivity.DelayAfterActivity > 0)
                    miningLocation.DelayAfterActivity = oldActivity.DelayAfterActivity;
			}
		}

		/// <summary>
		/// Returns null for a null name or a name not in the dictionary, because TryGetValue leaves
		/// activity at its default. The match uses the dictionary's Scenario.NameEqualityComparer.
		/// </summary>
		private Activity FindActivity(string name, Dictionary<string, Activity> nameToActivity)
		{
			if (name == null) return null;

			Activity activity;
			nameToActivity.TryGetValue(name, out activity);
			return activity;
		}

		/// <summary>
		/// Reuses the scenario reader's inline resource parsing on a fresh Resource.
		/// </summary>
		private Resource ReadActivityResource(XElement x)
		{
			Resource resource = new Resource();
			this.reader.ReadResourceInline(x, resource);
			return resource;
		}

		/// <summary>
		/// Builds a definition from one activity element. Most child elements are optional and fall
		/// back to the constructor defaults or to the defaults passed to ScenarioReader, but the
		/// type and quantity elements are required.
		/// </summary>
		private OldActivityDefinition ReadActivity(XElement x)
		{
			OldActivityDefinition activity = new OldActivityDefinition();
			// A missing active element means the activity is active.
			activity.Active = ScenarioReader.ReadBool(x.Element("active"), true);
			if (x.Element("comment") != null)
				activity.Comments = (string)x.Element("comment");
			activity.ActivityName = (string)x.Element("name");
			// The Microsoft Project block is optional; without it, the prefix, suffix and units
			// stay null.
			XElement msproj = x.Element("microsoftproject");
			if (msproj != null)
			{
				activity.MSProjectNamePrefix = (string)msproj.Element("prefix");
				activity.MSProjectNameSuffix = (string)msproj.Element("suffix");
				activity.MSProjectQuantityUnits = (string)msproj.Element("quantityunits");
			}
			activity.Type = ReadActvityType(x.Element("type"));
			ReadActivityQuantity(x.Element("quantity"), activity);
			// Location names are resolved against the scenario's material holders, not against its
			// locations list.
			activity.MiningLocationsWildcard = ScenarioReader.ReadItemFilter(x.Element("locations"), this.reader.Scenario.ScheduleDefinition.MaterialHoldersLookup);
			if (activity.Type == OldActivityDefinition.ActivityType.Polygon)
				activity.PolygonStringRange = (string)x.Element("polygonstringrange");

			activity.PreviousActivity = (string)x.Element("previous");
			activity.NextActivity = (string)x.Element("next");
			activity.DelayBeforeActivity = ScenarioReader.ReadDecimal(x.Element("delaybefore"), 0);
			activity.DelayBetweenPolygons = ScenarioReader.ReadDecimal(x.Element("delaybetweenpolygons"), 0);
			activity.DelayAfterActivity = ScenarioReader.ReadDecimal(x.Element("delayafter"), 0);
			// Without a precedences element, every precedence flag keeps its false default and the
			// activity lists stay null.
			XElement precedences = x.Element("precedences");
			if (precedences != null)
			{
				activity.HonourProductionPrec = ScenarioReader.ReadBool(precedences.Element("useproduction"), false);
				activity.ProductionPrecActivities = (string)precedences.Element("productionactivities");
				activity.UsePolygonPrecOtherLocations = ScenarioReader.ReadBool(precedences.Element("useotherlocations"), false);
				activity.PolygonPrecOtherLocationActivities = (string)precedences.Element("otherlocationactivities");
				activity.UsePolygonPrecSameLocation = ScenarioReader.ReadBool(precedences.Element("usesamelocation"), false);
				activity.PolygonPrecSameLocationActivities = (string)precedences.Element("samelocationactivities");
				activity.HonourDevelopmentPrec = ScenarioReader.ReadBool(precedences.Element("usedevelopment"), false);
			}

			if (x.Element("earlieststartdate") != null)
				activity.EarliestStartDate = ScenarioReader.ReadDate(x.Element("earlieststartdate"));

			XElement work = x.Element("work");
			if (work != null)
			{
				// Resource names are resolved against the resources read just before the
				// activities, not against the scenario's resources.
				activity.ResourcesWildcard = ScenarioReader.ReadItemFilter(work.Element("resources"), FilterHelper.ToDictionary(this.oldResources));
				activity.ResourceCapacityInActivity = ScenarioReader.ReadDecimal(work.Element("capacity"), 0);
				activity.ResourceIndivLocationRate = ScenarioReader.ReadDecimal(work.Element("rate"), 0);
				activity.MaxResourcesInIndivLocation = ScenarioReader.ReadInt(work.Element("maxactive"), 1);
				activity.ActivityLocationPriority = ScenarioReader.ReadInt(work.Element("priority"), 100);
				activity.EqualRatesEqualPriorities = ScenarioReader.ReadBool(work.Element("splitratesonpriority"), true);
				activity.AllowReducedResourceRates = ScenarioReader.ReadBool(work.Element("allowreducedrates"), true);
				activity.AllowActivitySplits = ScenarioReader.ReadBool(work.Element("allowsplits"), true);
			}

			return activity;
		}

		/// <summary>
		/// Accepts only the exact lowercase texts "location" and "polygon". A missing element casts
		/// to null and, like any other text, throws InvalidDataException.
		/// </summary>
		private OldActivityDefinition.ActivityType ReadActvityType(XElement x)
		{
			switch ((string)x)
			{
				case "location":  return OldActivityDefinition.ActivityType.Location;
				case "polygon": return OldActivityDefinition.ActivityType.Polygon;
			}
			throw new InvalidDataException("Unexpected data");
		}

		/// <summary>
		/// The first child present wins, in the order csvfile, value, expression. An element with
		/// both value and expression becomes FixedNumeric. With neither, it throws.
		/// </summary>
		private void ReadActivityQuantity(XElement x, OldActivityDefinition a)
		{
			if (x.Element("csvfile") != null)
			{
				a.QuantityEntryMethod = OldActivityDefinition.QuantityMethod.CSVFile;
				a.CSVFileQuantity = (string)x.Element("csvfile");
			}
			else if (x.Element("value") != null)
			{
				a.QuantityEntryMethod = OldActivityDefinition.QuantityMethod.FixedNumeric;
				// A value element whose content ScenarioReader cannot use falls back to 0, which
				// is then stored through the shared string.
				a.FixedNumericQuantity = ScenarioReader.ReadDecimal(x.Element("value"), 0);
			}
			else if (x.Element("expression") != null)
			{
				a.QuantityEntryMethod = OldActivityDefinition.QuantityMethod.RelativeExpression;
				a.RelativeExpressionQuantity = (string)x.Element("expression");
				// Material classes are read only for expressions; the other methods keep the
				// constructor's All filter.
				a.QuantityMaterials = ScenarioReader.ReadItemFilter(x.Element("materialclasses"), this.reader.Scenario.ScheduleDefinition.MaterialClassesLookup);
			}
			else throw new InvalidDataException("Unexpected data");
		}
	}
}
