/*
 * Declares haulage figures for a period, location and material class. GetTKM returns a TKM value
 * bounded by a lower and an upper gradient. GetTrucksAndHours returns truck hours and truck count
 * through out parameters instead of a return value. Each query has a second overload that is
 * narrowed further by a group name and an elevation.
 */
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.PublishResults.CustomReports
{
    public interface IHaulageProvider
    {
        decimal GetTKM(Period period, Location location, MaterialClass materialClass, decimal lowerGradient, decimal upperGradient);
        decimal GetTKM(Period period, Location location, string group, decimal elevation, MaterialClass materialClass, decimal lowerGradient, decimal upperGradient);

        void GetTrucksAndHours(Period period, Location location, MaterialClass materialClass, out decimal totalTrucksHours, out decimal totalTrucks);
        void GetTrucksAndHours(Period period, Location location, string group, decimal elevation, MaterialClass materialClass, out decimal totalTrucksHours, out decimal totalTrucks);
    }
}
