using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using System.Diagnostics;
using MineSched.Util;
using MineSched.Model;
using MineSched.Util.Scripting;
using MineSched.Model.Haulage;
using MineSched.Model.Development;
using MineSched.Util.Localization;
using MineSched.Util.IO;
using MineSched.Logic.Haulage;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.UsageLogging;
using MineSched.Logic.Development;
using MineSched.Logic.Scheduling;
using MineSched.Model.Activities;
using MineSched.Model.Charting;
using MineSched.Logic.Outputs.CreateGeometry.GEMS;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Outputs.SeriesCollectors;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using MineSched.Logic.Outputs.CustomReports;
using MineSched.Model.Results;
using SpreadsheetGear;
using MineSched.Model.IO;
using System.Collections;
using MineSched.Maths;
using MineSched.Model.GraphicalOutput;
using MineSched.Expression;
using MineSched.Results;
using MineSched.IO.Ply;
using MineSched.Logic.Properties;

namespace MineSched.Logic.Outputs
{
	/// <summary>
	/// Static helpers, several of them extension methods on Scenario, so they can be called as
	/// scenario.CreateCustomReports(...) as well as through the class.
	/// </summary>
	public static class OutputsHelper
	{
		/// <summary>
		/// Passes the code group's ReportIndividually flag on to
		/// CustomReportCodeGroup.FormatColumnTitle, so a caller that holds the group does not need
		/// to read the flag itself.
		/// </summary>
		public static string FormatColumnTitle(ScenarioConfigurations configurations, CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, string title)
		{
			return CustomReportCodeGroup.FormatColumnTitle(configurations, column, title, codeGroup.ReportIndividually);
		}

		/// <summary>
		/// Determines whether debugging information should be shown for the dashboard.
		/// </summary>
		public const bool CHART_DEBUGGING = false ;

		#region Charting stuff

		/// <summary>
		/// Gets the ChartableQuality objects that describe <paramref name="schedule"/>.
		/// </summary>
		/// <param name="schedule">The <see cref="ScheduleDefinition"/> to extract qualities from.</param>
		/// <param name="flags">Flags that determine optional items for the enumeration.</param>
		/// <returns>An enumeration containing instances of <see cref="ChartableQuality"/> representing the source quality types that
		/// make up <paramref name="schedule"/>.</returns>
		public static IEnumerable<ChartableQuality> GetChartableQualities(ScheduleDefinition schedule, QualitiesFlags flags)
		{
			// The result follows the order of the checks below: volume, mass, length, the three
			// haulage measures, material qualities, numeric user parameters, user calculations,
			// then activities. Each group is added only when its bit is set in flags, so flags of
			// zero give an empty list.
			List<ChartableQuality> qualities = new List<ChartableQuality>() ;

			// A bitwise AND that is not zero means the bit is set. IncludeAll (0xFFFF) has every
			// defined bit set, so it passes each of these tests.
			if( (flags & QualitiesFlags.IncludeVolume) != 0 )
				qualities.Add(ChartableQuality.Measure("VOLUME")) ;

			if((flags & QualitiesFlags.IncludeMass) != 0 )
				qualities.Add(ChartableQuality.Measure("MASS")) ;

			if( (flags & QualitiesFlags.IncludeLength) != 0)
				qualities.Add(ChartableQuality.Measure("LENGTH")) ;

			// The one IncludeTKM flag adds three measures, TKM, TRUCK_HOURS and TRUCKS, so a chart
			// built from these qualities gets all three or none of them.
			if ((flags & QualitiesFlags.IncludeTKM) != 0)
			{
				qualities.Add(ChartableQuality.Measure("TKM")) ;
				qualities.Add(ChartableQuality.Measure("TRUCK_HOURS")) ;
				qualities.Add(ChartableQuality.Measure("TRUCKS")) ;
			}

			// Material qualities are keyed by their Code here. Numeric user parameters below are
			// keyed by Name, so the two kinds of definition are matched on different properties.
			if( (flags & QualitiesFlags.IncludeMaterialQualities) != 0 )
				qualities.AddRange( schedule.MaterialQualityDefinitions.Select( q => ChartableQuality.Measure( q.Code ) ) ) ;

			if ((flags & QualitiesFlags.IncludeNumericUserDefinedParameters) != 0)
			{
				// Only numeric user parameters can be charted. Text parameters are left out, even
				// when the flag is set.
				var numericUserParameters = schedule.UserDefinedParameters.Where(up => up.Type == UserDefinedParameterType.Numeric);

				qualities.AddRange(numericUserParameters.Select(up => ChartableQuality.Measure(up.Name)));
			}

			if( (flags & QualitiesFlags.IncludeUserCalculations) != 0)
				qualities.AddRange( schedule.UserCalculations.Select( c => ChartableQuality.Measure( c.Code ) ) ) ;

			if ((flags & QualitiesFlags.IncludeActivities) != 0)
			{
				// Activities are added in the order that CalculateActivitySequence gives for the
				// precedences, not in the order they were defined. Constant activities are
				// dropped, and each activity is wrapped with ChartableQuality.Activity rather than
				// Measure.
				Activity[] seq = ScheduleDefinitionHelpers.ActivityHelper.CalculateActivitySequence(schedule.ActivitySetup.Activities, schedule.ActivitySetup.Precedences);
				qualities.AddRange(seq.Where(c => c.Type != ActivityType.Constant).Select(c => ChartableQuality.Activity(c.Name)));
			}
			// The caller gets the list itself, built up in the order described above. Duplicate
			// codes are not removed.
			return qualities ;
		}

		/// <summary>
		/// Flags for use with <see cref="GetChartableQualities"/>.
		/// </summary>
		[Flags]
		[NonLocalised]
		public enum QualitiesFlags
		{
			/// <summary>
			/// Include masses.
			/// </summary>
			IncludeMass = 0X0001,
			/// <summary>
			/// Include volumes.
			/// </summary>
			IncludeVolume = 0X0002,
			/// <summary>
			/// Include material specific qualities.
			/// </summary>
			IncludeMaterialQualities = 0X0004,
			/// <summary>
			/// Include user defined parameters.
			/// </summary>
			IncludeNumericUserDefinedParameters = 0X0008,
			/// <summary>
			/// Include user calculations.
			/// </summary>
			IncludeUserCalculations = 0X0010,
			/// <summary>
			/// Include haulage measures.
			/// </summary>
			IncludeTKM = 0X0020,
			/// <summary>
			/// Includes the LENGTH measure.
			/// </summary>
			IncludeLength = 0X0040,
			/// <summary>
			/// Includes every non-constant activity, in the order of the activity sequence.
			/// </summary>
			IncludeActivities = 0X0080,
			/// <summary>
			/// Include all quality types.
			/// </summary>
			IncludeAll = 0XFFFF,
		}

		/// <summary>
		/// Requests the detailed haulage CSV before anything else. The output folder is then
		/// resolved against the working directory, and the custom report output runs only when that
		/// directory exists; otherwise the method returns quietly, with no error.
		/// </summary>
		public static void CreateCustomReports(this Scenario scenario, string outputFolder, string description, string line2, string dateFormat, IScriptedTaskHost host)
		{
			// This runs before the working-directory check, so the haulage report is requested
			// even when no custom reports are then written.
			HaulageHelper.CreateHaulageReportIfNeeded(scenario, HaulageHelper.ReportTypes.DetailedCsv);
			outputFolder = FileTools.GetAbsolutePath(scenario.WorkingDirectory, outputFolder);
			if (scenario.WorkingDirectoryExists)
			{
				var o = new CustomReportsOutput(new CustomReportsOutputParams(outputFolder, description, line2, dateFormat), scenario);
				o.Go();
			}
		}


		/// <summary>
		/// Reports which graphical outputs the scenario can support at all, without looking at any
		/// output's Active setting. Blocks and bench plans need at least one mining location. EOP
		/// surfaces also need a surface configuration. Development needs a design with at least one
		/// heading and an underground configuration. Example: mining locations but no development
		/// design give true, true, HasSurface() and false.
		/// </summary>
		public static void GetAvailableGraphicalResults(this Scenario scenario, out bool allowBlocks, out bool allowBenchPlans, out bool allowEOPSurfaces, out bool allowDevelopment)
		{
			DevelopmentDesign devDesign = scenario.ScheduleDefinition.DevelopmentSetup.Design;
			// A null design counts the same as a design with no headings.
			bool hasDev = devDesign != null && devDesign.Headings.Any();
			bool hasLoc = scenario.ScheduleDefinition.MiningLocations.Any();
			allowBlocks = hasLoc;
			allowBenchPlans = hasLoc;
			allowEOPSurfaces = hasLoc && scenario.Configuration.HasSurface();
			allowDevelopment = hasDev && scenario.Configuration.HasUnderground();
		}

		/// <summary>
		/// Combines availability with the GEMS EOP settings' Active flag, then hands the scenario
		/// and host to CreateEndOfPeriodSurfacesForGEMS.
		/// </summary>
		public static void GenerateGemsEOP(Scenario scenario, IScriptedTaskHost host)
		{
            UsageLogging.WriteFunctionStart("Export GEMS EOP Surfaces");
			bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
            allowEOPSurfaces = allowEOPSurfaces && scenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces.Active;
			if (!allowEOPSurfaces)
			{
				// Returns instead of throwing, so a caller that generates several outputs carries
				// on with the others.
				Console.WriteLine("** Request for EOP surfaces graphical results ignored, not supported by scenario configuration.");
				return;
			}

			var cr = new CreateEndOfPeriodSurfacesForGEMS();
			cr.Process(scenario, host);

            UsageLogging.WriteFunctionEnd("Export GEMS EOP Surfaces", 0);
		}

        /// <summary>
        /// Passes null for the field mappings, so the validator gets only the title and the
        /// surfaces' geometry source.
        /// </summary>
        public static IList<string> ValidateGemsEndOfPeriodSurfaces(Scenario scenario)
        {
            List<string> errors = new List<string>();
            GemsEndOfPeriodSurfaces settings = scenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces;
            errors.AddRange(GemsFieldMappingValidator.Validate(MineSched.Logic.Properties.Resources.GemsFieldMappingValidation_Title_EndOfPeriodSurfaces,  settings.GeometrySource, null));
            return errors;
        }

		/// <summary>
		/// Uses the scenario's absolute graphical output folder and
		/// GeometrySourceTypeInfoManager.DratatoDtmFileTypeInfo as the file type.
		/// </summary>
		public static void GenerateEOP(Scenario scenario, IScriptedTaskHost host)
		{
            GenerateEOP(scenario, scenario.AbsoluteGraphicalOutputFolder, GeometrySourceTypeInfoManager.DratatoDtmFileTypeInfo, host);
		}
        
        /// <summary>
        /// Keeps the caller's file type but writes to the scenario's absolute graphical output
        /// folder.
        /// </summary>
        public static void GenerateEOP(Scenario scenario, GeometryFileTypeInfo fileType, IScriptedTaskHost host)
        {
            GenerateEOP(scenario, scenario.AbsoluteGraphicalOutputFolder, fileType, host);
        }

