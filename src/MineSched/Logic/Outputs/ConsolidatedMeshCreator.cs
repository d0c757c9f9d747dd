/*
 * Builds per-period consolidated meshes for the block subsets of production and fill locations
 * flagged for consolidation, and pushes each one through an Rx subject. For each flagged location,
 * the volume worked per subset per period is summed from the activity table. Those volumes become
 * cumulative fractions along the subset's azimuth and are passed to SliceMesh, which works under
 * the temp path. Non-empty slices are emitted as ConsolidatedMesh values on ResultsSubect, so
 * observers must subscribe before generation starts. Cancellation is checked between locations and
 * between subsets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.Outputs
{
	public class ConsolidatedMeshCreator
	{
		private readonly IProgressFeedback progress;
		private readonly IScheduleResultsReader results;
		private readonly string tempPath;
		/// <summary>
		/// A plain Subject does not replay, so a mesh reaches only the observers subscribed when
		/// OnNext runs.
		/// </summary>
		private readonly Subject<ConsolidatedMesh> resultSubject = new Subject<ConsolidatedMesh>();

		public ConsolidatedMeshCreator(IProgressFeedback progress, IScheduleResultsReader results, string tempPath)
		{
			this.progress = progress;
			this.results = results;
			this.tempPath = tempPath;
		}

		public void GenerateConsolidatedMeshes()
		{
			// SliceMesh is given this path, so it has to exist first; CreateDirectory does nothing
			// if it already exists.
			Directory.CreateDirectory(this.tempPath);
            IEnumerable<Location> p1 = from l in this.results.LocationTable.ProductionLocations where l.Description.ConsolidateBlocks select l;
            IEnumerable<Location> p2 = from l in this.results.LocationTable.FillLocations where l.Description.ConsolidateBlocks select l;
            // Production locations are handled before fill locations, and a cancel request is
            // noticed only between locations here.
            foreach (var l in p1.Concat(p2))
            {
                if ((this.progress).Cancelling)
                {
                    break;
                }
                else
                {
                    this.CreateConsolidatedBlocksForLocation(l);
                }
            }
		}
		private bool CreateConsolidatedBlocksForLocation(Location location)
		{
            var createdAny = false;
            // Subsets are matched to the location by name, using the scenario's name comparer
            // rather than reference equality.
            BlockSubset[] subsets = (from subset in (this.results.LocationTable.BlockSubsets) where Scenario.NameComparer.Equals(subset.ContainingLocation.Name, location.Name) select subset).ToArray<BlockSubset>();
            Dictionary<Block, BlockSubset> subsetForBlock = new Dictionary<Block, BlockSubset>();
            foreach (BlockSubset current in subsets)
            {
                Block[] blocks = current.Blocks;
                for (int k = 0; k < blocks.Length; k++)
                {
                    Block key = blocks[k];
                    // If a block belongs to more than one subset, the last subset enumerated wins,
                    // so its volume is counted once.
                    subsetForBlock[key] = current;
                }
            }
			// The volume arrays are indexed directly by period number, so they get maxPeriod + 1
			// slots. Enumerable.Max throws if the period table is empty.
			int maxPeriod = Enumerable.Max(this.results.PeriodTable.Periods, p => p.Number);
            Dictionary<BlockSubset, double[]> volumeInPeriod = subsets.ToDictionary(
                subset => subset,
                subset => new double[maxPeriod + 1]);

            // Fill locations take volume from fill block fractions and all other locations from
            // mining block fractions. Activities whose block lies outside this location's subsets
            // are ignored. Example: a block of volume 100 that is half complete in period 2 adds
            // 50 to slot 2 of its subset.
            if (location is FillLocation)
            {
                foreach (var activity in results.ActivityTable.FillBlockFractions)
                {
                    BlockSubset subset;
                    subsetForBlock.TryGetValue(activity.FillBlock, out subset);
                    if (subset != null)
                        volumeInPeriod[subset][activity.Period.Number] += activity.FillBlock.Volume * activity.FractionComplete;
                }
            }
            else
            {
                foreach (var activity in results.ActivityTable.MiningBlockFractions)
                {
                    BlockSubset subset;
                    subsetForBlock.TryGetValue(activity.MiningBlock, out subset);
                    if (subset != null)
                        volumeInPeriod[subset][activity.Period.Number] += activity.MiningBlock.Volume * activity.FractionComplete;
                }
            }

            foreach (KeyValuePair<BlockSubset, double[]> pair in volumeInPeriod)
			{
                if ((this.progress).Cancelling)
                {
                    break;
                }
                else
                {
                    createdAny = (this.CreateConsolidatedBlocks(pair.Key, pair.Value, location) ? true : createdAny);
                }
			}
			return createdAny;
		}
        private bool CreateConsolidatedBlocks(BlockSubset subset, double[] volumeWorkedOnInEachPeriod, Location location)
        {
            var anyBlocksWorkedOn = false;
            // Element i holds the fraction of the subset worked by the end of period i.
            double[] workedOnBlocks = this.GetCumulativeFractions(volumeWorkedOnInEachPeriod, subset);
            var outputMeshes = MineSched.Logic.Outputs.MiningLocationBlockCreator.SliceMesh(subset.Name, subset.Shape.Polyhedron, subset.Azimuth, workedOnBlocks, this.tempPath, new NoProgressFeedback());
            for (int i = 0; i < outputMeshes.Length; i++)
            {
                TriangleMesh triangleMesh = outputMeshes[i];
                int period = i + 1;
                // Output element i is treated as period i + 1. Null meshes, or meshes with no
                // points or no triangles, are skipped and do not count as created.
                if (triangleMesh != null && triangleMesh.Points.Count > 0 && triangleMesh.Triangles.Count > 0)
                {
                    // The volume attached is for this period alone, not the cumulative total used
                    // for slicing.
                    double volumeHPerc = volumeWorkedOnInEachPeriod[period];

                    this.resultSubject.OnNext(new ConsolidatedMesh(period, triangleMesh, location, subset, volumeHPerc));
                    anyBlocksWorkedOn = true;
                }
            }
            return anyBlocksWorkedOn;
        }

        public Subject<ConsolidatedMesh> ResultsSubect
        {
            get { return resultSubject; }
        }

        /// <summary>
        /// Keeps a running total of volume from period 1 and maps each total to a fraction along
        /// the subset's direction; slot 0 stays 0. Example: volumes [0, 30, 50] give totals [0, 30,
        /// 80], and each total is then mapped through the volume-to-fraction function.
        /// </summary>
        private double[] GetCumulativeFractions(double[] volumeWorkedOnInEachPeriod, BlockSubset subset)
        {
            double [] loadedVolumeInPeriod = new double[volumeWorkedOnInEachPeriod.Length];
            double [] cumulativeFraction = new double[volumeWorkedOnInEachPeriod.Length];
            PiecewiseLinearMappingFunction volumeToFraction = GetVolumeToFractionFunction(subset);
            for (int i = 1; i < volumeWorkedOnInEachPeriod.Length; i++)
            {
                loadedVolumeInPeriod[i] = loadedVolumeInPeriod[i - 1] + volumeWorkedOnInEachPeriod[i];
                cumulativeFraction[i] = volumeToFraction.GetRightForLeft(loadedVolumeInPeriod[i]);
            }
            return cumulativeFraction;
        }

        /// <summary>
        /// Builds volume-to-fraction pairs from the blocks sorted by where their centres project
        /// onto the azimuth direction. Distances are shifted so the shape's near end is 0, and the
        /// range widens if a block centre falls outside the shape. Each inner pair puts the volume
        /// of the blocks before a boundary against the fraction at the midpoint between
        /// neighbouring centres. Example: an extent of 0 to 30 with centres at 5, 15 and 25, each
        /// of volume 10, gives (0,0), (10,1/3), (20,2/3), (30,1).
        /// </summary>
        private static PiecewiseLinearMappingFunction GetVolumeToFractionFunction(BlockSubset subset)
        {
            MappingPair[] pairs;
            double totalVolume = subset.Blocks.Sum(b=>b.Volume);
            var direction = Vector3.GetDirectionForAzimuth(subset.Azimuth);
            double minDistance, maxDistance;
            // The block count check also guarantees that sorted is non-empty before sorted[0] is
            // read.
            if (GetMinMaxDistance(subset.Shape, direction, out minDistance, out maxDistance) && maxDistance > minDistance && subset.Blocks.Length > 0)
            {
                var blocksWithMinAndMaxDistance = from block in subset.Blocks
                                                  let values = new {block, distanceAlong = Vector3.Dot(direction, GetBlockCentre(block))}
                                                  orderby values.distanceAlong 
                                                  select new {values.block, distanceAlong = values.distanceAlong - minDistance};
                var sorted = blocksWithMinAndMaxDistance.ToArray();
                maxDistance -= minDistance;
                minDistance = 0;
                pairs = new MappingPair[sorted.Length + 1];
                if (sorted[0].distanceAlong < minDistance)
                {
                    minDistance = sorted[0].distanceAlong;
                }
                if (sorted[sorted.Length - 1].distanceAlong > maxDistance)
                {
                    maxDistance = sorted[sorted.Length - 1].distanceAlong;
                }
                pairs[0] = new MappingPair(0, 0);
                for (int i = 1; i < sorted.Length; i++)
                {
                    var previous = sorted[i - 1];
                    var current = sorted[i];
                    double mid = 0.5 * (current.distanceAlong + previous.distanceAlong);
                    double fraction = (mid - minDistance) / (maxDistance - minDistance);
                    pairs[i] = new MappingPair(pairs[i - 1].Left + previous.block.Volume, fraction);
                }
                pairs[pairs.Length - 1] = new MappingPair(totalVolume, 1);
            }
            else
            {
                // Without a usable shape, a positive extent or any blocks, the fallback is a
                // straight line from volume 0 to totalVolume, mapped onto 0 to 1.
                pairs = new MappingPair[2];
                pairs[0] = new MappingPair(0,0);
                pairs[1] = new MappingPair(totalVolume,1);
            }
            return new PiecewiseLinearMappingFunction(pairs);
        }

        /// <summary>
        /// Projects every vertex of every facet onto the direction and returns the smallest and
        /// largest projections. It returns false, with both set to 0, when there is no polyhedron,
        /// no facets, or the first facet has no points.
        /// </summary>
        private static bool GetMinMaxDistance(SolidShape shape, Vector3 direction, out double minDistance,
                                              out double maxDistance)
        {
            if (shape.Polyhedron == null || shape.Polyhedron.Facets.Length == 0 ||
                shape.Polyhedron.Facets[0].Points.Length == 0)
            {
                minDistance = 0;
                maxDistance = 0;
                return false;
            }
            minDistance = maxDistance = Vector3.Dot(direction, ToVector3(shape.Polyhedron.Facets[0].Points[0]));
            foreach (var facet in shape.Polyhedron.Facets)
            {
                foreach (var point in facet.Points)
                {
                    double distAlong = Vector3.Dot(direction, ToVector3(point));
                    if (distAlong < minDistance)
                    {
                        minDistance = distAlong;
                    }
                    if(distAlong > maxDistance)
                    {
                        maxDistance = distAlong;
                    }

                }
            }
            return true;
        }
        private static Vector3 ToVector3(Point point)
        {
            return new Vector3(point.X, point.Y, point.Z);
        }
        private static Vector3 GetBlockCentre(Block block)
        {
            return new Vector3(block.XCentre, block.YCentre, block.ZCentre);
        }
	}
}
