/*
 * Translates scenario definitions into scheduling-engine setup through ss: stockpile draw
 * parameters, one task per stockpile, haulage routes, material movement links, and precedences
 * between locations and headings. Each material movement rule is resolved by its destination type
 * to a setup, and a link is made from every source kind its filter matches. Precedences come from
 * manual underground precedences, location precedences and MAX_RATE rules. They all end in
 * AddPrecedence or SetupOneToOneLocationPrecedence, which build Precedence objects from task
 * completion and attach them to successor tasks. These steps read lookups such as stockpileLookup,
 * productionLocationLookup and locationTasks, so those must be filled before the methods run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Results.Helpers.Material;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Util;
using StockpileFilter = System.Tuple<MineSched.Model.IMaterialHolder, MineSched.ScheduleEngine.Public.Scheduling.StockpileSetup>;
using MineSched.Util.IO;

namespace MineSched.Logic.ScheduleEngineConverter
{
	partial class Converter : IActivityScenarioView, ILocationsView
	{

		/// <summary>
		/// Applies each active property rule whose location wildcard accepts this stockpile, and
		/// only MAX_DRAW, MIN_DRAW and STANDARD_STOCKPILE have any effect. Other property names,
		/// and values that fail to parse, are ignored without error. For example, a MAX_DRAW rule
		/// with Value "1500" becomes SetMaximumDraw(1500, when). Rules are applied in list order,
		/// so a later matching rule for the same property makes a further call on the setup.
		/// </summary>
		private void ConvertStockpileTargetParameters(StockpileDefinition scenarioStockpile, StockpileSetup stockpileSetup,
			FixedBindingList<ProductionPropertyRule> miningPropertyRules)
		{
			foreach (
				ProductionPropertyRule precedence in from p in miningPropertyRules where p.Active select p)
			{
				if (precedence.LocationsWildcard.AcceptItem(scenarioStockpile))
				{
					// The timing is built for every accepted rule, including one whose property is
					// not recognised below.
					Precedence when = events.When(precedence, null);

					if (precedence.Property == "MAX_DRAW")
					{
						double value;
						// double.TryParse without a culture argument uses the current culture, so
						// the decimal separator in Value must match it.
						if (double.TryParse(precedence.Value, out value))
						{
							stockpileSetup.SetMaximumDraw(value, when);
						}
					}
					else if (precedence.Property == "MIN_DRAW")
					{
						double value;
						if (double.TryParse(precedence.Value, out value))
						{
							stockpileSetup.SetMinimumDraw(value, when);
						}
					}
					else if (precedence.Property == "STANDARD_STOCKPILE")
					{
						bool value;
						if (TryParseBool(precedence.Value, out value))
						{
							// The flag is inverted: a STANDARD_STOCKPILE value of true calls
							// SetUseAsAdditive(false), and false calls SetUseAsAdditive(true).
							stockpileSetup.SetUseAsAdditive(!value, when);
						}
					}
				}
			}
		}
		/// <summary>
		/// Creates exactly one task per stockpile with no timing, then registers it in both
		/// taskTypeToTasks and stockpileTasks, the latter as a one-element array under the
		/// stockpile task category.
		/// </summary>
		private void SetupStockpileActivities()
		{
			foreach (StockpileSetup stockpile in stockpiles)
			{
				StockpileTask task = stockpileTaskCategory.AddTask(stockpile, null);
				taskTypeToTasks[stockpileTaskCategory].Add(task);
				stockpileTasks[stockpile][stockpileTaskCategory] = new[] { task };
			}
		}
		

		/// <summary>
		/// Replaces haulageRoutes on each call, adding one engine route per scenario haul route in
		/// definition order, keyed by name. The undefined route is kept as the fallback for
		/// movement rules that give no route filter.
		/// </summary>
		private void SetupHaulageRoutes()
		{
			haulageRoutes = new List<HaulageRouteSetup>();
			defaultHaulageRoute = ss.UndefinedHaulageRoute;

			foreach (HaulRoute scenarioHaulageRoute in ScheduleDefinition.HaulRoutes)
			{
				HaulageRouteSetup haulageRoute = ss.AddHaulageRoute(scenarioHaulageRoute.Name);
				haulageRoutes.Add(haulageRoute);
			}
		}

		/// <summary>
		/// Connects the activities together using movement.
		/// </summary>
		private void SetupMaterialMovement()
		{
			// Only active rules whose destination exists and is active are converted; the others
			// are skipped silently.
			foreach (MaterialMovementRule rule in
				from r in ScheduleDefinition.MaterialMovementRules
				where r.Active && r.DestinationLocation != null && r.DestinationLocation.Active
				select r)
			{
				MaterialClassSubset classes = GetMaterialClasses(rule.MaterialClassesWildcard);

				StockpileDefinition destinationStockpile = rule.DestinationLocation as StockpileDefinition;
				LocationDefinition destinationLocation = rule.DestinationLocation as LocationDefinition;
				ProcessDefinition destinationProcess = rule.DestinationLocation as ProcessDefinition;
				ItemFilter haulageRouteFilter = rule.HaulageRouteWildcard;
				// A null route filter falls back to the undefined route. Otherwise each rule calls
				// CreateHaulageRoute with the filter's text, so two rules with the same filter
				// each make that call.
				HaulageRouteSetup haulageRouteSetup = haulageRouteFilter == null
					? defaultHaulageRoute
					: ss.CreateHaulageRoute(haulageRouteFilter.ToString());
				// The casts are tried in order: stockpile, then fill-type location, then process.
				// A location that is not of type Fill and is not a process reaches the throw
				// below. All three lookups feed the same overload, which takes a
				// FillLocationSetup.
				if (destinationStockpile != null)
				{
					SetupMaterialMovement(rule.SourceLocationWildcard, stockpileLookup[destinationStockpile], rule.RatioOrPriority,
						classes, haulageRouteSetup, rule);
				}
				else if (destinationLocation != null && destinationLocation.LocationType == LocationDefinition.LocationTypes.Fill)
				{
					SetupMaterialMovement(rule.SourceLocationWildcard, fillLocationLookup[destinationLocation], rule.RatioOrPriority,
						classes, haulageRouteSetup, rule);
				}
				else if (destinationProcess != null)
				{
					SetupMaterialMovement(rule.SourceLocationWildcard, processLookup[destinationProcess], rule.RatioOrPriority,
						classes, haulageRouteSetup, rule);
				}
				else
				{
					throw new InvalidOperationException();
				}
			}

			// Runs after every rule has been linked, making virtualStockpile the engine's default
			// stockpile.
			ss.SetDefaultStockpile(virtualStockpile);
		}

		/// <summary>
		/// Precedences are added in a fixed order: manual underground ones, then location
		/// precedences, then those derived from MAX_RATE rules. Only entries that are active and
		/// have both ends set take part.
		/// </summary>
		private void SetupPrecedencesLogicalAnd()
		{
			foreach (ManualPrecedence scenarioPrecedence in
				from r in ScheduleDefinition.DevelopmentSetup.ManualPrecedences where r.Active && r.Primary != null && r.Secondary != null select r)
			{
				SetupUndergroundPrecedence(scenarioPrecedence);
			}

			foreach (LocationPrecedence locationPrecedence in
				from r in ScheduleDefinition.LocationPrecedences where r.Active && r.Predecessor != null && r.Successor != null select r)
			{
				// Named wildcards are expanded into many predecessor and successor pairs by name.
				// Otherwise the two definitions are linked directly, with DelayDays turned into a
				// TimeSpan (1.5 days becomes 36 hours).
				if (locationPrecedence.HasNamedWildcard)
				{
					SetupNamedWildcardLocationPrecdence(locationPrecedence.Predecessor.Name, locationPrecedence.Successor.Name,
						locationPrecedence.DelayDays);
				}
				else
				{
					SetupOneToOneLocationPrecedence(locationPrecedence.Predecessor,
						locationPrecedence.Successor,
						TimeSpan.FromDays((double)locationPrecedence.DelayDays));
				}
			}

			ConvertMaxRateRulesToPrecedences();

		}

		/// <summary>
		/// Matches the primary and secondary names against every schedule item name in the
		/// development design. Each matched predecessor is then paired with each of its matched
		/// successors, and all pairs share the same distances along and delay. A name that resolves
		/// to neither a heading nor a location gives null, and AddPrecedence then attaches nothing.
		/// </summary>
		private void SetupUndergroundPrecedence(ManualPrecedence scenarioPrecedence)
		{
			ScheduleDefinition scheduleDefinition = ScheduleDefinition;
			DevelopmentSetup developmentSetup = scheduleDefinition.DevelopmentSetup;

			List<NamedWildcardHelper.MatchedPrecedence> pairs = NamedWildcardHelper.GetMatchingPrecedences
				(
					scenarioPrecedence.Primary.Name,
					scenarioPrecedence.Secondary.Name,
					from sequenceNode in developmentSetup.Design.ScheduleItems
					select sequenceNode.Name
				);

			foreach (NamedWildcardHelper.MatchedPrecedence pair in pairs)
			{
				var predecessorName = pair.PredecessorName;
				ISequenceNode predecessorSequenceNode = GetScenarioSequenceNode(predecessorName);

				foreach (string successorName in pair.MatchingSuccessorNamesList)
				{
					ISequenceNode successorSequenceNode = GetScenarioSequenceNode(successorName);
					AddPrecedence
						(
							predecessorSequenceNode,
							scenarioPrecedence.PrimaryDistanceAlong,
							successorSequenceNode,
							scenarioPrecedence.SecondaryDistanceAlong,
							scenarioPrecedence.DelayDays
						);
				}
			}
		}

		/// <summary>
		/// Works in two passes. First it collects candidate precedences from production MAX_RATE
		/// rules (over mining locations) and development MAX_RATE rules (over headings). Only then
		/// does it add those whose successor is not in the ignore set. Because of this, one rule
		/// with no start-event primary suppresses precedences that another rule derived for the
		/// same successor. Example: rule A names heading H as start event over location L, and rule
		/// B covers L with no such event; L is ignored and A's precedence is dropped.
		/// </summary>
		private void ConvertMaxRateRulesToPrecedences()
		{
			// Tuple items are predecessor, predecessor distance along, successor, successor
			// distance along, and delay in days.
			var precedencesToAdd = new List<Tuple<ISequenceNode, double, ISequenceNode, double, double>>();
			var locationsToIgnorePrecedences = new HashSet<ISequenceNode>();

			foreach (MiningRateRule rule in ScheduleDefinition.ProductionRateRules)
			{
				if (rule.Active && rule.Parameter == "MAX_RATE")
				{
					var secondaries = GetMiningLocations(rule.LocationWildcard).ToArray();
					DerivePrecedenceFromMaxRateRule(precedencesToAdd, locationsToIgnorePrecedences, rule, secondaries);
				}
			}

			foreach (MiningRateRule rule in ScheduleDefinition.DevelopmentSetup.DevelopmentRateRules)
			{
				if (rule.Active && rule.Parameter == "MAX_RATE")
				{
					var secondaries = GetHeadings(rule.LocationWildcard).ToArray();
					DerivePrecedenceFromMaxRateRule(precedencesToAdd, locationsToIgnorePrecedences, rule, secondaries);
				}
			}

			foreach (Tuple<ISequenceNode, double, ISequenceNode, double, double> tuple in precedencesToAdd)
			{
				if (!locationsToIgnorePrecedences.Contains(tuple.Item3))
				{
					AddPrecedence(tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4, tuple.Item5);
				}
			}
		}

		/// <summary>
		/// Scans the rule's events for ScheduleStart events with no element type and treats the
		/// named item as a primary. The name is looked up as a heading first and then as a location
		/// definition. Each secondary gets one candidate precedence from each resolved primary,
		/// delayed by rule.Delay. If no such event exists, every secondary is added to the ignore
		/// set instead.
		/// </summary>
		private void DerivePrecedenceFromMaxRateRule<T>(List<Tuple<ISequenceNode, double, ISequenceNode, double, double>> precedencesToAdd,
			HashSet<ISequenceNode> locationsToIgnorePrecedences,
			MiningRateRule rule,
			Tuple<T, MiningLocationSetup>[] secondaries) where T : ISequenceNode
		{
			bool hasMatchingPrimaries = false;

			foreach (SchedulingEvent otherFilter in rule.DateOrEvent)
			{
				if (otherFilter.Type == SchedulingEventType.ScheduleStart
					&& otherFilter.LocationElementType == SchedulingEventElementEnum.None)
				{
					var name = otherFilter.LocationName;

					// This is set even when the name resolves to nothing, so an unknown name still
					// keeps the secondaries out of the ignore set.
					hasMatchingPrimaries = true;

					Heading primaryHeading;
					if (ScheduleDefinition.DevelopmentSetup.Design.HeadingsLookup.TryGetValue(name, out primaryHeading))
					{
						foreach (Tuple<T, MiningLocationSetup> secondary in secondaries)
						{
							T successor = secondary.Item1;
							// The heading's full length is used as the predecessor distance, so
							// the condition is the heading being driven to its end.
							precedencesToAdd.Add(new Tuple<ISequenceNode, double, ISequenceNode, double, double>
								(primaryHeading, primaryHeading.Length, successor, 0, (double)rule.Delay));
						}
					}
					else
					{
						INamedObject namedObject;
						if (ScheduleDefinition.LocationsLookup.TryGetValue(name, out namedObject))
						{
							LocationDefinition locationDefinition = namedObject as LocationDefinition;
							if (locationDefinition != null)
							{
								foreach (Tuple<T, MiningLocationSetup> secondary in secondaries)
								{
									T successorA = secondary.Item1;
									precedencesToAdd.Add(new Tuple<ISequenceNode, double, ISequenceNode, double, double>
										(locationDefinition, 0, successorA, 0, (double)rule.Delay));
								}
							}
						}
					}
				}
			}

			if (!hasMatchingPrimaries)
			{
				foreach (Tuple<T, MiningLocationSetup> locationSetup in secondaries)
				{
					locationsToIgnorePrecedences.Add(locationSetup.Item1);
				}
			}
		}

		/// <summary>
		/// Filters the keys of headingLookup with the wildcard and pairs each heading with its
		/// setup. It is evaluated lazily, so the lookup is read when the result is enumerated.
		/// </summary>
		private IEnumerable<Tuple<Heading, MiningLocationSetup>> GetHeadings(ItemFilter locationWildcard)
		{
			foreach (Heading location in FilterHelper.Filter(headingLookup.Keys.OfType<Heading>(), locationWildcard))
			{
				yield return Tuple.Create(location, headingLookup[location]);
			}
		}

		/// <summary>
		/// Works like the underground case, but matches against scenario location names and
		/// converts the delay once. Any resolved node that is not a LocationDefinition becomes
		/// null, and SetupOneToOneLocationPrecedence then skips that pair.
		/// </summary>
		private void SetupNamedWildcardLocationPrecdence(string primaryWildcard, string secondaryWildcard, decimal delayDays)
		{
			ScheduleDefinition scheduleDefinition = ScheduleDefinition;

			TimeSpan timeDelay = TimeSpan.FromDays((double)delayDays);

			List<NamedWildcardHelper.MatchedPrecedence> pairs = NamedWildcardHelper.GetMatchingPrecedences
				(
					primaryWildcard,
					secondaryWildcard,
					from sequenceNode in scheduleDefinition.Locations
					select sequenceNode.Name
				);

			foreach (NamedWildcardHelper.MatchedPrecedence pair in pairs)
			{
				var predecessorName = pair.PredecessorName;
				LocationDefinition predecessorSequenceNode = GetScenarioSequenceNode(predecessorName) as LocationDefinition;

				foreach (string successorName in pair.MatchingSuccessorNamesList)
				{
					LocationDefinition successorSequenceNode = GetScenarioSequenceNode(successorName) as LocationDefinition;

					SetupOneToOneLocationPrecedence(predecessorSequenceNode, successorSequenceNode, timeDelay);
				}
			}
		}

		/// <summary>
		/// Links every mining task of the successor to every mining task of the predecessor. With 2
		/// predecessor tasks and 3 successor tasks, 6 separate finish-plus-delay precedences are
		/// created. A location with no mining tasks gives an empty array, so nothing is added.
		/// </summary>
		private void SetupOneToOneLocationPrecedence(LocationDefinition scenarioPredecessor, LocationDefinition scenarioSuccessor, TimeSpan delay)
		{
			if (scenarioPredecessor == null || scenarioSuccessor == null)
			{
				return;
			}

			var predecessorTasks = GetTask(scenarioPredecessor, miningTaskCategory);
			var successorTasks = GetTask(scenarioSuccessor, miningTaskCategory);

			foreach (TaskSetup successorTask in successorTasks)
			{
				foreach (TaskSetup predecessorTask in predecessorTasks)
				{
					var precedence = ss.AndAfter(predecessorTask.WhenFinished, delay);
					successorTask.AddPredecessor(precedence);
				}
			}
		}

		/// <summary>
		/// Skips self-links, inactive locations and fill locations. It then gathers the
		/// predecessor's end conditions, combines them with WhenAll and applies the delay. A
		/// location successor gets the combined condition on every mining task. A heading successor
		/// is either gated at a distance along it or gated as a whole task.
		/// </summary>
		private void AddPrecedence
			(
			ISequenceNode scenarioPredecessor,
			double primaryDistanceAlong,
			ISequenceNode scenarioSuccessor,
			double secondaryDistanceAlong,
			double delayDays
			)
		{
			if (scenarioPredecessor == scenarioSuccessor)
			{
				return;
			}

			LocationDefinition scenarioPredecessorAsLocation = scenarioPredecessor as LocationDefinition;
			Heading scenarioPredecessorAsHeading = scenarioPredecessor as Heading;

			LocationDefinition scenarioSuccessorAsLocation = scenarioSuccessor as LocationDefinition;
			Heading scenarioSuccessorAsHeading = scenarioSuccessor as Heading;

			if ((scenarioSuccessorAsLocation != null && !scenarioSuccessorAsLocation.Active)
			    || (scenarioPredecessorAsLocation != null && !scenarioPredecessorAsLocation.Active))
			{
				return;
			}

			if ((scenarioPredecessorAsLocation != null && scenarioPredecessorAsLocation.LocationType == LocationDefinition.LocationTypes.Fill)
				|| (scenarioSuccessorAsLocation != null && scenarioSuccessorAsLocation.LocationType == LocationDefinition.LocationTypes.Fill))
			{
				return;
			}

			// For a heading predecessor, primaryDistanceAlong selects the length whose reached
			// condition is used; for a location it is not used.
			var predecessor = GetEndOfTasks(scenarioPredecessor, primaryDistanceAlong);
			if (!predecessor.ContainsKey(miningTaskCategory))
			{
				return;
			}
			// WhenAll waits for every predecessor precedence of the
			// mining category before the delay starts. A non-mining location predecessor has no
			// entry under the mining key, so the precedence is skipped above.
			Precedence miningPredicateWhenAllComplete = ss.WhenAll(predecessor[miningTaskCategory]).AndAfter(TimeSpan.FromDays(delayDays));

			if (scenarioSuccessorAsLocation != null)
			{
				TaskSetup[] miningTasks = locationTasks[productionLocationLookup[scenarioSuccessorAsLocation]][miningTaskCategory];

				for(int i = 0; i < miningTasks.Length; i++)
				{
					TaskSetup task = miningTasks[i];
					task.AddPredecessor(miningPredicateWhenAllComplete);
					if (scenarioPredecessorAsLocation != null)
					{
						// The pair is recorded once per mining task, so a location with n mining
						// tasks adds the same pair n times.
						productionPrecedencesCreated.Add(Tuple.Create(productionLocationLookup[scenarioPredecessorAsLocation],
							productionLocationLookup[scenarioSuccessorAsLocation]));
					}
					else if (scenarioPredecessorAsHeading != null)
					{
						developmentPrecedencesCreated.Add(Tuple.Create(miningPredicateWhenAllComplete,
							productionLocationLookup[scenarioSuccessorAsLocation]));
					}
					else
					{
						throw new InvalidOperationException();
					}
				}
			}
			else if (scenarioSuccessorAsHeading != null)
			{
				// A positive successor distance, as judged by DistanceHelpers.Smidgen, passes the
				// heading task, the condition for reaching that length and the combined precedence
				// to AddStopStart. Otherwise the whole heading task waits on the precedence.
				if (DistanceHelpers.Smidgen.Greater(secondaryDistanceAlong, 0))
				{
					HeadingTaskPiece headingPiece = GetEngineHeading(scenarioSuccessorAsHeading);
					Precedence headingTaskWhenLengthReached = WhenLengthReached(headingPiece, secondaryDistanceAlong);
					ss.AddStopStart(headingPiece.Task, headingTaskWhenLengthReached,
						miningPredicateWhenAllComplete);
				}
				else
				{
					TaskSetup headingTask = GetEngineHeading((Heading)scenarioSuccessor).Task;
					headingTask.AddPredecessor(miningPredicateWhenAllComplete);
				}
			}
		}

		/// <summary>
		/// Heading names are tried first, and the location lookup is only consulted when no heading
		/// has that name, so a heading wins a name clash. The result is null when neither lookup
		/// matches or the location is not an ISequenceNode.
		/// </summary>
		private ISequenceNode GetScenarioSequenceNode(string name)
		{
			Heading heading;
			INamedObject location = null;
			if (!ScheduleDefinition.DevelopmentSetup.Design.HeadingsLookup.TryGetValue(name, out heading))
			{
				ScheduleDefinition.LocationsLookup.TryGetValue(name, out location);
			}
			return heading ?? (location as ISequenceNode);
		}

		/// <summary>
		/// Returns an empty array when the setup is null or has no tasks of the given category, so
		/// callers can loop without null checks.
		/// </summary>
		private TaskSetup[] GetTask(LocationDefinition location, MiningTaskCategorySetup type)
		{
			TaskSetup[] miningTasks = null;
			MiningLocationSetup setup = productionLocationLookup[location];
			if (setup != null)
			{
				locationTasks[setup].TryGetValue(type, out miningTasks);
			}
			return miningTasks ?? new TaskSetup[0];
		}

		private Dictionary<TaskCategorySetup, Precedence[]> GetEndOfTasks(ISequenceNode node, double distanceAlong)
		{
			var result = new Dictionary<TaskCategorySetup, Precedence[]>();

			// Only Mining-type locations contribute, and they contribute every task category they
			// hold, each mapped to its tasks' WhenFinished conditions. Other location types and
			// unknown nodes give an empty dictionary, which makes AddPrecedence return early.
			if (node is LocationDefinition)
			{
				if (((LocationDefinition)node).LocationType == LocationDefinition.LocationTypes.Mining)
				{
					foreach (KeyValuePair<TaskCategorySetup, TaskSetup[]> tasks in locationTasks[productionLocationLookup[(LocationDefinition)node]]
						)
					{
						result[tasks.Key] = tasks.Value.Select(task => task.WhenFinished).ToArray();
					}
				}
			}
			else if (node is Heading)
			{
				var predicate = WhenLengthReached((Heading)node, distanceAlong);
				// A heading with no precedence for that length contributes nothing, so the
				// caller then skips the precedence.
				if (predicate != null)
				{
					result[miningTaskCategory] = new[] { predicate };
				}
			}
			return result;
		}

		/// <summary>
		/// Filters the LocationDefinition keys of namedObjectToLocationLookup and pairs each with
		/// its engine setup; the query is evaluated lazily.
		/// </summary>
		private IEnumerable<Tuple<LocationDefinition, MiningLocationSetup>> GetMiningLocations(ItemFilter filter)
		{
			return from location in FilterHelper.Filter(namedObjectToLocationLookup.Keys.OfType<LocationDefinition>(), filter) select Tuple.Create(location, namedObjectToLocationLookup[location]);
		}

		/// <summary>
		/// Gets all matched fill locations based on the wildcard.
		/// </summary>
		/// <param name="wildcard">The source filter.</param>
		/// <returns>A list of fill locations</returns>
		private IEnumerable<FillLocationSetup> GetFillLocations(string wildcard)
		{
			return GetFillLocations(new WildcardFilter(wildcard));
		}

		/// <summary>
		/// Gets all matched stock piles based on the wildcard.
		/// </summary>
		/// <param name="wildcard">The source filter.</param>
		/// <returns>A list of stockpiles</returns>
		private IEnumerable<StockpileFilter> GetStockpiles(string wildcard)
		{
			return GetStockpiles(new WildcardFilter(wildcard));
		}

		/// <summary>
		/// Gets all matched processes based on the wildcard.
		/// </summary>
		/// <param name="wildcard">The source filter.</param>
		/// <returns>A list of processes</returns>
		private IEnumerable<ProcessSetup> GetProcesses(string wildcard)
		{
			return GetProcesses(new WildcardFilter(wildcard));
		}

		/// <summary>
		/// Sets up a material link between a source and destination.
		/// </summary>
		/// <param name="sourceFilter">Describes where the material can come from</param>
		/// <param name="destination">The destination location</param>
		/// <param name="ratioOrPriority">Controls the flow into the destination</param>
		/// <param name="classes">Describes the material classes</param>
		/// <param name="haulageRoute">The haulage route to use.</param>
		/// <param name="when">Describes when the route is valid.</param>
		private void SetupMaterialMovement
			(
			ItemFilter sourceFilter,
			FillLocationSetup destination,
			decimal ratioOrPriority,
			MaterialClassSubset classes,
			HaulageRouteSetup haulageRoute,
			HasDateOrEvent when)
		{
			// Applies the same destination, ratio, classes and route to every source kind the
			// filter matches: stockpiles, mining locations, development-group headings, locations
			// in collections and processes. A name that matches several kinds gets a link from
			// each. Only stockpile and mining location sources pass their definition to
			// events.When; the other kinds pass null.
			GetStockpiles(sourceFilter).ForEach(source => ss.SetMaterialMovement(source.Item2,
				destination,
				ratioOrPriority,
				classes,
				haulageRoute,
				events.When(when, source.Item1)
				));
			GetMiningLocations(sourceFilter).ForEach(source => ss.SetMaterialMovement(source.Item2,
				destination,
				ratioOrPriority,
				classes,
				haulageRoute,
				events.When(when, source.Item1)
				));
			GetHeadingsForDevelopmentGroups(sourceFilter).ForEach(source => ss.SetMaterialMovement(source,
				destination,
				ratioOrPriority,
				classes,
				haulageRoute,
				events.When(when, null)
				));
			GetMiningLocationsInCollections(sourceFilter).ForEach(source => ss.SetMaterialMovement(source,
				destination,
				ratioOrPriority,
				classes,
				haulageRoute,
				events.When(when, null)
				));
			GetProcesses(sourceFilter).ForEach(source => ss.SetMaterialMovement(source,
				destination,
				ratioOrPriority,
				classes,
				haulageRoute,
				events.When(when, null)
				));
		}
	}
}
