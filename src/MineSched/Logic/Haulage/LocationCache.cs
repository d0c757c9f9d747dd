/*
 * Turns results locations and blocks into haulage Location and Block objects, creating each one on
 * first request and returning the same instance afterwards. Locations are found by name in the
 * scenario's material holder lookup, using the scenario's name comparer. Each Location then keeps
 * its own blocks, so there is one Block per location and block number.
 */
using System.Collections.Generic;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.Logic.Haulage
{
    internal class LocationCache
    {
        private readonly Scenario scenario;
        /// <summary>
        /// Names missing from the scenario lookup are never stored here, so they are looked up
        /// again on every call.
        /// </summary>
        private readonly Dictionary<string,Location> locations = new Dictionary<string, Location>(Scenario.NameComparer);

        public LocationCache(Scenario scenario)
        {
            this.scenario = scenario;
        }

        public Block GetBlock(MineSched.Results.Types.LocationTypes.Location resultsLocation, MineSched.Results.Types.LocationTypes.BlockTypes.Block resultsBlock)
        {
            var locationName = resultsLocation.Name;
            var location = GetLocation(locationName);
            if(location!=null)
            {
                // Locations that are neither mining nor fill share a single block, number 1,
                // whatever results block is passed.
                int blockNumber = 1;
                if (location.IsMiningLocation || location.IsFillLocation)
                {
                    blockNumber = resultsBlock.Number;
                }
                if (!location.HasBlock(blockNumber))
                {
                    var x = 0.0;
                    var y = 0.0;
                    var z = 0.0;
                    var subsetName = string.Empty;
                    // Coordinates come from the results block when one is given, otherwise from a
                    // stockpile or process position, and otherwise stay at the origin. The subset
                    // name is only taken from a results block.
                    if(resultsBlock!=null)
                    {
                        x = resultsBlock.XCentre;
                        y = resultsBlock.YCentre;
                        z = resultsBlock.ZCentre;
                        subsetName = resultsBlock.Subset.LegacyName;
                    }
                    else if (resultsLocation is Stockpile)
                    {
                        var stockpile = (Stockpile) resultsLocation;
                        x = stockpile.X;
                        y = stockpile.Y;
                        z = stockpile.Z;
                    }
                    else if (resultsLocation is Process)
                    {
                        var process = (Process) resultsLocation;
                        x = process.X;
                        y = process.Y;
                        z = process.Z;                        
                    }
                    var block = new Block(location, blockNumber, new Vector3(x, y, z), subsetName);
                    location[blockNumber] = block;
                }
                return location[blockNumber];
            }
            // An unknown location name gives null rather than an error.
            return null;
        }

        private Location GetLocation(string name)
        {
            Location location;
            if(!locations.TryGetValue(name, out location ))
            {
                if(scenario.ScheduleDefinition.MaterialHoldersLookup.ContainsKey(name))
                {
                    var locationDefinition = scenario.ScheduleDefinition.MaterialHoldersLookup[name];
                    location = new Location(locationDefinition);
                    locations[name] = location;
                }
            }
            return location;
        }
    }
}
