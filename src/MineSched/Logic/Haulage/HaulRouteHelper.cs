/*
 * Keeps the bench velocity rows of a haul route in step with its haul line collections and answers
 * questions about those velocities and lines. Two lazily built lookups are shared state: schedule
 * haul lines grouped by collection, and one route's bench velocity rows grouped by line in
 * point-index order. Methods that read or change velocities set these caches to null first or
 * afterwards, so the next read rebuilds them from current data. The velocity lookup is built from
 * whichever route is passed when it is empty and is reused until reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.Util;

namespace MineSched.Logic.Haulage
{
	public class HaulRouteHelper : IHaulRouteHelper
	{
		private readonly Scenario scenario;

		/// <summary>
		/// Lines of the current schedule grouped by their collection; built on first use and reused
		/// until set to null.
		/// </summary>
		private ILookup<HaulLineCollection, HaulLine> haulLinesByCollectionLookup;
		/// <summary>
		/// Bench velocity rows grouped by line for the route used when this was built; other routes
		/// passed later are ignored until this is reset.
		/// </summary>
		private ILookup<HaulLine, BenchVelocity> benchVelocitiesByLineLookup;

		public HaulRouteHelper(Scenario scenario)
		{
			this.scenario = scenario;

			// Builds the line lookup at once, so the scenario and its schedule definition must be
			// present here.
			this.GetHaulLinesByCollectionLookup();
		}

		public HaulRouteHelper(IScenarioReference scenarioReference)
		{
			this.scenario = scenarioReference.CurrentScenario;

			this.GetHaulLinesByCollectionLookup();
		}

		private ScheduleDefinition CurrentSchedule
		{
			get
			{
				return this.scenario == null ? null : this.scenario.ScheduleDefinition;
			}
		}

		public void UpdateBenchCollectionVelocities(HaulRoute haulRoute, IDictionary<HaulLineCollection, Tuple<double, double>> collectionDefaultVelocityMap)
		{
			this.UpdateBenchCollectionVelocities(haulRoute, collectionDefaultVelocityMap, new HaulLineCollection[] {});
		}

		/// <summary>
		/// Each map value holds the full velocity in Item1 and the empty velocity in Item2,
		/// matching the order AddBenchVelocityToHaulRoute takes them.
		/// </summary>
		public void UpdateBenchCollectionVelocities(HaulRoute haulRoute, IDictionary<HaulLineCollection, Tuple<double, double>> collectionDefaultVelocityMap, IEnumerable<HaulLineCollection> collectionsToClear)
		{
			this.haulLinesByCollectionLookup = null;
			this.benchVelocitiesByLineLookup = null;

			HaulLineCollection[] collectionsToUpdate = collectionDefaultVelocityMap.Keys.ToArray();

			using (haulRoute.BenchVelocities.UpdateBlock(true))
			{
				// Only collections already on the route are cleared; entries in collectionsToClear
				// that the route does not use are ignored.
				HaulLineCollection[] clearedCollections = haulRoute.BenchLineCollections.Intersect(collectionsToClear).ToArray();
				// Updated collections lose their rows too, and this call also resets the velocity
				// lookup. The adds below then rebuild it from the trimmed route, so every line in
				// an updated collection gets a fresh start row and end row.
				this.RemoveBenchVelocitiesFromHaulRoute(haulRoute, clearedCollections.Union(collectionsToUpdate));

				// apply defaults to collections
				foreach (HaulLineCollection collection in collectionsToUpdate)
				{
					Tuple<double, double> defaultVelocities = collectionDefaultVelocityMap[collection];
					this.AddBenchVelocityToHaulRoute(haulRoute, collection, defaultVelocities.Item1, defaultVelocities.Item2);
				}

				// Rows were just added after the cached lookup was built, so it must be rebuilt
				// before the next read.
				this.benchVelocitiesByLineLookup = null;

				using (haulRoute.BenchLineCollections.UpdateBlock(true))
				{
					HaulLineCollection[] oldCollections = haulRoute.BenchLineCollections.ToArray();
					haulRoute.BenchLineCollections.Clear();
					// Cleared collections are dropped and updated ones are appended. Union skips
					// any updated collection already on the route, so it keeps its old position
					// and is not listed twice.
					haulRoute.BenchLineCollections.AddRange(oldCollections.Except(clearedCollections).Union(collectionsToUpdate));
				}
			}
		}

		/// <summary>
		/// Reports -1 for a direction whose rows disagree, and 0 for both when no row in the
		/// collection has any velocity set.
		/// </summary>
		public void GetVelocitiesFromBenchCollection(HaulRoute haulRoute, HaulLineCollection collection, out double fullVelocity, out double emptyVelocity)
		{
			fullVelocity = -1;
			emptyVelocity = -1;
			this.haulLinesByCollectionLookup = null;
			this.benchVelocitiesByLineLookup = null;

			IEnumerable<BenchVelocity> velocities = this.GetBenchVelocitiesForCollection(haulRoute, collection);
			BenchVelocity[] velocitiesWithVelocities = velocities.Where(v => v.FullVelocity != null || v.EmptyVelocity != null).ToArray();

			if (!velocitiesWithVelocities.Any())
			{
				fullVelocity = 0;
				emptyVelocity = 0;
				return;
			}

			// Grouping after sorting by point index makes the first group the line that holds the
			// lowest-index row. Its first row gives the full candidate and its last row gives the
			// empty candidate.
			ILookup<HaulLine, BenchVelocity> velocityMap = velocitiesWithVelocities.OrderBy(v => v.PointIndex).ToLookup(v => v.HaulLine);

			// get all the values first (i.e. the most up-to-date)

			double firstFullVelocity = velocityMap.First().First().FullVelocity ?? 0;
			// Example: non-null full values 40, 40 and 40 give 40, while 40 and 35 leave -1. If
			// the first row has no full value, the candidate is 0.
			bool allFirstFullVelocitiesEqual = velocitiesWithVelocities.All(v => v.FullVelocity == null || v.FullVelocity.Equals(firstFullVelocity));
			if (allFirstFullVelocitiesEqual)
				fullVelocity = firstFullVelocity;

			double lastEmptyVelocity = velocityMap.First().Last().EmptyVelocity ?? 0;
			bool allLastEmptyVelocitiesEqual = velocitiesWithVelocities.All(v => v.EmptyVelocity == null || v.EmptyVelocity.Equals(lastEmptyVelocity));
			if (allLastEmptyVelocitiesEqual)
				emptyVelocity = lastEmptyVelocity;
		}

		/// <summary>
		/// Determine if the velocity is set for the line given
		/// </summary>
		/// <param name="haulRoute">The HaulRoute containing the bench hauls for this route</param>
		/// <param name="benchHaulLine">The HaulLine to find the bench velocities for</param>
		/// <param name="pointIndex">The point index on the bench</param>
		/// <param name="pathType">The HaulPathType for filtering</param>
		/// <param name="velocity">The velocity for identifying if it is set and what its defaulting to or not</param>
		/// <returns>Returns true if the velocity has been set for the point index and haul route</returns>
		public bool IsBenchVelocitySet(HaulRoute haulRoute, HaulLine benchHaulLine, int pointIndex, HaulPathType pathType, out double velocity)
		{
			var velocityLines = GetVelocitiesForBenchLine(haulRoute, benchHaulLine, false);

			BenchVelocity v = velocityLines.FirstOrDefault(vl => pointIndex == vl.PointIndex);

			// Try and retrieve the velocity for the haul of the pathType
			if (v != null)
			{
				double? queryVelocity = pathType == HaulPathType.Full ? v.FullVelocity : v.EmptyVelocity;

				if( queryVelocity != null)
				{ 
					velocity = queryVelocity.Value;
					return true;
				}
			}

			// Full velocities carry forward from the nearest earlier set row, and empty velocities
			// carry back from the nearest later one. Example: on a five-point line with full 30 at
			// index 0, a full query at index 3 returns 30 and false.
			if (pathType == HaulPathType.Full)
			{
				// No velocity found on the haul, so need to find the previous defaulted velocity for the haul
				v = velocityLines.Where(vl => vl.PointIndex < pointIndex).LastOrDefault(vl => vl.FullVelocity != null);
				if (v != null)
				{
					velocity = v.FullVelocity.Value;
					return false;
				}
			}
			else
			{
				// No velocity found on the haul, so need to find the next default velocity for the haul
				v = velocityLines.Where(vl => vl.PointIndex > pointIndex).FirstOrDefault(vl => vl.EmptyVelocity != null);
				if (v != null)
				{
					velocity = v.EmptyVelocity.Value;
					return false;
				}
			}

			velocity = 0;
			return false;
		}

		/// <summary>
		/// Produces one segment per line, in the order of the given collections; unknown
		/// collections contribute nothing.
		/// </summary>
		public IList<HaulRouteSegment> GetSegmentsInCollections(IEnumerable<HaulLineCollection> collections)
		{
			List<HaulRouteSegment> list = new List<HaulRouteSegment>();
			IEnumerable<HaulLine> haulLines = this.GetHaulLinesInCollections(collections);
			list.AddRange(haulLines.Select(l => new HaulRouteSegment(l)));

			return list;
		}

		/// <summary>
		/// A null route is ignored; the cached lookups are left as they are.
		/// </summary>
		public void RemoveHaulRoute(HaulRoute haulRoute)
		{
			if (haulRoute != null)
			{
				this.scenario.ScheduleDefinition.HaulRoutes.Remove(haulRoute);
			}
		}

		public IEnumerable<HaulLine> GetAllHaulLines(HaulRoute haulRoute)
		{
			// Bench lines are collected when this method is called, while the full and empty line
			// lists are read only when the result is enumerated.
			return haulRoute.FullHaulLines
				.Concat(haulRoute.EmptyHaulLines)
				.Concat(this.GetHaulLinesInCollections(haulRoute.BenchLineCollections));
		}

		#region private methods

		/// <summary>
		/// Returns an empty array for a collection with no schedule lines. Lines without rows are
		/// skipped, and each line's rows come out in point-index order from the cached lookup.
		/// </summary>
		private IEnumerable<BenchVelocity> GetBenchVelocitiesForCollection(HaulRoute haulRoute, HaulLineCollection collection)
		{
			ILookup<HaulLineCollection, HaulLine> haulLineLookup = this.GetHaulLinesByCollectionLookup();

			if (haulLineLookup.Contains(collection))
			{
				ILookup<HaulLine, BenchVelocity> haulLineVelocityLookup = this.GetBenchVelocitiesByLineLookup(haulRoute);
				var haulLines = haulLineLookup[collection].Where(haulLineVelocityLookup.Contains).ToArray();
				return haulLines.SelectMany(line => haulLineVelocityLookup[line]).ToArray();
			}

			return new BenchVelocity[] {};
		}

		public IList<BenchVelocity> GetVelocitiesForBenchLineList(HaulRoute haulRoute, IEnumerable<HaulLine> benchLines, bool removeRowsWithoutVelocity)
		{
			var velocitiesList = new List<BenchVelocity>();

			foreach (var benchLine in benchLines)
			{
				velocitiesList.AddRange(GetVelocitiesForBenchLine(haulRoute, benchLine, removeRowsWithoutVelocity));
			}

			return velocitiesList;
		}

		/// <summary>
		/// Returns rows only for point indices 0 to PointCount-1, in index order. Unless
		/// removeRowsWithoutVelocity is set, a missing index gets a new placeholder row that is not
		/// added to the route.
		/// </summary>
		public IList<BenchVelocity> GetVelocitiesForBenchLine(HaulRoute haulRoute, HaulLine benchLine, bool removeRowsWithoutVelocity)
		{
			var haulLineVelocities = new List<BenchVelocity>();
			var nonNullRows = haulRoute.BenchVelocities.Where(h => h.HaulLine == benchLine).SafeToDictionary(h => h.PointIndex);

			for (int pointIndex = 0; pointIndex < benchLine.PointCount; pointIndex++)
			{
				BenchVelocity velocityRow;

				// Create an empty row if not in the dictionary
				if (!nonNullRows.TryGetValue(pointIndex, out velocityRow))
				{
					if (removeRowsWithoutVelocity)
						continue;

					velocityRow = new BenchVelocity(benchLine, pointIndex);
				}

				haulLineVelocities.Add(velocityRow);
			}

			return haulLineVelocities;
		}

		private ILookup<HaulLineCollection, HaulLine> GetHaulLinesByCollectionLookup()
		{
			if (this.haulLinesByCollectionLookup == null)
			{
				// Groups keep the order in which collections first appear after sorting lines by
				// collection name.
				this.haulLinesByCollectionLookup = this.CurrentSchedule.HaulLines.OrderBy(l => l.CollectionName, NaturalComparer.CurrentCultureIgnoreCase).ToLookup(l => l.Collection);
			}

			return this.haulLinesByCollectionLookup;
		}

		private ILookup<HaulLine, BenchVelocity> GetBenchVelocitiesByLineLookup(HaulRoute haulRoute)
		{
			if (this.benchVelocitiesByLineLookup == null)
			{
				this.benchVelocitiesByLineLookup = haulRoute.BenchVelocities.OrderBy(v => v.PointIndex).ToLookup(v => v.HaulLine);
			}

			return this.benchVelocitiesByLineLookup;
		}

		/// <summary>
		/// Relies on lookups built before any rows are added here, so rows added inside the loop
		/// are not seen by later lines.
		/// </summary>
		private void AddBenchVelocityToHaulRoute(HaulRoute haulRoute, HaulLineCollection haulLineCollection, double fullVelocity, double emptyVelocity)
		{
			// prime lookup dictionaries
			ILookup<HaulLineCollection, HaulLine> haulByCollectionDictionary = this.GetHaulLinesByCollectionLookup();
			ILookup<HaulLine, BenchVelocity> velocitiesByHaulLineDictionary = this.GetBenchVelocitiesByLineLookup(haulRoute);

			// scan the collection
			List<HaulLine> haulLinesInCollection = haulByCollectionDictionary[haulLineCollection].ToList();

			foreach (HaulLine haulLine in haulLinesInCollection)
			{
				// no velocity rows exist yet for this line
				if (!velocitiesByHaulLineDictionary.Contains(haulLine))
				{
					// A line with no rows gets its full velocity at the first point and its empty
					// velocity at the last point.
					haulRoute.BenchVelocities.Add(new BenchVelocity(haulLine, pointIndex: 0) { FullVelocity = fullVelocity });
					haulRoute.BenchVelocities.Add(new BenchVelocity(haulLine, pointIndex: haulLine.PointCount - 1) { EmptyVelocity = emptyVelocity });
				}

				// velocities do exist
				else
				{
					// Example: existing rows at indices 2 and 7 get a new row at 0 carrying the
					// full velocity, and row 7 takes the empty velocity. With only a row at 0,
					// that row takes the full velocity and a new end row is added.
					var velocityRows = velocitiesByHaulLineDictionary[haulLine].ToArray();
					// see if there are zero index rows that need to be updated
					var zeroIndexRow = velocityRows.FirstOrDefault();
					if (zeroIndexRow != null && zeroIndexRow.PointIndex == 0)
					{
						zeroIndexRow.FullVelocity = fullVelocity;
					}
					else
					{
						zeroIndexRow = new BenchVelocity(haulLine, pointIndex: 0) { FullVelocity = fullVelocity };
						haulRoute.BenchVelocities.Add(zeroIndexRow);
					}


					// see if there are last index rows that need to be updated
					var lastIndexRow = velocityRows.LastOrDefault();
					if (lastIndexRow != null && lastIndexRow.PointIndex > zeroIndexRow.PointIndex)
					{
						lastIndexRow.EmptyVelocity = emptyVelocity;
					}
					else
					{
						lastIndexRow = new BenchVelocity(haulLine, pointIndex: haulLine.PointCount - 1) { EmptyVelocity = emptyVelocity };
						haulRoute.BenchVelocities.Add(lastIndexRow);
					}
				}
			}
		}

		private void RemoveBenchVelocitiesFromHaulRoute(HaulRoute haulRoute, IEnumerable<HaulLineCollection> haulLineCollections)
		{
			foreach (var haulLineCollection in haulLineCollections)
			{
				// The collection's rows are copied out before any of them are removed from the
				// route's list.
				var benchVelocities = this.GetBenchVelocitiesForCollection(haulRoute, haulLineCollection).ToList();
				foreach (BenchVelocity benchVelocity in benchVelocities)
				{
					haulRoute.BenchVelocities.Remove(benchVelocity);
				}
			}

			// Removed rows may still sit in the cached lookup, so it is dropped.
			this.benchVelocitiesByLineLookup = null;
		}

		public IList<HaulLine> GetHaulLinesInCollections(IEnumerable<HaulLineCollection> collections)
		{
			ILookup<HaulLineCollection, HaulLine> linesByCollectionLookup = this.GetHaulLinesByCollectionLookup();

			// Collections unknown to the schedule are skipped, and a collection listed twice
			// yields its lines twice.
			return collections.Where(linesByCollectionLookup.Contains).SelectMany(c => linesByCollectionLookup[c]).ToArray();
		}

        public bool IsReferencedByAnyMaterialMovementRule(HaulRoute haulRoute, IEnumerable<MaterialMovementRule> materialMovementRules)
        {
            if (haulRoute == null || materialMovementRules == null)
                return false;

            // Each distinct wildcard is tested once, and FilterHelper.Nothing is left out of the
            // test; a null route or rule list gives false.
            var wildcards = materialMovementRules.Select(m => m.HaulageRouteWildcard).Distinct().Except(FilterHelper.Nothing);
            return wildcards.Any(wildcard => wildcard.AcceptItem(haulRoute));
        }

		#endregion
	}
}
