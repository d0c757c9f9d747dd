/*
 * Writes the standard set of schedule-result CSV files for production, development and material
 * movement through a file-system abstraction. The files cover periods 1 to endPeriod, except the
 * development lengths file, which takes no period range. WriteCSVs builds one writer object per
 * report from the shared results reader and the invariant culture. It names each file with
 * PrefixFilename, using the prefix of that file's group. Before each step it sets the progress
 * subtask and checks for cancellation. The static helpers format period dates and haul route names
 * for report cells.
 */
using System;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Util;

namespace MineSched.PublishResults.StandardReports
{
    public class StandardReports
    {
        /// <summary>
        /// Schedule results shared by every CSV writer that WriteCSVs constructs; set once in the
        /// constructor.
        /// </summary>
        private readonly IScheduleResultsReader results;

        public StandardReports(IScheduleResultsReader results)
        {
            this.results = results;
        }

        /// <summary>
        /// Does nothing when the file system is null or reports that it cannot write. Files are
        /// written in a fixed order, and a cancel request takes effect only at the next check. The
        /// three prefixes only change file names, so the same prefix given to every group puts all
        /// files under one name pattern.
        /// </summary>
        public void WriteCSVs(ISimpleFileSystem fileSystem, int endPeriod, string productionPrefix, string developmentPrefix, string materialMovementPrefix, Util.MineSchedTasks.IProgressFeedback progress)
        {
            using (MSLog.TimingBlock("Writing Standard Report CSVs"))
            {
                if (fileSystem != null && fileSystem.CanWrite())
                {
                    // Every writer gets the invariant culture, so numbers and dates in the files
                    // do not change with the machine's regional settings.
                    var culture = System.Globalization.CultureInfo.InvariantCulture;

                    // production detailed
                    progress.SubTask = "Production detailed";
                    // Cancellation is checked before each group, so files already written stay on
                    // disk and later files are not written.
                    if (progress.Cancelling) { return; }
                    // Each production and development writer produces two files from one instance
                    // and the same period range: first without resources, then with resources.
                    var productionDetailed = new CSV.ProductionDetailedCSV(this.results, culture);
                    productionDetailed.WriteNoResources(fileSystem, PrefixFilename("production_detailed.csv", productionPrefix), 1, endPeriod);
                    productionDetailed.WriteWithResources(fileSystem, PrefixFilename("production_detailed_resources.csv", productionPrefix), 1, endPeriod);

                    // production summary
                    progress.SubTask = "Production summary";
                    if (progress.Cancelling) { return; }
                    var productionSummary = new CSV.ProductionSummaryCSV(this.results, culture);
                    productionSummary.WriteNoResources(fileSystem, PrefixFilename("production_summary.csv", productionPrefix), 1, endPeriod);
                    productionSummary.WriteWithResources(fileSystem, PrefixFilename("production_summary_resources.csv", productionPrefix), 1, endPeriod);

                    // development detailed
                    progress.SubTask = "Development detailed";
                    if (progress.Cancelling) { return; }
                    var developmentDetailed = new CSV.DevelopmentDetailedCSV(this.results, culture);
                    developmentDetailed.WriteNoResources(fileSystem, PrefixFilename("development_detailed.csv", developmentPrefix), 1, endPeriod);
                    developmentDetailed.WriteWithResources(fileSystem, PrefixFilename("development_detailed_resources.csv", developmentPrefix), 1, endPeriod);

                    // development summary
                    progress.SubTask = "Development summary";
                    if (progress.Cancelling) { return; }
                    var developmentSummary = new CSV.DevelopmentSummaryCSV(this.results, culture);
                    developmentSummary.WriteNoResources(fileSystem, PrefixFilename("development_summary.csv", developmentPrefix), 1, endPeriod);
                    developmentSummary.WriteWithResources(fileSystem, PrefixFilename("development_summary_resources.csv", developmentPrefix), 1, endPeriod);
                    // Development progress runs in the same step as the development summary, with
                    // no cancellation check in between. Its detailed lengths file is written
                    // without a period range.
                    var developmentProgress = new CSV.DevelopmentProgressCSV(this.results, culture);
                    developmentProgress.WriteDevelopmentProgress(fileSystem, PrefixFilename("development_progress.csv", developmentPrefix), 1, endPeriod);
                    developmentProgress.WriteDevelopmentLengths(fileSystem, PrefixFilename("development_progress_detailed.csv", developmentPrefix));

                    // material movement
                    progress.SubTask = "Material movement";
                    if (progress.Cancelling) { return; }
                    var materialMovement = new CSV.MaterialMovementCSV(this.results, culture);
                    materialMovement.WriteNoResources(fileSystem, PrefixFilename("material_movement.csv", materialMovementPrefix), 1, endPeriod);
                    // The detailed writer is created before its own cancellation check and serves
                    // the next two files, each preceded by a separate check.
                    var materialMovementDetailed = new CSV.MaterialMovementDetailedCSV(this.results, culture);
                    progress.SubTask = "Material movement detailed";
                    if (progress.Cancelling) { return; }
                    materialMovementDetailed.WriteNoResources(fileSystem, PrefixFilename("material_movement_detailed.csv", materialMovementPrefix), 1, endPeriod);
                    progress.SubTask = "Material movement detailed resources";
                    if (progress.Cancelling) { return; }
                    materialMovementDetailed.WriteWithResources(fileSystem, PrefixFilename("material_movement_detailed_resources.csv", materialMovementPrefix), 1, endPeriod);
                    progress.SubTask = "Added material";
                    if (progress.Cancelling) { return; }
                    var materialAdded = new CSV.MaterialAddedCSV(this.results, culture);
                    materialAdded.WriteAddedMaterial(fileSystem, PrefixFilename("added_material.csv", materialMovementPrefix), 1, endPeriod);
                    progress.SubTask = "Removed material";
                    if (progress.Cancelling) { return; }
                    var materialRemoved = new CSV.MaterialRemovedCSV(this.results, culture);
                    materialRemoved.WriteRemovedMaterial(fileSystem, PrefixFilename("removed_material.csv", materialMovementPrefix), 1, endPeriod);
                    progress.SubTask = "Material balances";
                    if (progress.Cancelling) { return; }
                    var materialBalances = new CSV.MaterialBalancesCSV(this.results, culture);
                    materialBalances.WriteBalances(fileSystem, PrefixFilename("material_balances.csv", materialMovementPrefix), 1, endPeriod);
                }
            }
        }

