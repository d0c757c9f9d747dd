/*
 * Represents a sub-location backed by a solid block subset. It reports the subset's legacy name as
 * its name and exposes no text field data. It yields the material movements that leave its mining
 * location from blocks whose subset has the same legacy name. Its Location is resolved from the
 * reader and mining location on every access.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes
{
    public class SolidSubLocation : SubLocationWithBlockSubset
    {
        public SolidSubLocation(IScheduleResultsReader reader, MiningLocation resultsMiningLocation, BlockSubset solidSubset)
            : base(reader, resultsMiningLocation, solidSubset)
        {
        }

        /// <summary>
        /// Each read builds a new GanttChartStringFileCache, so no cached strings carry over
        /// between calls.
        /// </summary>
        public override MineSched.GanttChartConverter.Schedule.ILocation Location =>
            Schedule.GetLocationFromResultsMiningLocation(Reader, ResultsMiningLocation,
                                                          new GanttChartStringFileCache());


        public override string Name
        {
            get { return ResultsBlockSubset.LegacyName; }
        }

        /// <summary>
        /// Every field name gives false, which matches GetTextFieldData returning an empty string
        /// for any name.
        /// </summary>
        public override bool HasTextFieldData(string fieldName)
        {
            return false;
        }

        public override string GetTextFieldData(string fieldName)
        {
            return string.Empty;
        }

        /// <summary>
        /// The Where query is deferred, so each enumeration filters the whole movement table again.
        /// </summary>
        public override IEnumerable<MaterialMovement> GetMaterialMovementFrom()
        {
            // Movements match by source location and by subset legacy name, not subset identity.
            return Reader.MaterialMovementTable.MaterialMovement.Where(
                p => p.SourceLocation == ResultsMiningLocation &&
                     p.SourceBlock.Subset.LegacyName == ResultsBlockSubset.LegacyName);
        }
    }
}
