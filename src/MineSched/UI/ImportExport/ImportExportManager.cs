/*
 * Works out which loader handles a scenario file, asks the user for import options on the UI
 * thread, runs the matching importer or reader, and reports failures in dialogs.
 * GetScenarioFileFormat classifies a path and EnsureValidScenarioFormat warns about formats it
 * does not accept, while LoadScenario sends Excel workbooks through AskImportOptions and ImportXLS
 * and MineSched files through SchedulingHelper. Dialogs opened from task code go through
 * host.RunOnUI, and importers report through host.Progress. A scenario that loads is moved to the
 * front of the recent list in the saved settings. A MineSchedIOException is shown with its
 * innermost message, and null is returned.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;
using MineSched.Logic;
using MineSched.Logic.IO;
using MineSched.Logic.Properties;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.IO;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSchedResources = MineSched.UI.Properties.Resources;

using System.Linq;
using System.Collections.Generic;
using MineSched.Maths;
using MineSched.Logic.IO.ExcelWorkbook;
#endregion

namespace MineSched.UI.ImportExport
{
    public class ImportExportManager
    {
        /// <summary>
        /// The checks run in a fixed order: current version first, then legacy, then Excel. A name
        /// matching none of them gives Unknown, and the legacy check always maps to MineSched200,
        /// so this method never returns MineSched81, MineSched82 or MineSched42.
        /// </summary>
        public static FileTypes GetScenarioFileFormat(string filename)
        {
            if (FileTools.IsFilenameMineSchedCurrentVersion(filename))
            {
                return FileTypes.MineSchedCurrentVersion;
            }
            else if (FileTools.IsFilenameLegacyMineSched(filename))
            {
                return FileTypes.MineSched200;
            }
            else if (FileTools.IsFilenameExcel(filename))
            {
                return FileTypes.Xls;
            }


            return FileTypes.Unknown;
        }

        /// <summary>
        /// Shows a warning for any format other than MineSched82 or the current version, but still
        /// returns the format, so the caller decides whether to stop. MineSched81 and MineSched200
        /// get the wrong-version text; every other format, Unknown included, gets the general
        /// invalid-format text.
        /// </summary>
        public static FileTypes EnsureValidScenarioFormat(string filename)
        {
            FileTypes format = ImportExportManager.GetScenarioFileFormat(filename);
            switch (format)
            {
                case FileTypes.MineSched82:
                case FileTypes.MineSchedCurrentVersion:
                    break;
                case FileTypes.MineSched81:
                case FileTypes.MineSched200:
                    // MineSched Legacy
                    VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.LoadScenario_UnknownScenarioFormat), Localizer.Format(() => MineSchedResources.InvalidScenarioFileOpen_WrongVersion_Format, Path.GetFileName(filename)));
                    break;
                default:
                    // MineSched42 and other unsupported formats
                    VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.LoadScenario_UnknownScenarioFormat), Localizer.Format(() => MineSchedResources.InvalidScenarioFileOpen_Format, Path.GetFileName(filename)));
                    break;
            }
            return format;
        }

        #region Import 6.1 Dev scenario

        /// <summary>
        /// Returns null when the dialog is closed with anything other than OK; the using block
        /// disposes the form on both paths.
        /// </summary>
        private static string AskForPassword()
        {
            using (var form = new AskForPasswordForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    return form.Password;
                }
            }

            return null;
        }

        /// <summary>
        /// Imports development data from a workbook into the given scenario. Only three categories
        /// are offered in the options dialog; if the user cancels, s is returned without any
        /// import. Advanced settings are copied onto s only in advanced mode, and production rates
        /// are then rebuilt from stope precedences. Null comes back only after a
        /// MineSchedIOException has been shown to the user.
        /// </summary>
        public static Scenario Load61DevelopmentScenario(Scenario s, bool haveProduction, string filename, ImportLogger importLogger, ITaskHost host)
        {
            try
            {
                var adv = new AdvancedSettings();

                bool success = false;
                var devCategories = new AdvancedSettings.Category[] { AdvancedSettings.Category.ResourceCapacities, AdvancedSettings.Category.DevelopmentRates, AdvancedSettings.Category.GroupLocationConstraints };
                // The dialog must run on the UI thread; the lambda stores the user's answer in
                // success, which the next line reads.
                host.RunOnUI(() => success = AskImportOptions(adv, FileTypes.MineSched200, devCategories));
                if (success)
                {
                    // The importer gets the full path and is disposed as soon as Import returns,
                    // before the settings are copied onto the scenario.
                    using (var importer = new WorkbookV61DevImporter(s, haveProduction, Path.GetFullPath(filename),host.Progress))
                    {
                        importer.Import(adv.AdvancedMode, importLogger);
                    }
                    if (s != null)
                    {
                        if (adv.AdvancedMode)
                        {
                            s.AdvancedSettings.AdvancedMode = adv.AdvancedMode;
                            // Only the three development categories are copied; flags for other
                            // categories on s are left as they were.
                            foreach (AdvancedSettings.Category cat in devCategories)
                            {
                                s.AdvancedSettings.SetSpreadsheetDriven(adv.IsSpreadsheetDriven(cat), cat);
                            }
                        }
                        MineSched.Logic.Development.DevelopmentHelper.UpdateProductionRatesFromStopePrecedences(s, importLogger);
                    }
                
                }

                return s;
            }
            catch (MineSchedIOException ex)
            {
                host.RunOnUI(() => VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.LoadScenario_ErrorReadingScenario), Path.GetFileName(filename), GetRootMessage(ex)));
                return null;
            }
        }
        #endregion

        #region LoadScenario

        /// <summary>
        /// Excel workbooks go through the options dialog and ImportXLS, and the chosen settings are
        /// then copied onto the new scenario with AssignFrom. The listed MineSched formats are read
        /// directly, and any other format throws, which the catch below turns into an error dialog
        /// and a null result.
        /// </summary>
        public static Scenario LoadScenario(FileTypes scenarioFormat, string filename, ITaskHost host)
        {
            try
            {
                Scenario s = null;
                if (scenarioFormat == FileTypes.Xls)
                {
                    host.Progress.SubTask = MineSched.Logic.Properties.Resources.ScriptProgress_ImportXLSWorkbook;
                    var settings = new AdvancedSettings();
                    bool success = false;
                    host.RunOnUI(() => success = AskImportOptions(settings, FileTypes.Xls, AdvancedSettings.PersistentSheets.ToArray()));
                    if (success)
                    {
                        s = ImportXLS(filename, settings.AdvancedMode, host);
                        if (s != null)
                        {
                            s.AdvancedSettings.AssignFrom(settings);
                        }
                    }
                }
                else if (scenarioFormat == FileTypes.MineSchedCurrentVersion
                        || scenarioFormat == FileTypes.MineSched82
                        || scenarioFormat == FileTypes.MineSched42
                        || scenarioFormat == FileTypes.MineSched200
                        || scenarioFormat == FileTypes.MineSched81)
                {
                    // The reader gets a callback instead of a password, so the password form is
                    // shown on the UI thread only when the reader invokes it.
                    s = SchedulingHelper.ReadMineSchedScenario(filename, host.Progress, () => host.RunOnUI(AskForPassword));
                }
                else
                {
                    throw new MineSchedIOException("Encountered unknown scenario file format during scenario load.");
                }

                // Only a scenario that loaded is recorded. The settings are reloaded from disk,
                // this file is moved to the front of the recent list and saved straight away. For
                // workbooks this also replaces the full path that ImportXLS set with the path as
                // it was passed in.
                if (s != null)
                {
                    var options = MineSchedSettings.Load();
                    options.AddRecentScenario(filename);
                    
                    MineSchedSettings.Save(options);
                    s.Filename = filename;
                }

                return s;
            }
            catch (MineSchedIOException ex)
            {
                host.RunOnUI(() => VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.LoadScenario_ErrorReadingScenario), Path.GetFileName(filename), GetRootMessage(ex)));
                return null;
            }
        }

        /// <summary>
        /// Walks down to the innermost exception, so an IOException wrapped in a
        /// MineSchedIOException shows the IOException's message.
        /// </summary>
        private static string GetRootMessage(Exception ex)
        {
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            return ex.Message;
        }
        #endregion

        /// <summary>
        /// Returns true only when the form is closed with OK; on cancel the settings are left
        /// untouched. With formatting retained, advanced mode is turned on and each listed category
        /// is set from the form. Without it, advanced mode is turned off and the category flags are
        /// not changed.
        /// </summary>
        private static bool AskImportOptions(AdvancedSettings settings, FileTypes sourceScenarioType, params AdvancedSettings.Category[] categories)
        {
            bool result = false;
            using (var form = new WorkbookImportOptions())
            {
                form.ImportedScenarioType = sourceScenarioType;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    result = true;
                    if (form.RetainFormatting)
                    {
                        settings.AdvancedMode = true;
                        foreach (var category in categories)
                        {
                            // A combined category is no worksheet of its own and is never marked
                            // as spreadsheet driven, whatever the form reports for it.
                            if (!AdvancedSettings.IsCombinedCategory(category))
                            {
                                settings.SetSpreadsheetDriven(form.RetainFormattingForSection(category), category);
                            }
                            else
                            {
                                settings.SetSpreadsheetDriven(false, category);
                            }
                        }
                    }
                    else
                    {
                        settings.AdvancedMode = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the user closes the dialog with OK; ImportXLS uses that answer to
        /// decide whether to drop the scenario.
        /// </summary>
        internal static bool ShowErrors(List<ImportErrorDescription> errors, ImportContext importContext)
        {
            using (var form = new ImportErrorDialog())
            {
                form.ImportedType = importContext;
                form.SetErrors(errors.ToList());
                if (form.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Import an Excel spreadsheet.
        /// </summary>
        /// <param name="filename">Full path to file to import.</param>
        private static Scenario ImportXLS(string filename, bool copyWorkbook, ITaskHost host)
        {
            // The scenario's working directory becomes the workbook's own folder.
            string directory = Path.GetDirectoryName(filename);
            string name = Path.GetFileNameWithoutExtension(filename);
			var outputFilename = Path.Combine(directory, FileTools.GetMineSchedFilename(name));
			
            Scenario scenario = new Scenario();

            // assign default values
            var scheduleDefinition = scenario.ScheduleDefinition;
            
            ImportLogger importLogger = new ImportLogger(true);

            

			// The full path is passed to the importer and is also what ends up in
			// scenario.Filename.
			filename = Path.GetFullPath(filename);
            using (var importer = new MineSched.Logic.IO.ExcelWorkbook.WorkbookV51Importer(scenario, filename,host.Progress))
			{
                bool message = false;
				// An ImportException is handled like logged warnings: the error dialog still opens
				// and shows whatever the logger collected so far.
				try
				{
					importer.Import(copyWorkbook, importLogger);
                    message = importLogger.HasWarningsOrErrors;
                }
                catch (ImportException)
				{
                    message = true;
				}

				host.Progress.SubTask = "Finished Importing";
				// When there are messages, closing the error dialog with OK leaves message true
				// and the scenario is set to null; any other way of closing it clears message and
				// keeps the scenario.
				if (message)
                {
                    if (!host.RunOnUI(() => ShowErrors(importLogger.Messages, ImportContext.Workbook51)))
                    {
                        message = false;
                    }
                }
				if (!message)
                {
                    scenario.WorkingDirectory = (DirectoryReference)directory;
                    scenario.Filename = filename;
                }
                else
                {
                    scenario = null;
                }
			}

			return scenario;
		}
	}
}
