/*
 * Write side of the location table, with one add method for each record kind: production,
 * development and fill locations, stockpiles, processes with their rates and factors, mining and
 * fill blocks, block subsets, and mining location parameter values and block factors. It has no
 * method for generic or mining locations.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface ILocationTableWriter
    {
        void AddProductionLocation(ProductionLocation value);

        void AddDevelopmentLocation(DevelopmentLocation value);

        void AddFillLocation(FillLocation value);

        void AddStockpile(Stockpile value);

        void AddProcess(Process value);

        void AddMiningBlock(MiningBlock value);

        void AddFillBlock(FillBlock value);

        void AddBlockSubset(BlockSubset subset);

        void AddMiningLocationTextUserParameterValue(MiningLocationTextUserParameterValue value);

        void AddMiningLocationBlockFactor(MiningLocationBlockFactor value);

        void AddProcessMaximumRate(ProcessMaximumRate value);

        void AddProcessFactor(ProcessFactor value);
    }
}
