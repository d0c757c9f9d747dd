/*
 * Declares a lookup, for one group key, of mining locations each paired with a polygon or solid
 * name.
 */
using System;
using System.Collections.Generic;
using MineSched.Results.Types.LocationTypes;
using MineSched.Util;

namespace MineSched.PublishResults.CustomReports.Aggregators
{
    public interface IPolygonOrSolidProvider<TGroupKey>
    {
        IEnumerable<Tuple<MiningLocation, string>> GetPolygonOrSolidNames(TGroupKey key);
    }
}
