/*
 * Turns the schedule's material-movement records into one item per block mined in a period, each
 * carrying that block's movements and its total mined fraction. Both sequence methods first apply
 * the same filter, then group and order the blocks differently. They are lazy iterators, so the
 * table is read only when a result is enumerated, and again on each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.Results.Helpers
{
    /// <summary>
    /// A class to provide different sequences of mining of blocks. This class also handles the tracking of partial vs full mining of
    /// blocks per period.
    /// </summary>
    public class BlockMiningSequence
    {
        private readonly IScheduleResultsReader results;
        /// <summary>
        /// Built once from the same results and queried for every yielded item, so both orderings
        /// take their fractions from this one cache.
        /// </summary>
        private readonly BlockFractionsCache blockFractions;

        /// <summary>
        /// Creates a BlockMiningSequence object for a specific results data set.
        /// </summary>
        /// <param name="results">The results data set</param>
        public BlockMiningSequence(IScheduleResultsReader results)
        {
            this.results = results;
            this.blockFractions = new BlockFractionsCache(results);
        }

        public IMaterialTableReader MaterialFamily
        {
            get { return results.MaterialTable; }
        }

        /// <summary>
        /// Output is period-major, then by location name, then by block number, regardless of the
        /// order of the table's rows.
        /// </summary>
        public IEnumerable<BlockMinedInPeriod> OrderByPeriod(int periodFrom, int periodTo)
        {
            // Only records in an inclusive period range with a mining location as source are kept:
            // 3 to 5 keeps periods 3, 4 and 5, and a reversed range yields nothing.
            var periodsOfInterest = results.MaterialMovementTable
                                                             .MaterialMovement
                                                             .Select(record => new { record, period = record.Period })
                                                             .Where(a => (a.period.Number >= periodFrom && a.period.Number <= periodTo && a.record.SourceLocation is MiningLocation));

            // Records match when their period number, location name and block number all agree,
            // even if they are different objects.
            var recordsByKey = periodsOfInterest.Select(a => new { a, key = "row " + a.record.Period.Number + " " + a.record.SourceLocation.Name + " " +
                                                                          a.record.SourceBlock.Number }).GroupBy(a => a.key, a => a.a.record);

            // Each group's first record supplies the period, location and block for sorting and
            // output. The cast holds because the filter kept only mining locations.
            var orderedBlocks = recordsByKey.Select(grouping => new { grouping, block = grouping.First() })
                                          .OrderBy(a => a.block.Period.Number).ThenBy(a => a.block.SourceLocation.Name)
                                          .ThenBy(a => a.block.SourceBlock.Number)
                                          .Select(a => new
                                          {
                                              period = a.block.Period, location = (MiningLocation)a.block.SourceLocation,
                                              block = a.block.SourceBlock, movements = a.grouping.ToArray()
                                          });

            foreach (var item in orderedBlocks)
                yield return new BlockMinedInPeriod(item.movements, item.period, item.location, item.block,
                                                    blockFractions.GetTotalBlockFraction(item.period, item.location, item.block));
        }


        /// <summary>
        /// Follows the table's own mining order: periods are sorted by number, and within a period
        /// blocks appear in the order of their first movement record.
        /// </summary>
        public IEnumerable<BlockMinedInPeriod> OrderByMining(int periodFrom, int periodTo)
        {
            var periodsOfInterest = results.MaterialMovementTable
                                                 .MaterialMovement
                                                 .Select(record => new {record, period = record.Period})
                                                 .Where(
                                                     a =>
                                                     (a.period.Number >= periodFrom && a.period.Number <= periodTo &&
                                                      a.record.SourceLocation is MiningLocation));
            // OrderBy is a stable sort and GroupBy emits groups in first-seen order, so sorting
            // before grouping orders periods while keeping table order inside each. Periods are
            // grouped by the Period value itself, and blocks by the location and block objects
            // through anonymous-type equality, not by names or numbers as in OrderByPeriod.
            var grouping = periodsOfInterest.OrderBy(a => a.period.Number)
                .Select(a => a.record)
                .GroupBy(a => a.Period, a => a)
                .Select(periodGroup => new
                {
                    Period = periodGroup.Key,
                    BlockGroups =
                        periodGroup.Select(a => new {record = a, location = a.SourceLocation})
                            .Select(a => new {A = a, sourceBlock = a.record.SourceBlock})
                            .Select(a => new {A = a.A, sourceLocation = a.A.record.SourceLocation, sourceBlock = a.sourceBlock})
                            .GroupBy(a => new {sourceLocation = a.sourceLocation, sourceBlock = a.sourceBlock},
                                     a => new {a, record = a.A.record}).Select(a=> new
                                       {
                                                            Location = a.Key.sourceLocation,
                                                            Block = a.Key.sourceBlock,
                                                            Records = a.Select(b => b.record)
                                       })
                });
            
            foreach (var periodGroup in grouping)
            {
                foreach (var blockGroup in periodGroup.BlockGroups)
                {
                    // The as-cast gives a non-null location here since only mining locations
                    // passed the filter.
                    yield return new BlockMinedInPeriod(blockGroup.Records, periodGroup.Period, blockGroup.Location as MiningLocation,
                                                        blockGroup.Block, blockFractions.GetTotalBlockFraction(periodGroup.Period, blockGroup.Location,
                                                                                                               blockGroup.Block));
                }                                      
            }  
        }

        /// <summary>Wrapper class around the MaterialMovement objects of one block mined in one period.</summary>
        public class BlockMinedInPeriod : MaterialMovementContainer
        {
            public readonly Period Period;
            public readonly MiningLocation MiningLocation;
            public readonly MiningBlock Block;
            /// <summary>
            /// Taken from the fractions cache for this period, location and block, not computed
            /// from the movements held here.
            /// </summary>
            public readonly double FractionMined;

            /// <summary>
            /// Movements go to the base container; the other values are stored as given, with no
            /// check against those movements.
            /// </summary>
            public BlockMinedInPeriod(IEnumerable<MaterialMovement> movement, Period period, MiningLocation miningLocation,
                                      MiningBlock miningBlock, double fractionMined) : base(movement)
            {
                Period = period;
                MiningLocation = miningLocation;
                Block = miningBlock;
                FractionMined = fractionMined;
            }     
        }
    }
}