		/// <summary>
		/// Builds and runs the "Create Production End Of Period Surfaces" script. Folders go in as
		/// file parameters. Prefix, grid spacing and file type go in as plain parameters. Each
		/// location that has them also gets an upper and a lower DTM.
		/// </summary>
		public static void GenerateEOP(Scenario scenario, string outputFolder, GeometryFileTypeInfo fileType, IScriptedTaskHost host)
		{
            // If the script throws, the matching end entry below is never written.
            UsageLogging.WriteFunctionStart("Export EOP Surfaces");
			bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
            allowEOPSurfaces = allowEOPSurfaces && scenario.DefaultSettings.GraphicalOutputEndOfPeriodSurfaces.Active;
			if (!allowEOPSurfaces)
			{
				Console.WriteLine("** Request for EOP surfaces graphical results ignored, not supported by scenario configuration.");
				return;
			}

			// Resolving against the working directory lets a relative output folder setting work.
			outputFolder = FileTools.GetAbsolutePath(scenario.WorkingDirectory, outputFolder);

            var s = new FunctionScriptBuilder("Create Production End Of Period Surfaces");
            string trashPath = SchedulingHelper.EnsureTrashPath(scenario);
			string outputFolderPath = SchedulingHelper.EnsureResultsPath(scenario);

			EndOfPeriodSurfaces settings = scenario.DefaultSettings.GraphicalOutputEndOfPeriodSurfaces;

			s.WorkingDirectory = scenario.WorkingDirectory;
            // The one trash folder is given under both LegacyParametersFolder and TrashFolder.
            s.SetFileParameter("LegacyParametersFolder", trashPath);
            s.SetFileParameter("TrashFolder", trashPath);
			s.SetFileParameter("ResultsFolder", outputFolderPath);
			s.SetFileParameter("EndOfPeriodSurfacesFolder", outputFolder);
            s.SetParameter("FileNamePrefix", settings.FilenamePrefix);
			// Invariant culture keeps the decimal separator a '.' whatever the machine's regional
			// settings, so a spacing of 2.5 is never passed as 2,5.
			s.SetParameter("GridSpacingX", settings.GridSpacingX.ToString(CultureInfo.InvariantCulture));
			s.SetParameter("GridSpacingY", settings.GridSpacingY.ToString(CultureInfo.InvariantCulture));
            s.SetParameter("PluginPrefix", fileType.PluginPrefix);
            s.SetParameter("FileExtension", fileType.Extension);

			// The parameter names carry the location name, such as UpperDTM(Pit1). A location
			// whose UpperDTMFilename is empty gets no upper entry. The value passed is the
			// geometry source's FinalAddress, not the filename that was tested.
			foreach (LocationDefinition loc in scenario.ScheduleDefinition.Locations)
			{
				if (!string.IsNullOrEmpty(loc.UpperDTMFilename))
					s.SetFileParameter("UpperDTM(" + loc.Name + ")", loc.UpperGeometrySource.FinalAddress);
				if (!string.IsNullOrEmpty(loc.LowerDTMFilename))
					s.SetFileParameter("LowerDTM(" + loc.Name + ")", loc.LowerGeometrySource.FinalAddress);
			}

            // The usage-log end entry is written only after RunScript returns.
            host.Scripts.RunScript(s.Script);

			UsageLogging.WriteFunctionEnd("Export EOP Surfaces", 0);
		}

        /// <summary>
        /// Checks the blocks geometry source and its field mappings under the blocks title, and
        /// returns any messages, or an empty list.
        /// </summary>
        public static IList<string> ValidateGemsBlocks(Scenario scenario)
        {
            List<string> errors = new List<string>();
            GemsBlocks settings = scenario.DefaultSettings.GraphicalOutputGemsBlocks;
            errors.AddRange(GemsFieldMappingValidator.Validate(MineSched.Logic.Properties.Resources.GemsFieldMappingValidation_Title_Blocks, settings.GeometrySource, settings.FieldMappings));
            return errors;
        }

        /// <summary>
        /// Checks only what GetAvailableGraphicalResults allows, then hands the scenario and the
        /// host's progress to CreateBlockGeometryForGEMS.
        /// </summary>
        public static void GenerateGemsBlocks(Scenario scenario, string dateFormat, ITaskHost host)
        {
			bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
			if (!allowBlocks)
			{
				Console.WriteLine("** Request for blocks graphical results ignored, not supported by scenario configuration.");
				return;
			}

            var cr = new CreateBlockGeometryForGEMS();
            cr.Process(scenario, host.Progress);
        }

        /// <summary>
        /// Writes to the scenario's absolute graphical output folder.
        /// </summary>
        public static void GenerateBlocks(Scenario scenario, GeometryFileTypeInfo fileType, string dateFormat, IScriptedTaskHost host) 
        {
            GenerateBlocks(scenario, scenario.AbsoluteGraphicalOutputFolder, fileType, dateFormat, host);
        }

        /// <summary>
        /// Blocks are created in-process by MiningLocationBlockCreator, not through a script. Only
        /// locations accepted by the blocks settings' location filter are used, and the results are
        /// copied to the output folder.
        /// </summary>
        public static void GenerateBlocks(Scenario scenario, string outputFolder, GeometryFileTypeInfo fileType, string dateFormat, IScriptedTaskHost host)
        {
			bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
            allowBlocks = allowBlocks && scenario.DefaultSettings.GraphicalOutputBlocks.Active;
			if (!allowBlocks)
			{
				Console.WriteLine("** Request for blocks graphical results ignored, not supported by scenario configuration.");
				return;
			}

			MiningLocationBlockCreator creator = new MiningLocationBlockCreator(scenario, outputFolder, fileType, dateFormat, host);
			IEnumerable<LocationDefinition> locations = FilterHelper.Filter(scenario.ScheduleDefinition.Locations, scenario.DefaultSettings.GraphicalOutputBlocks.Locations);
			creator.CreateBlocks(locations, copyToOutputFolder: true, progress : host.Progress);
        }

        /// <summary>
        /// Checks the bench-plan geometry source and its field mappings under the bench plans
        /// title.
        /// </summary>
        public static IList<string> ValidateGemsBenchPlans(Scenario scenario)
        {
            List<string> errors = new List<string>();
            GemsBenchPlans settings = scenario.DefaultSettings.GraphicalOutputGemsBenchPlans;
            errors.AddRange(GemsFieldMappingValidator.Validate(MineSched.Logic.Properties.Resources.GemsFieldMappingValidation_Title_BenchPlans, settings.GeometrySource, settings.FieldMappings));
            return errors;
        }

        /// <summary>
        /// Like GenerateGemsBlocks, this tests only availability before handing off to
        /// CreateBenchPlanGeometryForGEMS with the host's progress.
        /// </summary>
        public static void GenerateGemsBenchPlans(Scenario scenario, string dateFormat, IScriptedTaskHost host)
        {
            bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
            if (!allowBenchPlans)
            {
                Console.WriteLine("** Request for bench plans graphical results ignored, not supported by scenario configuration.");
                return;
            }

            var cr = new CreateBenchPlanGeometryForGEMS();
            cr.Process(scenario, host.Progress);
        }

        /// <summary>
        /// Writes to the scenario's absolute graphical output folder. Note that the date format
        /// comes before the file type in this parameter list.
        /// </summary>
        public static void GenerateBenchPlans(Scenario scenario, string dateFormat, GeometryFileTypeInfo fileType, IScriptedTaskHost host) 
        {
            GenerateBenchPlans(scenario, scenario.AbsoluteGraphicalOutputFolder, dateFormat, fileType, host);
        }

		/// <summary>
		/// Builds and runs the "Create Production Bench Plans" script. It passes the folders, the
		/// prefix, the decimal places, the escaped date format, the file type, a ';'-joined list of
		/// the filtered location names and the shrinkage. Each selected quality or user calculation
		/// also gets a flag parameter.
		/// </summary>
		public static void GenerateBenchPlans(Scenario scenario, string outputFolder, string dateFormat, GeometryFileTypeInfo fileType, IScriptedTaskHost host)
		{
            UsageLogging.WriteFunctionStart("Export Bench Plans");
			bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
            allowBenchPlans = allowBenchPlans && scenario.DefaultSettings.GraphicalOutputBenchPlans.Active;
			if (!allowBenchPlans)
			{
				Console.WriteLine("** Request for bench plans graphical results ignored, not supported by scenario configuration.");
				return;
			}

			// A relative output folder is resolved against the working directory.
			outputFolder = FileTools.GetAbsolutePath(scenario.WorkingDirectory, outputFolder);

            var s = new FunctionScriptBuilder("Create Production Bench Plans");
            string trashPath = SchedulingHelper.EnsureTrashPath(scenario);
			string outputFolderPath = SchedulingHelper.EnsureResultsPath(scenario);

            BenchPlans settings = scenario.DefaultSettings.GraphicalOutputBenchPlans;

			s.WorkingDirectory = scenario.WorkingDirectory;
            s.SetFileParameter("LegacyParametersFolder", trashPath);
            s.SetFileParameter("TrashFolder", trashPath);
			s.SetFileParameter("ResultsFolder", outputFolderPath);
			s.SetFileParameter("BenchPlansFolder", outputFolder);
            s.SetParameter("FileNamePrefix", settings.FilenamePrefix);
            s.SetParameter("DecimalPlaces", settings.DecimalPlaces.ToString(CultureInfo.InvariantCulture));
            // The date format is escaped with EscapeTCLString before it goes into the script, so
            // characters that are special in TCL arrive as plain text.
            s.SetParameter("DateFormat", ScriptBuilder.EscapeTCLString(dateFormat));
            s.SetParameter("PluginPrefix", fileType.PluginPrefix);
            s.SetParameter("FileExtension", fileType.Extension);

			IEnumerable<string> filteredLocNames = FilterHelper.Filter(scenario.ScheduleDefinition.Locations, settings.Locations).Select(l => l.Name);
			// Example: if the filter accepts Pit1 and Pit2, the Locations parameter is
			// "Pit1;Pit2". If it accepts nothing, the parameter is an empty string.
			s.SetParameter("Locations", string.Join(";", filteredLocNames.ToArray()));
			s.SetParameter("Shrinkage", settings.Shrinkage.ToString(CultureInfo.InvariantCulture));
			// Material qualities and user calculations share the one Qualities filter. Each match
			// becomes MaterialQualityOutput(name) or UserCalculationOutput(name) set to "1", and
			// anything not matched is simply absent.
			foreach (MaterialQualityDefinition q in FilterHelper.Filter(scenario.ScheduleDefinition.MaterialQualityDefinitions, settings.Qualities))
				s.SetParameter("MaterialQualityOutput(" + q.Name + ")", "1");
			foreach (UserCalculationDefinition c in FilterHelper.Filter(scenario.ScheduleDefinition.UserCalculations, settings.Qualities))
				s.SetParameter("UserCalculationOutput(" + c.Name + ")", "1");

            host.Scripts.RunScript(s.Script);

			UsageLogging.WriteFunctionEnd("Export Bench Plans", 0);
        }

        /// <summary>
        /// Runs the "Create Standard Production Report" script. The report folder comes from the
        /// standard report settings and is resolved against the working directory. The production,
        /// development and material movement reports all share one CSV prefix.
        /// </summary>
        public static void CreateScript_ExportStandardReportsToCSV(Scenario scenario, IScriptedTaskHost host)
		{
            var s = new FunctionScriptBuilder("Create Standard Production Report");

            string trashPath = SchedulingHelper.EnsureTrashPath(scenario);
			string outputFolderPath = SchedulingHelper.EnsureResultsPath(scenario);
			string reportFolderPath = FileTools.GetAbsolutePath(scenario.WorkingDirectory, scenario.StandardReportsSettings.CSVOutputFolder);
			string reportPrefix = scenario.StandardReportsSettings.CSVPrefix;

			s.WorkingDirectory = scenario.WorkingDirectory;
			s.SetFileParameter("LegacyParametersFolder", trashPath);
            s.SetFileParameter("TrashFolder", trashPath);
			s.SetFileParameter("ResultsFolder", outputFolderPath);
			s.SetFileParameter("ReportFolder", reportFolderPath);
			s.SetParameter("ProductionLocationReportPrefix", reportPrefix);
			s.SetParameter("DevelopmentLocationReportPrefix", reportPrefix);
			s.SetParameter("MaterialMovementReportPrefix", reportPrefix);
			// Development location reports are requested whenever Configuration is non-zero, and
			// skipped only when it is zero.
			s.SetParameter("CreateDevelopmentLocationReports", scenario.Configuration != 0 ? "yes" : "no");

            host.Scripts.RunScript(s.Script);
		}

