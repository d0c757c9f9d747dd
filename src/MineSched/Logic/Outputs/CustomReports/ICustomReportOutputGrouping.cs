using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Util;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.PublishResults.CustomReports;
using AncillaryActivityTypes = MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;

namespace MineSched.Logic.Outputs.CustomReports
{
    /// <summary>
    /// Extracts fields from Custom Report data for production results.
    /// </summary>
    internal interface ICustomReportOutputGrouping<TKey>
    {
        IEnumerable<TKey> AllGroupingKeys { get; }

        IEnumerable<TKey> GetKeysForMovement(MaterialMovement movement);

        /// <summary>
        /// Keys for work done at one location.
        /// </summary>
        IEnumerable<TKey> GetKeysForWork(AncillaryActivityTypes.LocationAncillaryActivityWork wprk);

        IEnumerable<TKey> GetKeysForWork(AncillaryActivityTypes.GroupAncillaryActivityWork work);

        Period GetPeriod(TKey key);

        Location GetLocation(TKey key);

        /// <summary>
        /// Null when the key has no bench.
        /// </summary>
        decimal? GetBench(TKey key);

        string GetPolygon(TKey key);

        /// <summary>
        /// Return keys which are to be used for accumulating a cumulative balance result.
        /// NOTE : Should always return <b>at maximum one key</b> when passed a key.
        /// </summary>
        IEnumerable<TKey> GetKeysUsedForCumulativeBalance(TKey key);

        /// <summary>
        /// Says whether the movement's material is counted under this key.
        /// </summary>
        bool IncludeMaterialForKey(TKey key, MaterialMovement movement);

        IEnumerable<FixedDataByKey<TKey>> GetGroupColumns();
    }
}
