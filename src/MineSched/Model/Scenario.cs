/*
 * Holds the state of one scheduling scenario: its schedule definition, tasks, settings groups and
 * results reader, plus events for configuration changes, logged messages and finished update
 * batches. Both constructors end in Init, which links the schedule definition back to the scenario
 * and sets the defaults. Assigning ResultsReader also rebuilds the expression evaluator from that
 * reader's material table, so the two are replaced together. Most settings properties create an
 * empty settings object when their field is null. GetScenarioUsage turns the configuration and the
 * model, process and rule counts into a ScenarioUsage record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Linq;
using System.Threading;
using MineSched.Util.IO;
using ICSharpCode.SharpZipLib.Zip;
using MineSched.Results;
using MineSched.Results.Tables;
using MineSched.Expression;
using System.Xml.Serialization;
using System.Windows.Forms;
using MineSched.Util;
using MineSched.Model.IO;
using MineSched.Model.Tasks;
using MineSched.Model.Results;

namespace MineSched.Model
{
	public class Scenario : IScheduleImportExportProvider
  {
		/// <summary>
		/// Names are compared ignoring case under the invariant culture, so "Pit A" and "pit a"
		/// match. The same instance is exposed again as an IEqualityComparer for collections that
		/// only test equality.
		/// </summary>
		public static readonly StringComparer NameComparer = StringComparer.InvariantCultureIgnoreCase;
		public static readonly IEqualityComparer<string> NameEqualityComparer = NameComparer;

		private readonly CachedScheduleResults cachedResults = new CachedScheduleResults();

    /// <summary>
    /// Starts at the current format version, while LoadedScenarioVersion separately records the
    /// version the data had when it was opened.
    /// </summary>
    private ScenarioVersion version = ScenarioVersion.Current;
    public event EventHandler ConfigurationChanged;
    public event EventHandler<MineSched.Model.Messaging.MessageLoggedEventArgs> MessageLogged;
    public event EventHandler Updated;

    /// <summary>
    /// Name for scenario
    /// </summary>
    public string Name
    {
      get
      {
        // Derived from Filename on every read rather than stored. For example, Filename
        // "C:\plans\Pit2.msc" gives "Pit2".
        return GenerateScenarioName(Filename);
      }
    }

    private void RaiseMessageLoggedEvent(int indent, string translated, string format, params string[] args)
    {
      // With no subscribers the message is dropped.
      if (MessageLogged != null)
        MessageLogged(this, new MineSched.Model.Messaging.MessageLoggedEventArgs(indent, translated, format, args));
    }
    public ScenarioVersion Version
    {
      get { return version; }
      set { version = value; }
    }

    /// <summary>
    /// The data version of this scenario when it was opened.
    /// </summary>
    public ScenarioVersion LoadedScenarioVersion { get; set; }


    /// <summary>
    /// Unlike the other settings groups, this one is readonly and has no setter, so the instance
    /// created here lasts as long as the scenario.
    /// </summary>
    private readonly DefaultSettings _DefaultSettings = new DefaultSettings();
    private DashboardSettings _DashboardSettings = new DashboardSettings();
    private MSProjectOutputSettings _MSProjectSettings = new MSProjectOutputSettings();
    private StandardReportsSettings _StandardReportsSettings = new StandardReportsSettings();
    private BlockModelUpdatesSettings _BlockModelUpdatesSettings = new BlockModelUpdatesSettings();
    private AdvancedWorkbookSettings _AdvancedWorkbookSettings = new AdvancedWorkbookSettings();
    /// <summary>
    /// Public field set in Init; each constructor replaces it with a new empty list.
    /// </summary>
    public FixedBindingList<Task> _Tasks;

    private ScenarioConfigurations configuration;

    public ScenarioConfigurations Configuration
    {
      get { return configuration; }
      set
      {
        // Only a different value raises ConfigurationChanged, with null event args; assigning the
        // current value again raises nothing. Init writes the field directly, so construction
        // raises no event.
        if (configuration != value)
        {
          configuration = value;
          if (ConfigurationChanged != null)
            ConfigurationChanged(this, null);
        }
      }
    }

    public Scenario()
    {
      // Goes through the ResultsReader setter, so the expression evaluator is built here too. The
      // constructor that takes a schedule skips this step, leaving results and expressionEvaluator
      // null until a reader is assigned.
      ResultsReader = ScheduleResultsFactory.CreateScheduleResults().Reader;

      var schedule = new ScheduleDefinition();
      // The default schedule starts on 1 January of the current year, with a single month-based
      // period definition.
      schedule.SchedulingStartDate = new DateTime(DateTime.Today.Year, 1, 1);
      schedule.PeriodDefinitions.Add(new SchedulingPeriodDefinition(12, SchedulingPeriodDefinition.TimeUnitType.Months, 1));
      Init(schedule);
    }

    public Scenario(ScheduleDefinition schedule)
    {
      Init(schedule);
    }

    private void Init(ScheduleDefinition schedule)
    {
      RescheduleEnabled = true;
      // The updater is given OnUpdated, which raises Updated; BeginUpdate, EndUpdate and
      // UpdateBlock all forward to this one updater.
      this.beginEndUpdater = new BeginEndUpdater(new Action(OnUpdated));
      _AdvancedWorkbookSettings = new AdvancedWorkbookSettings();
      _ScheduleDefinition = schedule;
      // Back-reference so the schedule definition can reach its owning scenario.
      _ScheduleDefinition.Scenario = this;
      _Tasks = new FixedBindingList<Task>();
      // The field is set directly, not through Configuration, so no ConfigurationChanged event
      // fires during construction.
      configuration = ScenarioConfigurations.Surface;
    }

    #region State
    public bool IsUpdating
    {
      get { return beginEndUpdater.IsUpdating; }
    }

    public void BeginUpdate()
    {
      beginEndUpdater.BeginUpdate();
    }

    public void EndUpdate()
    {
      beginEndUpdater.EndUpdate();
    }

    public IDisposable UpdateBlock()
    {
      // The IDisposable return type lets callers wrap a batch of changes in a using statement.
      return beginEndUpdater.UpdateBlock();
    }
    #endregion

    #region Results
    public IScheduleResultsReader ResultsReader
    {
      get
      {
        return results;
      }
      set
      {
        // A null value is replaced by a new empty results object. A new evaluator is created on
        // every assignment, so anyone holding the ExpressionEvaluator from before the assignment
        // still has the previous instance.
        results = value ?? (IScheduleResultsReader)ScheduleResultsFactory.CreateScheduleResults();
        expressionEvaluator = new ExpressionEvaluator(results.MaterialTable);
      }
    }

    public bool HasResults
    {
      get
      {
        // True only when the reader exists and its period table has at least one period. A reader
        // with an empty period table counts as having no results, and the null check covers
        // scenarios built without a reader.
        return ResultsReader != null && ResultsReader.PeriodTable.Periods.Any();
      }
    }

    public ExpressionEvaluator ExpressionEvaluator
    {
      get { return expressionEvaluator; }
    }

    public CachedScheduleResults CachedResults
    {
      get
      {
        return cachedResults;
      }
    }

    public string AbsoluteReportOutputFolder
    {
      get
      {
        // The configured folder is resolved against WorkingDirectory through FileTools, so the
        // result changes whenever either of the two changes.
        return FileTools.GetAbsolutePath(WorkingDirectory, DefaultSettings.CustomReportsOutputFolder);
      }
    }

    public string AbsoluteGraphicalOutputFolder
    {
      get
      {
        return FileTools.GetAbsolutePath(WorkingDirectory, DefaultSettings.GraphicalOutputFolder);
      }
    }

    public AdvancedSettings AdvancedSettings
    {
      get
      {
        return AdvancedWorkbookSettings.AdvancedSettings;
      }
    }

    public DashboardSettings DashboardSettings
    {
      get
      {
        // Created lazily, so assigning null through the setter leaves an empty settings object on
        // the next read rather than null.
        if (_DashboardSettings == null)
        {
          _DashboardSettings = new DashboardSettings();
        }
        return _DashboardSettings;
      }
      set
      {
        _DashboardSettings = value;
      }
    }

    public StandardReportsSettings StandardReportsSettings
    {
      get
      {
        if (_StandardReportsSettings == null)
        {
          _StandardReportsSettings = new StandardReportsSettings();
        }
        return _StandardReportsSettings;
      }
      set
      {
        _StandardReportsSettings = value;
      }
    }

    IScheduleResultsReader results;
    private ExpressionEvaluator expressionEvaluator;
    private ApplicationSettings _ApplicationSettings;

    #endregion

    #region Rescheduling
    /// <summary>
    /// Get or set the period to start rescheduling
    /// </summary>
    public int RescheduleStart { get; set; }

    /// <summary>
    /// Get or set the period to end rescheduling
    /// </summary>
    public int RescheduleEnd { get; set; }

    /// <summary>
    /// Enable or disable rescheduling.
    /// </summary>
    public bool RescheduleEnabled { get; set; }
    #endregion Rescheduling

    #region BlockModelUpdatesSettings

    public BlockModelUpdatesSettings BlockModelUpdatesSettings
    {
      get
      {
        // Same lazy pattern as the other settings: null is never returned from this getter.
        if (_BlockModelUpdatesSettings == null)
        {
          _BlockModelUpdatesSettings = new BlockModelUpdatesSettings();
        }
        return _BlockModelUpdatesSettings;
      }
      set
      {
        _BlockModelUpdatesSettings = value;
      }
    }

    #endregion // BlockModelUpdatesSettings

    #region AdvancedWorkbookSettings

    public AdvancedWorkbookSettings AdvancedWorkbookSettings
    {
      get
      {
        if (_AdvancedWorkbookSettings == null)
        {
          _AdvancedWorkbookSettings = new AdvancedWorkbookSettings();
        }
        return _AdvancedWorkbookSettings;
      }
      set
      {
        _AdvancedWorkbookSettings = value;
      }
    }
    #endregion // AdvancedWorkbookSettings

    public ApplicationSettings ApplicationSettings
    {
      get
      {
        // Has no setter, so the instance created on first read stays for the life of the scenario.
        if (_ApplicationSettings == null)
        {
          _ApplicationSettings = new ApplicationSettings();
        }
        return _ApplicationSettings;
      }
    }


    public bool WorkingDirectoryExists
    {
      get
      {
        // A null or empty working directory counts as missing without any file-system check.
        return !string.IsNullOrEmpty(WorkingDirectory) && Directory.Exists(WorkingDirectory);
      }
    }


    /// <summary>
    /// Filename for this scenario
    /// </summary>
    public string Filename
    {
      get;
      set;
    }

    public void Log(int indent, string translated, string format, params string[] args)
    {
      RaiseMessageLoggedEvent(indent, translated, format, args);
    }

    public static string GenerateScenarioName(string filename)
    {
      // Static so a name can be worked out from a path without a scenario, using the same rule as
      // Name.
      return Path.GetFileNameWithoutExtension(filename);
    }


    private BeginEndUpdater beginEndUpdater;

    private void OnUpdated()
    {
      if (Updated != null)
      {
        Updated(this, EventArgs.Empty);
      }
    }

    #region Thread checking

    /// <summary>
    /// The thread that created this scenario
    /// </summary>
    public Thread OwnerThread { get; set; }


        public void EnsureGuiThread()
        {
			var ownerThread = this.OwnerThread;
        }
    #endregion

    private ScheduleDefinition _ScheduleDefinition;
    public ScheduleDefinition ScheduleDefinition
    {
      get { return _ScheduleDefinition; }
    }

    public DefaultSettings DefaultSettings
    {
      get { return _DefaultSettings; }
    }

    public MSProjectOutputSettings MSProjectSettings
    {
      get
      {
        if (_MSProjectSettings == null)
        {
          _MSProjectSettings = new MSProjectOutputSettings();
        }
        return _MSProjectSettings;
      }
      set
      {
        _MSProjectSettings = value;
      }
    }

    public DirectoryReference WorkingDirectory
    {
      // Stored on the schedule definition, not on the scenario, so both objects see the same
      // value.
      get { return _ScheduleDefinition.WorkingDirectory; }
      set { _ScheduleDefinition.WorkingDirectory = value; }
    }

    public void ResetResults()
    {

    }

    public ScenarioUsage GetScenarioUsage()
    {
      ScenarioUsage sUsage = new ScenarioUsage();

      // A Configuration value other than the three cases below leaves ScenarioType unset.
      switch (Configuration)
      {
        case ScenarioConfigurations.Surface:
          sUsage.ScenarioType = "Surface";
          break;
        case ScenarioConfigurations.SurfaceAndUnderground:
          sUsage.ScenarioType = "Surface/Underground";
          break;
        case ScenarioConfigurations.Underground:
          sUsage.ScenarioType = "Underground";
          break;
      }

      // Both Dratato formats, the single model and the block model sequence, are counted together
      // under "Dratato".
      int blockModelCountDratatoFormat = ScheduleDefinition.GeologicalModels.OfType<BlockModelSource>()
        .Count(b => b.ModelFormat == BlockModelSource.Format.Dratato || b.ModelFormat == BlockModelSource.Format.FreeFormatDratato);

      // Each count is recorded under a model-kind and format label pair, even when it is zero.
      // Block models whose format is none of Dratato, free-format Dratato, Vulcan, Datamine or
      // Gems are not counted under any label.
      sUsage.AddGeologyCount("Block Model", "Dratato", blockModelCountDratatoFormat);

      int blockModelCountVulcanFormat = ScheduleDefinition.GeologicalModels.OfType<BlockModelSource>()
        .Count(b => b.ModelFormat == BlockModelSource.Format.Vulcan);

      sUsage.AddGeologyCount("Block Model", "Vulcan", blockModelCountVulcanFormat);

      int blockModelCountDatamineFormat = ScheduleDefinition.GeologicalModels.OfType<BlockModelSource>()
        .Count(b => b.ModelFormat == BlockModelSource.Format.Datamine);

      sUsage.AddGeologyCount("Block Model", "Datamine", blockModelCountDatamineFormat);

      int blockModelCountGemsFormat = ScheduleDefinition.GeologicalModels.OfType<BlockModelSource>()
        .Count(b => b.ModelFormat == BlockModelSource.Format.Gems);

      sUsage.AddGeologyCount("Block Model", "GEMS", blockModelCountGemsFormat);

      // String, polygon, grid and CSV models are counted by type alone, each under one fixed
      // format label.
      int stringModelCount = ScheduleDefinition.GeologicalModels.OfType<StringModelSource>().Count();
      sUsage.AddGeologyCount("String Model", "Dratato", stringModelCount);

      int polygonModelCount = ScheduleDefinition.GeologicalModels.OfType<StringPolygonModelSource>().Count();
      sUsage.AddGeologyCount("Polygon Model", "Dratato", polygonModelCount);

      int gridModelCount = ScheduleDefinition.GeologicalModels.OfType<GridModelSource>().Count();
      sUsage.AddGeologyCount("Grid Model", "Minex", gridModelCount);

      int csvModelCount = ScheduleDefinition.GeologicalModels.OfType<CSVModelSource>().Count();
      sUsage.AddGeologyCount("CSV Model", "Unknown", csvModelCount);

      // Only active processes and active quality and ratio rules are counted; inactive entries are
      // left out of the usage totals.
      sUsage.ProcessCount = ScheduleDefinition.Processes.Count(p => p.Active);

      sUsage.QualityTargetCount = ScheduleDefinition.QualityTargetRules.Count(r => r.Active);

      sUsage.RatioTargetCount = ScheduleDefinition.MaterialRatioTargetRules.Count(r => r.Active);

      return sUsage;
    }
  }

}
