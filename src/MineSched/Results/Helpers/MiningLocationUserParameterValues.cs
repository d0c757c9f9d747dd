/*
 * Answers the text user parameter value of a mining location from a map built once, at
 * construction, out of the location table's per-location values. Only values that are set and that
 * differ from the parameter's background value are kept. The indexer falls back to that background
 * value for any location or parameter not in the map, so stored values and default values are read
 * the same way.
 */
namespace MineSched.Results.Helpers
{
    using System.Collections.Generic;
    using Results.Tables;
    using Results.Types;
    using Results.Types.LocationTypes;
    using Results.Types.MaterialTypes;

	/// <summary>
	///     Depends on data in the <see cref="IScheduleResultsReader" />
	/// </summary>
	public class MiningLocationUserParameterValues
    {
        private readonly IScheduleResultsReader results;
        private readonly Dictionary<MiningLocation, Dictionary<TextUserParameter, string>> locationParameterValuesMap;

		/// <summary>
		/// Initializes a new instance of the <see cref="MiningLocationUserParameterValues"/> class.
		/// </summary>
		/// <param name="results">
		/// The results.
		/// </param>
		public MiningLocationUserParameterValues(IScheduleResultsReader results)
        {
            this.results = results;
            this.locationParameterValuesMap = CreateParameterValueMap(results);
        }
		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <param name="location">
		/// The location.
		/// </param>
		/// <param name="parameter">
		/// The parameter.
		/// </param>
		/// <returns>
		/// The value.
		/// </returns>
		public string this[MiningLocation location, TextUserParameter parameter]
        {
            get
            {
                Dictionary<TextUserParameter, string> localParameterValues;
                string value;
                // Both lookups must hit; a location with no entry and a location whose entry lacks
                // the parameter both give the background value.
                return locationParameterValuesMap.TryGetValue(location, out localParameterValues)
                       && localParameterValues.TryGetValue(parameter, out value)
                           ? value
                           : parameter.BackgroundValue;
            }
        }
        private static Dictionary<MiningLocation, Dictionary<TextUserParameter, string>> CreateParameterValueMap(
            IScheduleResultsReader results)
        {
            var locationParameterValuesMap = new Dictionary<MiningLocation, Dictionary<TextUserParameter, string>>();
            foreach (var locationValue in results.LocationTable.MiningLocationTextUserParameterValues)
            {
                var location = locationValue.MiningLocation;
                var parameter = locationValue.TextUserParameter;
                var value = locationValue.Value;
                Dictionary<TextUserParameter, string> localParameterValues;
                // Every location listed gets an inner dictionary, even when none of its values are
                // kept.
                if (!locationParameterValuesMap.TryGetValue(location, out localParameterValues))
                {
                    localParameterValues = new Dictionary<TextUserParameter, string>();
                    locationParameterValuesMap.Add(location, localParameterValues);
                }
                // Null values and background values are left out, since the indexer returns the
                // background value anyway; a later row for the same location and parameter
                // overwrites an earlier one.
                if (value != null && value != parameter.BackgroundValue)
                {
                    localParameterValues[parameter] = value;
                }
            }
            return locationParameterValuesMap;
        }
    }
}
