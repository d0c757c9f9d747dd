/*
 * Turns registered mining and ancillary activities on mining locations into schedule-engine tasks
 * and then links them with precedences. Callers first register activities, location relationships
 * and activity precedences through the Add methods; Go then creates every ancillary task and
 * afterwards wires the precedences, because the precedence code reads the tasks stored on the
 * splitting objects during creation. Each activity is either mining on a location or an ancillary
 * activity whose work is unsplit, split by quantity or split by polygon, and every precedence
 * method dispatches on those shapes. The sums primary.DelayAfter + secondary.DelayBefore are the
 * lag added to each link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using MineSched.Util;
namespace MineSched.Logic.ScheduleEngineConverter.Activities
{
	/// <summary>
	/// Holds all registrations in lists and resolves lookups by linear scans, so registration order
	/// decides which entry a lookup finds first.
	/// </summary>
	public class ActivityConverter
	{
		/// <summary>
		/// Material class given to every ancillary task this converter creates.
		/// </summary>
		private readonly MineSched.Results.Types.MaterialTypes.MaterialClass UndefinedMaterialClass;

		/// <summary>
		/// Task category that marks an activity reference as mining rather than ancillary; compared
		/// with == in GetActivityOnLocation and AddCompletelyFinishedPrecedence.
		/// </summary>
		private readonly TaskCategorySetup MiningTaskCategory;

		/// <summary>
		/// Material subset passed to every fraction-reached query, so fractions are measured over
		/// all materials.
		/// </summary>
		private readonly MineSched.Results.Helpers.Material.MaterialClassSubset AllMaterialClasses;

		/// <summary>
		/// Quantity used as the work of padding polygon pieces; its Units also set the measure for
		/// per-task fraction queries.
		/// </summary>
		private readonly MineSched.Results.Helpers.Material.Quantity zeroWork;

		private readonly IActivityConverterView view;

		private readonly List<MiningOnLocation> miningActivitiesOnLocations = new List<MiningOnLocation>();

		private readonly List<ActivityOnLocation> ancillaryActivitiesOnLocations = new List<ActivityOnLocation>();

		/// <summary>
		/// Pairs of activity types; each pair is applied on every mining location in
		/// SetupPrecedences, not on one location.
		/// </summary>
		private readonly List<Tuple<WorkBasedTaskCategorySetup, WorkBasedTaskCategorySetup>> activityPrecedences = new List<Tuple<WorkBasedTaskCategorySetup, WorkBasedTaskCategorySetup>>();

		/// <summary>
		/// One entry per ancillary activity, added as its tasks are created in SetupTasks.
		/// </summary>
		private readonly List<Tuple<MiningLocationSetup, TaskCategorySetup, TaskSetup[]>> createdTasks = new List<Tuple<MiningLocationSetup, TaskCategorySetup, TaskSetup[]>>();

		/// <summary>
		/// Pairs of (preceding location, following location); read by
		/// GetProductionLocationsPreceding, which matches on the second item.
		/// </summary>
		private readonly List<Tuple<MiningLocationSetup, MiningLocationSetup>> productionPrecedences = new List<Tuple<MiningLocationSetup, MiningLocationSetup>>();

		/// <summary>
		/// Pairs of (preceding location, following location) used for spatial precedences; matched
		/// on the second item.
		/// </summary>
		private readonly List<Tuple<MiningLocationSetup, MiningLocationSetup>> spatialRelationships = new List<Tuple<MiningLocationSetup, MiningLocationSetup>>();

		/// <summary>
		/// Precedences that must be met before activities on the paired location; only used for
		/// activities whose DevelopmentPrecedences is non-null.
		/// </summary>
		private readonly List<Tuple<Precedence, MiningLocationSetup>> developmentPrecedences = new List<Tuple<Precedence, MiningLocationSetup>>();

		/// <summary>
		/// Exposes the list itself, so it keeps growing if SetupTasks runs after it is read.
		/// </summary>
		public IEnumerable<Tuple<MiningLocationSetup, TaskCategorySetup, TaskSetup[]>> CreatedTasks => createdTasks;

		/// <summary>
		/// Reads the mining task category and the full material subset from the view once, so later
		/// changes to the view's properties are not seen.
		/// </summary>
		public ActivityConverter(MineSched.Results.Types.MaterialTypes.MaterialClass undefinedMaterialClass, IActivityConverterView view, MineSched.Results.Helpers.Material.Quantity zeroWork)
		{
			UndefinedMaterialClass = undefinedMaterialClass;
			AllMaterialClasses = view.AllMaterials;
			this.view = view;
			this.zeroWork = zeroWork;
			MiningTaskCategory = this.view.MiningTaskType;
		}

		public void Add(ActivityOnLocation activity)
		{
			ancillaryActivitiesOnLocations.Add(activity);
		}

		public void Add(MiningOnLocation mining)
		{
			miningActivitiesOnLocations.Add(mining);
		}

		public void AddDevelopmentPrecedence(Precedence primary, MiningLocationSetup secondary)
		{
			developmentPrecedences.Add(Tuple.Create(primary, secondary));
		}

		public void AddProductionPrecedence(MiningLocationSetup primary, MiningLocationSetup secondary)
		{
			productionPrecedences.Add(Tuple.Create(primary, secondary));
		}

		public void AddSpatialRelationship(MiningLocationSetup primary, MiningLocationSetup secondary)
		{
			spatialRelationships.Add(Tuple.Create(primary, secondary));
		}

		/// <summary>
		/// Registering both sides as mining makes SetupPrecedences throw InvalidOperationException,
		/// since mining-to-mining links are refused.
		/// </summary>
		public void AddPrecedence(WorkBasedTaskCategorySetup primary, WorkBasedTaskCategorySetup secondary)
		{
			activityPrecedences.Add(Tuple.Create(primary, secondary));
		}

		/// <summary>
		/// Must run before SetupPrecedences and ChangeRate, which read the tasks assigned to the
		/// splitting objects here.
		/// </summary>
		public void SetupTasks()
		{
			// Maps each mining location to every polygon name known for it; polygon splits use
			// this to add pieces for polygons they do not mention.
			Dictionary<MiningLocationSetup, HashSet<string>> groups = new Dictionary<MiningLocationSetup, HashSet<string>>();
			foreach (MiningOnLocation miningActivitiesOnLocation in miningActivitiesOnLocations)
			{
				// A new set replaces any earlier one, so with two mining entries on one location
				// only the last one's polygons start the set.
				groups[miningActivitiesOnLocation.MiningLocation] = new HashSet<string>();
				groups[miningActivitiesOnLocation.MiningLocation].AddRange(miningActivitiesOnLocation.Polygons);
				groups[miningActivitiesOnLocation.MiningLocation].AddRange(miningActivitiesOnLocation.PolygonSequence);
			}
			// Only the polygon-split case supplies a handler; an ancillary polygon split on a
			// location with no registered mining throws KeyNotFoundException here.
			foreach (ActivityOnLocation ancillaryActivitiesOnLocation in ancillaryActivitiesOnLocations)
			{
				ancillaryActivitiesOnLocation.Splitting.Match(null, null, delegate(SplitByPolygon s)
				{
					s.Pieces.ForEach(delegate(PolygonSplit p)
					{
						groups[ancillaryActivitiesOnLocation.MiningLocation].AddRange(p.PolygonNames);
					});
				});
			}
			// Kept as a separate pass so the polygon sets are complete before any polygon split is
			// padded from them.
			foreach (ActivityOnLocation ancillaryActivitiesOnLocation2 in ancillaryActivitiesOnLocations)
			{
				ActivityOnLocation activity = ancillaryActivitiesOnLocation2;
				ancillaryActivitiesOnLocation2.Splitting.Match(delegate(NotSplit s)
				{
					CreateUnsplitTask(activity, s);
				}, delegate(SplitByQuantity s)
				{
					CreateSplitByQuantity(activity, s);
				}, delegate(SplitByPolygon s)
				{
					CreateSplitByPolygons(activity, s, groups[activity.MiningLocation]);
				});
				// Runs after task creation in the same iteration because the delays link the tasks
				// just created.
				ancillaryActivitiesOnLocation2.Splitting.Match(delegate(NotSplit s)
				{
					DelaysForTasks(activity, new AncillaryTaskSetup[1]
					{
						s.Task
					}, connectTasks: false);
				}, delegate(SplitByQuantity s)
				{
					DelaysForTasks(activity, s.Tasks, connectTasks: true);
				}, delegate(SplitByPolygon s)
				{
					DelaysForTasks(activity, s.TasksInSequence, s.CompleteInSequence);
				});
			}
		}

		/// <summary>
		/// Order of stages: activity-type precedences, production, spatial, same-location, then
		/// development.
		/// </summary>
		public void SetupPrecedences()
		{
			// Each pair is looked up on every mining location; if an ancillary activity of either
			// type is missing there, GetAncillaryActivityOnLocation throws.
			foreach (Tuple<WorkBasedTaskCategorySetup, WorkBasedTaskCategorySetup> activityPrecedence in activityPrecedences)
			{
				foreach (MiningOnLocation miningActivitiesOnLocation in miningActivitiesOnLocations)
				{
					// A fraction of 1.0 means the whole primary must finish before the secondary.
					SetupPrecedenceAllowingForSplits(GetActivityOnLocation(miningActivitiesOnLocation.MiningLocation, activityPrecedence.Item1), 1.0, GetActivityOnLocation(miningActivitiesOnLocation.MiningLocation, activityPrecedence.Item2));
				}
			}
			SetupProductionPrecedences();
			using (MSLog.Block(true, "Splits on spatial precedences", new object[0])){
				SetupSplitsOnSpatialLocationPrecedences();
			}
			using (MSLog.Block(true, "Splits on same location", new object[0])){
				SetupSplitsOnSameLocationPrecedences();
			}
			using (MSLog.Block(true, "Development precedences", new object[0])){
				SetupDevelopmentPrecedences();
			}
		}

		/// <summary>
		/// The activity's DevelopmentPrecedences value only switches the rule on; the precedences
		/// themselves come from developmentPrecedences registered for its location.
		/// </summary>
		private void SetupDevelopmentPrecedences()
		{
			foreach (ActivityOnLocation ancillaryActivitiesOnLocation in ancillaryActivitiesOnLocations)
			{
				if (ancillaryActivitiesOnLocation.DevelopmentPrecedences != null)
				{
					foreach (Precedence developmentPrecedencesForLocation in GetDevelopmentPrecedencesForLocation(ancillaryActivitiesOnLocation.MiningLocation))
					{
						AddCompletelyFinishedPrecedence(developmentPrecedencesForLocation, ancillaryActivitiesOnLocation);
					}
				}
			}
		}

		private IEnumerable<Precedence> GetDevelopmentPrecedencesForLocation(MiningLocationSetup miningLocation)
		{
			foreach (Tuple<Precedence, MiningLocationSetup> developmentPrecedence in developmentPrecedences)
			{
				if (developmentPrecedence.Item2 == miningLocation)
				{
					yield return developmentPrecedence.Item1;
				}
			}
		}

		/// <summary>
		/// Links each piece of a sequenced activity to the previous piece's polygons as handled by
		/// another activity on the same location.
		/// </summary>
		private void SetupSplitsOnSameLocationPrecedences()
		{
			foreach (ActivityOnLocation ancillaryActivitiesOnLocation in ancillaryActivitiesOnLocations)
			{
				if (ancillaryActivitiesOnLocation.SplitsOnSameLocationPrecedences != null)
				{
					ActivityOnLocation secondary = ancillaryActivitiesOnLocation;
					Union2<MiningOnLocation, ActivityOnLocation> primary = GetActivityOnLocation(secondary.MiningLocation, secondary.SplitsOnSameLocationPrecedences.Activity);
					// Only polygon splits take part; other splits of the secondary are ignored.
					secondary.Splitting.Match(null, null, delegate(SplitByPolygon s)
					{
						SetupSplitsOnSameLocationPrecedences(primary, secondary.SplitsOnSameLocationPrecedences.Fraction, s);
					});
				}
			}
			foreach (MiningOnLocation miningActivitiesOnLocation in miningActivitiesOnLocations)
			{
				if (miningActivitiesOnLocation.SplitsOnSameLocationPrecedences != null)
				{
					MiningOnLocation secondary = miningActivitiesOnLocation;
					Union2<MiningOnLocation, ActivityOnLocation> primary = GetActivityOnLocation(secondary.MiningLocation, secondary.SplitsOnSameLocationPrecedences.Activity);
					SetupSplitsOnSameLocationPrecedences(primary, secondary.SplitsOnSameLocationPrecedences.Fraction, secondary);
				}
			}
		}

		/// <summary>
		/// Example: a sequence [P1, P2, P3] makes P2 wait for the primary on P1 and P3 wait for the
		/// primary on P2; P1 gets no link here.
		/// </summary>
		private void SetupSplitsOnSameLocationPrecedences(Union2<MiningOnLocation, ActivityOnLocation> primary, double primaryFraction, MiningOnLocation secondary)
		{
			// Starts at 1 so a sequence of zero or one polygons adds nothing.
			for (int i = 1; i < secondary.PolygonSequence.Count; i++)
			{
				string primaryPolygon = secondary.PolygonSequence[i - 1];
				string secondaryPolygon = secondary.PolygonSequence[i];
				primary.Match(delegate(MiningOnLocation primaryActivity)
				{
					SetupPrecedencesFromMiningToMining(primaryActivity, primaryPolygon, secondary, secondaryPolygon);
				}, delegate(ActivityOnLocation primaryActivity)
				{
					primaryActivity.Splitting.Match(null, null, delegate(SplitByPolygon primarySplit)
					{
						SetupPrecedencesFromPolygonSplitToMining(primarySplit, primaryPolygon, primaryFraction, secondary, secondaryPolygon);
					});
				});
			}
		}

		/// <summary>
		/// Works at polygon-group level of the block subsets rather than on whole mining tasks.
		/// </summary>
		private void SetupPrecedencesFromMiningToMining(MiningOnLocation primary, string primaryPolygon, MiningOnLocation secondary, string secondaryPolygon)
		{
			global::MineSched.ScheduleEngine.Public.Scheduling.Mining.ISplittableSubsetOfBlocks secondaryBlocks = view.GetMiningSubset(secondary.MiningLocation);
			global::MineSched.ScheduleEngine.Public.Scheduling.Mining.ISplittableSubsetOfBlocks primaryBlocks = view.GetMiningSubset(primary.MiningLocation);
			// The secondary polygon's blocks wait until the primary polygon's blocks are finished
			// plus the combined delay.
			secondaryBlocks.WithGroup(secondaryPolygon).AddPredecessor(primaryBlocks.WithGroup(primaryPolygon).Finished.AndAfter(primary.DelayAfter + secondary.DelayBefore));
		}

		/// <summary>
		/// Same idea as the mining overload, but step i is piece i of PiecesInSequence and the
		/// primary polygons are all those of piece i-1.
		/// </summary>
		private void SetupSplitsOnSameLocationPrecedences(Union2<MiningOnLocation, ActivityOnLocation> primary, double primaryfraction, SplitByPolygon secondary)
		{
			// Without CompleteInSequence, PiecesInSequence was never filled in
			// CreateSplitByPolygons, so no links are made.
			if (!secondary.CompleteInSequence)
			{
				return;
			}
			for (int i = 1; i < secondary.PiecesInSequence.Count; i++)
			{
				List<string> primaryPolygonSequence = secondary.PiecesInSequence[i - 1].PolygonNames;
				PolygonSplit secondaryPiece = secondary.PiecesInSequence[i];
				primary.Match(delegate(MiningOnLocation primaryActivity)
				{
					SetupPrecedencesFromMiningToPolygonSplit(primaryActivity, primaryPolygonSequence, secondary, secondaryPiece);
				}, delegate(ActivityOnLocation primaryActivity)
				{
					primaryActivity.Splitting.Match(null, null, delegate(SplitByPolygon primarySplit)
					{
						SetupPrecedencesFromPolygonSplitToPolygonSplit(primarySplit, primaryPolygonSequence, primaryfraction, secondary, secondaryPiece);
					});
				});
			}
		}

		/// <summary>
		/// Ancillary and mining activities are handled alike: the activity's own type at its
		/// location is the secondary.
		/// </summary>
		private void SetupSplitsOnSpatialLocationPrecedences()
		{
			foreach (ActivityOnLocation ancillaryActivitiesOnLocation in ancillaryActivitiesOnLocations)
			{
				if (ancillaryActivitiesOnLocation.SplitsOnSpatialLocationPrecedences != null)
				{
					SetupPrecedencesForSplitsOnSpatiallyRelatedLocations(ancillaryActivitiesOnLocation.SplitsOnSpatialLocationPrecedences, ancillaryActivitiesOnLocation.EngineActivityType, ancillaryActivitiesOnLocation.MiningLocation);
				}
			}
			foreach (MiningOnLocation miningActivitiesOnLocation in miningActivitiesOnLocations)
			{
				if (miningActivitiesOnLocation.SplitsOnSpatialLocationPrecedences != null)
				{
					SetupPrecedencesForSplitsOnSpatiallyRelatedLocations(miningActivitiesOnLocation.SplitsOnSpatialLocationPrecedences, miningActivitiesOnLocation.EngineActivityType, miningActivitiesOnLocation.MiningLocation);
				}
			}
		}

		/// <summary>
		/// Each location spatially before the secondary location supplies the primary activity at
		/// that location, using the reference's fraction.
		/// </summary>
		private void SetupPrecedencesForSplitsOnSpatiallyRelatedLocations(ActivityReference primaryActivity, WorkBasedTaskCategorySetup secdonaryActivity, MiningLocationSetup secondaryLocation)
		{
			foreach (MiningLocationSetup spatiallyPrecedingLocation in GetSpatiallyPrecedingLocations(secondaryLocation))
			{
				SetupPrecedenceAllowingForSplits(GetActivityOnLocation(spatiallyPrecedingLocation, primaryActivity.Activity), primaryActivity.Fraction, GetActivityOnLocation(secondaryLocation, secdonaryActivity));
			}
		}

		private IEnumerable<MiningLocationSetup> GetSpatiallyPrecedingLocations(MiningLocationSetup miningLocation)
		{
			foreach (Tuple<MiningLocationSetup, MiningLocationSetup> spatialRelationship in spatialRelationships)
			{
				if (spatialRelationship.Item2 == miningLocation)
				{
					yield return spatialRelationship.Item1;
				}
			}
		}

		/// <summary>
		/// Double dispatch on both unions to pick the overload for the exact pair of activity
		/// kinds.
		/// </summary>
		private void SetupPrecedenceAllowingForSplits(Union2<MiningOnLocation, ActivityOnLocation> primary, double primaryFraction, Union2<MiningOnLocation, ActivityOnLocation> secondary)
		{
			primary.Match(delegate(MiningOnLocation primaryMining)
			{
				secondary.Match(delegate(MiningOnLocation secondaryMining)
				{
					SetupPrecedenceAllowingForSplitsSpecific(primaryMining, primaryFraction, secondaryMining);
				}, delegate(ActivityOnLocation secondaryActivity)
				{
					SetupPrecedenceAllowingForSplitsSpecific(primaryMining, primaryFraction, secondaryActivity);
				});
			}, delegate(ActivityOnLocation primaryActivity)
			{
				secondary.Match(delegate(MiningOnLocation secondaryMining)
				{
					SetupPrecedenceAllowingForSplitsSpecific(primaryActivity, primaryFraction, secondaryMining);
				}, delegate(ActivityOnLocation secondaryActivity)
				{
					SetupPrecedenceAllowingForSplitsSpecific(primaryActivity, primaryFraction, secondaryActivity);
				});
			});
		}

		private void SetupPrecedenceAllowingForSplitsSpecific(MiningOnLocation primary, double primaryFraction, MiningOnLocation secondary)
		{
			// Mining cannot be linked directly to mining here; such links only exist at
			// polygon-group level in SetupPrecedencesFromMiningToMining.
			throw new InvalidOperationException("Cannot link mining and mining");
		}

		/// <summary>
		/// Mining must be fully finished for the secondary to go on; the secondary's splitting
		/// decides which tasks wait.
		/// </summary>
		private void SetupPrecedenceAllowingForSplitsSpecific(MiningOnLocation primary, double primaryFraction, ActivityOnLocation secondary)
		{
			if (primaryFraction < 1.0)
			{
				throw new NotImplementedException("Fractions of mining for primary locations are not supported");
			}
			secondary.Splitting.Match(delegate(NotSplit s)
			{
				SetupPrecedencesFromMiningToNoSplit(primary, s);
			}, delegate(SplitByQuantity s)
			{
				SetupPrecedencesFromMiningToQuantitySplit(primary, s);
			}, delegate(SplitByPolygon s)
			{
				SetupPrecedencesFromMiningToPolygonSplit(primary, s);
			});
		}

		private void SetupPrecedenceAllowingForSplitsSpecific(ActivityOnLocation primary, double primaryFraction, MiningOnLocation secondary)
		{
			primary.Splitting.Match(delegate(NotSplit s)
			{
				SetupPrecedencesFromNoSplitToMining(s, primaryFraction, secondary);
			}, delegate(SplitByQuantity s)
			{
				SetupPrecedencesFromQuantitySplitToMining(s, primaryFraction, secondary);
			}, delegate(SplitByPolygon s)
			{
				SetupPrecedencesFromPolygonSplitToMining(s, primaryFraction, secondary);
			});
		}

		/// <summary>
		/// The single ancillary task waits for the whole mining task to finish plus the combined
		/// delay.
		/// </summary>
		private static void SetupPrecedencesFromMiningToNoSplit(MiningOnLocation primary, NotSplit secondary)
		{
			secondary.Task.AddPredecessor(primary.MiningTask.WhenFinished.AndAfter(primary.DelayAfter + secondary.DelayBefore));
		}

		private static void SetupPrecedencesFromNoSplitToMining(NotSplit primary, double primaryFraction, MiningOnLocation secondary)
		{
			secondary.MiningTask.AddPredecessor(primary.Task.WhenFinished.AndAfter(primary.DelayAfter + secondary.DelayBefore));
		}

		/// <summary>
		/// Supported pairs are unsplit or polygon split on each side; any quantity split throws.
		/// </summary>
		private void SetupPrecedenceAllowingForSplitsSpecific(ActivityOnLocation primaryActivity, double primaryFraction, ActivityOnLocation secondaryActivity)
		{
			primaryActivity.Splitting.Match(delegate(NotSplit primary)
			{
				secondaryActivity.Splitting.Match(delegate(NotSplit secondary)
				{
					SetupPrecedencesFromNoSplitToNoSplit(primary, secondary);
				}, delegate
				{
					throw new NotImplementedException();
				}, delegate(SplitByPolygon secondary)
				{
					SetupPrecedencesFromNoSplitToPolygonSplit(primary, secondary);
				});
			}, delegate
			{
				secondaryActivity.Splitting.Match(delegate
				{
					throw new NotImplementedException();
				}, delegate
				{
					throw new NotImplementedException();
				}, delegate
				{
					throw new NotImplementedException();
				});
			}, delegate(SplitByPolygon primary)
			{
				secondaryActivity.Splitting.Match(delegate(NotSplit secondary)
				{
					SetupPrecedencesFromPolygonSplitToNoSplit(primary, secondary);
				}, delegate
				{
					throw new NotImplementedException();
				}, delegate(SplitByPolygon secondary)
				{
					SetupPrecedencesFromPolygonSplitToPolygonSplit(primary, primaryFraction, secondary);
				});
			});
		}

		/// <summary>
		/// The unsplit task waits for every primary piece, so it cannot start until all pieces are
		/// finished.
		/// </summary>
		private static void SetupPrecedencesFromPolygonSplitToNoSplit(SplitByPolygon primary, NotSplit secondary)
		{
			primary.Tasks.ForEach(delegate(AncillaryTaskSetup primaryTask)
			{
				secondary.Task.AddPredecessor(primaryTask.WhenFinished.AndAfter(primary.DelayAfter + secondary.DelayBefore));
			});
		}

		private static string Format(IEnumerable<AncillaryTaskSetup> tasks)
		{
			return string.Join(",", tasks.Select((AncillaryTaskSetup t) => t.ToString()));
		}

		/// <summary>
		/// Every piece of the secondary, padding pieces included, waits for the one primary task.
		/// </summary>
		private static void SetupPrecedencesFromNoSplitToPolygonSplit(NotSplit primary, SplitByPolygon secondary)
		{
			secondary.Tasks.ForEach(delegate(AncillaryTaskSetup secondaryTask)
			{
				secondaryTask.AddPredecessor(primary.Task.WhenFinished.AndAfter(primary.DelayAfter + secondary.DelayBefore));
			});
		}

		private static void SetupPrecedencesFromNoSplitToNoSplit(NotSplit primary, NotSplit secondary)
		{
			secondary.Task.AddPredecessor(primary.Task.WhenFinished.AndAfter(primary.DelayAfter + secondary.DelayBefore));
		}

		/// <summary>
		/// Each secondary piece is matched to the primary through its own polygon names.
		/// </summary>
		private void SetupPrecedencesFromPolygonSplitToPolygonSplit(SplitByPolygon primary, double primaryFraction, SplitByPolygon secondary)
		{
			foreach (PolygonSplit piece in secondary.Pieces)
			{
				SetupPrecedencesFromPolygonSplitToPolygonSplit(primary, piece.PolygonNames, primaryFraction, secondary, piece);
			}
		}

		/// <summary>
		/// For each listed polygon, every primary piece containing it becomes a predecessor, so one
		/// primary piece can be added several times if it holds several of the polygons.
		/// </summary>
		private void SetupPrecedencesFromPolygonSplitToPolygonSplit(SplitByPolygon primary, List<string> primaryPolygons, double primaryFraction, SplitByPolygon secondary, PolygonSplit secondaryPiece)
		{
			foreach (string primaryPolygon in primaryPolygons)
			{
				foreach (PolygonSplit piece in primary.Pieces)
				{
					if (piece.PolygonNames.Contains(primaryPolygon))
					{
						// With primaryFraction of 1 or more the piece must finish; below 1 the
						// engine is asked when that share of the piece is reached.
						secondaryPiece.Task.AddPredecessor(WhenFractionReached(piece.Task, primaryFraction).AndAfter(primary.DelayAfter + secondary.DelayBefore));
					}
				}
			}
		}

		/// <summary>
		/// A polygon found in more than one primary piece gets one link per piece.
		/// </summary>
		private void SetupPrecedencesFromPolygonSplitToMining(SplitByPolygon primary, string primaryPolygon, double primaryFraction, MiningOnLocation secondary, string secondaryPolygon)
		{
			foreach (PolygonSplit piece in primary.Pieces)
			{
				if (piece.PolygonNames.Contains(primaryPolygon))
				{
					Precedence x = WhenFractionReached(piece.Task, primaryFraction);
					ISplittableSubsetOfBlocks subsetOfBlocks = view.GetMiningSubset(secondary.MiningLocation);
					subsetOfBlocks.WithGroup(secondaryPolygon).AddPredecessor(x.AndAfter(primary.DelayAfter + secondary.DelayBefore));
				}
			}
		}

		/// <summary>
		/// Each piece's full finish precedes mining of every polygon in that piece.
		/// </summary>
		private void SetupPrecedencesFromPolygonSplitToMining(SplitByPolygon primary, double primaryFraction, MiningOnLocation secondary)
		{
			foreach (PolygonSplit piece in primary.Pieces)
			{
				Precedence precedence = piece.Task.WhenFinished;
				ISplittableSubsetOfBlocks subsetOfBlocks = view.GetMiningSubset(secondary.MiningLocation);
				foreach (string polygonName in piece.PolygonNames)
				{
					subsetOfBlocks.WithGroup(polygonName).AddPredecessor(precedence.AndAfter(primary.DelayAfter + secondary.DelayBefore));
				}
			}
		}

		/// <summary>
		/// Each piece waits for mining of its own polygons.
		/// </summary>
		private void SetupPrecedencesFromMiningToPolygonSplit(MiningOnLocation primary, SplitByPolygon secondary)
		{
			foreach (PolygonSplit piece in secondary.Pieces)
			{
				List<string> polygonNames = piece.PolygonNames;
				SetupPrecedencesFromMiningToPolygonSplit(primary, polygonNames, secondary, piece);
			}
		}

		/// <summary>
		/// Every listed polygon's mining must finish before the piece starts, each with the
		/// combined delay.
		/// </summary>
		private void SetupPrecedencesFromMiningToPolygonSplit(MiningOnLocation primary, List<string> primaryPolygons, SplitByPolygon secondary, PolygonSplit secondaryPiece)
		{
			ISplittableSubsetOfBlocks splittableSubsetOfBlocks = view.GetMiningSubset(primary.MiningLocation);
			foreach (string primaryPolygon in primaryPolygons)
			{
				secondaryPiece.Task.AddPredecessor(splittableSubsetOfBlocks.WithGroup(primaryPolygon).Finished.AndAfter(primary.DelayAfter + secondary.DelayBefore));
			}
		}

		private IEnumerable<MiningLocationSetup> GetProductionLocationsPreceding(MiningLocationSetup secondaryLocation)
		{
			foreach (Tuple<MiningLocationSetup, MiningLocationSetup> productionPrecedence in productionPrecedences)
			{
				if (productionPrecedence.Item2 == secondaryLocation)
				{
					yield return productionPrecedence.Item1;
				}
			}
		}

		/// <summary>
		/// The non-null ProductionPrecedences reference names the activity and fraction that must
		/// be reached on each preceding production location.
		/// </summary>
		private void SetupProductionPrecedences()
		{
			foreach (ActivityOnLocation ancillaryActivitiesOnLocation in ancillaryActivitiesOnLocations)
			{
				// Activities with no reference take no production links even if their location has
				// production predecessors.
				if (ancillaryActivitiesOnLocation.ProductionPrecedences != null)
				{
					foreach (MiningLocationSetup precedingLocation in GetProductionLocationsPreceding(ancillaryActivitiesOnLocation.MiningLocation))
					{
						AddCompletelyFinishedPrecedence(precedingLocation, ancillaryActivitiesOnLocation.ProductionPrecedences, ancillaryActivitiesOnLocation);
					}
				}
			}
			foreach (MiningOnLocation miningActivitiesOnLocation in miningActivitiesOnLocations)
			{
				if (miningActivitiesOnLocation.ProductionPrecedences != null)
				{
					foreach (MiningLocationSetup precedingLocation in GetProductionLocationsPreceding(miningActivitiesOnLocation.MiningLocation))
					{
						AddCompletelyFinishedPrecedence(precedingLocation, miningActivitiesOnLocation.ProductionPrecedences, miningActivitiesOnLocation);
					}
				}
			}
		}

		private void SetupPrecedencesFromMiningToQuantitySplit(MiningOnLocation primary, SplitByQuantity secondary)
		{
			throw new NotImplementedException();
		}

		private void SetupPrecedencesFromQuantitySplitToMining(SplitByQuantity primary, double primaryFraction, MiningOnLocation secondary)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Resolves to the mining entry when the type is the mining category, otherwise to the
		/// ancillary entry of that type; both throw InvalidOperationException when nothing matches.
		/// </summary>
		private Union2<MiningOnLocation, ActivityOnLocation> GetActivityOnLocation(MiningLocationSetup location, WorkBasedTaskCategorySetup activityType)
		{
			if (activityType == MiningTaskCategory)
			{
				return GetMiningOnLocation(location);
			}
			return GetAncillaryActivityOnLocation(location, activityType);
		}

		/// <summary>
		/// Builds the primary condition on the given location from the reference, measuring mining
		/// by volume and ancillary work by its pieces' quantities.
		/// </summary>
		private void AddCompletelyFinishedPrecedence(MiningLocationSetup miningLocation, ActivityReference primaryActivityReferece, Union2<MiningOnLocation, ActivityOnLocation> secondaryActivity)
		{
			Precedence primaryPrecedence;
			if (primaryActivityReferece.Activity == MiningTaskCategory)
			{
				primaryPrecedence = GetFractionOfMining(miningLocation, primaryActivityReferece);
			}
			else
			{
				primaryPrecedence = GetFractionOfActivity(miningLocation, primaryActivityReferece.Activity, primaryActivityReferece.Fraction);
			}
			AddCompletelyFinishedPrecedence(primaryPrecedence, secondaryActivity);
		}

		/// <summary>
		/// Mining gets the condition with no extra lag; ancillary tasks get the condition plus
		/// their DelayBefore.
		/// </summary>
		private void AddCompletelyFinishedPrecedence(Precedence primaryPrecedence, Union2<MiningOnLocation, ActivityOnLocation> secondaryActivity)
		{
			secondaryActivity.Match(delegate(MiningOnLocation a)
			{
				// Applied to the whole mining task, not to individual polygon groups.
				a.MiningTask.AddPredecessor(primaryPrecedence);
			}, delegate(ActivityOnLocation a)
			{
				a.Splitting.Match(delegate(NotSplit s)
				{
					s.Task.AddPredecessor(primaryPrecedence.AndAfter(s.DelayBefore));
				}, delegate(SplitByQuantity s)
				{
					s.Tasks.ForEach(delegate(AncillaryTaskSetup task)
					{
						task.AddPredecessor(primaryPrecedence.AndAfter(s.DelayBefore));
					});
				}, delegate(SplitByPolygon s)
				{
					s.Tasks.ForEach(delegate(AncillaryTaskSetup task)
					{
						task.AddPredecessor(primaryPrecedence.AndAfter(s.DelayBefore));
					});
				});
			});
		}

		/// <summary>
		/// Throws InvalidOperationException if no mining is registered on the location.
		/// </summary>
		private Precedence GetFractionOfMining(MiningLocationSetup miningLocation, ActivityReference primaryActivityReferece)
		{
			MiningOnLocation miningOnLocation = GetMiningOnLocation(miningLocation);
			return view.WhenFractionReached(miningOnLocation.MiningTask, primaryActivityReferece.Fraction, MineSched.Results.Types.MaterialTypes.StandardMeasure.Volume, AllMaterialClasses);
		}

		/// <summary>
		/// Fractions of 1 and above wait for completion; below 1 the point is found within the work
		/// quantities.
		/// </summary>
		private Precedence GetFractionOfActivity(MiningLocationSetup miningLocation, TaskCategorySetup activity, double fraction)
		{
			ActivityOnLocation activityOnLocation = GetAncillaryActivityOnLocation(miningLocation, activity);
			if (fraction >= 1.0)
			{
				// A quantity split only waits for its last task, while a polygon split waits for
				// all of its tasks together.
				return activityOnLocation.Splitting.Match((NotSplit s) => s.Task.WhenFinished, (SplitByQuantity s) => s.Tasks.Last().WhenFinished, (SplitByPolygon s) => view.WhenAll(s.Tasks.Select((AncillaryTaskSetup t) => t.WhenFinished).ToArray()));
			}
			// Zip pairs each quantity with the task created for it; CreateSplitByQuantity makes
			// one task per quantity, in order.
			return activityOnLocation.Splitting.Match((NotSplit s) => WhenFractionReached(s.Task, fraction), (SplitByQuantity s) => WhenFractionReached(s.LocationQuantities.Zip(s.Tasks, (QuantitySplit q, AncillaryTaskSetup t) => Tuple.Create(q.Quantity, t)), fraction), (SplitByPolygon s) => WhenFractionReached(from t in s.Pieces
				select Tuple.Create(t.Quantity, t.Task), fraction));
		}

		/// <summary>
		/// Finds the task in which the cumulative quantity reaches the fraction of the total and
		/// the fraction of that task still needed.
		/// </summary>
		private Precedence WhenFractionReached(IEnumerable<Tuple<MineSched.Results.Helpers.Material.Quantity, AncillaryTaskSetup>> tasksSeq, double fraction)
		{
			Precedence precedence = null;
			Tuple<MineSched.Results.Helpers.Material.Quantity, AncillaryTaskSetup>[] tasks = tasksSeq.ToArray();
			// A fraction of 1 and above skips this block and resolves to the last piece being
			// finished.
			if (fraction > 0.0 && fraction < 1.0)
			{
				// Example: quantities [100, 300, 600] and fraction 0.5 give a total of 1000 and
				// 500 required.
				double sumOfAmounts = tasks.Select((Tuple<MineSched.Results.Helpers.Material.Quantity, AncillaryTaskSetup> t) => t.Item1.Value).Sum();
				double amountRequired = sumOfAmounts * fraction;
				double sumOfAmountsSoFar = 0.0;
				foreach (Tuple<MineSched.Results.Helpers.Material.Quantity, AncillaryTaskSetup> tuple in tasks)
				{
					double newSum = sumOfAmountsSoFar + tuple.Item1.Value;
					if (newSum >= amountRequired)
					{
						// Continuing the example, running sums are 100 and 400, then 1000 reaches
						// 500, so taskFraction is (500 - 400) / (1000 - 400), about 0.167 of the
						// third task.
						double taskFraction = (amountRequired - sumOfAmountsSoFar) / (newSum - sumOfAmountsSoFar);
						precedence = WhenFractionReached(tuple.Item2, taskFraction);
						break;
					}
					sumOfAmountsSoFar = newSum;
				}
			}
			else if (fraction <= 0.0)
			{
				// A fraction of zero or below means the first piece may start. With an empty sequence this
				// throws IndexOutOfRangeException, and so does the fallback below.
				return tasks[0].Item2.WhenCanStart;
			}
			// Also covers a NaN fraction, which fails every test above.
			return precedence ?? tasks[tasks.Length - 1].Item2.WhenFinished;
		}

		/// <summary>
		/// Fractions of 1 and above reduce to the task being finished, without asking the view.
		/// </summary>
		private Precedence WhenFractionReached(TaskSetup task, double fraction)
		{
			if (fraction >= 1.0)
			{
				return task.WhenFinished;
			}
			// Measured in the units of zeroWork over all material classes.
			return view.WhenFractionReached(task, fraction, zeroWork.Units, AllMaterialClasses);
		}

		/// <summary>
		/// Returns the first registered activity whose location and type both match by ==.
		/// </summary>
		private ActivityOnLocation GetAncillaryActivityOnLocation(MiningLocationSetup miningLocation, TaskCategorySetup activity)
		{
			foreach (ActivityOnLocation ancillaryActivitiesOnLocation in ancillaryActivitiesOnLocations)
			{
				if (ancillaryActivitiesOnLocation.MiningLocation == miningLocation && ancillaryActivitiesOnLocation.EngineActivityType == activity)
				{
					return ancillaryActivitiesOnLocation;
				}
			}
			throw new InvalidOperationException();
		}

		private MiningOnLocation GetMiningOnLocation(MiningLocationSetup miningLocation)
		{
			foreach (MiningOnLocation miningActivitiesOnLocation in miningActivitiesOnLocations)
			{
				if (miningActivitiesOnLocation.MiningLocation == miningLocation)
				{
					return miningActivitiesOnLocation;
				}
			}
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Chaining only happens when connectTasks is true: each task after the first waits for its
		/// predecessor to finish plus DelayBetweenSplits days.
		/// </summary>
		private void DelaysForTasks(ActivityOnLocation activity, IEnumerable<AncillaryTaskSetup> tasks, bool connectTasks)
		{
			AncillaryTaskSetup first = null;
			AncillaryTaskSetup previous = null;
			foreach (AncillaryTaskSetup task in tasks)
			{
				if (connectTasks && previous != null)
				{
					// Example: with a DelayBetweenSplits of 2, task 2 may start two days after
					// task 1 finishes, and task 3 two days after task 2.
					task.AddPredecessor(previous.WhenFinished.AndAfter(TimeSpan.FromDays(activity.DelayBetweenSplits)));
				}
				first = first ?? task;
				previous = task;
			}
		}

		/// <summary>
		/// allPolygons is the location's polygon set from SetupTasks; pieces are padded from it
		/// before tasks are created.
		/// </summary>
		private void CreateSplitByPolygons(ActivityOnLocation activityOnLocation, SplitByPolygon split, IEnumerable<string> allPolygons)
		{
			// Copied before padding, so the sequence holds only the pieces given in the split and
			// never the padding pieces.
			if (split.CompleteInSequence)
			{
				split.PiecesInSequence.AddRange(split.Pieces);
			}
			// Example: polygons {A, B, C} and pieces [(A, B)] become [(C), (A, B)], with C
			// carrying zeroWork; padding goes to the front in the set's order.
			split.Pieces.InsertRange(0, from poly in allPolygons.Except(split.Pieces.SelectMany((PolygonSplit p) => p.PolygonNames)).ToArray()
				select new PolygonSplit(zeroWork, new[] { poly }));
			foreach (PolygonSplit piece in split.Pieces)
			{
				List<string> polygonNames = piece.PolygonNames;
				ISubsetOfBlocks[] groups = polygonNames.Select((string name) => view.GetMiningSubset(activityOnLocation.MiningLocation).WithGroup(name)).ToArray();
				string taskName = activityOnLocation.Name + " on (" + string.Join(",", piece.PolygonNames) + ")";
				// Task names list the piece's polygons, e.g. "Name on (A,B)"; the task covers
				// those polygon groups of the location.
				AncillaryTaskSetup task = activityOnLocation.EngineActivityType.AddPolygonAncillaryTask(taskName, activityOnLocation.MiningLocation, groups, UndefinedMaterialClass, piece.Quantity);
				// No piece may start before the schedule start plus the split's DelayBefore.
				task.AddPredecessor(view.ScheduleStart.AndAfter(split.DelayBefore));
				piece.Task = task;
			}
			createdTasks.Add(new Tuple<MiningLocationSetup, TaskCategorySetup, TaskSetup[]>(activityOnLocation.MiningLocation, activityOnLocation.EngineActivityType, split.Tasks.ToArray()));
		}

		/// <summary>
		/// One ancillary task per quantity, in order, appended to split.Tasks so
		/// GetFractionOfActivity can pair them back with the quantities.
		/// </summary>
		private void CreateSplitByQuantity(ActivityOnLocation activityOnLocation, SplitByQuantity split)
		{
			foreach (QuantitySplit locationQuantity in split.LocationQuantities)
			{
				// All tasks share the activity's name.
				AncillaryTaskSetup ancillaryTaskSetup = activityOnLocation.EngineActivityType.AddAncillaryTask(activityOnLocation.Name, activityOnLocation.MiningLocation, UndefinedMaterialClass, locationQuantity.Quantity);
				ancillaryTaskSetup.AddPredecessor(view.ScheduleStart.AndAfter(split.DelayBefore));
				split.Tasks.Add(ancillaryTaskSetup);
			}
			createdTasks.Add(new Tuple<MiningLocationSetup, TaskCategorySetup, TaskSetup[]>(activityOnLocation.MiningLocation, activityOnLocation.EngineActivityType, split.Tasks.ToArray()));
		}

		/// <summary>
		/// Stores the task on the split so later precedence and rate code can reach it.
		/// </summary>
		private void CreateUnsplitTask(ActivityOnLocation activityOnLocation, NotSplit split)
		{
			AncillaryTaskSetup ancillaryTaskSetup = activityOnLocation.EngineActivityType.AddAncillaryTask(activityOnLocation.Name, activityOnLocation.MiningLocation, UndefinedMaterialClass, split.Quantity);
			ancillaryTaskSetup.AddPredecessor(view.ScheduleStart.AndAfter(split.DelayBefore));
			split.Task = ancillaryTaskSetup;
			createdTasks.Add(new Tuple<MiningLocationSetup, TaskCategorySetup, TaskSetup[]>(activityOnLocation.MiningLocation, activityOnLocation.EngineActivityType, new AncillaryTaskSetup[1]
			{
				ancillaryTaskSetup
			}));
		}

		/// <summary>
		/// Needs SetupTasks to have run, since the tasks are read from the activity's splitting;
		/// every task of the activity gets the same change at the same precedence.
		/// </summary>
		public void ChangeRate(ResourceSetup resource, WorkBasedTaskCategorySetup activityType, MiningLocationSetup location, double quantity, Precedence when)
		{
			ActivityOnLocation activity = GetAncillaryActivityOnLocation(location, activityType);
			AncillaryTaskSetup[] tasks = activity.Splitting.Match((NotSplit s) => new AncillaryTaskSetup[1]
			{
				s.Task
			}, (SplitByQuantity s) => s.Tasks.ToArray(), (SplitByPolygon s) => s.Tasks.ToArray());
			foreach (AncillaryTaskSetup task in tasks)
			{
				resource.ChangeRate(task, quantity, when);
			}
		}

		/// <summary>
		/// The order matters: precedences link tasks that SetupTasks creates.
		/// </summary>
		internal void Go()
		{
			SetupTasks();
			SetupPrecedences();
		}
	}
}
