/*
 * Produces end-of-period surfaces in a GEMS workspace in three steps. A freshly emptied temporary
 * folder under the trash path is prepared. A legacy function script, run through the task host,
 * writes the surface DTM files into that folder. Each DTM is then loaded, coloured, named and
 * tagged, and saved to the workspace set in the scenario's end-of-period options, after which the
 * temporary folder is removed. Colours are assigned per triobject name in order of first
 * appearance and wrap after 32.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MineSched.Exceptions;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GEMS;
using GeometrySourceTypes = MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using SharedGeometryModelWrapper;

namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
	public class CreateEndOfPeriodSurfacesForGEMS
	{
		private readonly Dictionary<string, int> triobjectColours = new Dictionary<string, int>();

		public void Process(Scenario scenario, IScriptedTaskHost host)
		{
			// The folder is wiped first so the later *.dtm scan sees only files written by this
			// run.
			var tempEOPPath = GetCleanEOPPath(scenario, "CreateEndPeriodSurfaces");
			CreateDTMSurfacesUsingLegacyTCL(host, scenario, tempEOPPath, "eop");
			SaveDTMSurfacesToGEMS(scenario, tempEOPPath, "eop");
			// If the script or the save throws, this line is never reached, and the folder stays
			// until the next run wipes it.
			Directory.Delete(tempEOPPath, true);
		}

		private void CreateDTMSurfacesUsingLegacyTCL(IScriptedTaskHost host, Scenario scenario, string tempEOPPath, string fileNamePrefix)
		{
			var targetInfo = GeometrySourceTypes.GeometrySourceTypeInfoManager.DratatoDtmFileTypeInfo;
			var sb = new FunctionScriptBuilder("Create Production End Of Period Surfaces");
			var workingDirectory = SchedulingHelper.EnsureTrashPath(scenario);
			var resultsFolder = SchedulingHelper.EnsureResultsPath(scenario);
			var options = scenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces;
			sb.WorkingDirectory = scenario.WorkingDirectory;
			sb.SetFileParameter("LegacyParametersFolder", workingDirectory);
			sb.SetFileParameter("TrashFolder", workingDirectory);
			sb.SetFileParameter("ResultsFolder", resultsFolder);
			sb.SetFileParameter("EndOfPeriodSurfacesFolder", tempEOPPath);
			sb.SetParameter("FileNamePrefix", fileNamePrefix);
			// Invariant culture keeps the decimal point whatever the machine locale, so 2.5 is
			// passed as "2.5" and never as "2,5".
			sb.SetParameter("GridSpacingX", options.GridSpacingX.ToString(CultureInfo.InvariantCulture));
			sb.SetParameter("GridSpacingY", options.GridSpacingY.ToString(CultureInfo.InvariantCulture));
			sb.SetParameter("PluginPrefix", targetInfo.PluginPrefix);
			sb.SetParameter("FileExtension", targetInfo.Extension);

			// Each parameter name carries the location name in parentheses, such as
			// UpperDTM(Pit1). A location with no upper or lower DTM file name gets no parameter
			// for that side.
			foreach (LocationDefinition locationDef in scenario.ScheduleDefinition.Locations)
			{
				if (!string.IsNullOrEmpty(locationDef.UpperDTMFilename))
				{
					sb.SetFileParameter(String.Format("UpperDTM({0})", locationDef.Name), locationDef.UpperGeometrySource.FinalAddress);
				}
				if (!string.IsNullOrEmpty(locationDef.LowerDTMFilename))
				{
					sb.SetFileParameter(String.Format("LowerDTM({0})", locationDef.Name), locationDef.LowerGeometrySource.FinalAddress);
				}
			}

			host.Scripts.RunScript(sb.Script);
		}

		private void SaveDTMSurfacesToGEMS(Scenario scenario, string trashFolder, string fileNamePrefix)
		{
			var options = scenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces;
			var targetWorkspace = GetTargetWorkspace(scenario);
			if (targetWorkspace == null)
			{
				throw new UserHandleableException(() => "No target workspace defined for end of period surface results.");
			}
			var gemsWorkspaceInfo = GEMSWorkspaceInfo.FromWorkSpaceUrl(targetWorkspace.FinalAddress);
			foreach (var dtmFile in Directory.GetFiles(trashFolder, "*.dtm"))
			{
				var dataset = GetCleanDataset();
				dataset.Load(dtmFile);
				// A file holding more than one triobject aborts the whole save, leaving any
				// remaining files unsaved.
				if (dataset.Triobjects.Count > 1)
				{
					throw new Exception("Should only have one triobject per end of period surface dtm");
				}
				foreach (var triobject in dataset.Triobjects)
				{
					var gemsTin = new GEMSTinHelper(triobject, gemsWorkspaceInfo)
					{
						Variant = GEMSTinVariantType.Default,
						VariantEx = GEMSTinVariantExType.Tin,
						Colour = GetColour(triobject),
					};
					// The triobject name read from the file serves as the period name and goes
					// into the name field chosen by the options. Any other option value sets no
					// name.
					var timeSpanName = triobject.Name;
					if (options.PeriodNameField == GemsEndOfPeriodSurfacesNameFieldEnum.Name1)
					{
						gemsTin.Name1 = timeSpanName;
					}
					else if (options.PeriodNameField == GemsEndOfPeriodSurfacesNameFieldEnum.Name2)
					{
						gemsTin.Name2 = timeSpanName;
					}
					else if (options.PeriodNameField == GemsEndOfPeriodSurfacesNameFieldEnum.Name3)
					{
						gemsTin.Name3 = timeSpanName;
					}
					gemsTin.SetTag(scenario.DefaultSettings.GraphicalOutputGEMSTagValue);
				}
				// Saved once per file, after all helper settings are applied, as surface data.
				dataset.Save(targetWorkspace, GeometryDataType.SurfaceType);
			}
		}

		private static string GetCleanEOPPath(Scenario scenario, string trashFolder)
		{
			var result = SchedulingHelper.EnsureTrashPath(scenario, trashFolder);
			if (Directory.Exists(result))
			{
				Directory.Delete(result, true);
			}

			// The second call comes after the delete so the returned folder exists again, empty.
			return SchedulingHelper.EnsureTrashPath(scenario, trashFolder);
		}

		private static SharedGeometryModelWrapper.DataSetHelper GetCleanDataset()
		{
			GeometryModelManager.Initialize();
			// The dataset is fetched, removed and fetched again under the same name, so each file
			// loads into a fresh dataset instead of one still holding the previous file's
			// triobjects.
			var dataset = SharedGeometryModelWrapper.DataSetManager.GetDataSet("CreateEndPeriodSurfaces", true);
			SharedGeometryModelWrapper.DataSetManager.RemoveDataSet(dataset);
			dataset = SharedGeometryModelWrapper.DataSetManager.GetDataSet("CreateEndPeriodSurfaces", true);
			dataset.TransactionLimit = 1;
			return dataset;
		}

		private static IGeometrySource GetTargetWorkspace(Scenario scenario)
		{
			return scenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces.GeometrySource;
		}

		private int GetColour(TriobjectHelper triobject)
		{
			// Same scheme as the TIN output: the first new name gets 0, the 33rd wraps to 0 again,
			// and the index is kept for the life of this instance.
			if (!triobjectColours.ContainsKey(triobject.Name))
			{
				triobjectColours[triobject.Name] = triobjectColours.Count % 32;
			}
			return triobjectColours[triobject.Name];
		}
	}
}
