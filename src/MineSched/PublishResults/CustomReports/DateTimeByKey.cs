/*
 * Supplies date cells for keys. DateTimeByKey formats the nullable date a subclass returns with a
 * fixed format string and leaves both totals blank. ActivityDateByKey gets the key's locations
 * from a locations provider and keeps only mining locations. When exactly one remains, it asks the
 * date-range provider for that key and location. The supplied function then reduces the ranges to
 * one date, and a default is used when there are none.
 */
using System;
using System.Linq;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.PublishResults.CustomReports
{
    public abstract class DateTimeByKey<TKey> : DataByKey<TKey>
    {
        private readonly string dateTimeFormat;

        protected DateTimeByKey(string dateTimeFormat)
        {
            this.dateTimeFormat = dateTimeFormat;
        }

        public sealed override object GetValue(TKey key)
        {
            var dateTimeValue = GetDateTimeValue(key);
            // A null date becomes an empty string rather than a formatted default.
            return dateTimeValue.HasValue ? dateTimeValue.Value.ToString(dateTimeFormat) : string.Empty;
        }

        public sealed override object GetTotal()
        {
            return string.Empty;
        }

        public sealed override object GetTotal(Func<TKey, bool> keyFilter)
        {
            return string.Empty;
        }

        public abstract DateTime? GetDateTimeValue(TKey key);
    }

    public class ActivityDateByKey<TKey> : DateTimeByKey<TKey>
    {
        private readonly IActivityDateRangeProvider<TKey> activityDateRangeProvider;
        private readonly DateTime defaultValue;
        /// <summary>
        /// Reduces the ranges to one date and is only called with a non-null, non-empty array.
        /// </summary>
        private readonly Func<TKey, ActivityDateRange[], DateTime> func;
        private readonly ILocationsProvider<TKey> locationProvider;

        public ActivityDateByKey(
            ILocationsProvider<TKey> locationProvider,
            IActivityDateRangeProvider<TKey> activityDateRangeProvider,
            string dateTimeFormat,
            DateTime defaultValue,
            Func<TKey, ActivityDateRange[], DateTime> func)
            : base(dateTimeFormat)
        {
            this.locationProvider = locationProvider;
            this.activityDateRangeProvider = activityDateRangeProvider;
            this.defaultValue = defaultValue;
            this.func = func;
        }

        public DateTime GetActivityDate(TKey key, Location location)
        {
            var activityDateRanges = activityDateRangeProvider.GetActivityDates(key, location);

            // Null or empty ranges fall back to defaultValue, so a location with no ranges still
            // yields a date.
            if (activityDateRanges != null && activityDateRanges.Length > 0)
            {
                return func(key, activityDateRanges);
            }

            return defaultValue;
        }

        public override DateTime? GetDateTimeValue(TKey key)
        {
            // Other location types returned by the provider are dropped before the count is
            // checked.
            var locationProviderItems =
                locationProvider.GetLocations(key).OfType<MiningLocation>().ToArray();

            // Zero or several mining locations give null, which GetValue shows as an empty cell.
            if (locationProviderItems.Count() == 1)
            {
                var location = locationProviderItems[0];
                return GetActivityDate(key, location);
            }

            return null;
        }
    }
}
