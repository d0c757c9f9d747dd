/*
 * Translates the schedule definition into engine setup on `ss`: it builds periods, material
 * movements, geological models, development headings and their rule-based parameters, and the
 * activity tasks with their resource priorities. Most methods fill converter-wide lookups such as
 * `locationTasks`, `stockpileTasks`, `headingLookup`, `locationToHeading`, `resourcesOnTasks` and
 * the model maps, which other steps and the view members then read. The order of calls matters.
 * `SetupDevelopmentHeadings` must run before `SetupHeadingParameters`, since the latter indexes
 * `headingLookup`. `SetupActivityTasks` must run before `SetupActivityPrecedences`, which uses the
 * converter created there.
 */
using MineSched.Exceptions;
using MineSched.Logic.GeoData;
using MineSched.Logic.Properties;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.PublishResults;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling;

using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Results.Types.LocationTypes;
using MineSched.ScheduleEngine.Public.GeologicalSetup;
using MineSched.ScheduleEngine.Public.GeologicalSetup.GeologicalModels;
using MineSched.Results.Types;
using MineSched.ScheduleEngine.Public;
using MineSched.Logic.ScheduleEngineConverter.Activities;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Logic.Development;

namespace MineSched.Logic.ScheduleEngineConverter
{
	internal partial class Converter : IActivityScenarioView, ILocationsView
	{
		/// <summary>
		/// Gathers every source kind the filter matches: stockpiles, mining locations, headings of
		/// development groups, locations inside collections and processes. It registers a movement
		/// from each to the stockpile destination. Stockpile and mining-location sources come as
		/// pairs whose first item is passed to `events.When` with `when`; the other source kinds
		/// pass null instead.
		/// </summary>
		private void SetupMaterialMovement(ItemFilter sourceFilter, StockpileSetup destination, decimal ratioOrPriority, MaterialClassSubset classes, HaulageRouteSetup haulageRoute, HasDateOrEvent when)
		{
			GetStockpiles(sourceFilter).ForEach(source => ss.SetMaterialMovement(source.Item2, destination, ratioOrPriority, classes, haulageRoute, events.When(when, source.Item1)));
			GetMiningLocations(sourceFilter).ForEach(source => ss.SetMaterialMovement(source.Item2, destination, ratioOrPriority, classes, haulageRoute, events.When(when, source.Item1)));
			GetHeadingsForDevelopmentGroups(sourceFilter).ForEach(source => ss.SetMaterialMovement(source, destination, ratioOrPriority, classes, haulageRoute, events.When(when,  null)));
			GetMiningLocationsInCollections(sourceFilter).ForEach(source => ss.SetMaterialMovement(source, destination, ratioOrPriority, classes, haulageRoute, events.When(when,  null)));
			GetProcesses(sourceFilter).ForEach(source => ss.SetMaterialMovement(source, destination, ratioOrPriority, classes, haulageRoute, events.When(when,  null)));
		}

		/// <summary>
		/// Same expansion as the stockpile overload, but the destination is a process; the only
		/// difference is which `SetMaterialMovement` overload is called.
		/// </summary>
		private void SetupMaterialMovement(ItemFilter sourceFilter, ProcessSetup destination, decimal ratioOrPriority, MaterialClassSubset classes, HaulageRouteSetup haulageRoute, HasDateOrEvent when)
		{
			GetStockpiles(sourceFilter).ForEach(source => ss.SetMaterialMovement(source.Item2, destination, ratioOrPriority, classes, haulageRoute, events.When(when, source.Item1)));
			GetMiningLocations(sourceFilter).ForEach(source => ss.SetMaterialMovement(source.Item2, destination, ratioOrPriority, classes, haulageRoute, events.When(when, source.Item1)));
			GetHeadingsForDevelopmentGroups(sourceFilter).ForEach(source => ss.SetMaterialMovement(source, destination, ratioOrPriority, classes, haulageRoute, events.When(when,  null)));
			GetMiningLocationsInCollections(sourceFilter).ForEach(source => ss.SetMaterialMovement(source, destination, ratioOrPriority, classes, haulageRoute, events.When(when,  null)));
			GetProcesses(sourceFilter).ForEach(source => ss.SetMaterialMovement(source, destination, ratioOrPriority, classes, haulageRoute, events.When(when,  null)));
		}
		

