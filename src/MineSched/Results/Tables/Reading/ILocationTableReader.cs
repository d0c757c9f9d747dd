/*
 * Read access to location results: general, mining, production, development and fill locations,
 * stockpiles, processes with their maximum rates and factors, mining location text parameter
 * values and block factors, mining and fill blocks, and block subsets. Every member is an
 * IEnumerable sequence. The reader has Locations and MiningLocations, and the location writer has
 * no add method for either.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Reading
{
    public interface ILocationTableReader
    {
        IEnumerable<Location> Locations { get; }

        IEnumerable<MiningLocation> MiningLocations { get; }

        IEnumerable<ProductionLocation> ProductionLocations { get; }

        IEnumerable<DevelopmentLocation> DevelopmentLocations { get; }

        IEnumerable<FillLocation> FillLocations { get; }

        IEnumerable<Stockpile> Stockpiles { get; }

        IEnumerable<Process> Processes { get; }
        
        IEnumerable<ProcessMaximumRate> ProcessMaximumRates { get; }

        IEnumerable<ProcessFactor> ProcessFactors { get; }

        IEnumerable<MiningLocationTextUserParameterValue> MiningLocationTextUserParameterValues { get; }

        IEnumerable<MiningLocationBlockFactor> MiningLocationBlockFactors { get; }

        IEnumerable<MiningBlock> MiningBlocks { get; }

        IEnumerable<FillBlock> FillBlocks { get; }

        IEnumerable<BlockSubset> BlockSubsets { get; }
    }
    
}
