/*
 * Weighting basis: mass, volume or length, or None for no weighting.
 */
namespace MineSched.Results.Types.MaterialTypes
{
    public enum WeightingType
    {
        Mass, 
        Volume, 
        Length, 
        None
    }
}
