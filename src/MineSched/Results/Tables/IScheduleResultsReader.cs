/*
 * Groups read access to schedule results into nine table readers, one for each area: periods,
 * geological models, locations, resources, activities, precedences, materials, material movements
 * and targets.
 */
using MineSched.Results.Tables.Reading;

namespace MineSched.Results.Tables
{
    public interface IScheduleResultsReader
    {
        IPeriodTableReader PeriodTable { get; }

        IGeologicalModelTableReader GeologicalModelTable { get; }

        ILocationTableReader LocationTable { get; }

        IResourceTableReader ResourceTable { get; }

        IActivityTableReader ActivityTable { get; }

        IPrecedenceTableReader PrecedenceTable { get; }

        IMaterialTableReader MaterialTable { get; }

        IMaterialMovementTableReader MaterialMovementTable { get; }

        ITargetTableReader TargetTable { get; }
    }
}
