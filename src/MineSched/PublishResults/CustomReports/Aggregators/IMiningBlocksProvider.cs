/*
 * Declares mining block lookups for one group key, or of all blocks regardless of key.
 */
using System.Collections.Generic;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.PublishResults.CustomReports.Aggregators
{
    public interface IMiningBlocksProvider<TGroupKey>
    {
        IEnumerable<MiningBlock> GetMiningBlocks(TGroupKey key);

        IEnumerable<MiningBlock> GetAllBlocks();
    }
}