        /// <summary>
        /// Number format of the report values: the general format, with full precision.
        /// </summary>
        public const string NumberFormat = "";

        /// <summary>
        /// Renders a period date day-first with four-digit year; a time of day is appended only
        /// when it is not midnight.
        /// </summary>
        public static string FormatPeriodDate(IScheduleResultsReader results, DateTime date)
        {
            // Only seconds, minutes and hours are tested, so an exact midnight, or a time that
            // differs from midnight only in milliseconds, renders as the date alone.
            if (date.Second > 0 || date.Minute > 0 || date.Hour > 0)
            {
                // produce 24 hour rendering of date
                return date.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // The invariant culture keeps the '/' separator fixed, whatever the machine's date
                // settings.
                return date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Turns a haul route name into cell text: both null and the undefined-route marker become
        /// an empty string.
        /// </summary>
        internal static string FormatHaulRouteName(string haulRouteName, bool truncateLongStrings = false)
        {
            var workingString = (haulRouteName == "UNDEFINED_HAULAGE_ROUTE" ? null : haulRouteName) ?? string.Empty;
            // Truncation applies only when requested and the text is over 128 characters. A
            // 200-character name keeps its first 124 characters plus " ...", giving exactly 128. A
            // name of exactly 128 characters is kept whole.
            if (truncateLongStrings && workingString.Length > 128)
            {
                workingString = string.Format("{0} ...", workingString.Substring(0, 124));
            }
            return workingString;
        }

        /// <summary>
        /// Joins a non-empty prefix with an underscore, so prefix "north" gives
        /// "north_production_detailed.csv"; a null or empty prefix leaves the name unchanged.
        /// </summary>
        private static string PrefixFilename(string filename, string prefix)
        {
            return !String.IsNullOrEmpty(prefix) ? prefix + "_" + filename : filename;
        }
	}
}
