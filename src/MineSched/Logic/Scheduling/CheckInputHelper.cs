/*
 * Runs the parameter check script for a scenario and reports its outcome to a callback.
 * CreateScript_CheckInput passes the folders, results file and parameter groups to a function
 * script and runs it. Afterwards it parses the results file on the UI thread and hands the status
 * and the error, warning and message counts to the caller's action. ParseCheckInputResults can
 * also be called directly on an existing file.
 */
using System;
using MineSched.Model;
using MineSched.Exceptions;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using System.Linq.Expressions;
using System.IO;

namespace MineSched.Logic.Scheduling
{
  public static class CheckInputHelper
  {
    /// <summary>
    /// For example, the group "ABC" gives "ABC_parameter_validation_results.html". A null or empty
    /// group throws ArgumentException.
    /// </summary>
    public static string CreateResultsFilename(string parameterGroup)
    {
      if (string.IsNullOrEmpty(parameterGroup))
        throw new ArgumentException("Cannot run Check Input without a ParameterGroups string.");
      return string.Format("{0}_parameter_validation_results.html", parameterGroup);
    }

    public static bool CreateScript_CheckInput(Scenario scenario, string resultsFile, string parameterGroups, Action<CheckInputStatus, int, int, int> successAction, IScriptedTaskHost host)
    {
      Util.Scripting.FunctionScriptBuilder builder = new Util.Scripting.FunctionScriptBuilder("Check Parameters");
      string legacyParametersPath = SchedulingHelper.EnsureTrashPath(scenario);
      string resultsPath = SchedulingHelper.EnsureResultsPath(scenario);
      builder.WorkingDirectory = scenario.WorkingDirectory;
      builder.SetFileParameter("LegacyParametersFolder", legacyParametersPath);
      // The same folder is passed under both the legacy parameters name and the trash name.
      builder.SetFileParameter("TrashFolder", legacyParametersPath);
      builder.SetFileParameter("ResultsFolder", resultsPath);
      builder.SetFileParameter("CheckInputResultsFilename", resultsFile);
      builder.SetParameter("ParameterGroups", parameterGroups);

      host.Scripts.RunScript(builder.Script);
      // Parsing starts only after RunScript returns, so the results file is read after the script
      // has run. The method always returns true; a missing or unreadable file reaches the callback
      // as Unknown.
      host.RunOnUI(() =>
      {
        SetParsedCheckInputResultsViaCallback(resultsFile, successAction);
        return;
      });
      return true;
    }

    [NonLocalised]
    public enum CheckInputStatus
    {
      /// <summary>
      /// Unknown is used when the results file does not exist or cannot be read.
      /// </summary>
      Unknown,
      Passed,
      Failed
    }

    private static void SetParsedCheckInputResultsViaCallback(string resultsFile, Action<CheckInputStatus, int, int, int> successAction)
    {
      int nErrors = 0, nWarnings = 0, nMessages = 0;
      CheckInputStatus status = ParseCheckInputResults(resultsFile, out nErrors, out nWarnings, out nMessages);
      successAction.Invoke(status, nErrors, nWarnings, nMessages);
    }

    public static CheckInputStatus ParseCheckInputResults(string resultsFile, out int nErrors, out int nWarnings, out int nMessages)
    {
      CheckInputStatus status = CheckInputStatus.Unknown;
      nErrors = nWarnings = nMessages = 0;
      if (File.Exists(resultsFile))
      {
        try
        {
          string[] fileLines = File.ReadAllLines(resultsFile, System.Text.Encoding.UTF8);
          foreach (string line in fileLines)
          {
            // Because this is an else-if chain, each line adds to at most one count, checked in
            // the order error, warning, message.
            if (line.Contains("Error #"))
              nErrors++;
            else if (line.Contains("Warning #"))
              nWarnings++;
            else if (line.Contains("Message #"))
              nMessages++;
          }

          // Messages alone never fail the check. For example, 0 errors and 1 warning gives Failed,
          // while 0 errors, 0 warnings and 3 messages gives Passed.
          if (nErrors > 0 || nWarnings > 0)
            status = CheckInputStatus.Failed;
          else
            status = CheckInputStatus.Passed;
        }
        catch (System.Exception)
        {
          // A read failure leaves every count at zero and reports Unknown.
          status = CheckInputStatus.Unknown;
        }
      }
      return status;
    }
  }
}