        /// <summary>
        /// Runs the Access export script. It gets the database path made absolute against the
        /// working directory and the table name prefix.
        /// </summary>
        public static void CreateScript_ExportResultsToMSAccess(Scenario scenario, IScriptedTaskHost host)
		{
            string trashPath = SchedulingHelper.EnsureTrashPath(scenario);
			string outputFolderPath = SchedulingHelper.EnsureResultsPath(scenario);
            string databaseFile = scenario.StandardReportsSettings.MSAccessDatabase.GetAbsolutePath(scenario.WorkingDirectory);
			string tablePrefix = scenario.StandardReportsSettings.MSAccessTableNamePrefix;
			// The Access driver is checked before the script is built, so this check comes before
			// anything runs.
			ODBCHelper.CheckDBDriver("Microsoft Access Driver (*.mdb, *.accdb)");

            var s = new FunctionScriptBuilder("Export Production to Microsoft Access Database");

			s.WorkingDirectory = scenario.WorkingDirectory;
            s.SetFileParameter("LegacyParametersFolder", trashPath);
            s.SetFileParameter("TrashFolder", trashPath);
			s.SetFileParameter("ResultsFolder", outputFolderPath);
			s.SetFileParameter("DatabaseFileName", databaseFile);
			s.SetParameter("TableNamePrefix", tablePrefix);

            host.Scripts.RunScript(s.Script);
        }

        /// <summary>
        /// Runs the ODBC export script. The configured driver is checked first, and the server and
        /// driver names are passed as file parameters with the table prefix.
        /// </summary>
        public static void CreateScript_ExportResultsToODBC(Scenario scenario, IScriptedTaskHost host)
		{
            string trashPath = SchedulingHelper.EnsureTrashPath(scenario);
			string outputFolderPath = SchedulingHelper.EnsureResultsPath(scenario);
			string serverName = scenario.StandardReportsSettings.ODBCSource.ServerName;
			string driverName = scenario.StandardReportsSettings.ODBCSource.DriverName;
			string tablePrefix = scenario.StandardReportsSettings.ODBCTableNamePrefix;
			ODBCHelper.CheckDBDriver(driverName);

            var s = new FunctionScriptBuilder("Export Production to ODBC Database");

			s.WorkingDirectory = scenario.WorkingDirectory;
            s.SetFileParameter("LegacyParametersFolder", trashPath);
			s.SetFileParameter("TrashFolder", trashPath);
			s.SetFileParameter("ResultsFolder", outputFolderPath);
			s.SetFileParameter("ServerName", serverName);
			s.SetFileParameter("DriverName", driverName);
			s.SetParameter("TableNamePrefix", tablePrefix);

            host.Scripts.RunScript(s.Script);
        }

        /// <summary>
        /// Writes scheduled periods into the block model. Parameters are prepared on the UI thread,
        /// the location list is chosen, period solids are made for the locations that need them,
        /// and the names and files go into the script as paired lists.
        /// </summary>
        public static void CreateScript_UpdateBlockModelWithPeriodInfo(Scenario scenario, IScriptedTaskHost host)
		{
            UsageLogging.WriteFunctionStart("Update block model");
            var s = new FunctionScriptBuilder("Write Periods to Production Block Model");

			string outputFolderPath = SchedulingHelper.EnsureResultsPath(scenario);
			string legacyTrashPath = SchedulingHelper.EnsureTrashPath(scenario);
			// PrepareParameters runs through host.RunOnUI with WriteResults set, and its bool
			// result is discarded.
			host.RunOnUI<bool>(() => SchedulingHelper.PrepareParameters(scenario, new PrepareParametersOptions { WriteResults = true }));
			string locationsWilcard;

			// A wildcard of exactly "*" is expanded into a ';'-joined list of the active locations
			// whose geological source is not a Vulcan block model. Any other wildcard text is
			// passed through unchanged. Example: with Pit1 and Pit2 active and Pit3 inactive, "*"
			// leaves Pit3 out of the joined list.
			if("*" == scenario.BlockModelUpdatesSettings.LocationsWildcard.ToString())
            {
			   locationsWilcard = MaterialHolderHelper.Join(scenario.ScheduleDefinition.Locations.Where(l=>l.Active && !GeologicalSourceHelper.IsVulcanBlockModel(l.GeologicalSource)), ";");
            }
            else
            {
               locationsWilcard = scenario.BlockModelUpdatesSettings.LocationsWildcard.ToString();
            }
			
			string attrName = scenario.BlockModelUpdatesSettings.BlockModelAttributeName;
            // The script expects the words "yes" or "no", not a boolean.
            string clearAttr = scenario.BlockModelUpdatesSettings.ClearAttribute ? "yes" : "no";
            List<string> locationNames;
            List<string> locationSolidFilenames;
            GetLocationSolidsAndFilenames(scenario, host, out locationNames, out locationSolidFilenames);

            s.WorkingDirectory = scenario.WorkingDirectory;
            s.SetFileParameter("LegacyParametersFolder", legacyTrashPath);
            s.SetFileParameter("TrashFolder", legacyTrashPath);
			s.SetFileParameter("ResultsFolder", outputFolderPath);
			s.SetParameter("Locations", locationsWilcard);
			s.SetParameter("BlockModelAttributeName", attrName);
			s.SetParameter("ClearBlockModelAttribute", clearAttr);
            // The two lists are parallel: entry i of the names goes with entry i of the files.
            // GetLocationSolidsAndFilenames fills them together to keep them that way.
            s.SetListParameter("PeriodSolidsForLocations_Names", locationNames);
            s.SetFileListParameter("PeriodSolidsForLocations_Files", locationSolidFilenames);

            host.Scripts.RunScript(s.Script);

            UsageLogging.WriteFunctionEnd("Update block model", 0);
        }

        /// <summary>
        /// Find columns in reports that are using unsplit activities that require it.
        /// </summary>
        /// <param name="scenario">The scenario to process.</param>
        /// <returns>List of reports with invalid columns, where each report is mapped to a list of activity names.</returns>
        public static Dictionary<CustomReportDefinition, IList<string>> FindInvalidDetailedReportActivities(Scenario scenario)
        {
            // Returns, for each active detailed custom report, the column codes that name a
            // non-constant activity with Polygon splitting chosen but SplittingEnabled off. Names
            // are compared ignoring case. Reports with no such column are absent, so an empty
            // dictionary means nothing was found.
            Dictionary<CustomReportDefinition, IList<string>> found = new Dictionary<CustomReportDefinition, IList<string>>();

            // Find the activities that are not split.
            var activityNames = scenario.ScheduleDefinition.ActivitySetup.Activities
                                        .Where(activity => !activity.SplittingEnabled && activity.Splitting == ActivitySplitting.Polygon && activity.Type != ActivityType.Constant)
                                        .Select(activity => activity.Name);

            // Okay. Now we need to find detailed reports.
            var detailedReports = scenario.ScheduleDefinition.CustomReports
                                            .Where(report => report.Active && report.ReportType == CustomReportType.Detailed);

            // Now we need to find their columns.
            var columns = detailedReports  .SelectMany(report => report.CodeGroups,               (report, codegroup) => new { report, codegroup })
                                           .SelectMany(a => a.codegroup.Columns,                  (a, column)         => new { a.report, column })
                                           .Where(a => activityNames.Contains(a.column.Code.Name, StringComparer.OrdinalIgnoreCase))
                                           .Select(a => a.report);

            // Distinct collapses a report that has several matching columns into one entry. This
            // is needed because Dictionary.Add below throws on a duplicate key.
            CustomReportDefinition[] reportsWithErrors = columns.Distinct().ToArray();

            foreach( var reportWithErrors in reportsWithErrors)
            {
                // Names are collected in column order, spelled as in the column rather than the
                // activity, and repeated if several columns use the same activity. activityNames
                // is a deferred query and is evaluated again for every column tested.
                IList<string> actNames = reportWithErrors.CodeGroups.SelectMany(cg => cg.Columns, (cg, col) => new { cg, col })
                                                                    .Where(a => activityNames.Contains( a.col.Code.Name , StringComparer.OrdinalIgnoreCase))
                                                                    .Select(a => a.col.Code.Name)
                                                                    .ToList();

                found.Add(reportWithErrors, actNames);
            }

            return found;
        }

		/// <summary>
		/// Picks the locations that the block-model wildcard accepts and for which
		/// CanCreateSolidsWithoutTcl holds. It creates their solids with a creator that has no
		/// output folder or date format. It returns only the pairs whose DTM file exists on disk,
		/// so a location with no file is dropped from both lists together.
		/// </summary>
		private static void GetLocationSolidsAndFilenames(Scenario scenario, IScriptedTaskHost host, out List<string> locationNames, out List<string> locationSolidFilenames)
		{
			List<LocationDefinition> locationsToDig = new List<LocationDefinition>();
			foreach (LocationDefinition location in scenario.ScheduleDefinition.Locations)
			{
				if(scenario.BlockModelUpdatesSettings.LocationsWildcard.AcceptItem(location))
				{
					// Each location is tested on its own by wrapping it in a one-element array.
					if (MiningLocationBlockCreator.CanCreateSolidsWithoutTcl(scenario, new LocationDefinition[] { location }))
                        locationsToDig.Add(location);
				}
			}

			var creator = new MiningLocationBlockCreator(scenario, null, GeometrySourceTypeInfoManager.DratatoDtmFileTypeInfo, null, host);
			var locAndFile = creator.CreateSolidsForUndergroundLocations(locationsToDig, false, progress : host.Progress);
			locationNames = new List<string>();
			locationSolidFilenames = new List<string>();
			foreach (var solid in locAndFile)
			{
				// The File.Exists check keeps the two output lists in step: a name is added only
				// when its file is added too.
				if (File.Exists(solid.DTMFile))
				{
					locationNames.Add(solid.Location.Name);
					locationSolidFilenames.Add(solid.DTMFile);
				}
			}
		}

        /// <summary>
        /// Replaces any extension with .csv and drops any folder part of csvFilename before
        /// resolving against reportOutput. Example: "out\Summary.xlsx" with reportOutput "Reports"
        /// gives Summary.csv under Reports, made absolute by FileTools.GetAbsolutePath.
        /// </summary>
        public static string GetAbsoluteCSVFilename(string reportOutput, string csvFilename)
        {
			// Sometimes people might pass an excel filename.
			string csvName = Path.GetFileNameWithoutExtension(csvFilename) + ".csv";

			// Just incase the report output folder has a /, but the file doesn't. (and vice versa)
            return FileTools.GetAbsolutePath(reportOutput, csvName);
        }

