/*
 * Declares a lookup returning an array of activity date ranges for a given key and location.
 */
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.PublishResults.CustomReports
{
    public interface IActivityDateRangeProvider<TKey>
    {
        ActivityDateRange[] GetActivityDates(TKey key, Location location);
    }
}
