/*
 * Keeps a scenario's Microsoft Project output settings in step with its activities, and turns
 * those settings into a script call. RebuildMSProjectActivitiesList realigns the per-activity
 * entries with the schedule definition. CreateScript_ExportToMSProject reads those entries and the
 * other settings to fill the parameters of an Export_Production_to_Microsoft_Project function
 * script. Both are extension methods on Scenario.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Results;
using MineSched.Util;
using MineSched.Util.Scripting;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public static class MSProjectOutputHelper
    {
        /// <summary>
        /// The rebuilt list follows the schedule definition's activity order. For each activity it
        /// reuses the first existing entry whose name equals the activity name exactly, with case
        /// counting, and otherwise creates a default entry. Entries whose activity no longer exists
        /// are dropped.
        /// </summary>
        public static void RebuildMSProjectActivitiesList(this Scenario scenario)
        {
            var newMSProjectActivityList = new List<MSProjectOutputActivity>();
            foreach (var activity in scenario.ScheduleDefinition.ActivitySetup.Activities)
            {
                var msProjActivity = scenario.MSProjectSettings.MSProjectOutputActivities.Where(
                    projA => projA.Name == activity.Name).FirstOrDefault();

                newMSProjectActivityList.Add(msProjActivity ?? new MSProjectOutputActivity(activity));
            }

            // The new list is built before Clear because the lookups above read the old entries.
            // Clearing first would replace every customised entry with a default one.
            scenario.MSProjectSettings.MSProjectOutputActivities.Clear();
            foreach (var activity in newMSProjectActivityList)
                scenario.MSProjectSettings.MSProjectOutputActivities.Add(activity);
        }

        public static string CreateScript_ExportToMSProject(this Scenario scenario)
        {
            FunctionScriptBuilder scriptBuilder = new FunctionScriptBuilder("Export_Production_to_Microsoft_Project");

            var trashPath = SchedulingHelper.EnsureTrashPath(scenario);
            var resultsPath = SchedulingHelper.EnsureResultsPath(scenario);

            scriptBuilder.WorkingDirectory = (string)scenario.WorkingDirectory;
            // LegacyParametersFolder and TrashFolder both receive the trash path.
            scriptBuilder.SetFileParameter("LegacyParametersFolder", trashPath);
            scriptBuilder.SetFileParameter("TrashFolder", trashPath);
            scriptBuilder.SetFileParameter("ResultsFolder", resultsPath);

            var msProjectSettings = scenario.MSProjectSettings;
            scriptBuilder.SetParameter("ProjectName", msProjectSettings.ProjectName);
            // Booleans go to the script as the strings true and false. CreateNewProject is true
            // when the interaction mode is Open.
            scriptBuilder.SetParameter("CreateNewProject", msProjectSettings.InteractionMode == MSProjectOutputSettings.MSProjectInteractionMode.Open ? "true" : "false");
            // Only the MiningLocations level maps to Location; any other level sends
            // Benches_Polygons_And_Solids.
            scriptBuilder.SetParameter("LevelOfDetail", (msProjectSettings.LOD == MSProjectOutputSettings.LevelOfDetail.MiningLocations ? "Location" : "Benches_Polygons_And_Solids"));
            scriptBuilder.SetParameter("UpdateCalendar", msProjectSettings.UpdateCalendar ? "true" : "false");
            scriptBuilder.SetParameter("ShowResources", msProjectSettings.ShowResources ? "true" : "false");
            scriptBuilder.SetParameter("ShowSummaryTasks", msProjectSettings.ShowSummaryTasks ? "true" : "false");
            scriptBuilder.SetParameter("UsePolyDescriptionsInName", msProjectSettings.UsePolyDescriptionsInName ? "true" : "false");
            scriptBuilder.SetParameter("NameDField", msProjectSettings.NameDField);

            // One list is reused for each list parameter and cleared between them. Every entry is
            // a nested TCL list built by CreateTCLList.
            List<string> msProjectListForScript = new List<string>();

            foreach (var polyDesc in msProjectSettings.MSProjectOutputPolygonDescriptions)
            {
                // Inactive polygon descriptions, and inactive elements below, are left out of the
                // script.
                if (polyDesc.Active)
                    msProjectListForScript.Add(ScriptBuilder.CreateTCLList(new[] { polyDesc.DField, polyDesc.MSProjectField }));
            }

            scriptBuilder.SetListParameter("PolygonDescriptions", msProjectListForScript);

            msProjectListForScript.Clear();

            foreach (var element in msProjectSettings.MSProjectOutputElements)
            {
                if (element.Active)
                    msProjectListForScript.Add(
                        ScriptBuilder.CreateTCLList(new[] {
                            element.Quality, element.MaterialClassesWildcard.ToString(), element.ProjectOptionalField,
                            element.UserProjectOptionalField }));
            }

            scriptBuilder.SetListParameter("QualityAndUserCalculations", msProjectListForScript);

            msProjectListForScript.Clear();

            // Every activity entry is sent; there is no Active filter here.
            foreach (var activity in msProjectSettings.MSProjectOutputActivities)
            {
                var prefix = activity.Prefix;

                // A default prefix built from the activity name is used only when prefix and
                // suffix are both empty or null. When only a suffix is set, the empty prefix is
                // passed through as it is.
                if (string.IsNullOrEmpty(activity.Prefix) && string.IsNullOrEmpty(activity.Suffix))
                    prefix = MSProjectOutputActivity.CreateDefaultPrefix(activity.Name);

                msProjectListForScript.Add(
                    ScriptBuilder.CreateTCLList(new[] {
                        activity.Name, prefix, activity.Suffix }));
            }

            scriptBuilder.SetListParameter("ActivityPrefixesAndSuffixes", msProjectListForScript);

            scriptBuilder.SetParameter("MiningActivityPrefix", msProjectSettings.MiningActivityPrefix);
            scriptBuilder.SetParameter("MiningActivitySuffix", msProjectSettings.MiningActivitySuffix);

            msProjectListForScript.Clear();

            foreach (var locationUnit in msProjectSettings.MSProjectLocationQuantiyUnitSettings)
            {
                msProjectListForScript.Add(
                    ScriptBuilder.CreateTCLList(new[] {
                        locationUnit.Location.ToString(), locationUnit.QuantityUnit }));
            }

            scriptBuilder.SetListParameter("LocationMiningUnits", msProjectListForScript);

            // Returns the script text built from the parameters set above.
            return scriptBuilder.Script;
        }
    }
}
