/*
 * Moves advanced settings data between a scenario and its Excel workbook, one category sheet at a
 * time. Both public entry points take a static lock and the workbook set's spreadsheet lock, then
 * bracket the work with OnStarted and OnFinished. Those two methods share a nesting count, so
 * TransferStarted fires only when the outermost transfer begins and TransferFinished only when it
 * ends. For each category, the direction depends on whether the category is spreadsheet driven and
 * on the requested Source: an importer pulls the sheet into the scenario, or an exporter writes
 * the scenario out to the sheet.
 */
using System;
using System.Collections.Generic;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using Category = MineSched.Model.AdvancedSettings.Category;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Logic.Spreadsheet;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    /// Synchronization of excel workbook with the scenario.
    /// </summary>
    public static class WorkbookSync
    {
        [NonLocalised]
        public enum Source
        {
            /// <summary>
            /// The model will be updated with info from the workbook.
            /// </summary>
            Workbook,
            /// <summary>
            /// The workbook will be updated with the info in the model.
            /// </summary>
            Model,
            /// <summary>
            /// No parameter information will be updated, but events will still be generated.
            /// </summary>
            None
        };

        /// <summary>
        /// All transfers and the transfer count share this lock. C# lock is re-entrant on the same
        /// thread, so TransferAll can reach SafeCall through TransferAdvancedSettings while already
        /// holding it.
        /// </summary>
        static object _ThreadLock = new object();
        /// <summary>
        /// Counts the transfers currently in progress. For example, TransferAll with two categories
        /// moves it 0→1, then 1→2→1 for each category, then back to 0, so each event fires exactly
        /// once.
        /// </summary>
        static int transferCount = 0;

        /// <summary>
        /// Gets raised when the sync process is about to begin.
        /// </summary>
        public static event EventHandler<WorkbookSyncEventArgs> TransferStarted;

        /// <summary>
        /// Gets raised when the sync process has finished.
        /// </summary>
        public static event EventHandler<WorkbookSyncEventArgs> TransferFinished;

        /// <summary>
        /// Transfer all persistent data to or from the workbook.
        /// </summary>
        public static void TransferAll(Scenario scenario, Source source)
        {
            // Uses the default set of persistent sheet categories.
            TransferAll(scenario, source, AdvancedSettings.PersistentSheets);
        }

        /// <summary>
        /// Transfer all parameter data to or from the workbook.
        /// </summary>
        public static void TransferAll(Scenario scenario, Source source, IEnumerable<Category> categories)
        {
            lock (_ThreadLock)
            {
                OnStarted(source);

                try
                {
                    // The workbook set stays locked for the whole loop, so every category is
                    // transferred under one hold.
                    using (var wkbklock = SpreadsheetLockHelper.Lock(scenario.ScheduleDefinition.WorkbookSet))
                    {
                        foreach (var category in categories)
                            TransferAdvancedSettings(scenario, source, category);
                    }
                }
                finally
                {
                    // Running this in finally brings the count back down even if a category
                    // throws. A count stuck above zero would stop every later TransferStarted from
                    // firing.
                    OnFinished(source);
                }
            }
        }

        /// <summary>
        /// Transfer all parameters in a specific advanced settings sheet to or from the workbook.
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="source"></param>
        /// <param name="category"></param>
        public static void TransferAdvancedSettings(Scenario scenario, Source source, Category category)
        {
            // Delegates to SafeCall, which adds the null checks, the locks and the event
            // bracketing around the actual transfer.
            SafeCall(DoTransferAdvancedSettings, scenario, source, category);
        }

        static void OnFinished(Source source)
        {
            lock (_ThreadLock)
            {
                transferCount--;
                // The count is decremented before the test, so only the outermost finish sees
                // zero.
                if (transferCount == 0 && TransferFinished != null)
                    TransferFinished(null, new WorkbookSyncEventArgs(source));
            }
        }

        static void OnStarted(Source source)
        {
            lock (_ThreadLock)
            {
                // The test runs before the increment, so only a transfer starting from zero raises
                // the event.
                if (transferCount == 0 && TransferStarted != null)
                    TransferStarted(null, new WorkbookSyncEventArgs(source));
                transferCount++;
            }
        }
        
        static void SafeCall(Action<Scenario, Source, Category> action, Scenario scenario, Source source, Category category)
        {
            // When the scenario, its schedule definition, its workbook set or the action is
            // missing, nothing runs and no events are raised.
            if (scenario == null || scenario.ScheduleDefinition == null || scenario.ScheduleDefinition.WorkbookSet == null || action == null)
                return;
            lock (_ThreadLock)
            {
                using (var wkbocklock = SpreadsheetLockHelper.Lock(scenario.ScheduleDefinition.WorkbookSet))
                {
                    OnStarted(source);
                    try
                    {
                        if (scenario != null)
                        {
                            action(scenario, source, category);
                        }
                    }
                    finally
                    {
                        OnFinished(source);
                    }
                }
            }
        }

        static WorkbookV6Exporter GetExporter(Scenario scenario)
        {
            return new WorkbookV6Exporter(scenario, scenario.ScheduleDefinition.WorkbookSet, scenario.ScheduleDefinition.Workbook, null);
        }
        
        static WorkbookV6Importer GetImporter(Scenario scenario)
        {
            return new WorkbookV6Importer(scenario, scenario.ScheduleDefinition.WorkbookSet, scenario.ScheduleDefinition.Workbook);
        }

        static void DoTransferAdvancedSettings(Scenario scenario, Source source, Category category)
        {
            scenario.EnsureGuiThread();

            using (scenario.UpdateBlock())
            {
                // Spreadsheet-driven categories import for Workbook or None and export for Model.
                // Other categories export for Model or None and do nothing for Workbook.
                var isSS = scenario.AdvancedSettings.IsSpreadsheetDriven(category);
                if (isSS)
                {
                    if (source == Source.Workbook || source == Source.None)
                    {
                        var imp = GetImporter(scenario);
                        imp.ImportSheetForAdvancedSettings(category);
                    }
                    else if (source == Source.Model)
                    {
                        var exp = GetExporter(scenario);
                        exp.ExportSheetForAdvancedSettings(category);
                    }
                }
                else
                {
                    // For categories that are not spreadsheet driven, the workbook never
                    // overwrites the model.
                    if (source != Source.Workbook)
                    {
                        var exp = GetExporter(scenario);
                        exp.ExportSheetForAdvancedSettings(category);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Carries the Source passed to the outermost transfer, because only that transfer's start and
    /// finish raise events.
    /// </summary>
    public class WorkbookSyncEventArgs : EventArgs
    {
        public WorkbookSyncEventArgs(WorkbookSync.Source source)
        {
            Source = source;
        }

        public WorkbookSync.Source Source   { get; private set; }
    }
}
