using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.IO.Serializer;
using MineSched.Logic.Properties;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.Model.Results;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;
using SpreadsheetGear;

namespace MineSched.Logic.Scheduling
{
    /// <summary>
    /// What the scheduling runs need around a scenario: the folders its results and working files
    /// go to, the parameters the engine reads, the reports read back after a run, and new or opened
    /// scenarios.
    /// <para>A scenario's results live in Results_&lt;scenario name&gt; beside its file; the working
    /// files of the scripts in the Trash folder under it.</para>
    /// </summary>
    public static class SchedulingHelper
    {
        [Flags]
        public enum NameTypes
        {
            StockpileNames = 1,
            WorkPackageNames = 2,
            MaterialNames = 4,
            StockpileZoneNames = 8
        }

        private const string TrashFolderName = "Trash";

        /// <summary>
        /// Words the engine reads as keywords where a name can stand (event lists, time columns), so
        /// no named item may take one.
        /// </summary>
        private static readonly HashSet<string> ReservedWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Time", "MAX_CAPACITY", "MIN_CAPACITY", "PERIOD", "PERIOD_COMPLETE", "PERIOD_END", "END_OF_PERIOD"
        };

        #region Folders

        /// <summary>
        /// The results folder, relative to the scenario's working directory.
        /// </summary>
        public static string GetResultsFolder(Scenario scenario)
        {
            return GetResultsFolder(scenario.Filename);
        }

        /// <summary>
        /// The results folder of the scenario, or the file in it that the parts name; the folder
        /// (for a file: its folder) is created when missing.
        /// </summary>
        public static string EnsureResultsPath(this Scenario scenario, params string[] parts)
        {
            string folder = FileTools.GetAbsolutePath(scenario.WorkingDirectory, GetResultsFolder(scenario));
            return EnsurePath(folder, parts);
        }