		/// <summary>
		/// Builds back-to-back periods: each one starts where the previous ended. `periodEnds` is
		/// seeded with the start date, so it always holds one more entry than the number of periods
		/// added. For example, from start S with one definition of PeriodCount 3 and a one-unit
		/// duration, it adds periods S→S+1, S+1→S+2 and S+2→S+3, and `periodEnds` becomes [S, S+1,
		/// S+2, S+3].
		/// </summary>
		private void SetupPeriods()
		{
			periodEnds = new List<DateTime>();
			DateTime startTime = ScheduleDefinition.SchedulingStartDate;
			periodEnds.Add(startTime);
			foreach (SchedulingPeriodDefinition definition in ScheduleDefinition.PeriodDefinitions) {
				for (int i = 0; i < definition.PeriodCount; i++) {
					DateTime endTime = PeriodsHelper.AddDuration(startTime, definition.TimeUnit, definition.TimeUnitCount);
					ss.AddPeriod(startTime, endTime);
					periodEnds.Add(endTime);
					startTime = endTime;
				}
			}
		}


		private MaterialClassSubset GetMaterialClasses(ItemFilter filter)
		{
			// A null filter, or one whose text is blank, accepts every material class.
			bool emptyFilter = filter == null || string.IsNullOrWhiteSpace(filter.ToString());
			
			var materialClasses = new List<MaterialClass>();
			// Collects engine material classes matched by name, plus every class grouped under a
			// matching `gridMaterialClasses` key, since one key can expand to several classes.
			materialClasses.AddRange(ss.AllMaterials.Where(mc => emptyFilter || filter.AcceptItem(mc.Name)));
			materialClasses.AddRange(gridMaterialClasses.Where(pair => emptyFilter || filter.AcceptItem(pair.Key)).SelectMany(pair => pair.Value));
			// `Distinct` drops classes reached through both paths before the subset is formed
			// against `ss.AllMaterials`.
			return MaterialClassSubset.Intersect(ss.AllMaterials, materialClasses.Distinct());
		}

		private Quality[] GetMaterialQualities(ItemFilter filter)
		{
			// Considers only measures that are `Quality`; there is no empty-filter shortcut here,
			// so `filter` must be non-null whenever qualities exist.
			return ss.AllMaterialMeasures.OfType<Quality>().Where(m => filter.AcceptItem(m.Name)).ToArray();
		}

		private bool TryParseBool(string strValue, out bool value)
		{
			// `bool.TryParse` already accepts "true" and "false" in any case; when it fails, it
			// leaves `value` false.
			if (bool.TryParse(strValue, out value))
			{
				return true;
			}
			// Also handle strings "yes" and "no" as booleans
			if (string.Equals(strValue, "yes", StringComparison.InvariantCultureIgnoreCase))
			{
				value = true;
				return true;
			}
			if (string.Equals(strValue, "no", StringComparison.InvariantCultureIgnoreCase))
			{
				value = false;
				return true;
			}
			// Any other text returns false, and `value` is still false from the failed `TryParse`.
			return false;
		}
		

		/// <summary>
		/// Sets up activity tasks on engine side. First the location, heading and stockpile mining activities are created, then
		/// the ancillary activities, whose created tasks are registered against their locations.
		/// </summary>
		private void SetupActivityTasks(IScheduleView scheduleView, IMaterialView materialView, IEngineResourceView resourceView, ICalendarsView calendarsView)
		{
			// Every mining location and stockpile gets an empty task map up front. This lets the
			// activity setup steps and the merge loop below index by location without first
			// checking for the key.
			locationTasks = new Dictionary<MiningLocationSetup, Dictionary<TaskCategorySetup, TaskSetup[]>>();
			ActivityViewOnScheduleSetup scheduler = new ActivityViewOnScheduleSetup(ss);
			// `activityConverter` is assigned before the mining-activity steps run and is later
			// handed to `ancillaryActivitiesConverter`, so both share one instance.
			activityConverter = new ActivityConverter(undefined, scheduler, Quantity.Zero(AncillaryActivityCommonUnit));
			foreach (MiningLocationSetup location in miningLocations)
			{
				locationTasks[location] = new Dictionary<TaskCategorySetup, TaskSetup[]>();
			}
			stockpileTasks = new Dictionary<StockpileSetup, Dictionary<TaskCategorySetup, TaskSetup[]>>();
			foreach (StockpileSetup stockpile in stockpiles)
			{
				stockpileTasks[stockpile] = new Dictionary<TaskCategorySetup, TaskSetup[]>();
			}
			SetupLocationMiningActivities();
			SetupHeadingMiningActivities();
			SetupStockpileActivities();
			ancillaryActivitiesConverter = new AncillaryActivitiesConverter(this, activityConverter, scheduler, ss.ScenarioPath, AncillaryActivityCommonUnit, scenario.ExpressionEvaluator);
			ancillaryActivitiesConverter.SetupActivityTasks();
			// Each created task is a (location, category, tasks) triple. Its location must be one
			// seeded above, or the indexer throws. An existing entry for the same category is
			// overwritten.
			foreach (var createdTask in ancillaryActivitiesConverter.CreatedTasks)
			{
				locationTasks[createdTask.Item1][createdTask.Item2] = createdTask.Item3;
			}
		}

