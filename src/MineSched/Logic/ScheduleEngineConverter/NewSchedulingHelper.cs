/*
 * Runs a scenario through the schedule engine and writes its outputs. First the results folder is
 * cleared. Next the scenario is converted into an engine setup and every period is processed. The
 * results are then saved to a zip archive, and finally CSV and XML reports are written from the
 * results reader. One results object connects the steps: the engine writes through its writer, and
 * the scenario reads through its reader.
 */
using System;
using System.IO;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.ScheduleEngine;
using MineSched.Results;
using MineSched.Results.Tables;
using MineSched.Util.IO;
using MineSched.PublishResults;
using MineSched.PublishResults.StandardReports;
using System.Linq;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Model.IO;
using MineSched.PublishResults.Other;
using System.Text;

namespace MineSched.Logic.ScheduleEngineConverter
{
    using ScheduleSetup = MineSched.ScheduleEngine.Public.Scheduling.ScheduleSetup;
    /// <summary>
    /// Wrapper for running schedules with the new schedule engine.
    /// </summary>
    public static class NewSchedulingHelper
    {
        /// <summary>
        /// Default overload; engine messages and period completion go to the scenario log, and
        /// cancellation comes from the host's progress.
        /// </summary>
        public static bool RunSchedule(Scenario scenario, IScriptedTaskHost host)
        {
            return RunSchedule(scenario, host, new EngineToLegacyFeedback(scenario, host.Progress));
        }

        public static bool RunSchedule(Scenario scenario, IScriptedTaskHost host, IEngineFeedback feedback)
        {
            // Done before anything is written, so files from an earlier run cannot mix with this
            // one.
            ResetScheduleResultsFolder(scenario);

            string resultsPath = FileTools.GetAbsolutePath(scenario.WorkingDirectory, SchedulingHelper.GetResultsFolder(scenario));
            // The writer is handed to the engine setup, and the reader is attached to the
            // scenario, where the reports read it later.
            IScheduleResultsReaderWriter results = ScheduleResultsFactory.CreateScheduleResults();

            IScheduleEngine engine = SetupScheduleEngine(scenario, host, feedback, resultsPath, results);

            GC.Collect(); // Start next schedule with clean memory.           
            using (MSLog.Block("Engine.ProcessAll()"))
            {
                engine.ProcessAll();
            }

            // Any exception while saving the archive is caught and ignored, so the reports below
            // are still written from the in-memory results.
            try
            {
                using (ZipArchiveWriter archiveWriter = new ZipArchiveWriter(Path.Combine(resultsPath, "schedule.results")))
                {
                    results.Writer.Save(archiveWriter);
                }
            }
            catch (Exception)
            {
                // Not sure what exceptions might be involved here.
            }

            CreateCSVReportsInResultsFolder(scenario, host.Progress);

            // Reaching this line means success; exceptions from setup, processing or reporting
            // propagate instead of producing false.
            return true;
        }

        /// <summary>
        /// Adapts engine feedback to the scenario log and the legacy progress object.
        /// </summary>
        private class EngineToLegacyFeedback : IEngineFeedback
        {
            private Scenario scenario;
            private readonly IProgressFeedback progress;

            public EngineToLegacyFeedback(Scenario scenario, IProgressFeedback progress)
            {
                this.scenario = scenario;
                this.progress = progress;
            }

            public void Message(string message)
            {
                scenario.Log(0, null, message);
            }

            public void PeriodComplete(int periodNumber)
            {
                scenario.Log(0, null, "MESSAGE::Period {0} complete", periodNumber.ToString());
            }

            public bool Cancelling
            {
                // Read on every access, so a cancel requested while the engine runs is seen on the
                // next check.
                get { return progress.Cancelling; }
            }
        }

        /// <summary>
        /// Order matters: precedences are calculated first, and ResultsReader is set on the
        /// scenario before Converter runs. Converter then fills the setup from which the engine is
        /// taken.
        /// </summary>
        private static IScheduleEngine SetupScheduleEngine(Scenario scenario, IScriptedTaskHost host, IEngineFeedback feedback, string resultsPath, IScheduleResultsReaderWriter results)
        {
            SchedulingHelper.CalculatePrecedencesInTclIfNeeded(scenario, host);
            scenario.ResultsReader = results.Reader;

            IScheduleEngine engine;
            ScheduleSetup setup = new ScheduleSetup(feedback, new RelativeFileSystem(resultsPath), results.Writer, results.Reader);

            Converter converter = new Converter(scenario, setup);
            converter.Convert();

            engine = setup.GetEngine(null);

            return engine;
        }

        /// <summary>
        /// Needs scenario.ResultsReader to hold results with at least one period, since the last
        /// period's number bounds the CSV output.
        /// </summary>
        public static void CreateCSVReportsInResultsFolder(Scenario scenario, IProgressFeedback progress)
        {
            progress.Task = "Writing CSV reports";
            var lastPeriod = scenario.ResultsReader.PeriodTable.LastPeriod.Number;
            var resultsPath = SchedulingHelper.EnsureResultsPath(scenario);
            var fs = new RelativeFileSystem(resultsPath);
            var reportGenerator = new StandardReports(scenario.ResultsReader);
            var empty = string.Empty;
            reportGenerator.WriteCSVs(fs, lastPeriod, empty, empty, empty, progress);
            // Writes two XML files next to the CSVs, one for activity date ranges and one for
            // activity precedences.
            var activeDateRangesXrews = new ActivityDateRangesXML(scenario.ResultsReader);
            activeDateRangesXrews.WriteXML(fs);
            var precedencesXML = new ActivityPrecedencesXML(scenario.ResultsReader);
            precedencesXML.WriteXML(fs);
            // The targets CSV is written only when at least one material ratio or quality target
            // rule is active. Create mode overwrites any earlier copy.
            if (scenario.ScheduleDefinition.MaterialRatioTargetRules.Where(t => t.Active).Any() || scenario.ScheduleDefinition.QualityTargetRules.Where(t => t.Active).Any())
            {
                var targetsXML = new ActiveMaterialQualityTargets(scenario.ResultsReader);
                using (var writer = fs.GetTextWriter("active_material_quality_targets.csv", TextWriterMode.Create, Encoding.UTF8))
                {
                    targetsXML.WriteCSV(writer);
                }
            }
        }

        /// <summary>
        /// Recursively deletes the listed subfolders, then deletes the files at the top level of
        /// the results folder; any other subfolders and their contents are kept.
        /// </summary>
        private static void ResetScheduleResultsFolder(Scenario scenario)
        {
            string[] subFoldersToReset = new[] { "Animations", "Custom_Reports", "Events", "Setup", "Reschedule" };
            var path = SchedulingHelper.EnsureResultsPath(scenario);
            var fs = new RelativeFileSystem(path);
            foreach (var folder in subFoldersToReset)
            {
                if (fs.FolderExists(folder))
                {
                    fs.DeleteFolder(folder, true);
                }
            }

            foreach (var file in fs.GetFiles("", "*"))
            {
                var attributes = System.IO.File.GetAttributes(file);
                // Leave any sub folders.
                if ((attributes & FileAttributes.Directory) == 0)
                {
                    fs.DeleteFile(file);
                }
            }
        }
    }
}