        /// <summary>
        /// The results folder that a scenario saved as scenarioFile has.
        /// </summary>
        public static string EnsureResultsPath(string scenarioFile, params string[] parts)
        {
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(scenarioFile)), GetResultsFolder(scenarioFile));
            return EnsurePath(folder, parts);
        }

        /// <summary>
        /// The folder for the scripts' working files, or a path in it; created like
        /// <see cref="EnsureResultsPath(Scenario, string[])"/>.
        /// </summary>
        public static string EnsureTrashPath(this Scenario scenario, params string[] parts)
        {
            return EnsurePath(EnsureResultsPath(scenario, TrashFolderName), parts);
        }

        private static string GetResultsFolder(string scenarioFile)
        {
            return "Results_" + Scenario.GenerateScenarioName(scenarioFile);
        }

        /// <summary>
        /// A last part with an extension names a file: only its folder is created.
        /// </summary>
        private static string EnsurePath(string folder, string[] parts)
        {
            string path = parts.Length == 0 ? folder : Path.Combine(folder, Path.Combine(parts));
            string directory = parts.Length > 0 && Path.HasExtension(parts[parts.Length - 1]) ? Path.GetDirectoryName(path) : path;
            Directory.CreateDirectory(directory);
            return path;
        }

        #endregion

        #region Names

        public static bool IsReservedWord(string name)
        {
            return name != null && ReservedWords.Contains(name.Trim());
        }

        /// <summary>
        /// The name with every character a name may not hold turned into '_', made unique among
        /// the existing items.
        /// </summary>
        public static string MakeSafeUniqueName<TNamed>(IEnumerable<TNamed> existing, string unsafeName) where TNamed : INamedObject
        {
            string safe = ScheduleDefinition.InvalidNameCharacters.Replace(unsafeName ?? string.Empty, "_");
            return ScheduleDefinition.GetUniqueName(existing, safe);
        }

        /// <summary>
        /// Names used by more than one of the chosen kinds of item, which the engine cannot tell
        /// apart; names compare as scenario names do.
        /// </summary>
        public static IEnumerable<IGrouping<string, INamedObject>> GetDuplicateNames(ScheduleDefinition schedule, NameTypes types)
        {
            var named = new List<INamedObject>();
            if ((types & NameTypes.StockpileNames) != 0)
            {
                named.AddRange(schedule.Stockpiles.Cast<INamedObject>());
            }
            if ((types & NameTypes.WorkPackageNames) != 0)
            {
                named.AddRange(schedule.Locations.Cast<INamedObject>());
            }
            if ((types & NameTypes.MaterialNames) != 0)
            {
                named.AddRange(schedule.MaterialClasses.Cast<INamedObject>());
            }
            if ((types & NameTypes.StockpileZoneNames) != 0)
            {
                named.AddRange(schedule.Processes.Cast<INamedObject>());
            }
            return named.GroupBy(n => n.Name, Scenario.NameComparer).Where(g => g.Count() > 1).ToList();
        }

        #endregion

        #region Scenarios and workbooks

        /// <summary>
        /// A new scenario to be saved as filename. With setWorkbook the schedule's workbook starts
        /// as the master parameters workbook; otherwise the importer that fills the scenario sets
        /// it.
        /// </summary>
        public static Scenario CreateNewScenario(string filename, ScenarioConfigurations configuration, bool setWorkbook)
        {
            var scenario = new Scenario();
            scenario.Filename = filename;
            scenario.Configuration = configuration;
            scenario.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(filename));
            if (setWorkbook)
            {
                SetWorkbookFromMaster(scenario.ScheduleDefinition);
            }
            return scenario;
        }

        /// <summary>
        /// The scenario read from filename, its workbook brought to the current sheet layouts (a
        /// scenario saved without one starts from the master).
        /// </summary>
        public static Scenario ReadMineSchedScenario(string filename, IProgressFeedback progress, Func<string> askForPassword)
        {
            Scenario scenario = MineSched.Model.IO.ScenarioReader.ReadScenario(filename, askForPassword, progress);
            // The results of the scenario's last schedule run, saved in its results folder, come back with it.
            string results = Path.Combine(FileTools.GetAbsolutePath(scenario.WorkingDirectory, GetResultsFolder(filename)), "schedule.results");
            if (File.Exists(results))
            {
                using (var archive = new MineSched.IO.Zip.ZipArchiveReader(results, askForPassword))
                {
                    scenario.ResultsReader = MineSched.Results.ScheduleResultsFactory.Load(archive, new ProgressWrapper(progress));
                }
            }
            if (scenario.ScheduleDefinition.Workbook == null)
            {
                SetWorkbookFromMaster(scenario.ScheduleDefinition);
            }
            scenario.UpdateMineSchedWorkbook();
            return scenario;
        }

        /// <summary>
        /// The schedule's workbook becomes a fresh copy of the master workbook of settings sheets
        /// (the one WorkbookConverter upgrades scenarios to).
        /// </summary>
        public static void SetWorkbookFromMaster(ScheduleDefinition schedule)
        {
            schedule.Workbook = schedule.WorkbookSet.Workbooks.OpenFromMemory(Resources.Master_MineSched_prod_params_71);
        }

        private static readonly ConditionalWeakTable<ScheduleDefinition, DynamicListsForSpreadsheet> workbookLists = new ConditionalWeakTable<ScheduleDefinition, DynamicListsForSpreadsheet>();

        /// <summary>
        /// Gives the columns of the schedule's workbook their checks and drop-down lists; the lists
        /// of names come from the schedule and follow its changes. A schedule keeps one set of
        /// lists however often it is set up.
        /// </summary>
        public static void SetupWorkbookValidation(ScheduleDefinition schedule)
        {
            WorkbookHelper.SetupValidationForV6Workbook(schedule.Workbook, workbookLists.GetValue(schedule, s => new DynamicListsForSpreadsheet(s)));
        }

        #endregion

        #region Engine parameters

        /// <summary>
        /// Writes what the engine reads for this scenario into the working files folder: its
        /// parameters as the legacy (5.1) parameters workbook that the scripts read from
        /// LegacyParametersFolder (Parameters.xls), and its schedule as the engine's model
        /// (Parameters.xml). Returns false when there is no scenario.
        /// </summary>
        public static bool PrepareParameters(Scenario scenario, PrepareParametersOptions options = null)
        {
            if (scenario == null)
            {
                return false;
            }

            options = options ?? PrepareParametersOptions.Default;
            string trashPath = EnsureTrashPath(scenario);

            IWorkbookSet workbookSet = Factory.GetWorkbookSet();
            try
            {
                IWorkbook workbook = workbookSet.Workbooks.OpenFromMemory(Resources.Master_MineSched_sched_params);
                using (var exporter = new WorkbookV51Exporter(scenario, workbookSet, workbook, trashPath, options))
                {
                    exporter.Export(string.Empty);
                }
                workbook.SaveAs(Path.Combine(trashPath, "Parameters.xls"), FileFormat.Excel8);
            }
            finally
            {
                workbookSet.Dispose();
            }

            var definition = scenario.CreateEngineScheduleDefinition(options);
            using (var serializer = new XMLEngineSerializer(new StreamWriter(Path.Combine(trashPath, "Parameters.xml"), false, Encoding.UTF8), "Parameters"))
            {
                serializer.Serialize("ScheduleDefinition", definition);
            }
            return true;
        }

        /// <summary>
        /// Has the scripts work out the block precedences into the Precedences folder of the
        /// results when their inputs changed since the last time or none were worked out yet.
        /// </summary>
        public static void CalculatePrecedencesInTclIfNeeded(Scenario scenario, IScriptedTaskHost host)
        {
            using (var checker = new BlockPrecedencesDependencyChecker(scenario, host))
            {
                if (!checker.NeedsToUpdatedPrecedences)
                {
                    return;
                }

                var builder = new FunctionScriptBuilder("Calculate Block Precedences");
                string legacyParametersFolder = EnsureTrashPath(scenario);
                builder.WorkingDirectory = scenario.WorkingDirectory;
                builder.SetFileParameter("LegacyParametersFolder", legacyParametersFolder);
                builder.SetFileParameter("TrashFolder", legacyParametersFolder);
                builder.SetFileParameter("ResultsFolder", EnsureResultsPath(scenario));
                host.Scripts.RunScript(builder.Script);
                checker.StoreDependencies();
            }
        }

        #endregion

        #region Script messages

        private static readonly Dictionary<string, long> logPositions = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Passes the lines the scripts have added to their log file since the last call on to the
        /// scenario's messages, one message a line.
        /// </summary>
        public static void LogMineSchedMessagesFromMineSchedScripts(Scenario scenario, string logFilename)
        {
            if (scenario == null || string.IsNullOrEmpty(logFilename) || !File.Exists(logFilename))
            {
                return;
            }

            lock (logPositions)
            {
                long position;
                logPositions.TryGetValue(logFilename, out position);
                FileStream opened;
                try
                {
                    opened = new FileStream(logFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (FileNotFoundException)
                {
                    // The script's runner deletes its log when the script ends: a log gone by now has nothing new.
                    return;
                }
                using (var stream = opened)
                {
                    // A shorter file is a new log: read it from the start.
                    if (stream.Length < position)
                    {
                        position = 0;
                    }
                    stream.Seek(position, SeekOrigin.Begin);
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length > 0)
                        {
                            scenario.Log(0, line, line);
                        }
                    }
                    logPositions[logFilename] = stream.Length;
                }
            }
        }

        #endregion

        #region Reading back the results

        public static void LoadScheduledMaterialMovement(Scenario scenario)
        {
            scenario.CachedResults.MaterialMovement = LoadResultsTable(scenario, "material_movement.csv");
        }

        public static void LoadScheduledProductionDetailedResources(Scenario scenario)
        {
            scenario.CachedResults.ProductionDetailedResources = LoadResultsTable(scenario, "production_detailed_resources.csv");
        }

        public static void LoadScheduledProductionSummaryResources(Scenario scenario)
        {
            scenario.CachedResults.ProductionSummaryResources = LoadResultsTable(scenario, "production_summary_resources.csv");
        }

        public static void LoadScheduledDevelopmentProgress(Scenario scenario)
        {
            scenario.CachedResults.DevelopmentProgress = LoadResultsTable(scenario, "development_progress.csv");
        }

        public static void LoadScheduledDevelopmentSummary(Scenario scenario)
        {
            scenario.CachedResults.DevelopmentSummary = LoadResultsTable(scenario, "development_summary.csv");
        }

        public static void LoadScheduledDevelopmentSummaryResources(Scenario scenario)
        {
            scenario.CachedResults.DevelopmentSummaryResources = LoadResultsTable(scenario, "development_summary_resources.csv");
        }

        public static void LoadScheduledDevelopmentDetailed(Scenario scenario)
        {
            scenario.CachedResults.DevelopmentDetailed = LoadResultsTable(scenario, "development_detailed_resources.csv");
        }

        /// <summary>
        /// Reads the quality targets the last run wrote (one column a target: its destination, its
        /// quality and its material classes in the three heading rows, then a value a period).
        /// No file leaves no targets.
        /// </summary>
        public static void LoadScheduledTargets(Scenario scenario)
        {
            var targets = scenario.CachedResults.QualityTargets;
            targets.Clear();
            string file = EnsureResultsPath(scenario, "active_material_quality_targets.csv");
            if (!File.Exists(file))
            {
                return;
            }

            string[][] rows;
            using (var reader = new StreamReader(file, Encoding.UTF8))
            {
                rows = CSVTools.LoadCSVAsArray(reader);
            }
            if (rows.Length < 3)
            {
                return;
            }

            for (int col = 3; col < rows[0].Length; col++)
            {
                var target = new QualityTarget();
                target.Destination = rows[0][col];
                target.Quality = rows[1][col];
                target.MaterialClasses = rows[2][col].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                target.Values = rows.Skip(3).Select(r => ParseNullableDecimal(col < r.Length ? r[col] : null)).ToArray();
                targets.Add(target);
            }
        }

        /// <summary>
        /// A report of the last run as a table, its first row the column names; an empty table
        /// when the run wrote no such report.
        /// </summary>
        private static DataTable LoadResultsTable(Scenario scenario, string reportFile)
        {
            string file = EnsureResultsPath(scenario, reportFile);
            return File.Exists(file) ? CSVTools.LoadCSV(file, Encoding.UTF8) : new DataTable();
        }

        private static decimal? ParseNullableDecimal(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : (decimal?)null;
        }

        #endregion
    }
}
