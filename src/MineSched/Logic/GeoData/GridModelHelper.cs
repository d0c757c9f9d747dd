using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.IO;
using MineSched.Util.Scripting;
using MineSched.Logic.Scheduling;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Properties;
using MineSched.Util.Localization;
using System.Linq.Expressions;

namespace MineSched.Logic.GeoData
{
  public static class GridModelHelper
  {
    /// <summary>
    /// Updates the model seam attribute if it needs updating
    /// </summary>
    /// <param name="gridmdl"></param>
    public static bool UpdateAttributes(this GridModelSource gridmdl)
    {
      // Returns true whenever a seam sequence file exists, whether or not the attributes were
      // refreshed.
      GridModelReference gridref = gridmdl.Model;
      if (gridref == null)
        return false;

      if (gridref.SeamSequenceFile == null)
      {
        // if there is no seam sequence file the we cannot update the attributes
        // however we should not fail because this happens in the MiineSched seam modelling process 
        // we will probably have no grids available in this case
        return false;
      }
      //We will only update the seam attribute if they are out of date to save system time
      if (gridref.AttributesNeedUpdating)
        GetGridModelAttributes(gridref);
      return true;
    }

    /// <summary>
    /// Updates the model material classes if they need update
    /// </summary>
    /// <param name="model"></param>
    /// <param name="queue"></param>
    public static bool UpdateMaterialClasses(this GridModelReference model, ITaskQueue queue)
    {
      if (model == null)
        return false;

      if (model.SeamSequenceFile == null)
      {
        // if there is no seam sequence file the we cannot update the material classes
        // however we should not fail because this happens in the MiineSched seam modelling process 
        // we will probably have no grids available in this case and material classes will be extracted from block models
        return false;
      }
      //We will only update the material codes if they are out of date to save system time
      if (model.MaterialClassesNeedUpdating)
      {
        // The task is queued and then processed at once, so material classes are up to date when
        // this returns.
        queue.Add(Resources.ScriptProgress_GridMaterialClasses, host => CreateScript_GetGridModelMaterialClasses(model, host));
        queue.ProcessAll(Resources.ScriptProgressTitle_ExtractMaterialClasses);
      }
      return true;
    }

    /// <summary>
    /// Add material classes to the schedule definition if it does not already exist
    /// </summary>
    /// <param name="scheduleDef"></param>
    /// <param name="materialClasses"></param>
    public static void AddMaterialClasses(this ScheduleDefinition scheduleDef, IEnumerable<string> materialClasses)
    {
      scheduleDef.AddMaterialClassesFromValues(materialClasses);
    }

    public static IDictionary<string, SummaryData> CreateScript_GetGridModelVolTonReport(GridModelSource gridModel, IScriptedTaskHost host)
    {
      var gridModelRef = gridModel.Model;
      var scenario = gridModelRef.Schedule.Scenario;

      // Parameters are prepared on the UI thread before the script reads them.
      host.RunOnUI(() => SchedulingHelper.PrepareParameters(scenario, null));

      FunctionScriptBuilder builder = new FunctionScriptBuilder("Create Grid Model Summary Report");

      string legacyParametersPath = SchedulingHelper.EnsureTrashPath(scenario);
      string resultsPath = SchedulingHelper.EnsureResultsPath(scenario);

      builder.WorkingDirectory = scenario.WorkingDirectory;
      builder.SetFileParameter("LegacyParametersFolder", legacyParametersPath);
      builder.SetFileParameter("TrashFolder", legacyParametersPath);
      builder.SetFileParameter("ResultsFolder", resultsPath);
      builder.SetParameter("GridModelName", gridModel.Name);

      host.Scripts.RunScript(builder.Script);
      // The report is read from the seam grid folder under this fixed name, not from the results
      // folder given to the script.
      string materialsReportFile = Path.Combine(gridModelRef.SeamGridFolder.GetAbsolutePath(scenario.WorkingDirectory), "msi_gridmodel_summary.csv"); //this will not change unless you change the root function in the legacy code. At that point will want to change the results filename.
      return ReadGridModelVolTonReport(materialsReportFile, scenario.ScheduleDefinition);
    }