        /// <summary>
        /// Builds a template workbook whose cells are formulas that refer to the same cell of a
        /// second workbook. That second workbook carries the CSV's path and has a sheet named after
        /// the CSV. Heading rows and result rows are set up separately, so each part uses its own
        /// column count. Save failures are logged, not thrown.
        /// </summary>
        public static void CreateExcelTemplate(string csvFilename, string templateFilename, string reportDateTimeFormat, int headingRowCount)
        {
            // An empty result covers both a missing file and a file that could not be read. The
            // template is not created in either case. Blank lines are rows of the CSV as Excel opens
            // it, so they are kept and each template row mirrors the CSV row of its number.
            var rows = CSVTools.LoadCSVAsArray(csvFilename, System.Text.Encoding.Default, CSVTools.CSVOptions.FileExistsCheck | CSVTools.CSVOptions.KeepEmptyLines);
            if (rows.Length == 0)
            {
                MSLog.Error("Create Template", "Unable to load the CSV report", string.Format("Please esnure the CSV report file '{0}' has been created and is not open in Excel.", csvFilename));
                return;
            }

            IWorkbook w = Factory.GetWorkbook();
            w.FullName = templateFilename;
			// A new workbook's one default sheet is reused. Otherwise a sheet is added.
			IWorksheet ws = w.Worksheets.Count == 1 ? w.Worksheets[0] : w.Worksheets.Add();
            // The sheet takes the CSV's base name, so a CSV called Summary.csv gives a sheet named
            // Summary.
            ws.Name = Path.GetFileNameWithoutExtension(csvFilename);
            IWorkbook tw = w.WorkbookSet.Workbooks.Add(); // using the same workbook set adds autocomplete to the column names.
            // The scratch workbook's full name and sheet name are what the external addresses
            // written by SetUpFormulas refer to, so both must match the CSV file.
            tw.FullName = csvFilename;
            IWorksheet tws = tw.Worksheets.Add();
            tws.Name = Path.GetFileNameWithoutExtension(csvFilename);

            var outputRange = ws.Cells;
            var csvRange = tws.Cells;

            // Headings and results are measured separately because they can differ in width.
            // Example: two heading rows of 3 columns above result rows 12 columns wide give 3 and
            // 12.
            int csvHeadingColumnCount = CSVTools.GetColumnCount(rows.Take(headingRowCount));
            int csvResultsColumnCount = CSVTools.GetColumnCount(rows.Skip(headingRowCount));

            int csvRowCount = CSVTools.GetRowCount(rows);

            SetUpFormulas(reportDateTimeFormat, rows.Take(headingRowCount), csvRange, outputRange, csvHeadingColumnCount);
            // For the results, both ranges start headingRowCount rows down from the sheet origin,
            // so row 0 inside SetUpFormulas is sheet row headingRowCount. With 2 heading rows, the
            // first result lands on sheet row index 2, which is Excel row 3.
            SetUpFormulas(reportDateTimeFormat, rows.Skip(headingRowCount), csvRange[headingRowCount,0,csvRange.RowCount-headingRowCount-1, csvRange.ColumnCount-1], outputRange[headingRowCount, 0, outputRange.RowCount - headingRowCount - 1, outputRange.ColumnCount - 1], csvResultsColumnCount);

            // Auto-fit runs after every cell is filled, so column widths take in both headings and
            // results.
            ws.Cells.Columns.AutoFit();

            try
            {
                // Names that FileTools treats as Excel 97 are saved as Excel8 (.xls). Everything
                // else is saved as OpenXML.
                FileFormat fileFormat = FileTools.IsFilenameExcel97(templateFilename) ? FileFormat.Excel8 : FileFormat.OpenXMLWorkbook;
                w.SaveAs(templateFilename, fileFormat);
            }
            catch (Exception)
            {
                MSLog.Error("Create Template", "Unable to save the Excel template", string.Format("Please ensure the Excel workbook '{0}' is not open in Excel.", templateFilename));
            }
            // Disposing the shared workbook set covers both the template and the scratch workbook.
            // It runs whether or not the save succeeded.
            w.WorkbookSet.Dispose();
        }

        /// <summary>
        /// Loops column by column and, within each column, row by row through csv, which is
        /// enumerated again for every column. Each output cell gets a formula that shows the CSV
        /// cell's value, or an empty string when that cell is blank. Example: at row 0, column 0
        /// the formula is =IF(X&lt;&gt;"",X,"") where X is the absolute external address of the CSV
        /// sheet's first cell.
        /// </summary>
        private static void SetUpFormulas(string reportDateTimeFormat, IEnumerable<string[]> csv, IRange csvWorksheet, IRange output, int columnCount)
        {
            for (int column = 0; column < columnCount; ++column)
            {
                int row = 0;
                foreach (string[] str in csv)
                {
                    IRange csvCell = csvWorksheet.Cells[row, column] ;
                    var csvCellAddress = csvCell.GetAddress(true, true, ReferenceStyle.A1, true, output);
                    output[row, column].Formula = string.Format("=IF({0}<>\"\",{0},\"\")", csvCellAddress);
                    DateTime dateTime;
                    double dummy;
                    // A cell gets the report's date format only when its text parses as a date but
                    // not as a number, so "12" or "3.5" keep the general format. The length test
                    // skips short rows. Both parses use the current culture.
                    if (column < str.Length && DateTime.TryParse(str[column], out dateTime) && !double.TryParse(str[column], out dummy))
                        output[row, column].NumberFormat = DateTimeHelper.MineSchedFormatToDotNetFormat(reportDateTimeFormat);
                    row++;
                }
            }
        }

		/// <summary>
		/// Adds <see cref="SeriesDefinition"/> structures to <paramref name="seriesList"/> based on the quality
		/// target rules in <paramref name="schedule.QualityTargetRules"/>.
		/// </summary>
		/// <param name="schedule">The source of qualities target rules.</param>
		/// <param name="seriesList">The existing source of series specifications.</param>
		public static void AddQualityTargets(ScheduleDefinition schedule, ICollection<SeriesDefinition> seriesList)
		{
			// Adds one bar series on the left axis for each active quality target rule. It charts
			// the rule's target code for material added at the rule's destination, limited to the
			// rule's material classes, with development locations excluded.
			foreach(QualityTargetRule qtr in schedule.QualityTargetRules)
			{
				if( qtr.Active )
				{
                    SeriesDefinition series = new SeriesDefinition();
                    series.ChartedQuality = qtr.TargetCode;
                    series.Type = SeriesDefinition.ChartType.Bar;
                    series.Axis = SeriesDefinition.ChartAxis.Left;
                    series.Materials = qtr.MaterialClassesWildcard;
                    series.Movement = CustomReportMaterialMovement.Added;
                    // The destination name becomes a filter over the schedule's material holders.
                    // EmptyWildcardBehaviour.AppearsEmpty sets how an empty name is treated.
                    series.ProductionStockpileAndFillLocations = FilterHelper.WildcardToFilter(qtr.DestinationLocationName, FilterHelper.EmptyWildcardBehaviour.AppearsEmpty, schedule.MaterialHoldersLookup, true);
					series.DevelopmentLocations = FilterHelper.Nothing;
					// A series already in the list, by SeriesDefinition's equality, is not added
					// again.
					if (!seriesList.Contains(series))
						seriesList.Add(series);
				}
			}
		}

		/// <summary>
		/// Creates a chart definition that stores all quality targets in a single chart.
		/// </summary>
		/// <param name="schedule">The source of quality targets.</param>
		/// <returns>An instance of <see cref="ChartDefinition"/> containing the quality targets chart.</returns>
		public static ChartDefinition CreateQualityTargetsChart(ScheduleDefinition schedule)
		{
			// Builds the same series as CreateQualityTargetsReport, but puts them in a
			// ChartDefinition.
			ChartDefinition chart = new ChartDefinition();
			chart.Title = Localizer.Format(() => Resources.Title_QualityTargets_Chart);
			AddQualityTargets(schedule, chart.Series);
			return chart;
		}

		/// <summary>
		/// Creates a dashboard that stores all quality targets in a single chart.
		/// </summary>
		/// <param name="schedule">The source of quality targets.</param>
		/// <returns>An instance of <see cref="DashboardReport"/> containing the quality targets dashboard.</returns>
		public static DashboardReport CreateQualityTargetsReport(ScheduleDefinition schedule)
		{
            // Uses the same title resource as the chart version, so both show the same heading.
            DashboardReport report = new DashboardReport()
            {
                Title = Localizer.Format(() => Resources.Title_QualityTargets_Chart),
            };
			AddQualityTargets(schedule, report.Series);
			return report;
		}