		private void SetupActivityPrecedences()
		{
			// Depends on `ancillaryActivitiesConverter`, which only exists after
			// `SetupActivityTasks` has run.
			ancillaryActivitiesConverter.SetupActivityPrecedences();
		}

		public IEnumerable<ActivityPrecedence> AncillaryActivityPrecedences
		{
			get
			{
				return scenario.ScheduleDefinition.ActivitySetup.Precedences;
			}
		}
		
		public IEnumerable<Activity> ScenarioActivities
		{
			get
			{
				return scenario.ScheduleDefinition.ActivitySetup.Activities;
			}
		}

		public IEnumerable<Tuple<MiningLocationSetup, MiningLocationSetup>> ProductionPrecedences
		{
			get
			{
				// Returns the collection filled during production precedence setup; it is empty or
				// null until that step has run.
				return productionPrecedencesCreated;
			}
		}
		
		public IEnumerable<Tuple<Precedence, MiningLocationSetup>> DevelopmentPrecedences
		{
			get
			{
				return developmentPrecedencesCreated;
			}
		}

		/// <summary>
		/// Creates the resource set for a task on first use; storing the same resource twice keeps
		/// a single entry.
		/// </summary>
		private void StoreAncillaryResourceOnTask(AncillaryTaskSetup task, ResourceSetup resource)
		{
			HashSet<ResourceSetup> existingResources;
			if(!resourcesOnTasks.TryGetValue(task, out existingResources))
			{
				existingResources = new HashSet<ResourceSetup>();
				resourcesOnTasks[task] = existingResources;
			}
			existingResources.Add(resource);
		}

		public WorkBasedTaskCategorySetup GetEngineActivity(Activity activity)
		{
			// All mining activities map to the one shared `miningTaskCategory`. Any other type
			// must have been registered in `ancillaryActivities`, or the dictionary indexer
			// throws.
			if (activity.Type == ActivityType.Mining)
			{
				return miningTaskCategory;
			}
			return ancillaryActivities[activity];
		}

