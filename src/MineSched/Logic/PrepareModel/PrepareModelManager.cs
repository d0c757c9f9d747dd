/*
 * Works out which mining locations and development headings need their model prepared again, runs
 * the generated prepare-model scripts through an IScriptedTaskHost, and records the state that the
 * next check compares against. For locations, the freshly built status XML is compared with the
 * status stored on each location, the expected result files are checked, and the geological
 * model's time or checksum is compared with the stamp saved after the last run. For headings, a
 * status file in the results Model folder is read, compared section by section (models, profiles,
 * parameters) and against saved model checksums, and rewritten after a script run. When only an
 * underlying model has changed, the PrepareModelConfirmation event lets a handler choose whether
 * to schedule, re-prepare or only advance timestamps. runningHost is set for the length of a
 * prepare call so that a logged "checking location" message can update the host's progress text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.GeoData;
using MineSched.Model.Messaging;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;
using MineSched.Util.Shared.Geometry;
using MineSched.Logic.Development;
using MineSched.Logic.Properties;

// ReSharper disable PossibleMultipleEnumeration
namespace MineSched.Logic.PrepareModel
{
  public partial class PrepareModelManager
  {
    /// <summary>
    /// Signature of the confirmation event; handlers steer the caller by clearing flags on the
    /// event args rather than by returning a value.
    /// </summary>
    public delegate void PrepareModelConfirmationHandler(object sender, PrepareModelConfirmationEventArgs e);

    /// <summary>
    /// Scenario whose schedule definition, working directory and result folders every method reads;
    /// the three-argument entry points return false when it is null.
    /// </summary>
    private readonly Scenario scenario;
    /// <summary>
    /// Set at the start of PrepareModel and PrepareModelDevelopment and cleared before they return,
    /// so SetProgressFeedbackForLocation only writes progress while a run is active.
    /// </summary>
    private IScriptedTaskHost runningHost;
    /// <summary>
    /// All flags start true, so a handler that changes nothing lets every step go ahead;
    /// OnPrepareModelConfirmation also forces DoPrepareModel to false whenever DoSchedule is false.
    /// </summary>
    public class PrepareModelConfirmationEventArgs : EventArgs
    {
      public PrepareModelConfirmationEventArgs()
      {
        DoPrepareModel = true;
        DoSchedule = true;
        WriteTimeStamp = true;
      }

      public bool DoPrepareModel { get; set; }
      public bool DoSchedule { get; set; }
      public bool WriteTimeStamp { get; set; }
    }

    /// <summary>
    /// Stores the scenario only; no work is done until a prepare method is called.
    /// </summary>
    public PrepareModelManager(Scenario scenario)
    {
      this.scenario = scenario;
    }

    /// <summary>
    /// Checks every location of the schedule without forcing, so only locations found stale or with
    /// a changed model are handled.
    /// </summary>
    public bool PrepareModel(IScriptedTaskHost host)
    {
      return PrepareModel(scenario.ScheduleDefinition.Locations, false, host);
    }

    /// <summary>
    /// Location path: find stale locations, ask about model-only changes, run one script for all
    /// locations to prepare, then save each one's new status and model stamp so the next call sees
    /// them as current. Returns whether scheduling should go ahead.
    /// </summary>
    public bool PrepareModel(IEnumerable<LocationDefinition> locations, bool force, IScriptedTaskHost host)
    {
      if (scenario != null)
      {
        var locationsToPrepareModel = new List<LocationDefinition>();
        var locationsToWriteTimeStamp = new List<LocationDefinition>();
        var invalidLocations = new Dictionary<LocationDefinition, XElement>();

        bool doPrepareModel = true;
        bool doSchedule = true;
        bool writeTimeStamp = true;

        runningHost = host;
        // Subscribed only for this run so the script's location messages update the progress
        // subtask; it is removed again before returning.
        scenario.MessageLogged += Scenario_MessageLogged;

        if (force)
        {
          foreach (var l in locations)
          {
            // With no stored status, FindInvalidatedLocations treats the location as invalid, so
            // forcing re-prepares each given location whatever its state.
            l.LastPrepareModelStatus = null;
          }
        }

        // SchedulingHelper.PrepareParameters runs on the UI thread through the host before any
        // status is built or compared.
        host.RunOnUI(delegate
                      {
                        return SchedulingHelper.PrepareParameters(scenario);
                      });

        // find locations which have changed
        FindInvalidatedLocations(scenario.ScheduleDefinition, SchedulingHelper.EnsureResultsPath(scenario), locations, locationsToPrepareModel, locationsToWriteTimeStamp, invalidLocations);

        // check with user if we should also refresh as the underlying model has changed
        if (locationsToWriteTimeStamp.Any())
        {
          // Reached only when some location's configuration is unchanged but its model has moved
          // on; the handler is asked on the UI thread.
          host.RunOnUI(delegate
          {
            OnPrepareModelConfirmation(out doSchedule, out doPrepareModel, out writeTimeStamp);
          });
          // Model-changed locations join the prepare list only when both scheduling and
          // preparation were confirmed.
          if (doSchedule && doPrepareModel)
          {
            locationsToPrepareModel.AddRange(locationsToWriteTimeStamp);
          }
        }

        // re-write the prepare_model documents and re-run
        if (doSchedule)
        {
          if (locationsToPrepareModel.Any())
          {
            // A single script prepares every listed location; their names are passed as one
            // ';'-joined parameter.
            host.Scripts.RunScript(CreateScript_PrepareModel(locationsToPrepareModel));
            // update the prepare model status node
            foreach (LocationDefinition l in locationsToPrepareModel)
            {
              // FindInvalidatedLocations stores a current status for every location it checked, so
              // both invalid and model-changed locations have an entry here.
              var prepareModelStatus = invalidLocations[l];

              // Geometry-source models are tracked by checksum in the status XML, other models by
              // file write times.
              if (l.GeologicalSource.Model.State is GeometrySourceState)
              {
                UpdatePrepareModelLocationCheckSum(prepareModelStatus, l);
              }
              else
              {
                this.UpdateFileDateTimeStamps(prepareModelStatus);
              }
              // Saving the refreshed status makes the next FindInvalidatedLocations comparison see
              // no difference for this location.
              l.LastPrepareModelStatus = prepareModelStatus;
            }
          }

          // if we didn't prepare the model then we can go ahead and just update the timestamp
          if (!doPrepareModel)
          {
            // With preparation declined but timestamps wanted, model-changed locations get their
            // stamp advanced without a script run, so they are not flagged again until the model
            // changes again.
            if (writeTimeStamp)
            {
              locationsToPrepareModel.AddRange(locationsToWriteTimeStamp);
            }
          }

          // update the model check-sums and datetimestamps
          foreach (LocationDefinition l in locationsToPrepareModel)
          {
            // The saved stamp is what FindInvalidatedLocations compares next time: by time for
            // FileState models, by checksum otherwise.
            l.PrepareModelTimeStamp = l.GeologicalSource.Model.GetStateTimeStamp();
          }
        }

        scenario.MessageLogged -= Scenario_MessageLogged;
        runningHost = null;

        // False means the confirmation handler declined scheduling; in that case no script ran and
        // no status or stamp was written.
        return doSchedule;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Writes the geometry source's current checksum into the CheckSum sibling of each Filename
    /// element whose text compares equal to the source's string form. Does nothing when xml or the
    /// source is null; matching Filename nodes without a CheckSum sibling are left as they are.
    /// </summary>
    private void UpdatePrepareModelLocationCheckSum(XElement xml, LocationDefinition locationDefinition)
    {
      if (xml == null || locationDefinition.GeometrySource == null)
      {
        return;
      }

      var checksum = locationDefinition.GeometrySource.Modifiedstamp.ModificationCheckSum;
      var gemsPath = locationDefinition.GeometrySource.ToString();

      foreach (var c in xml.XPathSelectElements("//Filename").Where(x => x.Value.CompareTo(gemsPath) == 0))
      {
        var ch = c.Parent.Element("CheckSum");
        if (ch != null)
        {
          ch.SetValue(checksum);
        }
      }
    }

    /// <summary>
    /// Empty list with UseAllHeadingsIfListIsEmpty expands to every design heading, and only
    /// invalidated ones are prepared.
    /// </summary>
    public void PrepareModelDevelopment(IScriptedTaskHost host)
    {
      PrepareModelDevelopment(new Heading[] { }, DevelopmentPrepareModelBehaviour.OnlyPrepareInvalidatedHeadings,
                              DevelopmentPrepareModelFiltering.UseAllHeadingsIfListIsEmpty, host);
    }

    /// <summary>
    /// Same rules for the caller's headings; a null or empty list still means all design headings.
    /// </summary>
    public void PrepareModelDevelopment(IEnumerable<Heading> headings, IScriptedTaskHost host)
    {
      PrepareModelDevelopment(headings, DevelopmentPrepareModelBehaviour.OnlyPrepareInvalidatedHeadings,
                              DevelopmentPrepareModelFiltering.UseAllHeadingsIfListIsEmpty, host);
    }

    /// <summary>
    /// Heading path. AlwaysPrepareHeadings prepares every heading in scope; otherwise headings
    /// found by the status comparison are merged with headings invalidated by model changes. After
    /// the script runs the status file is rewritten. Returns doSchedule, which only the
    /// model-change confirmation can set to false.
    /// </summary>
    public bool PrepareModelDevelopment(IEnumerable<Heading> headings, DevelopmentPrepareModelBehaviour behaviour, DevelopmentPrepareModelFiltering inputs, IScriptedTaskHost host)
    {
      if (scenario != null)
      {
        var ds = scenario.ScheduleDefinition.DevelopmentSetup;
        XElement developmentStatusXML = null;
        bool doSchedule = true;
        bool doPrepareModel = true;
        bool writeTimeStamp = true;

        var prepareModelHeadings = new List<Heading>();

        runningHost = host;

        // set headings to be all headings if we're just outputting a development model file
        // or explicit
        if (inputs == DevelopmentPrepareModelFiltering.UseOnlyGivenHeadings)
        {
          // With UseOnlyGivenHeadings a null list becomes empty rather than the whole design, so
          // nothing outside the caller's set is considered.
          headings = headings ?? new Heading[] { };
        }
        else if (headings == null || !headings.Any())
        {
          // For any other filtering mode, null or empty means every heading in the design.
          headings = ds.Design.Headings;
        }

        host.RunOnUI(delegate
        {
          return SchedulingHelper.PrepareParameters(scenario);
        });

        // On this branch developmentStatusXML stays null, so UpdateFileDateTimeStamps does nothing
        // and the status file is written with only the timestamp and model checksums; no
        // confirmation is asked.
        if (behaviour == DevelopmentPrepareModelBehaviour.AlwaysPrepareHeadings)
        {
          // add all headings in the list to the pending list
          prepareModelHeadings = new List<Heading>(headings);
        }
        else
        {
          // The previous status; an empty root when the file is missing or cannot be read.
          var lastPMStatus = ReadDevelopmentPrepareModelInfoFile(scenario);
          prepareModelHeadings =
            FindInvalidatedHeadings(scenario.ScheduleDefinition,
                                    SchedulingHelper.EnsureResultsPath(scenario), headings, lastPMStatus,
                                    out developmentStatusXML).ToList();
          var changedModels = new List<GeologicalModelSource>();
          // Model changes are checked separately from the status comparison; this call may raise
          // the confirmation event and sets all three flags.
          var invalidByModelHeadings = FindHeadingsInvalidatedByModelChanges(scenario.ScheduleDefinition, lastPMStatus,
                                                                             changedModels,
                                                                             out doSchedule, out doPrepareModel,
                                                                             out writeTimeStamp);
          prepareModelHeadings.AddRange(invalidByModelHeadings);
        }

        if (doSchedule)
        {
          // Headings without an initial parameter model are dropped from the list before the
          // script is built.
          prepareModelHeadings = prepareModelHeadings.Where(h => (h.InitialParameters.Model != null)).ToList();
          if (prepareModelHeadings.Any())
          {
            // filter the list to only have distinct elements
            prepareModelHeadings = prepareModelHeadings.Distinct().ToList();
            // Chunked heading data is written before the script runs.
            Chunking.WriteChunkedHeadings(scenario, prepareModelHeadings);
            host.Scripts.RunScript(CreateScript_PrepareModelDevelopment(prepareModelHeadings));
            // timestamps of key dependencies
            this.UpdateFileDateTimeStamps(developmentStatusXML);
            // updates the checksums of the profiles/models within the development status XMLElement
            var gemsXElements = UpdateFileCheckSum(developmentStatusXML);
            // Written only after a script run; the UTC time stored here is what
            // FindHeadingsInvalidatedByModelChanges later compares with FileState model times.
            UpdateDevelopmentPrepareModelInfoFile(scenario, developmentStatusXML, DateTime.UtcNow, gemsXElements);
          }
          
          // When preparation is declined but timestamps are wanted, every heading in scope is
          // marked current without a run; the status file is only rewritten in the block above.
          if (!doPrepareModel)
          {
            if (writeTimeStamp)
            {
              prepareModelHeadings.AddRange(headings);
            }
          }

          foreach (var h in prepareModelHeadings)
          {
            // FindHeadingsInvalidatedByModelChanges only rechecks headings with this flag set, so
            // marking them current makes them eligible for the next model-change check.
            h.IsPrepareModelCurrent = true;
          }
        }
        
        runningHost = null;

        return doSchedule;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// The status file sits in the Model subfolder of the results path.
    /// </summary>
    private static string GetDevelopmentPrepareModelInfoFile(Scenario scenario)
    {
      var modelPath = SchedulingHelper.EnsureResultsPath(scenario, "Model");
      return Path.Combine(modelPath, "developmentpreparemodeldata.xml");
    }

    /// <summary>
    /// Returns a root named developmentpreparemodelstatus. The parsed document's descendant nodes
    /// are all added under it, so elements such as timestamp and ModelCheckSums that sit deeper in
    /// the file also appear as direct children of the returned root.
    /// </summary>
    internal static XElement ReadDevelopmentPrepareModelInfoFile(Scenario scenario)
    {
      var xml = new XDocument();
      var root = new XElement("developmentpreparemodelstatus");
      xml.Add(root);

      var xmlFile = GetDevelopmentPrepareModelInfoFile(scenario);
      if (File.Exists(xmlFile))
      {
        object content = null;

        try
        {
          var xmlText = File.ReadAllText(xmlFile);
          var doc = XDocument.Parse(xmlText);

          content = doc.DescendantNodes();
        }
        catch (Exception)
        {
          // A read or parse failure is treated like a missing file; adding null content leaves the
          // root empty.
          content = null;
        }

        root.Add(content); 
      }

      return root;
    }

    /// <summary>
    /// Overwrites the status file with the pending status, the given timestamp and, only when
    /// gemsXElements is non-empty, a ModelCheckSums element; a null pending status is skipped by
    /// the XElement constructor. gemsXElements must not be null.
    /// </summary>
    internal static void UpdateDevelopmentPrepareModelInfoFile(Scenario scenario, XElement pendingDevelopmentStatus, DateTime timestampUtc, List<XElement> gemsXElements)
    {
      var xmlFile = GetDevelopmentPrepareModelInfoFile(scenario);

      var xml = new XElement("developmentpreparemodelstatus",
                              pendingDevelopmentStatus,
                              new XElement("timestamp", timestampUtc),
                              gemsXElements.Any() ? new XElement("ModelCheckSums", gemsXElements.ToArray()) : null);
      
      File.WriteAllText(xmlFile, xml.ToString());
    }

    /// <summary>
    /// Does two jobs: returns one element per geometry-source model, named after the model and
    /// holding its refreshed checksum, and writes current checksums into file-type Profile nodes of
    /// the pending status. Profile updates are skipped when the status is null.
    /// </summary>
    private List<XElement> UpdateFileCheckSum(XElement pendingDevelopmentStatus)
    {
      var gemsXElements = new List<XElement>();
      foreach (var m in scenario.ScheduleDefinition.GeologicalModels)
      {
        if (m.Model.State is GeometrySourceState)
        {
          var gemsModel = m.Model as SimpleModelReference;
          if (gemsModel != null)
          {
            // Refreshed first so the recorded checksum reflects the model as it is after the
            // script run.
            gemsModel.GeometrySource.RefreshModificationStamp();
            gemsXElements.Add(new XElement(m.Name, gemsModel.GeometrySource.Modifiedstamp.ModificationCheckSum));
          }
          else
          {
            // Geometry models that are not SimpleModelReference get 0;
            // FindHeadingsInvalidatedByModelChanges only reads checksums for SimpleModelReference
            // models.
            gemsXElements.Add(new XElement(m.Name, 0));
          }
        }
      }
      {
        // find profile nodes which are in the files
        // update the checksum in the nodes
        foreach (var p in DevelopmentHelper.GetHeadingsByParameterProfile(scenario.ScheduleDefinition).Keys.Where(p => p.Type == ProfileType.StringFile))
        {
          if (pendingDevelopmentStatus != null && p.GeometrySource is GemsProfileGeometrySource)
          {
            // Each file-based Gems profile with a matching Profile node gets its checksum. The
            // checksum is added when the node lacks one.
            var node = pendingDevelopmentStatus.XPathSelectElements("//Profile[@Type='file']").FirstOrDefault(
                x => (string)x.Element("FullName") == p.GeometrySource.ToString());
            if (node == null)
            {
              // A profile with no matching Profile node in the status is skipped, not added.
              continue;
            }
            var csEle = node.Element("CheckSum");
            if (csEle != null)
            {
              csEle.SetValue(p.GeometrySource.Modifiedstamp.ModificationCheckSum);
            }
            else
            {
              node.Add(new XElement("CheckSum", p.GeometrySource.Modifiedstamp.ModificationCheckSum));
            }
          }
        } 
      }
      return gemsXElements;
    }

    /// <summary>
    /// Compares each SimpleModelReference model used by the design with the stored status:
    /// FileState models by the stored timestamp against the model's state time, others by stored
    /// checksum against the current one. Changed models go into changedModels; their headings
    /// currently marked current are returned only if the handler confirms scheduling and
    /// preparation. The flags stay true when nothing needs confirming.
    /// </summary>
    private IEnumerable<Heading> FindHeadingsInvalidatedByModelChanges(ScheduleDefinition schedule, XElement developmentStatusXML, List<GeologicalModelSource> changedModels, out bool doSchedule, out bool doPrepareModel, out bool doWriteTimeStamp)
    {
      var invalidHeadings = new Heading[] { };
      doWriteTimeStamp = doPrepareModel = doSchedule = true;
      var gemsModels = DevelopmentHelper.GetModelsReferencedInDesign(schedule);

      // cehck if any of the models have changed
      foreach (var m in gemsModels.Where(m => m.Model is SimpleModelReference))
      {
        // Stays 0 for non-geometry states or when no checksum was saved, so a geometry model with
        // no record counts as changed unless its current checksum is also 0; for example, no
        // record and current 12345 gives 0 != 12345, so the model is changed.
        uint modelCheckSum = 0;
        if (m.Model.State is GeometrySourceState)
        {
          var csEle = developmentStatusXML.Element("ModelCheckSums");
          if (csEle != null)
          {
            // The explicit uint conversion parses the element's text.
            modelCheckSum = csEle.Element(m.Name) != null ? (uint) csEle.Element(m.Name) : 0;
          }
        }

        var stateTimeStamp = (m.Model as SimpleModelReference).GetStateTimeStamp();
        // A missing timestamp gives the default DateTime, so every FileState model counts as
        // changed when no timestamp was ever saved.
        var timeStamp = new ModificationSnapshot
                          {
                            ModificationCheckSum = modelCheckSum,
                            ModifiedUtc = (developmentStatusXML.Element("timestamp") == null) ? new DateTime() : (DateTime)developmentStatusXML.Element("timestamp"),
                          };
        // Only FileState is compared by time; every other state, geometry or not, is compared by
        // checksum.
        if (m.Model.State is FileState)
        {
          if (timeStamp.ModifiedUtc < stateTimeStamp.ModifiedUtc)
          {
            changedModels.Add(m);
          }
        }
        else
        {
          if (timeStamp.ModificationCheckSum != stateTimeStamp.ModificationCheckSum)
          {
            changedModels.Add(m);
          }
        }
      }

      if (changedModels.Any())
      {
        var headingsByModel = DevelopmentHelper.GetHeadingsByParameterModel(scenario.ScheduleDefinition);
        var requiredHeadings = new List<Heading>();
        foreach (var model in changedModels)
        {
          requiredHeadings.AddRange(headingsByModel[model]);
        }
        // Headings already marked not current need no confirmation, so only current ones are
        // offered for recheck.
        var headingsToRecheck = requiredHeadings.Where(h => h.IsPrepareModelCurrent).ToArray();
        if (headingsToRecheck.Any())
        {
          // confirm wether we want to check and update this heading
          OnPrepareModelConfirmation(out doSchedule, out doPrepareModel, out doWriteTimeStamp);
          if (doSchedule)
          {
            if (doPrepareModel)
            {
              invalidHeadings = headingsToRecheck;
            }
          }
        }
      }
      return invalidHeadings;
    }
    
    /// <summary>
    /// Marks every heading found invalid, by status comparison or by model change, as not current,
    /// without running a script or writing files. The model check may raise the confirmation event,
    /// and if a handler declines preparation the model-changed headings are left as they are.
    /// </summary>
    public void RefreshHeadingsPrepareModelStatus(IEnumerable<Heading> headings)
    {
      XElement developmentStatusXML = null;
      var pendingDevelopmentStatusXml = ReadDevelopmentPrepareModelInfoFile(scenario);
      var invHeadings =
        FindInvalidatedHeadings(scenario.ScheduleDefinition,
                                SchedulingHelper.EnsureResultsPath(scenario), headings, pendingDevelopmentStatusXml, out developmentStatusXML).ToList();
      bool doWriteTimeStamp = true;
      bool doPrepareModel = true;
      bool doSchedule = true;
      var changedModels = new List<GeologicalModelSource>();
      var invByModelHeadings = FindHeadingsInvalidatedByModelChanges(scenario.ScheduleDefinition,
                                                                     pendingDevelopmentStatusXml, changedModels,
                                                                     out doSchedule, out doPrepareModel,
                                                                     out doWriteTimeStamp);

      invHeadings.AddRange(invByModelHeadings);
      foreach (var h in invHeadings.Distinct())
      {
        h.IsPrepareModelCurrent = false;
      }
    }

    /// <summary>
    /// Listens to scenario log messages and, for the location-check message, shows which location
    /// is being prepared. Any exception here is swallowed so progress reporting cannot break the
    /// logging call.
    /// </summary>
    private void Scenario_MessageLogged(object sender, MessageLoggedEventArgs e)
    {
      try
      {
        // Matches the unformatted message key exactly; the location name arrives as the first
        // format argument.
        if (e.Message == "MESSAGE::Checking location \"\"{0}\"\" ...")
        {
          LocationDefinition currentLocation = null;
          if (e.Args.Length > 0)
          {
            if (scenario.ScheduleDefinition.LocationsLookup.ContainsKey(e.Args[0]))
            {
              // The as-cast yields null for entries that are not LocationDefinition, which are
              // then ignored.
              currentLocation = scenario.ScheduleDefinition.LocationsLookup[e.Args[0]] as LocationDefinition;
            }
          }

          if (currentLocation != null)
          {
            SetProgressFeedbackForLocation(currentLocation);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private void SetProgressFeedbackForLocation(LocationDefinition location)
    {
      // Only set while a prepare run is active; outside a run the message is ignored.
      if (runningHost != null)
      {
        runningHost.Progress.SubTask = Localizer.Format(() => Resources.ScriptProgress_PrepareModelSingleLocation_Format, location.Name);
      }
    }

    /// <summary>
    /// Builds the Prepare_Model function script. The trash path is passed both as
    /// LegacyParametersFolder and TrashFolder, and location names are joined with ';', e.g. "Pit
    /// A;Pit B".
    /// </summary>
    private string CreateScript_PrepareModel(IEnumerable<LocationDefinition> locations)
    {
      // create the script
      var sb = new FunctionScriptBuilder("Prepare_Model");

      var legacyParametersFolder = SchedulingHelper.EnsureTrashPath(scenario);
      var resultsFolder = SchedulingHelper.EnsureResultsPath(scenario);

      sb.WorkingDirectory = scenario.WorkingDirectory;
      sb.SetFileParameter("LegacyParametersFolder", legacyParametersFolder);
      sb.SetFileParameter("TrashFolder", legacyParametersFolder);
      sb.SetFileParameter("ResultsFolder", resultsFolder);
      sb.SetParameter("PrepareLocations", String.Join(";", locations.Select(l => l.Name).ToArray()));

      return sb.Script;
    }

    /// <summary>
    /// No headings, so the script carries no DevelopmentLocationNames parameter.
    /// </summary>
    public string CreateScript_PrepareModelDevelopment()
    {
      return CreateScript_PrepareModelDevelopment(new Heading[] { });
    }

    /// <summary>
    /// A null list, or one equal to the design's full heading list in the same order, is treated as
    /// empty so DevelopmentLocationNames is omitted. With design headings A,B,C, passing A,B,C
    /// omits the parameter, while C,A,B sets "C;A;B".
    /// </summary>
    public string CreateScript_PrepareModelDevelopment(IEnumerable<Heading> headings)
    {
      // create the script
      var sb = new FunctionScriptBuilder("Prepare Model For Headings");

      var legacyParametersFolder = SchedulingHelper.EnsureTrashPath(scenario);
      var resultsFolder = SchedulingHelper.EnsureResultsPath(scenario);

      sb.WorkingDirectory = scenario.WorkingDirectory;
      sb.SetFileParameter("LegacyParametersFolder", legacyParametersFolder);
      sb.SetFileParameter("TrashFolder", legacyParametersFolder);
      sb.SetFileParameter("ResultsFolder", resultsFolder);
      if (headings == null || (headings != null && headings.SequenceEqual(scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings)))
      {
        headings = new Heading[] {};
      }
      if (headings.Any())
      {
        sb.SetParameter("DevelopmentLocationNames", String.Join(";", headings.Select(h => h.Name).ToArray()));  
      }
      
      return sb.Script;
    }

    /// <summary>
    /// For every Filename element with a Datetime sibling, stores the last write time in UTC of
    /// that file, resolved against the scenario working directory. Does nothing for a null element.
    /// </summary>
    private void UpdateFileDateTimeStamps(XElement xml)
    {
      if (xml != null)
      {
        foreach (var f in xml.XPathSelectElements("//Filename"))
        {
          var dts = f.Parent.Element("Datetime");
          if (dts != null)
          {
            var fn = FileTools.GetAbsolutePath(scenario.WorkingDirectory, f.Value);
            var dt = new FileInfo(fn).LastWriteTimeUtc;
            dts.SetValue(dt);
          }
        }
      }
    }

    #region Generation of file names
    /// <summary>
    /// Example: heading "H1" gives &lt;results&gt;/Model/msi_model_H1_1.str after MakeSafeFilename.
    /// </summary>
    internal static string GetModelFilename(string resultsPath,
                                                   Heading heading)
    {
      var pmPath = Path.Combine(resultsPath, "Model");
      return Path.Combine(pmPath, string.Format("msi_model_{0}_1.str", FileTools.MakeSafeFilename(heading.Name)));
    }

    /// <summary>
    /// Same pattern as the heading overload, keyed by location name.
    /// </summary>
    internal static string GetModelFilename(string resultsPath,
                                                   LocationDefinition location)
    {
      var pmPath = Path.Combine(resultsPath, "Model");
      return Path.Combine(pmPath, string.Format("msi_model_{0}_1.str", FileTools.MakeSafeFilename(location.Name)));
    }

    /// <summary>
    /// Material summary CSV; FindInvalidatedLocations requires it only for mining locations.
    /// </summary>
    internal static string GetModelSummaryFilename(string resultsPath, LocationDefinition location)
    {
      var pmPath = Path.Combine(resultsPath, "Model");
      return Path.Combine(pmPath, string.Format("material_summary_{0}.csv", FileTools.MakeSafeFilename(location.Name)));
    }

    /// <summary>
    /// Returns an empty string for types other than Mining and Development; File.Exists on an empty
    /// string is false, so FindInvalidatedLocations always treats such locations as invalid.
    /// </summary>
    internal static string GetModelDetailedFilename(string resultsPath,
                                                    LocationDefinition location)
    {
      var pmPath = Path.Combine(resultsPath, "Model");
      string fn = string.Empty;
      if (location.LocationType == LocationDefinition.LocationTypes.Mining)
      {
        fn = Path.Combine(
          pmPath, string.Format("material_bench_and_group_summary_{0}.csv", FileTools.MakeSafeFilename(location.Name)));
      }
      else if (location.LocationType == LocationDefinition.LocationTypes.Development)
      {
        fn = Path.Combine(
          pmPath, string.Format("volume_bench_and_group_summary_{0}.csv", FileTools.MakeSafeFilename(location.Name)));
      }
      return fn;
    }
    #endregion

    /// <summary>
    /// Clears and refills three outputs. Only active locations with a geological source whose model
    /// exists are checked. A location is invalid when it has no stored status, its status text
    /// differs, or an expected result file is missing; otherwise it goes into changedModelLocations
    /// if its model's time or checksum moved on. Each checked location gets its current status in
    /// pendingLocationStatus.
    /// </summary>
    internal static void FindInvalidatedLocations(ScheduleDefinition schedule,
                                                    string resultsPath,
                                                    IEnumerable<LocationDefinition> locations,
                                                    List<LocationDefinition> invalid,
                                                    List<LocationDefinition> changedModelLocations,
                                                    IDictionary<LocationDefinition, XElement> pendingLocationStatus)
    {
      invalid.Clear();
      pendingLocationStatus.Clear();
      changedModelLocations.Clear();

      foreach (LocationDefinition l in locations)
      {
        if (l.Active && l.GeologicalSource != null && l.GeologicalSource.Model.Exists)
        {
          var lastPMStatus = l.LastPrepareModelStatus;
          var currentPMStatus = PrepareModelLinqHelper.GetPrepareModelStatus(schedule, l);

          // The stored status object on the location is stripped in place before the comparison.
          PreProcessPrepareModelXml(currentPMStatus, lastPMStatus);

          // Statuses are compared as whole serialized XML text, so any difference in values, order
          // or attributes counts.
          if (lastPMStatus == null ||
              lastPMStatus.ToString() != currentPMStatus.ToString() ||
              !File.Exists(GetModelFilename(resultsPath, l)) ||
              ((l.LocationType == LocationDefinition.LocationTypes.Mining) &&
                !File.Exists(GetModelSummaryFilename(resultsPath, l))) ||
              !File.Exists(GetModelDetailedFilename(resultsPath, l)))
          {
            invalid.Add(l);
          }
          else if (lastPMStatus != null)
          {
            if (l.GeologicalSource.Model.State  is FileState)
            {
              if (l.PrepareModelTimeStamp.ModifiedUtc < l.GeologicalSource.Model.GetStateTimeStamp().ModifiedUtc)
              {
                changedModelLocations.Add(l);
              }
            }
            else
            {
              if (l.PrepareModelTimeStamp.ModificationCheckSum != l.GeologicalSource.Model.GetStateTimeStamp().ModificationCheckSum)
              {
                changedModelLocations.Add(l);
              }
            }
          }
          pendingLocationStatus[l] = currentPMStatus;
        }
      }
    }

    /// <summary>
    /// Removes ActivityAnimationDefinition elements from the last status and strips empty elements
    /// from both, so these do not cause a text mismatch. Does nothing when either status is null.
    /// </summary>
    private static void PreProcessPrepareModelXml(XElement currentPMStatus, XElement lastPMStatus)
    {
      // remove any scenario-specific information 
      if (currentPMStatus == null || lastPMStatus == null)
      {
        return;
      }
      lastPMStatus.Descendants("ActivityAnimationDefinition").ToList().ForEach(x => x.Remove());
      lastPMStatus.StripEmptyElements();
      currentPMStatus.StripEmptyElements();
    }

    /// <summary>
    /// Merges newInvalid into allInvalid, leaving headings already present unchanged.
    /// </summary>
    private static void InvalidateHeadings(HashSet<Heading> allInvalid, IEnumerable<Heading> newInvalid)
    {
      foreach (var h in newInvalid)
      {
        if (!allInvalid.Contains(h))
        {
          allInvalid.Add(h);
        }
      }
    }
    
    /// <summary>
    /// find headings which have changed based on  the model
    /// NOTE: this is duplicated below...
    /// </summary>
    static IEnumerable<Heading> FindInvalidatedHeadingsByModel(ScheduleDefinition schedule, XElement lastPMStatus, XElement currentPMStatus)
    {
      // Removed models add no headings here, since the removed-element callback returns an empty
      // list.
      var headingsByModel = DevelopmentHelper.GetHeadingsByParameterModel(schedule);
      var ret = FindInvalidatedHeadingsByNamedElement(schedule, "Models", lastPMStatus, currentPMStatus, headingsByModel,
                                                      (x => GetModelNodesByName(x)), (m => m.Name), x => new Heading[]{});
      return ret.Distinct();
    }

    /// <summary>
    /// find headings which have been changed due to profiles
    /// </summary>
    private static IEnumerable<Heading> FindInvalidatedHeadingsByProfile(ScheduleDefinition schedule, XElement lastPMStatus,
                                                                  XElement currentPMStatus)
    {
      // Profiles are matched on their Name child; removed profiles add no headings.
      var headingsByProfile = DevelopmentHelper.GetHeadingsByParameterProfile(schedule);
      var ret = FindInvalidatedHeadingsByNamedElement(schedule, "Profiles", lastPMStatus, currentPMStatus, headingsByProfile,
                                                       (x => GetProfileNodesByName(x)), (p => p.Name), x => new Heading[] { });
      return ret.Distinct();
    }

    /// <summary>
    /// returns a list of headings which have been marked as changed as a general function which finds names of parameters
    /// </summary>
    private static IEnumerable<Heading> FindInvalidatedHeadingsByParameters(ScheduleDefinition schedule, XElement lastPMStatus, XElement currentPMStatus)
    {
      // Initial parameter rows are keyed by the heading's ToString and changing rows by
      // Heading.Name; removed rows of either kind are mapped back to headings through the design's
      // HeadingsLookup.
      var results = new List<Heading>();

      // 1. find all headings related to the initial parameter row
      var headingsByInitialParameter = DevelopmentHelper.GetHeadingsByInitialParameterRow(schedule);
      results.AddRange(FindInvalidatedHeadingsByNamedElement(schedule, "InitialParameters", lastPMStatus, currentPMStatus, headingsByInitialParameter,
                                                  (x => GetInitialParameterNodesByName(x)), (r => r.Heading != null ? r.Heading.ToString() : string.Empty), (x => GetHeadingsForRemovedInitialParameter(schedule, x))));

      // 2. find all headings related to the changing parameters row
      var headingsByChangingParameter = DevelopmentHelper.GetHeadingsByChangingParameterRow(schedule);
      results.AddRange(FindInvalidatedHeadingsByNamedElement(schedule, "ChangingParameters", lastPMStatus, currentPMStatus,
                                                  headingsByChangingParameter,
                                                  (x => GetChangingParameterNodesByName(x)), (r => r.Heading != null ? r.Heading.Name : string.Empty),
                                                  (x => GetHeadingsForRemovedChangingParameter(schedule, x))));
      return results.Distinct();
    }

    /// <summary>
    /// Compares the DevelopmentSetup/&lt;elementNodeName&gt; section of both statuses. When they
    /// differ, nodes are keyed by name: added names yield the headings mapped to that element,
    /// removed names go through the callback, and names in both yield headings when their XML
    /// differs. Example: last {A,B}, current {B,C} with B edited gives headings for C, the
    /// callback's headings for A, and headings for B.
    /// </summary>
    private static IEnumerable<Heading> FindInvalidatedHeadingsByNamedElement<TElem>(ScheduleDefinition schedule, string elementNodeName, XElement lastPMStatus, XElement currentPMStatus,
      Dictionary<TElem, IEnumerable<Heading>> headingsByElementFunc, Func<XElement, SortedDictionary<string, XElement>> xmlElementsByNameFunc, Func<TElem, string> elementNameFunc,
      Func<XElement, IEnumerable<Heading>> headingsForRemovedElementFunc)
    {
      // there are three cases: models have been added
      // models have been removed, and default ans active has been changed
      var results = new List<Heading>();
      
      var lastSetup = lastPMStatus.Element("DevelopmentSetup").Element(elementNodeName);
      var currentSetup = currentPMStatus.Element("DevelopmentSetup").Element(elementNodeName);
      
      // A missing last section counts as changed; when both sections have identical text the
      // result is empty.
      if (lastSetup == null || lastSetup.ToString() != currentSetup.ToString())
      {
        // get the models in alphabetical order
        var lastModelsByName = lastSetup != null ? xmlElementsByNameFunc(lastSetup) : new SortedDictionary<string, XElement>();
        var currentModelsByName = xmlElementsByNameFunc(currentSetup);
        // map the models to headings to make it simpler
        var modelHeadingsDict = new  Dictionary<string, TElem>(Scenario.NameEqualityComparer);
        foreach (var k in headingsByElementFunc.Keys)
        {
          // BUG_FIX: these need to be case-insensetive as profiles referenced in files may have different names in case
          modelHeadingsDict[elementNameFunc(k)] = k;
        }

        // Sorted keys make this check independent of the element order in the XML.
        if (!lastModelsByName.Keys.SequenceEqual(currentModelsByName.Keys))
        {
          // models have been added
          var addedHeadings = currentModelsByName.Keys.Except(lastModelsByName.Keys);
          foreach (var newHeadingsStr in addedHeadings)
          {
            // check that its in the hash key
            if (modelHeadingsDict.ContainsKey(newHeadingsStr))
            {
              var model = modelHeadingsDict[newHeadingsStr];
              if (model != null)
              {
                results.AddRange(headingsByElementFunc[model]);
              }
            }
          }
          // models have been removed
          var removedHeadings = lastModelsByName.Keys.Except(currentModelsByName.Keys);
          foreach (var missingHeadingStr in removedHeadings)
          {
            // add in the specified heading
            results.AddRange(headingsForRemovedElementFunc(lastModelsByName[missingHeadingStr]));
          }
        }
        // iterate over all keys, and find headings for updated models
        foreach (var hs in lastModelsByName.Keys.Intersect(currentModelsByName.Keys))
        {
          // Names whose node changed but have no mapped element add nothing.
          if ((lastModelsByName[hs].ToString() != currentModelsByName[hs].ToString()))
          {
            if (modelHeadingsDict.ContainsKey(hs))
            {
              var model = modelHeadingsDict[hs];
              if (model != null)
              {
                results.AddRange(headingsByElementFunc[model]);
              }
            }
          }
        }
      }
      return results.Distinct();
    }

    /// <summary>
    /// Keys each child element by its Name child; children without sub-elements are skipped and a
    /// later duplicate name overwrites an earlier one.
    /// </summary>
    private static SortedDictionary<string, XElement> GetModelNodesByName(XElement x)
    {
      var return_value = new SortedDictionary<string, XElement>();
      foreach (var modN in x.Elements())
      {
        // first check whether there are child elements
        if (!modN.HasElements)
        {
          // this element is a scenario model reference...skip it for now
          continue;
        }

        XElement nameEle = modN.Element("Name"); //Seriously????  Using strings here?
        if (nameEle != null)
        {
          var name = nameEle.Value;
          return_value[name] = modN;
        }
      }
      // send those back
      return return_value;
    }
    /// <summary>
    /// Only Profile children are read, keyed by their Name child.
    /// </summary>
    private static SortedDictionary<string, XElement> GetProfileNodesByName(XElement x)
    {
      var return_value = new SortedDictionary<string, XElement>();
      foreach (var modN in x.Elements("Profile"))
      {
        XElement nameEle = modN.Element("Name");
        if (nameEle != null)
        {
          var name = nameEle.Value;
          return_value[name] = modN;
        }
      }
      // send those back
      return return_value;
    }

    /// <summary>
    /// Keyed by the Heading child, so two rows for one heading keep only the last.
    /// </summary>
    private static SortedDictionary<string, XElement> GetInitialParameterNodesByName(XElement x)
    {
      var return_value = new SortedDictionary<string, XElement>();
      foreach (var modN in x.Elements("InitialParameter"))
      {
        XElement nameEle = modN.Element("Heading");
        if (nameEle != null)
        {
          var name = nameEle.Value;
          return_value[name] = modN;
        }
      }
      // send those back
      return return_value;
    }
    
    /// <summary>
    /// Same keying by the Heading child as for initial parameters.
    /// </summary>
    private static SortedDictionary<string, XElement> GetChangingParameterNodesByName(XElement x)
    {
      var return_value = new SortedDictionary<string, XElement>();
      foreach (var modN in x.Elements("ChangingParameter"))
      {
        XElement nameEle = modN.Element("Heading");
        if (nameEle != null)
        {
          var name = nameEle.Value;
          return_value[name] = modN;
        }
      }
      // send those back
      return return_value;
    }

    /// <summary>
    /// Yields at most one heading, and none when the node is not an InitialParameter or its heading
    /// is no longer in the design.
    /// </summary>
    private static IEnumerable<Heading> GetHeadingsForRemovedInitialParameter(ScheduleDefinition schedule, XElement x)
    {
      if (x != null && x.Name == "InitialParameter")
      {
        var headingName = x.Element("Heading");
        if (headingName != null)
        {
          if (schedule.DevelopmentSetup.Design.HeadingsLookup.ContainsKey(headingName.Value))
          {
            yield return schedule.DevelopmentSetup.Design.HeadingsLookup[headingName.Value];
          }
        }
      }
    }

    /// <summary>
    /// Same as the initial-parameter case for ChangingParameter nodes.
    /// </summary>
    private static IEnumerable<Heading> GetHeadingsForRemovedChangingParameter(ScheduleDefinition schedule, XElement x)
    {
      if (x != null && x.Name == "ChangingParameter")
      {
        var headingName = x.Element("Heading");
        if (headingName != null)
        {
          if (schedule.DevelopmentSetup.Design.HeadingsLookup.ContainsKey(headingName.Value))
          {
            yield return schedule.DevelopmentSetup.Design.HeadingsLookup[headingName.Value];
          }
        }
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
    public event PrepareModelConfirmationHandler PrepareModelConfirmation;

    /// <summary>
    /// Starts with all flags true and asks the handler only when one is attached and the results
    /// folder contains at least one file; otherwise everything proceeds. If the folder check
    /// throws, results are assumed to exist so the handler is still asked. With no scenario every
    /// flag is false.
    /// </summary>
    private void OnPrepareModelConfirmation(out bool DoSchedule, out bool DoPrepareModel, out bool WriteTimeStamp)
    {
      if (scenario != null)
      {
        DoPrepareModel = true;
        DoSchedule = true;
        WriteTimeStamp = true;
        // if we haven't scheduled anything before then we don't need to
        // confirm it
        bool hasSchedulingResults;
        try
        {
          var resultsPath = FileTools.GetAbsolutePath(scenario.WorkingDirectory, SchedulingHelper.GetResultsFolder(scenario));
          // Files in any subfolder count, so a results folder holding only Model/x.str still
          // triggers the question.
          hasSchedulingResults = Directory.Exists(resultsPath) &&
                                 Directory.GetFiles(resultsPath, "*", SearchOption.AllDirectories).Any();
        }
        catch (Exception)
        {
          // assume that there is
          hasSchedulingResults = true;
        }

        if (PrepareModelConfirmation != null && hasSchedulingResults)
        {
          // if we don't have any scheduling results then there isn't anything to refresh
          var e = new PrepareModelConfirmationEventArgs();
          PrepareModelConfirmation(this, e);

          DoSchedule = e.DoSchedule;
          // Declining scheduling also declines preparation, whatever the handler set for
          // DoPrepareModel.
          DoPrepareModel = e.DoSchedule && e.DoPrepareModel;
          WriteTimeStamp = e.WriteTimeStamp;
        }
      }
      else
      {
        DoPrepareModel = false;
        DoSchedule = false;
        WriteTimeStamp = false;
      }
    }
  }
}
// ReSharper restore PossibleMultipleEnumeration
