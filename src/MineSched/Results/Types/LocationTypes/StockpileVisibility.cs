/*
 * Two stockpile visibility states: Hidden, which is value zero, and Normal.
 */
namespace MineSched.Results.Types.LocationTypes
{
    public enum StockpileVisibility
    {
        Hidden, 
        Normal
    }
}
