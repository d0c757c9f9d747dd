using System;
using System.Linq;
using System.Text;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Properties;

namespace MineSched.UI.ErrorHandling
{
    /// <summary>
    /// Provides extension methods for logic methods that present a runtime UI message if required for
    /// that method.
    /// </summary>
    internal static class LogicHelpers
    {
        /// <summary>
        /// Prepare parameters for a scenario, validating output files before performing the operation.
        /// </summary>
        /// <param name="scenario">The scenario</param>
        /// <param name="options">Optional parameters (if callers don't specify defaults are assumed)</param>
        /// <returns>True if parameters were prepared, false if not (e.g. if the user cancelled)</returns>
        public static bool SafePrepareParameters(this Scenario scenario, PrepareParametersOptions options = null)
        {
            try
            {
                // The && short-circuits, so PrepareParameters runs only when the setup check
                // passes or the user chooses to continue anyway; after a cancel no output files
                // are written.
                return scenario.ScheduleDefinition.CheckScheduleSetup() && SchedulingHelper.PrepareParameters(scenario, options);
            }
            catch (PrepareParametersException ex)
            {
                // Only PrepareParametersException is handled here, and each file that could not be
                // written goes on its own line. Any other exception reaches the caller.
                VistaDialog.ShowFromXML(() => DialogResources.Generic_CouldntWriteFiles, string.Join(Environment.NewLine, ex.Files));
                return false;
            }
        }

        /// <summary>
        /// Validate the schedule configuration, presenting a UI message if there is anything wrong.
        /// </summary>
        /// <param name="schedule">The schedule to validate</param>
        /// <returns>True if the schedule configuration is acceptable.
        /// False if the schedule configuration has a problem that the user wasn't prepared to ignore.</returns>
        public static bool CheckScheduleSetup(this ScheduleDefinition schedule)
        {
            // The header lines are built up front but reach the user only when a problem is found.
            var containsProblem = false;
            StringBuilder validationProblems = new StringBuilder();
            validationProblems.AppendLine(Resources.Validation_ModelBeforeProcessing_Text);
            validationProblems.AppendLine();

            // An empty or whitespace result means no geological model uses a reserved name.
            var reservedWordItemNames = ValidateGeologicalModelNames(schedule.GeologicalModels);
            if (!string.IsNullOrWhiteSpace(reservedWordItemNames))
            {
                containsProblem = true;
                var errorMessage = string.Format(Resources.Validation_ReservedWord_Error_Text, reservedWordItemNames);
                validationProblems.AppendLine(errorMessage);
            }

            var duplicateSchedulingNames = SchedulingHelper.GetDuplicateNames(schedule,
                                                                  SchedulingHelper.NameTypes.StockpileNames |
                                                                  SchedulingHelper.NameTypes.WorkPackageNames |
                                                                  SchedulingHelper.NameTypes.MaterialNames |
                                                                  SchedulingHelper.NameTypes.StockpileZoneNames);
            if (duplicateSchedulingNames.Any())
            {
                var duplicateNameList = new StringBuilder();
                foreach (var dup in duplicateSchedulingNames)
                {
                    // Only the keys, the duplicated names themselves, are listed, one per line,
                    // however many times each name occurs.
                    duplicateNameList.AppendLine(dup.Key);
                }

                containsProblem = true;
                var errorMessage = string.Format(Resources.Validation_Duplicate_Item_Name_Error_Text, duplicateNameList);
                validationProblems.AppendLine(errorMessage);
            }

            // Both checks run before this point, so one dialog lists every problem at once.
            if (containsProblem)
            {
                var dialogResult = VistaDialog.ShowWarning(Resources.Validation_ModelBeforeProcessing_Dialog_Summary,
                                                   validationProblems.ToString(), Resources.ContinueAnyway);
                // Only OK, the continue-anyway choice, accepts the setup. Any other result,
                // including closing the dialog, returns false.
                return dialogResult == System.Windows.Forms.DialogResult.OK;
            }
            return true;
        }

        /// <summary>
        /// Returns the reserved names in list order as one comma-separated string, or an empty
        /// string when none are found.
        /// </summary>
        private static string ValidateGeologicalModelNames(FixedBindingList<GeologicalModelSource> geologicalModels)
        {
            StringBuilder reservedWordItemNames = new StringBuilder();
            foreach (GeologicalModelSource source in geologicalModels)
            {
                if (SchedulingHelper.IsReservedWord(source.Name))
                {
                    reservedWordItemNames.AppendFormat("{0},", source.Name);
                }
            }

            if (reservedWordItemNames.Length > 0)
            {
                // Each name was appended with a trailing comma, so the last character is dropped:
                // "A,B," becomes "A,B".
                return reservedWordItemNames.ToString().Remove(reservedWordItemNames.ToString().Length - 1);
            }

            return string.Empty;
        }
    }
}
