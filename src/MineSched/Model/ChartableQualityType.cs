using MineSched.Model.Properties;
using MineSched.Util.Localization;

namespace MineSched.Model
{
    /// <summary>
    /// Marked NonLocalised so these names are not translated.
    /// </summary>
    [NonLocalised]
    public enum ChartableQualityType
    {
        Activity,
        Measure,
        MaterialTypeLocationQuality,
        Name,
    }

    [NonLocalised]
    public enum CommonGenericValues
    {
        Mass,
        Volume,
        Length,
        OPEX,
    }

    /// <summary>
    /// Describes how a report period ordering.
    /// </summary>
    public enum CustomReportPeriodOrder
    {
        /// <summary>
        /// Report is ordered by period down each row.
        /// </summary>
        Row,
        /// <summary>
        /// Report is ordered by period across columns.
        /// </summary>
        Column,
        SeriesPeriodTotals,
    }

    /// <summary>
    /// Describes what format a <see cref="CustomReportDefinition"/> should be generated in.
    /// </summary>
    public enum CustomReportType
    {
        /// <summary>
        /// Generates a data summary of the project.
        /// </summary>
        Summary,

        /// <summary>
        /// Generates a detailed report on the project. Equivilent to the CSV reports.
        /// </summary>
        Detailed,
        /// <summary>
        /// Generates a location report.
        /// </summary>
        Location,
        /// <summary>
        /// Generates a bench report.
        /// </summary>
        Bench,
        SummaryColumn,
        OccurrenceColumn,
        QualityColumns,
        Activities,
        Table,
    }

    /// <summary>
    /// Describes how the CustomReport <see cref="CustomReportRelevantField"/>s
    /// will be ordered.
    /// </summary>
    public enum FieldSortOrder
    {
        /// <summary>
        /// Sort ascending order
        /// </summary>
        Ascending,
        /// <summary>
        /// Sort descending order
        /// </summary>
        Descending
    }

    /// <summary>
    /// Controls the types of <see cref="CustomReportMaterialMovement"/>
    /// that will be queried.
    /// </summary>
    public enum CustomReportMaterialMovement
    {
        /// <summary>
        /// A queary of materials marked as removed will be performed.
        /// </summary>
        Removed,
        /// <summary>
        /// A queary of materials marked as added will be performed.
        /// </summary>
        Added,
        /// <summary>
        /// note that opening stocks only can be queried if the stockpile
        /// has opening balances.
        /// </summary>
        Balance,
        /// <summary>
        /// No movement: the column reports material without regard to where it moved.
        /// </summary>
        None,
        Stockpiled,
        Delta,
        Output,
        MaterialMovedQuattroLocation,
        MaterialRemovedFromQuattroLocation,
    }
}
