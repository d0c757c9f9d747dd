/*
 * Streams box meshes for the parts of blocks mined or filled in each schedule period to any
 * subscribed observers. Generate walks the periods in order, groups each period's non-consolidated
 * mining blocks (production locations only) and fill blocks by location, and turns each block's
 * cumulative fraction complete into a slab of the block along its rotation bearing. The
 * blockVolumeProgress field carries each block's completed fraction from one location group and
 * period to the next, so each mesh covers only the new slab. Consolidated blocks are meshed
 * afterwards by ConsolidatedMeshCreator unless cancelled. Observers must subscribe before
 * Generate, since the subject passes on only items sent after subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Maths;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.Outputs.CreateGeometry.GeometryGeneration
{
    public class BlockSubsetMeshInPeriodGenerator : IObservable<IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>>
    {
        /// <summary>
        /// Fraction of each block's volume completed so far, between 0 and 1; blocks that reach 1
        /// are removed, and the dictionary is recreated at the start of each GenerateMeshes run.
        /// </summary>
        private Dictionary<Block, double> blockVolumeProgress;
        private readonly IScheduleResultsReader results;
        private readonly IProgressFeedback progress;
        private readonly string tempPath;
        private readonly double scaleX;
        private readonly double scaleY;
        private readonly double scaleZ;

        private readonly Subject<IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>> meshInPeriodSubject
            = new Subject<IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>>();

        /// <summary>
        /// With the default scales, each mesh is shrunk to 90% in X and Y about its block centre
        /// while Z keeps full size.
        /// </summary>
        public BlockSubsetMeshInPeriodGenerator(
            IScheduleResultsReader results,
            IProgressFeedback progress,
            string tempPath,
            double scaleX = 0.9, double scaleY = 0.9, double scaleZ = 1)
        {
            this.results = results;
            this.progress = progress;
            this.tempPath = tempPath;
            this.scaleX = scaleX;
            this.scaleY = scaleY;
            this.scaleZ = scaleZ;
        }

        /// <summary>
        /// OnCompleted is sent even when cancellation stopped the work early.
        /// </summary>
        public void Generate()
        {
            GenerateMeshes();
            meshInPeriodSubject.OnCompleted();
        }

        private void GenerateMeshes()
        {
            blockVolumeProgress = new Dictionary<Block, double>();

            foreach (Period period in results.PeriodTable.Periods)
            {
                if (progress.Cancelling)
                {
                    break;
                }

                // Each location's group goes to CreateBlocks separately, so progress state is
                // updated once per location.
                CreateGroupedBlocks(period, GetMiningBlocksForPeriod(period)
                    .GroupBy(b => b.Block.MiningLocation,
                        b => b));

                CreateGroupedBlocks(period, GetFillBlocksForPeriod(period).
                    GroupBy(b => b.Block.FillLocation,
                        b => b));
            }

            if (!progress.Cancelling)
            {
                CreateConsolidatedBlocks();
            }
        }

        /// <summary>
        /// Locations that are neither mining nor fill locations count as not consolidated.
        /// </summary>
        private bool IsConsolidated(Location location)
        {
            MiningLocation miningLocation = location as MiningLocation;
            if (miningLocation != null)
            {
                return miningLocation.Description.ConsolidateBlocks;
            }

            FillLocation fill = location as FillLocation;
            return null != fill && fill.Description.ConsolidateBlocks;
        }

        private void CreateGroupedBlocks<TBlock, TLocation>(Period period,
            IEnumerable<IGrouping<TLocation, BlockAndFraction<TBlock>>> blocksForPeriod)
            where TBlock : Block
            where TLocation : Location
        {
            foreach (var blocksInLocation in blocksForPeriod)
            {
                if (progress.Cancelling)
                {
                    break;
                }
                CreateBlocks(period, blocksInLocation);
            }
        }

        /// <summary>
        /// Only blocks of production locations are kept here, while the fill query has no location
        /// type filter.
        /// </summary>
        private IEnumerable<BlockAndFraction<MiningBlock>> GetMiningBlocksForPeriod(Period period)
        {
            return results.ActivityTable.MiningBlockFractions
                .Where(movement => movement.Period == period)
                .Where(movement => movement.MiningBlock != null 
                    && !IsConsolidated(movement.MiningBlock.MiningLocation)
                    && movement.MiningBlock.MiningLocation is ProductionLocation)
                .OrderBy(m => m.Period.Number)
                .ThenBy(m => m.MiningBlock.MiningLocation.Name)
                .ThenBy(m => m.MiningBlock.Number)
                .Select(movement => new BlockAndFraction<MiningBlock>(movement.MiningBlock, movement.FractionComplete));
        }

        private IEnumerable<BlockAndFraction<FillBlock>> GetFillBlocksForPeriod(Period period)
        {
            return results.ActivityTable.FillBlockFractions
                .Where(movement => movement.Period == period)
                .Where(movement => movement.FillBlock != null 
                    && !IsConsolidated(movement.FillBlock.FillLocation))
                .OrderBy(m => m.Period.Number)
                .ThenBy(m => m.FillBlock.FillLocation.Name)
                .ThenBy(m => m.FillBlock.Number)
                .Select(movement => new BlockAndFraction<FillBlock>(movement.FillBlock, movement.FractionComplete));
        }

        private void CreateBlocks<T>(Period period, IEnumerable<BlockAndFraction<T>> blocksForPeriod) where T : Block
        {
            // A copy is updated so that the loop below can still compare each block's new total
            // with its total before this call.
            var blocksInPeriodProgress = new Dictionary<Block, double>(blockVolumeProgress);

            foreach (BlockAndFraction<T> blockAndFraction in blocksForPeriod)
            {
                double previousVolumeComplete;
                blocksInPeriodProgress.TryGetValue(blockAndFraction.Block, out previousVolumeComplete);
                double volumeComplete = previousVolumeComplete + blockAndFraction.Fraction;

                // Totals within the Smidgen.Within00005 tolerance of 1 are snapped to exactly 1,
                // e.g. 0.4 + 0.59998 gives 1, so the block counts as complete and is dropped
                // below.
                if (Smidgen.Within00005.GreaterOrEqual(volumeComplete, 1.0))
                {
                    volumeComplete = 1.0;
                }

                // Math.Max stops a block's total from moving backwards if a fraction would lower
                // it.
                blocksInPeriodProgress[blockAndFraction.Block] = Math.Max(volumeComplete, previousVolumeComplete);
            }
            
            foreach (KeyValuePair<Block, double> kvp in blocksInPeriodProgress)
            {
                Block block = kvp.Key;
                double volumeComplete = kvp.Value;

                double volumeProgress;
                blockVolumeProgress.TryGetValue(block, out volumeProgress);
                // The copy also holds blocks from other groups with unchanged totals; the strict
                // comparison skips them, so only blocks that grew get a mesh.
                if (volumeComplete > volumeProgress)
                {
                    // Y positions are measured from the block centre along its bearing, starting
                    // at the -YSize/2 face; e.g. YSize 10 going from 0.25 to 0.75 gives yFrom -2.5
                    // and yTo 2.5, so the offset is 0 and the half-length is 2.5.
                    double yFrom = (block.YSize) * (volumeProgress) - (block.YSize / 2);
                    double yTo = (block.YSize) * (volumeComplete) - (block.YSize / 2);

                    double azimuth = block.RotationBearing;
                    // The box's local axes are the bearing direction, the direction 90 degrees
                    // clockwise of it, and vertical, with half-extents of half the block's X size,
                    // half the slab length and half the Z size.
                    Vector3 rightDirection = Vector3.GetDirectionForAzimuth(azimuth + 90);
                    Vector3 upDirection = Vector3.GetDirectionForAzimuth(azimuth);
                    double offset = (yTo + yFrom) / 2;
                    var center = new Vector3(block.XCentre + upDirection.X * offset,
                        block.YCentre + upDirection.Y * offset, block.ZCentre + upDirection.Z * offset);
                    var box = new Box(center, rightDirection, upDirection, new Vector3(0, 0, 1),
                        block.XSize / 2.0, (yTo - yFrom) / 2.0, block.ZSize / 2.0);
                    var boxMesh = TriangleMeshCreator.CreateCube(box);

                    ScaleBoxMesh(block, boxMesh);

                    OnNext(new BlockSubsetAndMesh(period, block, boxMesh));
                }
            }

            // The stored state is rebuilt from the updated copy, keeping only incomplete blocks,
            // so a finished block never produces another mesh and a partly done block carries its
            // progress to the next group or period.
            blockVolumeProgress.Clear();
            foreach (KeyValuePair<Block, double> kvp in blocksInPeriodProgress)
            {
                if (kvp.Value < 1)
                {
                    //incomplete
                    blockVolumeProgress[kvp.Key] = kvp.Value;
                }
            }
        }

        private void ScaleBoxMesh(Block block, TriangleMesh boxMesh)
        {
            var centre = new Vector3(block.XCentre, block.YCentre, block.ZCentre);
            boxMesh.Scale(centre, scaleX, scaleY, scaleZ);
        }

        private void CreateConsolidatedBlocks()
        {
            // Each consolidated result names its period by number; First throws if no period in
            // the table has that number.
            var meshCreator = new ConsolidatedMeshCreator(progress, results, tempPath);
            meshCreator.ResultsSubect.Subscribe(item => OnNext(
                new BlockSubsetAndMesh(results.PeriodTable.Periods.First(p => p.Number == item.Period), item.Subset, item.Mesh)));

            meshCreator.GenerateConsolidatedMeshes();
        }

        public IDisposable Subscribe(IObserver<IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>> observer)
        {
            return meshInPeriodSubject.Subscribe(observer);
        }

        private void OnNext(IPlaceOfWorkAndMesh<IBlockSubsetInPeriod> o)
        {
            meshInPeriodSubject.OnNext(o);
        }

        /// <summary>
        /// Pairs a block with the fraction of its volume completed by one movement in the period
        /// being processed.
        /// </summary>
        private struct BlockAndFraction<T> where T : Block
        {
            public readonly T Block;
            public readonly double Fraction;

            public BlockAndFraction(T block, double fraction)
            {
                Block = block;
                Fraction = fraction;
            }
        }
    }
}
