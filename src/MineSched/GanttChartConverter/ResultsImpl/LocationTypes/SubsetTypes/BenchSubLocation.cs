/*
 * Represents a bench within a mining location, built from a block subset and named by the
 * elevation of that subset's first block. It resolves its parent location from the results reader,
 * exposes no text field data, and selects the location's material movements whose source block
 * sits at the bench elevation.
 */
namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes
{
    using System.Collections.Generic;
    using System.Linq;
    using Results.Tables;
    using Results.Types.LocationTypes;
    using Results.Types.LocationTypes.BlockTypes;
    using Results.Types.LocationTypes.SubsetTypes;
    using Results.Types.MaterialMovementTypes;
    using Utilities;

    public class BenchSubLocation : SubLocationWithBlockSubset
    {
        public BenchSubLocation(
            IScheduleResultsReader reader, 
            MiningLocation resultsMiningLocation, 
            BlockSubset benchSubset) :
            base(reader, resultsMiningLocation, benchSubset)
        {
        }

        public override GanttChartConverter.Schedule.ILocation Location
        {
            get
            {
                // A new GanttChartStringFileCache is created on each access instead of sharing
                // one.
                return Schedule.GetLocationFromResultsMiningLocation(Reader, ResultsMiningLocation, new GanttChartStringFileCache());
            }
        }

        public double ZElevation
        {
            get
            {
                return GetElevationOfFirstBlock(ResultsBlockSubset);
            }
        }

        /// <summary>
        /// Three decimal places, so a ZCentre of 1234.5 gives the name "1234.500".
        /// </summary>
        public override string Name => $"{ZElevation:f3}"; /* 3 dp */

        public override bool HasTextFieldData(string fieldName)
        {
            return false;
        }

        public override string GetTextFieldData(string fieldName)
        {
            return string.Empty;
        }

        private static double GetElevationOfFirstBlock(BlockSubset subset)
        {
            // Only the first block is consulted, and an empty subset gives elevation 0.0.
            var block = subset.Blocks.FirstOrDefault();

            if (block == null)
            {
                return 0.0;
            }

            return block.ZCentre;
        }

        public override IEnumerable<MaterialMovement> GetMaterialMovementFrom()
        {
            // Movements match only when the source block's ZCentre exactly equals the first
            // block's ZCentre; ZElevation is re-evaluated for each movement tested.
            return Reader.MaterialMovementTable.MaterialMovement.Where(p => p.SourceLocation == ResultsMiningLocation && p.SourceBlock.ZCentre == ZElevation);
        }
    }
}