		/// <summary>
		/// For each task that has at least one stored resource and a location with stored priority
		/// segments, calls `ChangePriority` once per resource and segment, in segment-list order.
		/// For example, 2 resources and 3 segments give 6 calls. Tasks whose location has no stored
		/// segments are skipped.
		/// </summary>
		private void SetupActivityPriorities()
		{
			foreach(KeyValuePair<AncillaryTaskSetup, HashSet<ResourceSetup>> kvp in resourcesOnTasks)
			{
				AncillaryTaskSetup task = kvp.Key;
				HashSet<ResourceSetup> resources = kvp.Value;
				MiningLocationSetup place = task.Location;
				
				if(task != null && resources != null && resources.Count > 0 && place != null)
				{
					List<Tuple<double, Precedence>> precedenceSegments;
					if(storedPriorities.TryGetValue(place, out precedenceSegments))
					{
						foreach(ResourceSetup resource in resources)
						{
							foreach(Tuple<double, Precedence> precSegment in precedenceSegments)
							{
								double priority = precSegment.Item1;
								Precedence precedence = precSegment.Item2;
								resource.ChangePriority(task, priority, precedence);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Public entry for the view interfaces; it uses the same null and blank filter handling as
		/// `GetMaterialClasses`.
		/// </summary>
		public MaterialClassSubset GetMaterials(ItemFilter materials)
		{
			return GetMaterialClasses(materials);
		}
		

		private void SetupGeologicalModels()
		{
			// Recreates every map, so calling this again discards earlier mappings. Each source
			// ends up both in `geologicalDataMap` and in the map for its own type.
			geologicalDataMap = new ScenarioEngineMap<GeologicalModelSource, GeologicalData>();
			blockModelMap = new ScenarioEngineMap<BlockModelSource, BlockModel>();
			csvModelMap = new ScenarioEngineMap<CSVModelSource, CSVModel>();
			stringCentroidModelMap = new ScenarioEngineMap<StringCentroidModelSource, StringCentroidModel>();
			stringPolygonModelMap = new ScenarioEngineMap<StringPolygonModelSource, StringPolygonModel>();
			gridModelMap = new ScenarioEngineMap<GridModelSource, GridModel>();
			foreach (GeologicalModelSource modelSource in ScheduleDefinition.GeologicalModels)
			{
				GeologicalData geologyModel = SetupGeologicalModel(modelSource);
				geologicalDataMap.Add(modelSource, geologyModel);
			}
		}
		
		private GeologicalData SetupGeologicalModel(GeologicalModelSource model)
		{
			if (model is BlockModelSource)
			{
				BlockModelSource cbm = (BlockModelSource) model;
				var scheBlockModel = new BlockModel
				{
					Filename = cbm.Model.File,
					MaterialClassAttribute = cbm.MaterialAttribute,
				};
				// A fixed density falls back to 1.0 when unset and clears the attribute. The
				// attribute mode sets density to 1.0 and names the attribute instead. Any other
				// enum value throws.
				if (cbm.DensityType == BlockModelSource.DensityTypeEnum.DensityValue)
				{
					scheBlockModel.Density = (double)(cbm.Density ?? 1.0M);
					scheBlockModel.DensityAttribute = string.Empty;
				}
				else if (cbm.DensityType == BlockModelSource.DensityTypeEnum.DensityAttribute)
				{
					scheBlockModel.Density = 1.0;
					scheBlockModel.DensityAttribute = cbm.DensityAttribute;
				}
				else
				{
					throw new InvalidOperationException();
				}
				scheBlockModel.VolumeAdjustmentAttribute = cbm.VolumeAdjustmentAttribute;
				this.blockModelMap.Add(cbm, scheBlockModel);
				return scheBlockModel;
			}
			if(model is CSVModelSource)
			{
				CSVModelSource csvModel = (CSVModelSource) model;
				// CSV and string models are registered empty; only the mapping to their source is
				// recorded.
				CSVModel geoCSVModel = new CSVModel();
				csvModelMap.Add(csvModel, geoCSVModel);
				return geoCSVModel;
			}
			if (model is StringCentroidModelSource)
			{
				StringCentroidModelSource centroidModel = (StringCentroidModelSource) model;
				StringCentroidModel stringCentroidModel = new StringCentroidModel();
				stringCentroidModelMap.Add(centroidModel, stringCentroidModel);
				return stringCentroidModel;
			}
			if (model is StringPolygonModelSource)
			{
				StringPolygonModelSource polyModel = (StringPolygonModelSource) model;
				StringPolygonModel stringPolyModel = new StringPolygonModel();
				stringPolygonModelMap.Add(polyModel, stringPolyModel);
				return stringPolyModel;
			}
			if (model is GridModelSource)
			{
				GridModelSource gridModel = (GridModelSource) model;
				GridModel engineModel = new GridModel();
				// Copies only each seam's code and type into the engine grid model.
				engineModel.Seams.AddRange(gridModel.Model.GetSeams().Select(s => new GridModel.Seam {Code = s.Code, Type = s.Type}).ToList());
				gridModelMap.Add(gridModel, engineModel);
				return engineModel;
			}
			// A non-null source of an unhandled type throws the domain exception; null throws
			// `NullReferenceException` with a message.
			if (model != null)
			{
				throw new UndefinedOrUnknownGeologicalModel(model);
			}

			throw new NullReferenceException("Geological model not defined");
		}

		private void SetupDevelopmentHeadings(IHeadingsView tasks)
		{
			// Both lookups are reset even when there are no headings, so later readers find empty
			// maps rather than stale entries.
			locationToHeading = new Dictionary<MiningLocationSetup, Heading>();
			headingLookup = new Dictionary<Heading, MiningLocationSetup>();
			if(ScheduleDefinition.DevelopmentSetup.Design.Headings.Length == 0)
			{
				return;
			}
			// Runs only when at least one heading exists, and before any heading loader is built.
			DevelopmentHelper.EnsureProfilePoints(scenario);
			foreach (Model.Development.Heading heading in scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings)
			{
				SimpleModelDescription modelDescription = new SimpleModelDescription(heading.Name);
				SpatialLocationDescription spatialDescription = new SpatialLocationDescription
				{
				ConsolidateBlocks = true,
				MiningMethod = new HeadingMiningMethod()
				};
				// Headings with an initial model use the provider's loader, keyed by the heading
				// name. Others use a `HeadingBlockLoader`. Either way, the cast throws
				// `InvalidCastException` if the loader lacks the summary interface.
				IMiningModelLoaderWithSummary loader = (IMiningModelLoaderWithSummary) (heading.InitialParameters.Model != null ? msiModelLoaderProvider.GetMiningModelLoader(modelDescription, spatialDescription) : new HeadingBlockLoader(this, heading));
				MiningLocationSetup headingLocation = ss.AddDevelopmentLocation(heading.Name, loader, heading.Length);
				// Each heading location is recorded in four places: `miningLocations`, both
				// heading maps and `namedObjectToLocationLookup`.
				miningLocations.Add(headingLocation);
				headingLookup[heading] = headingLocation;
				locationToHeading[headingLocation] = heading;
				namedObjectToLocationLookup[heading] = headingLocation;
			}
		}

		private void SetupHeadingParameters(IHeadingsView tasks)
		{
			// Production properties are applied before development rate rules.
			ConvertHeadingProductionProperties(tasks);
			ConvertHeadingDevelopmentRateRules(tasks);
		}

		private void ConvertHeadingProductionProperties(IHeadingsView tasks)
		{
			// Only active rules apply. Each matched heading gets swell factor, block factor, block
			// volume and priority converted from the same rule.
			foreach (ProductionPropertyRule anomaly in ScheduleDefinition.ProductionProperties.Where(p => p.Active))
			{
				foreach (Heading heading in tasks.GetDevelopmentHeadings(anomaly.LocationsWildcard))
				{
					// Indexes `headingLookup` directly, so every heading the view returns must
					// already be registered by `SetupDevelopmentHeadings`.
					MiningLocationSetup engineLocation = headingLookup[heading];
					ConvertSwellFactor(heading, engineLocation, anomaly);
					ConvertBlockFactor(heading, engineLocation, anomaly);
					ConvertBlockVolume(heading, engineLocation, anomaly);
					ConvertLocationPriority(heading, engineLocation, anomaly);
				}
			}
			// Target property rules are handled in a separate pass, using only the
			// target-parameter conversion.
			foreach (ProductionPropertyRule propertyRule in ScheduleDefinition.TargetPropertyRules.Where(p => p.Active))
			{
				foreach (Heading heading in tasks.GetDevelopmentHeadings(propertyRule.LocationsWildcard))
				{
					MiningLocationSetup engineLocation = headingLookup[heading];
					ConvertMiningLocationTargetParameter(heading, engineLocation, propertyRule);
				}
			}
		}

		private void ConvertHeadingDevelopmentRateRules(IHeadingsView tasks)
		{
			foreach (MiningRateRule rateRule in ScheduleDefinition.DevelopmentSetup.DevelopmentRateRules.Where(p => p.Active))
			{
				foreach (Heading heading in tasks.GetDevelopmentHeadings(rateRule.LocationWildcard))
				{
					// Null headings or headings missing from `headingLookup` are skipped silently
					// rather than throwing.
					if(heading == null || !headingLookup.ContainsKey(heading))
					{
						continue;
					}
					MiningLocationSetup engineLocation = headingLookup[heading];
					ConvertProductionFactor(heading, engineLocation, rateRule);
				}
			}
		}
	}
}
