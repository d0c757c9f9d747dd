/*
 * Declares mining-area lookups for a mining location. A lookup can be limited to one period or
 * take no period. Either form can be narrowed further by a group name or by a bench given as a
 * double.
 */
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.PublishResults.CustomReports
{
    public interface IMiningAreaProvider
    {
        decimal GetMiningArea(Period period, MiningLocation location);
        decimal GetMiningArea(Period period, MiningLocation location, string groupName);
        decimal GetMiningArea(Period period, MiningLocation location, double bench);

        decimal GetMiningArea(MiningLocation location);
        decimal GetMiningArea(MiningLocation location, string groupName);
        decimal GetMiningArea(MiningLocation location, double bench);
    }
}
