/*
 * Precomputes each mining location's text user parameter values from the schedule results, as a
 * map from location name to parameter name to value, with both levels matched using the scenario's
 * name comparer. The indexer returns a location's inner map, or null when the location was not in
 * the results. When the results define no text user parameters, no inner map is created, so every
 * lookup returns null.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Helpers;

namespace MineSched.Logic.Outputs
{
    internal class TextParameterLookup
    {
        private readonly Dictionary<string, Dictionary<string, string>> textParameterValues = new Dictionary<string, Dictionary<string, string>>(Scenario.NameEqualityComparer);

        public TextParameterLookup(IScheduleResultsReader results)
        {
            MiningLocationUserParameterValues userParameters = new MiningLocationUserParameterValues(results);

            foreach (MiningLocation miningLocation in results.LocationTable.MiningLocations)
            {
                foreach (TextUserParameter textUserParameter in results.MaterialTable.TextUserParameters)
                {
                    Dictionary<string, string> parameterValuesForLocation;
                    if (!textParameterValues.TryGetValue(miningLocation.Name, out parameterValuesForLocation))
                    {
                        parameterValuesForLocation = new Dictionary<string, string>(Scenario.NameEqualityComparer);
                        textParameterValues[miningLocation.Name]          = parameterValuesForLocation;
                    }

                    // A repeated location or parameter name under the name comparer overwrites the
                    // earlier value.
                    parameterValuesForLocation[textUserParameter.Name] = userParameters[miningLocation, textUserParameter];
                }
            }
        }

        public Dictionary<string, string> this[MiningLocation location]
        {
            get
            {
                Dictionary<string, string> result;
                // TryGetValue leaves result null for an unknown location, and that null is
                // returned as is.
                textParameterValues.TryGetValue(location.Name, out result);
                return result;
            }
        }
    }
}
