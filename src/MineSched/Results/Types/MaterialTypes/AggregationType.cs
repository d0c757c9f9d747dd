/*
 * Two aggregation choices: Sum, which is value zero, and Average.
 */
namespace MineSched.Results.Types.MaterialTypes
{
    public enum AggregationType
    {
        Sum, 
        Average
    }
}