		/// <summary>
		/// Creates a chart definition that stores material added to processes.
		/// </summary>
		/// <param name="schedule">The source schedule.</param>
		/// <returns>An instance of <see cref="ChartDefinition"/> containing the material added to processes chart.</returns>
		public static ChartDefinition CreateAddedToProcessesChart(ScheduleDefinition schedule)
		{
            var chartDefinition = new ChartDefinition()
            {
                Title = Localizer.Format(() => Resources.Title_AddedToProcesses_Chart),
            };

			// MakeFlags removes volume and length, so mass and the other qualities are charted.
			// Each quality adds one series per active process. Example: 3 qualities and 4 active
			// processes give 12 series.
			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeVolume | QualitiesFlags.IncludeLength)))
			{
				// The explicit conversion turns the ChartableQuality into the quality string that
				// the series stores.
				string qualityString = (string)quality;
				AddLocationsToChart(schedule, schedule.Processes, chartDefinition.Series, qualityString, CustomReportMaterialMovement.Added);
			}

			return chartDefinition;
		}

		/// <summary>
		/// Creates a chart definition that stores material removed from locations.
		/// </summary>
		/// <param name="schedule">The source schedule.</param>
		/// <returns>An instance of <see cref="ChartDefinition"/> containing the material removed from locations chart.</returns>
		public static ChartDefinition CreateRemovedFromMiningChart(ScheduleDefinition schedule)
		{
            var chartDefinition = new ChartDefinition()
            {
                Title = Localizer.Format(() => Resources.Title_RemovedFromMiningLocations_Chart),
            };

			// Uses the same qualities as the processes chart, with mining locations and the
			// Removed movement.
			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeVolume | QualitiesFlags.IncludeLength)))
			{
				string qualityText = (string)quality;
				AddLocationsToChart(schedule, schedule.MiningLocations, chartDefinition.Series, qualityText, CustomReportMaterialMovement.Removed);
			}

			return chartDefinition;
		}

		/// <summary>
		/// Creates a dashboard that stores material removed from locations, plus axis labels.
		/// </summary>
		/// <param name="schedule">The source schedule.</param>
		/// <returns>An instance of <see cref="DashboardReport"/> containing the material removed from locations report.</returns>
		public static DashboardReport CreateRemovedFromMiningReport(ScheduleDefinition schedule)
		{
			DashboardReport report = new DashboardReport()
			{
				Title = Localizer.Format(() => Resources.Title_RemovedFromMiningLocations_Chart),
			};

			// Builds the same series as CreateRemovedFromMiningChart, but puts them in a
			// DashboardReport.
			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeVolume | QualitiesFlags.IncludeLength)))
			{
				string qualityText = (string)quality;
				AddLocationsToChart(schedule, schedule.MiningLocations, report.Series, qualityText, CustomReportMaterialMovement.Removed);
			}

			return report;
		}

		/// <summary>
		/// Creates a dashboard that stores material added to processes.
		/// </summary>
		/// <param name="schedule">The source schedule.</param>
		/// <returns>An instance of <see cref="DashboardReport"/> containing the material added to processes dashboard.</returns>
		public static DashboardReport CreateAddedToProcessesReport(ScheduleDefinition schedule)
		{
			DashboardReport report = new DashboardReport()
			{
				Title = Localizer.Format(() => Resources.Title_AddedToProcesses_Chart)
			};

			// Unlike the chart version, only volume is excluded here, so LENGTH is charted as
			// well.
			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeVolume)))
			{
				string qualityString = (string)quality;
				AddLocationsToChart(schedule, schedule.Processes, report.Series, qualityString, CustomReportMaterialMovement.Added);
			}

			return report;
		}

		/// <summary>
		/// Creates a chart definition that stores material removed from locations.
		/// </summary>
		/// <param name="schedule">The source schedule.</param>
		/// <returns>An instance of <see cref="ChartDefinition"/> containing the material removed from locations chart.</returns>
		public static ChartDefinition CreateRemovedFromHeadingsChart(ScheduleDefinition schedule)
		{
			ChartDefinition chartDefinition = new ChartDefinition();
			chartDefinition.Title = Localizer.Format(() => Resources.Title_RemovedFromHeadingLocations_Chart);

			// Mass and volume are excluded. Each quality adds one series covering all headings,
			// not one per heading.
			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeMass | QualitiesFlags.IncludeVolume)))
			{
				string qualityText = (string)quality;
				AddAllHeadingsToChart(schedule, chartDefinition.Series, qualityText, CustomReportMaterialMovement.Removed);
			}

			return chartDefinition;
		}

		/// <summary>
		/// Creates a dashboard that stores material removed from locations.
		/// </summary>
		/// <param name="schedule">The source schedule.</param>
		/// <returns>An instance of <see cref="DashboardReport"/> containing the material removed from locations report.</returns>
		public static DashboardReport CreateRemovedFromHeadingsReport(ScheduleDefinition schedule)
		{
			DashboardReport report = new DashboardReport();
			// Unlike the chart version, this takes its title from the _Report resource, not the
			// _Chart one.
			report.Title = Localizer.Format(() => Resources.Title_RemovedFromHeadingLocations_Report);

			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeMass | QualitiesFlags.IncludeVolume)))
			{
				string qualityText = (string)quality;
				AddAllHeadingsToChart(schedule, report.Series, qualityText, CustomReportMaterialMovement.Removed);
			}

			return report;
		}

		/// <summary>
		/// Updates the value table of every chart panel in <paramref name="scenario"/>.
		/// </summary>
		/// <param name="scenario">The scenario.</param>
		public static void UpdateSeriesDefinitionsFromScenarioCache(Scenario scenario, IEnumerable<IHasSeriesDefinitions> parts)
		{
			// For each part that has series, builds a table with a "Period Number" column and one
			// column per series, named by its friendly name and filled from the cached reported
			// values. Parts with no series keep their current Values.
			foreach (IHasSeriesDefinitions part in parts)
			{
				// The log block is closed when the using ends, even if building the table throws.
				using (MSLog.Block(false, "Updating chart", part.ToString()))
				{
					if (part.SeriesDefinitions.Any())
					{
                        int periodCount = scenario.ScheduleDefinition.TotalPeriodCount;
                        CachedResultValues reportedValues = scenario.CachedResults.ReportedValues;
                        var allSeriesWithResults = part.SeriesDefinitions
                            .Select(series => new { series, cachedSeries = new CachedReportingColumn(series) })
                            .Select(a => new { a.series, a.cachedSeries, hasSeries = reportedValues[a.cachedSeries].Length > 0 });

						var seriesWithValues = allSeriesWithResults
							.Select(a => new 
                                { 
                                    a, 
                                    friendlyName = a.series.GetFriendlyName(scenario.Configuration)
                                })
							.Select(a => new
								{
									a.friendlyName,
									seriesValues = a.a.hasSeries ? reportedValues[a.a.cachedSeries] : new string[periodCount+1] 
								}) ;
						// Building the array once keeps values and friendly names in the same
						// order. It also stops the queries above from running twice.
						var seriesArray = seriesWithValues.ToArray() ;

						string[][] csv = MakeCSVFromSeriesValues(periodCount, seriesArray.Select( s => s.seriesValues).ToArray(), seriesArray.Select( s => s.friendlyName ).ToArray());

						// HeadingNamesInFirstRow makes row 0 (the series titles) the column names
						// of the DataTable.
						DataTable table = CSVTools.CSVToDataTable(csv.ToArray(), CSVTools.ColumnCreationMethod.HeadingNamesInFirstRow);
						part.Values = table;
					}
				}
			}
		}

		/// <summary>
		/// Converts period/series data into a CSV array.
		/// </summary>
		/// <param name="periodCount">The number of periods.</param>
		/// <param name="seriesValues">The series values.  The first index represents the series, the second index represents the period.</param>
		/// <param name="seriesTitles">The series titles.</param>
		/// <returns>A CSV array.</returns>
		private static string[][] MakeCSVFromSeriesValues(int periodCount, string[][] seriesValues, string[] seriesTitles)
		{
			// Create an array of strings.  The first index is the period.  The second index
			// is the column.
			string[][] result = new string[periodCount + 1][];

			// Transfer the data across.
			for (int row = 0 ; row < result.Length ; ++row)
			{
				// The result has periodCount+1 rows and one more column than there are series. Row
				// 0 holds titles, and row r starts with r. Example: periodCount 2 and one series
				// ["x","10","20"] titled Ore give [Period Number, Ore], [1, 10], [2, 20]. Index 0
				// of each series is never read.
				result[row] = new string[ seriesValues.Length+1 ] ;

				if (row == 0)
					result[row][0] = "Period Number";
				else
					result[row][0] = row.ToString(CultureInfo.InvariantCulture) ;

				for (int seriesIndex = 0 ; seriesIndex < seriesValues.Length ; ++seriesIndex)
				{
					if (row == 0)
						result[row][seriesIndex+1] = seriesTitles[seriesIndex];
					else
					{
						// A series shorter than the row count yields null for the missing periods
						// instead of throwing.
						result[row][seriesIndex+1] = row < seriesValues[seriesIndex].Length ? seriesValues[seriesIndex][row] : null ;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Adds line series definitions for a set of locations.
		/// </summary>
		/// <typeparam name="T">The type of location to add.  This can be an instance of <see cref="ProcessDefinition"/>,
		/// <see cref="LocationDefinition"/> or <see cref="StockpileDefinition"/>, or anything else able to supply material.</typeparam>
		/// <param name="schedule">The schedule to process.</param>
		/// <param name="locations">The list of locations to add.</param>
		/// <param name="seriesList">The existing list of series.</param>
		/// <param name="quality">The name of the quality to chart.</param>
		/// <param name="movement">How material is moved at each location.</param>
		/// <remarks>All locations are currently assumed to be material holders.</remarks>
		private static void AddLocationsToChart<T>(ScheduleDefinition schedule, IEnumerable<T> locations, ICollection<SeriesDefinition> seriesList, string quality, CustomReportMaterialMovement movement) where T : IMaterialHolder
		{
			// Adds one series per active holder, tied to that holder by SpecificItemFilter. MASS
			// and VOLUME become lines on the left axis, and every other quality becomes bars on
			// the right. All materials, resources and text parameters are included, and no
			// development locations. No duplicate check is made.
			foreach (T t in locations)
			{
				IMaterialHolder holder = t;
				if (holder.Active)
				{
                    SeriesDefinition series = new SeriesDefinition();
                    series.ChartedQuality = quality;
                    if (quality == "MASS" || quality == "VOLUME")
                    {
                        series.Type = SeriesDefinition.ChartType.Line;
                        series.Axis = SeriesDefinition.ChartAxis.Left;
                    }
                    else
                    {

                        series.Type = SeriesDefinition.ChartType.Bar;
                        series.Axis = SeriesDefinition.ChartAxis.Right;
                    }
					series.Materials = FilterHelper.All;
					series.Movement = movement;
                    series.ProductionStockpileAndFillLocations = new SpecificItemFilter(holder);
					series.DevelopmentLocations = FilterHelper.Nothing;
					series.Resources = FilterHelper.All;
                    series.TextParameters = FilterHelper.All;
                    seriesList.Add(series);
				}
			}
		}

		/// <summary>
		/// Adds a series definition covering all development headings.
		/// </summary>
		/// <param name="schedule">The schedule to process.</param>
		/// <param name="seriesList">The existing list of series.</param>
		/// <param name="quality">The name of the quality to chart.</param>
		/// <param name="movement">How material is moved at each location.</param>
		private static void AddAllHeadingsToChart(ScheduleDefinition schedule, ICollection<SeriesDefinition> seriesList, string quality, CustomReportMaterialMovement movement)
		{
			// Adds a single series for all headings. Here LENGTH is the line on the left axis and
			// every other quality is bars on the right, the reverse of the location rule above.
			// Production, stockpile and fill locations are excluded.
			SeriesDefinition series = new SeriesDefinition();
			series.ChartedQuality = quality;
			if (quality == "LENGTH")
			{
				series.Type = SeriesDefinition.ChartType.Line;
				series.Axis = SeriesDefinition.ChartAxis.Left;
			}
			else
			{

				series.Type = SeriesDefinition.ChartType.Bar;
				series.Axis = SeriesDefinition.ChartAxis.Right;
			}
			series.Materials = FilterHelper.All;
			series.Movement = movement;
			series.ProductionStockpileAndFillLocations = FilterHelper.Nothing;
			series.DevelopmentLocations = FilterHelper.All;
			series.Resources = FilterHelper.All;
			series.TextParameters = FilterHelper.All;
			seriesList.Add(series);
		}

		/// <summary>
		/// Adds line series definitions for a set of development headings.
		/// </summary>
		/// <param name="schedule">The schedule to process.</param>
		/// <param name="headings">The list of headings to add.</param>
		/// <param name="seriesList">The existing list of series.</param>
		/// <param name="quality">The name of the quality to chart.</param>
		/// <param name="movement">How material is moved at each location.</param>
		private static void AddHeadingsToChart(ScheduleDefinition schedule, IEnumerable<Heading> headings, ICollection<SeriesDefinition> seriesList, string quality, CustomReportMaterialMovement movement)
		{
			// Same rule as AddAllHeadingsToChart, but limited to the given headings. Their names
			// are joined into one wildcard, so headings H1 and H2 give the filter "H1;H2".
			SeriesDefinition series = new SeriesDefinition();
			series.ChartedQuality = quality;
			if (quality == "LENGTH")
			{
				series.Type = SeriesDefinition.ChartType.Line;
				series.Axis = SeriesDefinition.ChartAxis.Left;
			}
			else
			{

				series.Type = SeriesDefinition.ChartType.Bar;
				series.Axis = SeriesDefinition.ChartAxis.Right;
			}
			series.Materials = FilterHelper.All;
			series.Movement = movement;
			series.ProductionStockpileAndFillLocations = FilterHelper.Nothing;
			series.DevelopmentLocations = new WildcardFilter(string.Join(";", headings.Select(h => h.Name).ToArray()));
			series.Resources = FilterHelper.All;
			series.TextParameters = FilterHelper.All;
			seriesList.Add(series);
		}

		/// <summary>
		/// Creates a chart that shows stockpile balances.
		/// </summary>
		/// <param name="schedule">The schedule to process.</param>
		/// <returns>An instance of <see cref="ChartDefinition"/> containing the stockpile balances chart.</returns>
		public static ChartDefinition CreateStockpileBalancesChart(ScheduleDefinition schedule)
		{
            var chartDefinition = new ChartDefinition()
            {
                Title = Localizer.Format(() => Resources.Title_StockpileBalances_Chart),
            };

			// Mass is excluded. Each remaining quality adds a Balance series per active stockpile.
			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeMass)))
			{
				string qualityText = (string)quality;
				AddLocationsToChart(schedule, schedule.Stockpiles, chartDefinition.Series, qualityText, CustomReportMaterialMovement.Balance);
			}

			return chartDefinition;
		}

		/// <summary>
		/// Creates a dashboard that shows stockpile balances.
		/// </summary>
		/// <param name="schedule">The schedule to process.</param>
		/// <returns>An instance of <see cref="DashboardReport"/> containing the stockpile balances report.</returns>
		public static DashboardReport CreateStockpileBalancesReport(ScheduleDefinition schedule)
		{
			DashboardReport report = new DashboardReport()
			{
				Title = Localizer.Format(() => Resources.Title_StockpileBalances_Chart),
			};

			// Builds the same series as CreateStockpileBalancesChart, but puts them in a
			// DashboardReport.
			foreach (ChartableQuality quality in GetChartableQualities(schedule, MakeFlags(schedule, QualitiesFlags.IncludeMass)))
			{
				string qualityText = (string)quality;
				AddLocationsToChart(schedule, schedule.Stockpiles, report.Series, qualityText, CustomReportMaterialMovement.Balance);
			}

			return report;
		}

		/// <summary>
		/// Makes a <see cref="QualitiesFlags"/> value that includes all qualities except for the items in 
		/// <paramref name="except"/>.
		/// </summary>
		/// <param name="schedule">The source schedule.</param>
		/// <param name="except">The qualities to exclude.</param>
		/// <returns>A <see cref="QualitiesFlags"/> value containing all possibilities from the old
		/// <see cref="QualitiesFlags"/> value except for the items in <paramref name="except"/>.</returns>
		private static OutputsHelper.QualitiesFlags MakeFlags(ScheduleDefinition schedule, QualitiesFlags except)
		{
			// Starts from IncludeAll, clears the excepted bits, and also clears IncludeTKM when
			// the schedule has no haul routes. Example: excepting IncludeVolume|IncludeLength
			// (0x0042) with no haul routes gives 0xFFFF & ~0x0042 & ~0x0020 = 0xFF9D.
			QualitiesFlags qf = QualitiesFlags.IncludeAll;

			qf &= ~except;

			if (!schedule.HaulRoutes.Any())
				qf &= ~QualitiesFlags.IncludeTKM;

			return qf;
		}

		/// <summary>
		/// Finds the equivalent series in a chart for a quality target.
		/// </summary>
		/// <param name="chartDef">The chart definition to search.</param>
		/// <param name="qt">The quality target for which a series is required.</param>
		/// <returns>An instance of <see cref="SeriesDefinition"/> equivalent to the
		/// quality in the quality target.  If one cannot be found, <c>null</c> will be
		/// returned.
		/// </returns>
		public static SeriesDefinition FindSeriesForQualityTarget(ChartDefinition chartDef, QualityTarget qt)
		{
			// Returns the first series that matches on all three points: its charted quality
			// equals the target's quality, its location filter accepts the target's destination,
			// and its material filter accepts at least one of the target's material classes. A
			// target with no material classes never matches, because Any over an empty list is
			// false.
			return chartDef.Series.FirstOrDefault(series =>
						(ChartableQuality)qt.Quality == series.ChartedQuality &&
						series.ProductionStockpileAndFillLocations.AcceptItem(qt.Destination) &&
						qt.MaterialClasses.Any(m => series.Materials.AcceptItem(m)));
		}

		#endregion Charting stuff

		#region Development 3D View stuff
		/// <summary>
		/// Holds one row of the development progress table. MaterialQualityValues maps a material
		/// name to a map from quality or parameter name to value. Once
		/// GetDevelopmentProgressInfoFromRow has filled it, every material holds VOLUME and MASS.
		/// </summary>
		internal class DevelopmentProgressInfo
		{
			public DevelopmentProgressInfo()
			{
				// Both dictionaries are created here, so code that adds to them never starts from
				// null unless a setter replaces them.
				MaterialQualityValues = new Dictionary<string, Dictionary<string, double>>();
				TextUserParameterValues = new Dictionary<string, string>();
			}
			public string HeadingName { get; set; }
			public int Period { get; set; }
			public DateTime StartDate { get; set; }
			public DateTime EndDate { get; set; }
			public double StartLength { get; set; }
			public double EndLength { get; set; }

			public Dictionary<string, Dictionary<string, double>> MaterialQualityValues { get; set; }
            public Dictionary<string, string> TextUserParameterValues { get; set; }
		}

		/// <summary>
		/// Reads Heading, Period Number, the start and end lengths and the start and end dates by
		/// direct column access, so those columns must exist. Every other column goes through
		/// SafeGetRowValue and yields null when missing. The columnInTable cache is shared across
		/// all rows of one table.
		/// </summary>
		private static DevelopmentProgressInfo GetDevelopmentProgressInfoFromRow(Scenario scenario, DataRow row, Dictionary<string, bool> columnInTable)
		{
			DevelopmentProgressInfo info = new DevelopmentProgressInfo();
			info.HeadingName = row.Field<string>("Heading");
			// The (int) cast drops any fraction, so 2.9 reads as period 2. An empty value gives
			// period 1, and empty lengths give 0.
			info.Period = (int) (row["Period Number"].ToDecimal() ?? 1);
			info.StartLength = row["Start Length"].ToDouble() ?? 0.0;
			info.EndLength = row["End Length"].ToDouble() ?? 0.0;
			info.StartDate = row["Start Date"].ToDateTime("dd/mm/yyyy");
			info.EndDate = row["End Date"].ToDateTime("dd/mm/yyyy");

            // For each text parameter, a missing column gives the parameter's BackgroundText. A
            // present column gives its value as text, and a DBNull cell gives an empty string.
            // Entries are keyed by Code, and two parameters with the same Code would make Add
            // throw.
            foreach( UserDefinedParameterDefinition textUserParameter in scenario.ScheduleDefinition.UserDefinedParameters.Where( up => up.Type == UserDefinedParameterType.Text))
            {
                object columnValueObject = SafeGetRowValue(row, textUserParameter.Code, columnInTable);
                string columnValue = columnValueObject != null ? columnValueObject.ToString() : textUserParameter.BackgroundText;

                info.TextUserParameterValues.Add(textUserParameter.Code, columnValue ?? string.Empty);
            }

			foreach (MaterialClassDefinition mat in scenario.ScheduleDefinition.MaterialClasses)
			{
				// Each material gets its own inner dictionary, created the first time its name is
				// seen.
				if (!info.MaterialQualityValues.ContainsKey(mat.Name))
					info.MaterialQualityValues.Add(mat.Name, new Dictionary<string, double>());
				Dictionary<string, double> qualityDictionary = info.MaterialQualityValues[mat.Name];

				// Columns are named material:measure, such as Ore:Volume. A missing column or a
				// non-numeric value stores 0.
				double tempVolume = SafeGetRowValue(row, mat.Name + ":Volume", columnInTable).ToDouble() ?? 0.0;
				double tempMass = SafeGetRowValue(row, mat.Name + ":Mass", columnInTable).ToDouble() ?? 0.0;

				qualityDictionary.Add("VOLUME", tempVolume);
				qualityDictionary.Add("MASS", tempMass);

				foreach (MaterialQualityDefinition qual in scenario.ScheduleDefinition.MaterialQualityDefinitions)
				{
					// A quality is stored only when its column exists and holds a number, so a
					// missing key later means there was no value.
					double? tempQuality = SafeGetRowValue(row, mat.Name + ":" + qual.Name, columnInTable).ToDouble();
					if (tempQuality.HasValue)
						qualityDictionary.Add(qual.Name, tempQuality.Value);
				}

				foreach (UserDefinedParameterDefinition user in scenario.ScheduleDefinition.UserDefinedParameters.Where(up => up.Type == UserDefinedParameterType.Numeric))
				{
					string qualifiedColumnName = mat.Name + ":" + user.Name;
					// The default is the parameter's BackgroundNumber. When the results have a
					// column for this material:parameter pair, its value replaces the default even
					// if it is null, and then nothing is stored. Example: BackgroundNumber 5 with
					// no Ore:Density column stores 5, while an Ore:Density column holding a blank
					// stores nothing.
					double? userValue = (double)user.BackgroundNumber;
					double? valueFromResultsSheet = SafeGetRowValue(row, qualifiedColumnName, columnInTable).ToDouble();
					// Indexing works here because the SafeGetRowValue call just above has put this
					// name into columnInTable. Moving this test before that call would throw
					// KeyNotFoundException.
					if (columnInTable[qualifiedColumnName]) // do we have a column in results for this material:user pair?
						userValue = valueFromResultsSheet;
					if (userValue.HasValue)
						qualityDictionary.Add(user.Name, userValue.Value);
				}

			}

			return info;
		}

		/// <summary>
		/// Turns one progress row into the string array attached to each chunk. The order is
		/// period, start date, end date and heading, then for each material its name, volume, mass,
		/// one entry per quality and one per numeric parameter (empty when absent), then every text
		/// parameter. Example: period 3, heading H1, Ore with volume 120, mass 300 and Fe 62.5
		/// gives ["3", start, end, "H1", "Ore", "120", "300", "62.5"].
		/// </summary>
		private static string[] CreateChunkExtraInfoFromDevelopmentProgressInfo(Scenario scenario, DevelopmentProgressInfo progressInfo, string dateFormat, IEnumerable<MaterialQualityDefinition> qualities, IEnumerable<UserDefinedParameterDefinition> userParameters)
		{
			List<string> chunkInfo = new List<string>();
			chunkInfo.Add(progressInfo.Period.ToString(CultureInfo.InvariantCulture));
			chunkInfo.Add(progressInfo.StartDate.ToString(dateFormat));
			chunkInfo.Add(progressInfo.EndDate.ToString(dateFormat));
			chunkInfo.Add(progressInfo.HeadingName);
			foreach (MaterialClassDefinition mat in scenario.ScheduleDefinition.MaterialClasses)
			{
				if (progressInfo.MaterialQualityValues.ContainsKey(mat.Name))
				{
					Dictionary<string, double> matInfo = progressInfo.MaterialQualityValues[mat.Name];
					chunkInfo.Add(mat.Name);
					// VOLUME and MASS are always present here, because
					// GetDevelopmentProgressInfoFromRow adds both for every material.
					chunkInfo.Add(matInfo["VOLUME"].ToString(CultureInfo.InvariantCulture));
					chunkInfo.Add(matInfo["MASS"].ToString(CultureInfo.InvariantCulture));
					foreach (MaterialQualityDefinition q in qualities)
						if (matInfo.ContainsKey(q.Name))
							chunkInfo.Add(matInfo[q.Name].ToString(CultureInfo.InvariantCulture));
						else
							chunkInfo.Add("");
					foreach (UserDefinedParameterDefinition user in userParameters.Where(up => up.Type == UserDefinedParameterType.Numeric))
						if (matInfo.ContainsKey(user.Name))
							chunkInfo.Add(matInfo[user.Name].ToString(CultureInfo.InvariantCulture));
						else
							chunkInfo.Add("");
				}
				else
				{
					chunkInfo.Add("0");
					chunkInfo.Add("0");
					chunkInfo.AddRange(Enumerable.Repeat("", scenario.ScheduleDefinition.MaterialQualityDefinitions.Count));
					chunkInfo.AddRange(Enumerable.Repeat("", userParameters.Count(up => up.Type == UserDefinedParameterType.Numeric)));
				}
			}

			// Text parameters come from the whole schedule, not from userParameters. A code the
			// row does not hold adds an empty string.
			foreach (UserDefinedParameterDefinition textUserParameter in scenario.ScheduleDefinition.UserDefinedParameters.Where(up => up.Type == UserDefinedParameterType.Text))
			{
                if (progressInfo.TextUserParameterValues.ContainsKey(textUserParameter.Code))
                    chunkInfo.Add(progressInfo.TextUserParameterValues[textUserParameter.Code]);
                else
                    chunkInfo.Add("");
            }

			return chunkInfo.ToArray();
		}

		/// <summary>
		/// Caches, per column name, whether the row's table has that column, so one cache must only
		/// be used with rows from one table. A missing column returns null. A present column
		/// returns the raw cell, which may be DBNull.
		/// </summary>
		private static object SafeGetRowValue(DataRow row, string columnName, Dictionary<string, bool> columnInTable)
		{
			bool containsColumn;
			if (!columnInTable.TryGetValue(columnName, out containsColumn))
			{
				containsColumn = row.Table.Columns.Contains(columnName);
				columnInTable[columnName] = containsColumn;
			}
			if (!containsColumn)
				return null;
			return row[columnName];
		}

		/// <summary>
		/// This is a lazy iterator: nothing runs until enumeration starts, not even the loading of
		/// profile points and progress, and each new enumeration repeats all of it. Progress rows
		/// are grouped under the requested headings. Each heading's chunks are then built,
		/// shortened, shifted and sliced at every progress boundary, and the chunks inside each
		/// row's range are yielded with that row's tags.
		/// </summary>
		public static IEnumerable<Chunk> CreateScheduledDevelopmentChunks(Scenario scenario, IEnumerable<Heading> headings, IEnumerable<MaterialQualityDefinition> qualities, IEnumerable<UserDefinedParameterDefinition> userParameters, string dateFormat, CentrelineCache lineCleaner)
		{
            DevelopmentHelper.EnsureProfilePoints(scenario);
            SchedulingHelper.LoadScheduledDevelopmentProgress(scenario);

            DataTable progressTable = scenario.CachedResults.DevelopmentProgress;

            Dictionary<Heading, List<ProgressInfo>> headingToProgressInfoMap = new Dictionary<Heading, List<ProgressInfo>>();
            foreach (Heading h in headings)
            {
                // Every requested heading gets an entry even if no row names it. Such a heading
                // still has its chunks built, but yields nothing.
                headingToProgressInfoMap[h] = new List<ProgressInfo>();
            }

            // build progress list
            DevelopmentDesign devDesign = scenario.ScheduleDefinition.DevelopmentSetup.Design;
            Dictionary<string, bool> columnInTable = new Dictionary<string, bool>();
            foreach (DataRow row in progressTable.Rows)
            {
                var heading = GetDevelopmentProgressInfoFromRow(scenario, row, columnInTable);
                Heading h;
                // Rows for headings missing from the design, or not in the requested set, are
                // skipped.
                if (devDesign.HeadingsLookup.TryGetValue(heading.HeadingName, out h) && headingToProgressInfoMap.ContainsKey(h))
                {
                    // Lengths are clamped to the heading's length. Example: on a heading 50 long,
                    // a row covering 45 to 60 becomes 45 to 50, and one covering 55 to 60 becomes
                    // 50 to 50.
                    double start = heading.StartLength <= h.Length ? heading.StartLength : h.Length;
                    double end = heading.EndLength <= h.Length ? heading.EndLength : h.Length;
                    string[] extra = CreateChunkExtraInfoFromDevelopmentProgressInfo(scenario, heading, dateFormat, qualities, userParameters);

                    headingToProgressInfoMap[h].Add(new ProgressInfo { Period = heading.Period, Start = start, End = end, Extra = extra, DevelopmentProgressInfo = heading });
                }
            }

            // build chunks
            HeadingParametersBindingList headingParams = devDesign.Parameters;
            foreach (var headingToProgressList in headingToProgressInfoMap)
            {
                Heading h = headingToProgressList.Key;
                List<Chunk> allChunks = ChunkingUncut.CreateUncutChunks(h, headingParams, lineCleaner).ToList();
                // The schedule's ShortenHeadings setting chooses Flush shortening. Otherwise
                // chunks are left at their full length.
                Chunking.ShortenChunksForHeading(allChunks, h, headingParams, scenario.ScheduleDefinition.DevelopmentSetup.ShortenHeadings ? HeadingShortenMethod.Flush : HeadingShortenMethod.None, lineCleaner);
                // If no chunks, skip creating anything for this heading
                if (allChunks.Count <= 0)
                    continue;
                // ToArray copies the structs, so the shifts below change only this array, not the
                // lists in the map.
                var progressInfos = headingToProgressList.Value.ToArray();
                // ShortenChunksForHeading() changes the chunks to start at 0, but progressInfos are
                // all still at proper placement on heading, so fix them up
                double offset = allChunks[0].StartDistanceAlongHeading;
                for (int i = 0; i < progressInfos.Length; i++)
                {
                    // Example: when the first chunk starts at distance 2.0, a row covering 10 to
                    // 20 is matched against chunks from 12 to 22.
                    progressInfos[i].Start += offset;
                    progressInfos[i].End += offset;
                }

                // Slice generated chunks to match the boundaries of the progress infos
                double[] uniqueLengths = GetUniqueLengths(progressInfos).ToArray();
                Chunking.SliceChunksIntoPieces(allChunks, uniqueLengths);

                foreach (var progress in progressInfos)
                {
                    // Segment numbers restart at 1 for each progress row, and StringID carries
                    // that row's period.
                    int segmentCounter = 1;
                    foreach (Chunk chunk in Chunking.FindChunksBetweenLengths(allChunks, progress.Start, progress.End))
                    {
                        chunk.StringID = progress.Period;
                        chunk.SegmentID = segmentCounter++;
                        chunk.ExtraInfo = progress.Extra;
                        chunk.DevelopmentProgressInfo = progress.DevelopmentProgressInfo;
                        yield return chunk;
                    }
                }
            }
		}

		/// <summary>
		/// A value type, so each copy is independent. This is why the offset applied to the array
		/// in CreateScheduledDevelopmentChunks leaves the stored lists untouched.
		/// </summary>
		private struct ProgressInfo
		{
			public int Period;
			public double Start;
			public double End;
			public string[] Extra;
			public DevelopmentProgressInfo DevelopmentProgressInfo;
		}

		/// <summary>
		/// Enumerates all sorted unique lengths in a sequence of development progress items.
		/// </summary>
		/// <param name="list">The source of the chunks.</param>
		/// <returns>An enumeration of unique sorted lengths.</returns>
		private static double[] GetUniqueLengths(IEnumerable<ProgressInfo> list)
		{
			// Distinct compares doubles exactly, so 10.0 and 10.0000001 both remain as separate
			// cut points.
			return list.SelectMany(p => new double[] { p.Start, p.End }).Distinct().OrderBy(p => p).ToArray();
		}

        /// <summary>
        /// Create a list of development progress infos which enumerate all the chunks made for a single heading for each period
        /// </summary>
        /// <param name="scenario">Scenario</param>
        /// <returns>List of development progress infos</returns>
        internal static IList<DevelopmentProgressInfo> CreateScheduledDevelopmentProgressInfos(Scenario scenario)
        {
            // Returns one info per progress row, for every heading and with lengths not clamped.
            // One column cache is shared across all rows.
            DevelopmentHelper.EnsureProfilePoints(scenario);
            SchedulingHelper.LoadScheduledDevelopmentProgress(scenario);

            DataTable progressTable = scenario.CachedResults.DevelopmentProgress;

            Dictionary<string, bool> columnInTable = new Dictionary<string, bool>();
            return progressTable.Rows.Cast<DataRow>().Select(r => GetDevelopmentProgressInfoFromRow(scenario, r, columnInTable)).ToList();
        }

        /// <summary>
        /// Writes to the scenario's absolute graphical output folder.
        /// </summary>
        public static void GenerateDevelopmentGraphicalResults(Scenario scenario, GeometryFileTypeInfo triangulationFileType, GeometryFileTypeInfo polylineFileType, string dateFormat, IScriptedTaskHost host)
        {
            GenerateDevelopmentGraphicalResults(scenario, scenario.AbsoluteGraphicalOutputFolder, triangulationFileType, polylineFileType, dateFormat, host);
        }

        /// <summary>
        /// Each enabled output is written twice: once under a fixed name in the results
        /// Animations\Development folder, and once with the settings' prefix in outputFolder. Each
        /// output needs CanCreate... to allow it, its Create... flag to be set, and a non-blank
        /// extension on its file type. Solids use the triangulation type, and walls and centrelines
        /// the polyline type.
        /// </summary>
        public static void GenerateDevelopmentGraphicalResults(Scenario scenario, string outputFolder, GeometryFileTypeInfo triangulationFileType, GeometryFileTypeInfo polylineFileType, string dateFormat, IScriptedTaskHost host)
		{
			bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
            allowDevelopment = allowDevelopment && scenario.DefaultSettings.GraphicalOutputDevelopment.Active;
			if (!allowDevelopment)
			{
				Console.WriteLine("** Request for development graphical results ignored, not supported by scenario configuration.");
				return;
			}

			MineSched.Model.GraphicalOutput.Development settings = scenario.DefaultSettings.GraphicalOutputDevelopment;

			// The format is turned into a .NET format before chunks are built, because the chunk
			// extra info formats its dates with DateTime.ToString.
			dateFormat = DateTimeHelper.MineSchedFormatToDotNetFormat(dateFormat);

            SchedulingHelper.LoadScheduledDevelopmentProgress(scenario);

			CentrelineCache lineCleaner = new CentrelineCache();
            IEnumerable<Heading> filteredHeadings = FilterHelper.Filter(scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings, settings.HeadingsFilter);
			IEnumerable<MaterialQualityDefinition> filteredQualities = FilterHelper.Filter(scenario.ScheduleDefinition.MaterialQualityDefinitions, settings.QualitiesFilter);
			IEnumerable<UserDefinedParameterDefinition> filteredUserParams = FilterHelper.Filter(scenario.ScheduleDefinition.UserDefinedParameters, settings.QualitiesFilter);
			// ToArray runs the lazy chunk iterator once, so all writes below see the same chunks.
			Chunk[] chunks = CreateScheduledDevelopmentChunks(scenario, filteredHeadings, filteredQualities, filteredUserParams, dateFormat, lineCleaner).ToArray();

            string outputFolderPath = SchedulingHelper.EnsureResultsPath(scenario, "Animations", "Development");

            if (settings.CanCreateSolids() && settings.CreateSolids && !string.IsNullOrWhiteSpace(triangulationFileType.Extension))
			{
				string tempSolidsFile = Path.Combine(outputFolderPath, "graphical_results_development_solids" + triangulationFileType.Extension);
				// Example: prefix dev and extension .ext give dev_results_solids.ext in
				// outputFolder.
				string analysisSolidsFile = Path.Combine(outputFolder, settings.FilenamePrefix + "_results_solids" + triangulationFileType.Extension);

				Chunking.WriteChunkSolids(scenario, chunks, tempSolidsFile, triangulationFileType);
				Chunking.WriteChunkSolids(scenario, chunks, analysisSolidsFile, triangulationFileType);
			}

            if (settings.CanCreateWalls() && settings.CreateWalls && !string.IsNullOrWhiteSpace(polylineFileType.Extension))
			{
				string tempWallsFile = Path.Combine(outputFolderPath, "graphical_results_development_walls" + polylineFileType.Extension);
				string analysisWallsFile = Path.Combine(outputFolder, settings.FilenamePrefix + "_results_walls" + polylineFileType.Extension);

				Chunking.WriteChunkWalls(scenario, chunks, tempWallsFile, polylineFileType);
				Chunking.WriteChunkWalls(scenario, chunks, analysisWallsFile, polylineFileType);
			}

            if (settings.CanCreateCentrelines() && settings.CreateCentrelines && !string.IsNullOrWhiteSpace(polylineFileType.Extension))
			{
				string tempCentrelinesFile = Path.Combine(outputFolderPath, "graphical_results_development_centrelines" + polylineFileType.Extension);
				string analysisCentrelinesFile = Path.Combine(outputFolder, settings.FilenamePrefix + "_results_centrelines" + polylineFileType.Extension);

				Chunking.WriteChunkCentreline(scenario, chunks, tempCentrelinesFile, polylineFileType);
				Chunking.WriteChunkCentreline(scenario, chunks, analysisCentrelinesFile, polylineFileType);
			}
        }

        
		#endregion

        #region GEMS

        /// <summary>
        /// At least one of the three solid name slots must be Generated. This is checked even when
        /// solids are off. Each enabled output then checks its own geometry source and field
        /// mappings.
        /// </summary>
        public static IList<string> ValidateGemsDevelopmentGraphicalResults(Scenario scenario)
        {
            List<string> errors = new List<string>();
            GemsDevelopment settings = scenario.DefaultSettings.GraphicalOutputGemsDevelopment;

			// In GEMS, solids need unique names to differentiate them
			if (settings.SolidsName1 != GemsDevelopmentSolidsNameMappingEnum.Generated &&
				settings.SolidsName2 != GemsDevelopmentSolidsNameMappingEnum.Generated &&
				settings.SolidsName3 != GemsDevelopmentSolidsNameMappingEnum.Generated)
			{
				errors.Add(Resources.OutputsHelper_Validation_GemsDevelopmentRequiresGeneratedName);
			}

            if (settings.CreateSolids)
            {
                errors.AddRange(GemsFieldMappingValidator.Validate(MineSched.Logic.Properties.Resources.GemsFieldMappingValidation_Title_DevelopmentSolids, settings.SolidsGeometrySource, settings.SolidsFieldMappings));
            }

            if (settings.CreateWalls)
            {
                errors.AddRange(GemsFieldMappingValidator.Validate(MineSched.Logic.Properties.Resources.GemsFieldMappingValidation_Title_DevelopmentWalls, settings.WallsGeometrySource, settings.WallsFieldMappings));
            }
            
            if (settings.CreateCentrelines)
            {
                errors.AddRange(GemsFieldMappingValidator.Validate(MineSched.Logic.Properties.Resources.GemsFieldMappingValidation_Title_DevelopmentCentrelines, settings.CentrelinesGeometrySource, settings.CentrelinesFieldMappings));
            }

            if (settings.UpdateTunnels)
            {
                errors.AddRange(GemsFieldMappingValidator.Validate(MineSched.Logic.Properties.Resources.GemsFieldMappingValidation_Title_DevelopmentTunnels, settings.TunnelsGeometrySource, settings.TunnelsFieldMappings));
            }
            return errors;
        }

        /// <summary>
        /// Unlike the file-based version, this filters out every quality and user parameter with
        /// FilterHelper.Nothing. The chunk extra info therefore holds only the period, dates and
        /// heading, each material's name, volume and mass, and the text parameter values. Each
        /// output also needs a non-null geometry source.
        /// </summary>
        public static void GenerateGemsDevelopmentGraphicalResults(Scenario scenario, string dateFormat, IScriptedTaskHost host)
        {
			bool allowBlocks, allowBenchPlans, allowEOPSurfaces, allowDevelopment;
			GetAvailableGraphicalResults(scenario, out allowBlocks, out allowBenchPlans, out allowEOPSurfaces, out allowDevelopment);
            GeometrySourceTypeInfo geomPolySourceType = GeometrySourceTypeInfoManager.AllPolylineSourceTypeInfos.FirstOrDefault(w => w.Product == ProductType.GEMS);
            GeometrySourceTypeInfo geomTriangSourceType = GeometrySourceTypeInfoManager.AllTriangulationSourceTypeInfos.FirstOrDefault(f => f.Product == ProductType.GEMS);

            GemsDevelopment settings = scenario.DefaultSettings.GraphicalOutputGemsDevelopment;
            
            allowDevelopment = allowDevelopment && settings.Active;
			if (!allowDevelopment)
			{
				Console.WriteLine("** Request for development graphical results ignored, not supported by scenario configuration.");
				return;
			}

			dateFormat = DateTimeHelper.MineSchedFormatToDotNetFormat(dateFormat);

            SchedulingHelper.LoadScheduledDevelopmentProgress(scenario);

			CentrelineCache lineCleaner = new CentrelineCache();
            IEnumerable<Heading> filteredHeadings = FilterHelper.Filter(scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings, settings.HeadingsFilter);
			// The QualitiesFilter of the GEMS settings is not used here. FilterHelper.Nothing
			// gives empty quality and parameter lists.
			IEnumerable<MaterialQualityDefinition> filteredQualities = FilterHelper.Filter(scenario.ScheduleDefinition.MaterialQualityDefinitions, FilterHelper.Nothing);
			IEnumerable<UserDefinedParameterDefinition> filteredUserParams = FilterHelper.Filter(scenario.ScheduleDefinition.UserDefinedParameters, FilterHelper.Nothing);
			Chunk[] chunks = CreateScheduledDevelopmentChunks(scenario, filteredHeadings, filteredQualities, filteredUserParams, dateFormat, lineCleaner).ToArray();

            if (settings.CreateSolids && settings.SolidsGeometrySource != null)
            {
                GemsChunking.WriteChunkSolids(scenario, chunks, settings.SolidsGeometrySource, settings.SolidsName1, settings.SolidsName2, settings.SolidsName3, settings.SolidsFieldMappings, scenario.DefaultSettings.GraphicalOutputGEMSTagValue);
            }

            if (settings.CreateWalls && settings.WallsGeometrySource != null)
            {
                // No names for walls
                GemsChunking.WriteChunkWalls(scenario, chunks, settings.WallsGeometrySource, settings.WallsFieldMappings, scenario.DefaultSettings.GraphicalOutputGEMSTagValue);
            }

            if (settings.CreateCentrelines && settings.CentrelinesGeometrySource != null)
            {
                // No names for centrelines
                GemsChunking.WriteChunkCentreline(chunks, settings.CentrelinesGeometrySource, settings.CentrelinesFieldMappings, scenario.DefaultSettings.GraphicalOutputGEMSTagValue);
            }

            // No open/close names when updating tunnels
            if (settings.UpdateTunnels && settings.TunnelsGeometrySource != null)
            {
                // Updating tunnels uses every progress row, unclamped, and relies on
                // UpdateGemsTunnels to limit them to the filtered headings.
                var progressInfos = CreateScheduledDevelopmentProgressInfos(scenario);
                GemsChunking.UpdateGemsTunnels(scenario, filteredHeadings, progressInfos, settings.TunnelsFieldMappings);
            }
        }

        #endregion

		/// <summary>
		/// Creates a CSV containing chart output series data.
		/// </summary>
		/// <param name="scenario"></param>
		///		The scenario to create the chart output from.
		/// <param name="outputCSVFilename"></param>
		///		Full path of the place to create the CSV file (does not include excel editing on chart).
		public static void CreateProductionChartCSV(Scenario scenario, string outputCSVFilename)
		{
			// The haulage report is requested first, before any series values are collected.
			HaulageHelper.CreateHaulageReportIfNeeded(scenario, HaulageHelper.ReportTypes.DetailedCsv);

			Dictionary<CachedReportingColumn, SeriesDefinition> columnMap = new Dictionary<CachedReportingColumn, SeriesDefinition>() ;

			foreach( var chart in scenario.DashboardSettings.Charts )
			{
				foreach (var series in chart.Series)
				{
					// Series that form equal CachedReportingColumn keys share one slot, and the
					// last one seen wins. Charts are read before reports, so a report's series
					// replaces a matching chart series.
					columnMap[new CachedReportingColumn(series)] = series;
				}
			}

            foreach (var report in scenario.DashboardSettings.Reports)
            {
                foreach (var series in report.Series)
                {
                    columnMap[new CachedReportingColumn(series)] = series;
                }
            }

			Dictionary<CachedReportingColumn, string[]> cachedColumnValues = new Dictionary<CachedReportingColumn,string[]>();

			// Sorting by InternalName gives the same column order on every run, whatever order the
			// dashboard items are in.
			var seriesArray = columnMap.OrderBy(pair => pair.Value.InternalName).Select(pair => pair.Value).ToArray();
			// Values are collected from period 1 through the last scheduled period into
			// cachedColumnValues, keyed the same way as columnMap.
			AutomaticSeriesValuesCollector collector = new AutomaticSeriesValuesCollector(scenario, seriesArray, 1, ReschedulingHelper.GetLastScheduledPeriod(scenario));
			collector.GetValues(cachedColumnValues);

            WriteProductionChartReportsCSVFromCache(scenario.Configuration, seriesArray, cachedColumnValues, outputCSVFilename);
		}

        /// <summary>
        /// Rewritten version of chart reports using dictionary cache
        /// </summary>
        /// <param name="columns"></param>
		/// <param name="outputCSVFilename"></param>
		private static void WriteProductionChartReportsCSVFromCache(ScenarioConfigurations configuration, SeriesDefinition[] columns, IDictionary<CachedReportingColumn, string[]> cache, string outputCSVFilename)
		{
			// Deletes any existing file first, so when there are no columns the old file is gone
			// and no new one is written.
			if (File.Exists(outputCSVFilename))
				File.Delete(outputCSVFilename);

			if (columns != null && columns.Length > 0)
			{
                var columnsKeys = columns.Select(c => new CachedReportingColumn(c)).ToArray();
                int numColumns = columns.Length + 1; // will have a 'Period Number' column
				// build array of arrays to hold period/result series data
                int maxPeriodCount = columnsKeys.Max(c => cache.ContainsKey(c) ? cache[c].Length : 0);
                var csv = new string[maxPeriodCount][];
				// fill in period/result series data
                for (int periodIdx = 0; periodIdx < maxPeriodCount; periodIdx++)
				{
                    csv[periodIdx] = new string[numColumns];
                    if (periodIdx == 0)
                        csv[periodIdx][0] = "Period Number";
                    else
                        csv[periodIdx][0] = periodIdx.ToString(CultureInfo.InvariantCulture);
                    for (int columnIdx = 0; columnIdx < columns.Length; columnIdx++)
					{
                        if (periodIdx == 0)
                        {
                            csv[periodIdx][columnIdx+1] = columns[columnIdx].GetFriendlyName(configuration);
                        }
						else
						{
                            var key = columnsKeys[columnIdx];
                            // A column with no cached array gets an empty string in every period
                            // row.
                            csv[periodIdx][columnIdx+1] = cache.ContainsKey(key) ? cache[key][periodIdx] : string.Empty;
						}
					}
				}

				using (StreamWriter sw = new StreamWriter(outputCSVFilename))
					CSVTools.SaveCSV(sw, csv);
			}
		}

        /// <summary>
        /// Generate a zip archive containing budget forecast information for InSite to download and parse.
        /// </summary>
        /// <param name="zipPath">The path to write the zip archive to.</param>
        /// <param name="scenario">The scenario to process.</param>
        /// <returns>True if successful; false otherwise</returns>
        /// <exception cref="Exception">An exception that described what is needed to correct the issue.</exception>
        public static bool GenerateInSiteBudgetForecastContent(string zipPath, Scenario scenario)
        {
            // Returns false only for a null scenario. Otherwise it returns true or throws.
            bool success = false;

            if (scenario != null)
            {
                string resultsPath = SchedulingHelper.EnsureResultsPath(scenario);
                string setupPath = SchedulingHelper.EnsureResultsPath(scenario, "Setup");

                // These are the files to include in the zip archive
                string[] filepaths = new string[]
                {
                    Path.Combine(resultsPath,  "material_movement_detailed.csv"),
                    Path.Combine(resultsPath,  "production_detailed.csv"),
                    Path.Combine(setupPath, "locations_mining.csv"),
                    Path.Combine(setupPath, "locations_fill.csv"),
                    Path.Combine(setupPath, "locations_stockpile.csv"),
                    Path.Combine(setupPath, "locations_process.csv"),
                };

                // All the files need to exist before we are able to write all the content
                foreach (var path in filepaths)
                {
                    // Every listed file must exist before the archive is opened, so a missing file
                    // throws before any archive is written by this call.
                    if (!File.Exists(path))
                        throw new Exception(string.Format("Error creating InSite zip archive, file does not exist:\r\n   {0}\r\n\r\nPlease ensure you have run the schedule, and file is not in use, and try again.", path));
                }

                try
                {
                    // Write out the archive
                    using (var archive = new ZipArchiveWriter(zipPath))
                    {
                        foreach (var path in filepaths)
                        {
                            // Read the file and write it as a name and bytes
                            var bytes = File.ReadAllBytes(path);
                            // Entries are stored flat under their file names only. The results and
                            // setup folders do not appear inside the archive.
                            archive.WriteFile(Path.GetFileName(path), bytes);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while reading or writing is thrown again as a new Exception
                    // whose message holds the original exception's text.
                    throw new Exception(string.Format("Error occured while creating InSite zip archive file:\\n{0}", ex));
                }

                success = true;
            }

            return success;
        }
	}
}
