/*
 * Tells whether a mining location's method is one of the four kinds handled per sub-location:
 * benches, bench polygons, polygons or solids.
 */
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.GanttChartConverter.ResultsImpl
{
    public static class MiningLocationExtensions
    {
        public static bool IsMiningMethodBySubLocation(this MiningLocation location)
        {
            var method = location.Description.MiningMethod;
            if (method is BenchesMiningMethod)
                return true;
            else if (method is BenchPolygonsMiningMethod)
                return true;
            else if (method is PolygonMiningMethod)
                return true;
            else if (method is SolidsMiningMethod)
                return true;
            
            // Gives false for any method whose type is not assignable to one of those four.
            return false;
        }
    }
}
