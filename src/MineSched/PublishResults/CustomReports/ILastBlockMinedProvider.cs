/*
 * Declares a lookup of a single mining block for a key and a location.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.PublishResults.CustomReports
{
    public interface ILastBlockMinedProvider<TKey>
    {
        MiningBlock GetLastBlock(TKey key, Location location);
    }
}
