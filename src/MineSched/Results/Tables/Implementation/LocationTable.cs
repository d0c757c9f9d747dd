/*
 * Holds a schedule's location results in separate in-memory lists, one for each kind of location,
 * block, subset, rate, factor and parameter value. Writers append through the Add methods, and
 * each one goes straight to its matching list. Readers get each list back through
 * AsIndexedEnumerable. Locations and MiningLocations merge several lists into a fresh list on
 * every read. Block subsets are reachable only through the ILocationTableReader and
 * ILocationTableWriter interfaces, because both of those members are implemented explicitly.
 */
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Implementation
{
    [System.Serializable]
    internal class LocationTable :
        ILocationTableReader,
        ILocationTableWriter
    {
        /// <summary>
        /// The lists are internal, so code in this assembly can reach them directly. Each list
        /// keeps the order in which its values were added.
        /// </summary>
        internal List<ProductionLocation> productionLocations
            = new List<ProductionLocation>();
        internal List<DevelopmentLocation> developmentLocations
            = new List<DevelopmentLocation>();
        internal List<FillLocation> fillLocations
            = new List<FillLocation>();
        internal List<Stockpile> stockpileLocations
            = new List<Stockpile>();

        internal List<Process> processLocations
            = new List<Process>();

        internal List<MiningBlock> miningBlocks
            = new List<MiningBlock>();
        internal List<FillBlock> fillBlocks
            = new List<FillBlock>();
        internal List<BlockSubset> blockSubsets
            = new List<BlockSubset>();

        internal List<ProcessMaximumRate> processMaximumRates
            = new List<ProcessMaximumRate>();
        internal List<ProcessFactor> processFactors
            = new List<ProcessFactor>();
        internal List<MiningLocationTextUserParameterValue> miningLocationTextUserParameters
            = new List<MiningLocationTextUserParameterValue>();
        internal List<MiningLocationBlockFactor> miningLocationBlockFactors
            = new List<MiningLocationBlockFactor>();

        /// <summary>
        /// Builds a new list on each read, in the fixed order production, development, fill,
        /// stockpile, process. For example, 2 production locations and 1 stockpile give 3 items,
        /// with the stockpile last. Items added later do not appear in a result that was already
        /// returned.
        /// </summary>
        public IEnumerable<Location> Locations
        {
            get
            {
                var result = new List<Location>();
                result.AddRange(productionLocations.AsIndexedEnumerable());
                result.AddRange(developmentLocations.AsIndexedEnumerable());
                result.AddRange(fillLocations.AsIndexedEnumerable());
                result.AddRange(stockpileLocations.AsIndexedEnumerable());
                result.AddRange(processLocations.AsIndexedEnumerable());
                return result;
            }
        }
        /// <summary>
        /// Takes the same snapshot approach as Locations but uses only production and then
        /// development locations. Fill, stockpile and process locations are left out.
        /// </summary>
        public IEnumerable<MiningLocation> MiningLocations
        {
            get
            {
                var result = new List<MiningLocation>();
                result.AddRange(productionLocations.AsIndexedEnumerable());
                result.AddRange(developmentLocations.AsIndexedEnumerable());
                return result;
            }
        }
        public IEnumerable<ProductionLocation> ProductionLocations
            => productionLocations.AsIndexedEnumerable();
        public IEnumerable<DevelopmentLocation> DevelopmentLocations
            => developmentLocations.AsIndexedEnumerable();
        public IEnumerable<FillLocation> FillLocations
            => fillLocations.AsIndexedEnumerable();
        public IEnumerable<Stockpile> Stockpiles
            => stockpileLocations.AsIndexedEnumerable();
        public IEnumerable<Process> Processes
            => processLocations.AsIndexedEnumerable();

        public IEnumerable<MiningBlock> MiningBlocks
            => miningBlocks.AsIndexedEnumerable();
        public IEnumerable<FillBlock> FillBlocks
            => fillBlocks.AsIndexedEnumerable();
        /// <summary>
        /// Explicit implementation: the member cannot be reached through a LocationTable reference,
        /// only when the object is used as an ILocationTableReader.
        /// </summary>
        IEnumerable<BlockSubset> ILocationTableReader.BlockSubsets
            => blockSubsets.AsIndexedEnumerable();

        public IEnumerable<ProcessMaximumRate> ProcessMaximumRates
            => processMaximumRates.AsIndexedEnumerable();
        public IEnumerable<ProcessFactor> ProcessFactors
            => processFactors.AsIndexedEnumerable();
        public IEnumerable<MiningLocationTextUserParameterValue> MiningLocationTextUserParameterValues
            => miningLocationTextUserParameters.AsIndexedEnumerable();
        public IEnumerable<MiningLocationBlockFactor> MiningLocationBlockFactors
            => miningLocationBlockFactors.AsIndexedEnumerable();

        /// <summary>
        /// Each Add appends without checking for null or duplicates, so a value added twice is read
        /// back twice.
        /// </summary>
        public void AddProductionLocation(ProductionLocation value)
            => productionLocations.Add(value);
        public void AddDevelopmentLocation(DevelopmentLocation value)
            => developmentLocations.Add(value);
        public void AddFillLocation(FillLocation value)
            => fillLocations.Add(value);
        public void AddStockpile(Stockpile value)
            => stockpileLocations.Add(value);
        public void AddProcess(Process value)
            => processLocations.Add(value);

        public void AddMiningBlock(MiningBlock value)
            => miningBlocks.Add(value);
        public void AddFillBlock(FillBlock value)
            => fillBlocks.Add(value);
        /// <summary>
        /// Explicit like the reader side, so subsets can only be added through
        /// ILocationTableWriter.
        /// </summary>
        void ILocationTableWriter.AddBlockSubset(BlockSubset subset)
            => blockSubsets.Add(subset);

        public void AddProcessMaximumRate(ProcessMaximumRate value)
            => processMaximumRates.Add(value);
        public void AddProcessFactor(ProcessFactor value)
            => processFactors.Add(value);
        public void AddMiningLocationTextUserParameterValue(MiningLocationTextUserParameterValue value)
            => miningLocationTextUserParameters.Add(value);
        public void AddMiningLocationBlockFactor(MiningLocationBlockFactor value)
            => miningLocationBlockFactors.Add(value);
    }
}