    public static IEnumerable<SeamSequenceDefinition> ReadGridSeamSequenceFile(string filename)
    {
      // Iterator: the file is read on enumeration, not on call. A missing or unreadable file
      // yields an empty sequence.
      if (File.Exists(filename))
      {
        string[] ss_lines;
        try
        {
            ss_lines = File.ReadAllLines(filename);
        }
        catch (Exception)
        {
          //Cannot read this file have to leave it
          yield break;
        }

        // Only "1" and "2" are accepted as priorities; a missing or other sixth field becomes "1".
        var priorities = new string[] { "1", "2" };
        foreach (var ln in ss_lines)
        {
          string [] ss_parts = ln.Split(new char[]{ ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
          // Lines with fewer than five whitespace-separated fields, blank lines among them, are
          // skipped without error.
          if (ss_parts.Length >= 5)
          {
            SeamSequenceDefinition ssdef = new SeamSequenceDefinition();
            ssdef.Code = ss_parts[0];
            ssdef.ParentCode = ss_parts[1];
            ssdef.Type = ss_parts[2];
            ssdef.Density = ss_parts[3];
            ssdef.Pen = ss_parts[4];
            if (ss_parts.Length >= 6 && priorities.Contains(ss_parts[5]))
              ssdef.Priority = ss_parts[5];
            else ssdef.Priority = priorities[0];

            yield return ssdef;
          }
        }
      }
    }

    public static IEnumerable<SeamSequenceDefinition> GetSeams(this GridModelReference grid)
    {
      try
      {
        // The catch only covers building the path, since the read is deferred until the result is
        // enumerated.
        return ReadGridSeamSequenceFile(grid.SeamSequenceFile.GetAbsolutePath(grid.Schedule.WorkingDirectory));
      }
      catch (Exception)
      {
        return new SeamSequenceDefinition[0];
      }
    }

    public static bool IsSeamSequenceFileReadable(this GridModelReference grid)
    {
      return File.Exists(grid.SeamSequenceFile.GetAbsolutePath(grid.Schedule.WorkingDirectory));
    }

    public static IEnumerable<string> GetMaterialClassesForModel(ScheduleDefinition schedule, GridModelSource gridModel)
    {
      var seamSquenceDefs = GridModelHelper.ReadGridSeamSequenceFile(gridModel.Model.SeamSequenceFile.GetAbsolutePath(schedule.WorkingDirectory));
      List<string> gridMatClasses = new List<string>();
      // "WEAT" is always a candidate; each seam adds "<Code>_<Type>" and "<Code>_WAST", so seam
      // "A1" of type "COAL" adds "A1_COAL" and "A1_WAST".
      gridMatClasses.Add("WEAT");
      foreach (var seam in seamSquenceDefs)
      {
        gridMatClasses.Add(seam.MaterialClassName);
        gridMatClasses.Add(seam.WasteMaterialClassName);
      }
      // Keeps only names that match a schedule material class model value, ignoring case under the
      // current culture, with duplicates removed.
      return gridMatClasses.Distinct().Where(mcName => schedule.MaterialClasses.Any(mc => mc.ModelValue.Equals(mcName, StringComparison.CurrentCultureIgnoreCase)));
    }

    private static void GetGridModelAttributes(GridModelReference grid)
    {
      var seam_recs = grid.GetSeams();
      string[] seamCodes = seam_recs.Select(s => s.Code).ToArray();
      var attrNames = new Dictionary<string, int>();
      foreach (var gridName in grid.QualityFolderGridNames)
      {
        // The first seam code that prefixes the grid name wins, so with codes "A" and "AB" listed
        // in that order, grid "ABash" gives attribute "Bash". Grid names with no matching code are
        // ignored.
        string code = seamCodes.FirstOrDefault(seamCode => gridName.StartsWith(seamCode));
        if (code != null)
        {
          var attr = gridName.Substring(code.Length);
          //We act as if this is a set by only storing values once
          attrNames[attr] = 0;
        }
      }
      var listAttrs = new List<GeologicalModelAttribute>();
      foreach (var attr in attrNames.Keys)
      {
        listAttrs.Add(new GeologicalModelAttribute(attr, "character", ""));
      }
      grid.SetAttributes(listAttrs, grid.State);
    }

    private static bool CreateScript_GetGridModelMaterialClasses(GridModelReference grid, IScriptedTaskHost host)
    {
      // The file state is captured before the script runs and is stored with the classes read
      // afterwards.
      FileState gridState = FileState.Get(grid.Schedule.WorkingDirectory, grid.SeamSequenceFile);
      //write material class file that contains strings in first column of each rec, dump into csv as this is easiest to read.
      string materialClassFilename = "";
      TempFile csvTempFile = FileTools.GetTempCSV();
      try
      {
        materialClassFilename = csvTempFile.Filename;

        ScriptBuilder builder = new ScriptBuilder(Resources.get_grid_model_info);
        // The script works in the temp file's folder, so its output lands next to the CSV.
        builder.WorkingDirectory = Path.GetDirectoryName(materialClassFilename);
        builder.SetFileParameter("SeamSequenceFilename", grid.SeamSequenceFile.GetAbsolutePath(grid.Schedule.WorkingDirectory));
        builder.SetFileParameter("GridModelReportFilename", materialClassFilename);
        host.Scripts.RunScript(builder.Script);
        //read in material class names
        List<string> materialClassNames = ReadGridModelMaterialClassReport(materialClassFilename);
        host.RunOnUI(() =>
        {
          grid.SetMaterialClasses(materialClassNames, gridState);
          return;
        });
      }
      finally
      {
        // The temp CSV is removed even when the script or the read throws.
        if (csvTempFile != null)
          csvTempFile.Dispose();
      }
      return true;
    }
    private static List<string> ReadGridModelMaterialClassReport(string MaterialClassReportFilename)
    {
      List<string> materialClassNames = new List<string>();

      if (File.Exists(MaterialClassReportFilename))
      {
        string[] fileLines = File.ReadAllLines(MaterialClassReportFilename, Encoding.Default);

        // need to skip the first empty lines
        int lineNo = 0;
        for (; lineNo < fileLines.Length; lineNo++)
          if (fileLines[lineNo].Trim().Length > 0)
            break;

        // The first non-blank line is read as data too, not skipped as a header.
        for (; lineNo < fileLines.Length; lineNo++)
        {
          string[] line = fileLines[lineNo].Split(',');
          if (line.Length == 0 || string.IsNullOrEmpty(line[0].Trim()))
            continue;

          materialClassNames.Add(line[0].Trim());
        }
      }
      return materialClassNames;
    }

    private static Dictionary<string, SummaryData> ReadGridModelVolTonReport(string materialsReportFilename, ScheduleDefinition sd)
    {
      Dictionary<string, SummaryData> materialSummary = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);
      if (File.Exists(materialsReportFilename))
      {
        string[] fileLines = File.ReadAllLines(materialsReportFilename, Encoding.Default);

        // need to skip the first empty lines
        int lineNo = 0;
        for (; lineNo < fileLines.Length; lineNo++)
          if (fileLines[lineNo].Trim().Length > 0)
            break;

        for (; lineNo < fileLines.Length; lineNo++)
        {
          var line = fileLines[lineNo].Split(',');
          if (line.Length == 0 || string.IsNullOrEmpty(line[0].Trim()))
            continue;

          var materialsClass = new SummaryData();
          //load material quality values.
          string materialClass_value = line[0].Trim();
          // A code is shown under its material class name when one has that model value (exact,
          // case-sensitive match); otherwise the raw code is the key.
          var matches = sd.MaterialClasses.Where(mc => mc.ModelValue == materialClass_value);
          string materialClassName = materialClass_value;
          if (matches.Any())
            materialClassName = matches.First().Name;

          // Fields after the first are "name=value" pairs, for example "mass=1200.5". Fields
          // without exactly one '=' are ignored.
          for (int qualIndx = 1; qualIndx < line.Length; qualIndx++)
          {
            var qualElements = line[qualIndx].Trim().Split('=');
            if (qualElements.Length == 2)
            {
              string qualName = qualElements[0];
              double qualValue;
              // An unparsable number is stored as 0.
              double.TryParse(qualElements[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out qualValue);
              if (string.Equals(qualName, "mass", StringComparison.InvariantCultureIgnoreCase))
                materialsClass.Mass = qualValue;
              else if (string.Equals(qualName, "volume", StringComparison.InvariantCultureIgnoreCase))
                materialsClass.Volume = qualValue;
              else if (sd.MaterialQualityDefinitionsLookup.ContainsKey(qualName))
              {
                var matQual = (IGenericValue)sd.MaterialQualityDefinitionsLookup[qualName];
                materialsClass.SetQuantity(matQual, qualValue);
              }
            }
          }

          // Keys ignore case under the invariant culture, so a later line for the same class
          // replaces the earlier one.
          materialSummary[materialClassName] = materialsClass;
        }
      }
      return materialSummary;
    }
  }


  public class SeamSequenceDefinition
  {
    public string Code { get; set; }
    public string ParentCode { get; set; }
    public string Type { get; set; }
    public string Density { get; set; }
    public string Pen { get; set; }
    public string Priority { get; set; }

    public string MaterialClassName
    {
      get
      {
        // For Code "A1" and Type "COAL" this gives "A1_COAL".
        return string.Format("{0}_{1}", Code, Type);
      }
    }

    public string WasteMaterialClassName
    {
      get
      {
        return string.Format("{0}_{1}", Code, "WAST");
      }
    }
  }
}
