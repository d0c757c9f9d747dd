/*
 * Imports Dratato centreline string files into a schedule's development design and keeps the rest
 * of the schedule pointing at the new headings. ImportDesign builds the D-field mappings and hands
 * them to LoadDesign. LoadDesign reads segments through a StringFileReader into StringToHeadings,
 * then calls MergeHeadings to pair old and new headings by name and then by geometry. It applies
 * the result on the UI thread, rewrites heading references in sequences, rules and filters, and
 * recomputes automatic precedences. The remaining helpers answer queries over that design:
 * predecessors and successors, profile and model references, report rows, and export.
 */
using MineSched.Expression;
using MineSched.Logic.IO;
using MineSched.Logic.Properties;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Results;
using MineSched.Model.Results.Material;
using MineSched.Util;
using MineSchedTasks = MineSched.Util.MineSchedTasks;
using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
namespace MineSched.Logic.Development
{
    /// <summary>
    /// Holds one piece of shared mutable state, LastReferencedDeletedProfile. Every other member
    /// works only on the arguments it is given.
    /// </summary>
    public static class DevelopmentHelper
    {
        /// <summary>
        /// Default Dratato D-field layout: D1 is the heading name, D3 and D4 are the width and
        /// height, D9 and D10 give manual links, D14 is the density and D15 the profile.
        /// </summary>
        public static readonly IEnumerable<Mapping> DefaultDratatoMineSchedMappings = new[] {
                                                                                      new Mapping(new Field("D1"), Field.NAME),
                                                                                      new Mapping(new Field("D3"), Field.WIDTH),
                                                                                      new Mapping(new Field("D4"), Field.HEIGHT),
                                                                                      new Mapping(new Field("D9"), Field.MANUAL_PREVIOUS),
                                                                                      new Mapping(new Field("D10"), Field.MANUAL_NEXT),
                                                                                      new Mapping(new Field("D14"), Field.DENSITY),
                                                                                      new Mapping(new Field("D15"), Field.PROFILE)
                                                                                  };

        /// <summary>
        /// Eight unit vectors in the XY plane, one per compass point. GetGeneralDirection picks the
        /// entry with the largest dot product. For a direction of (0.9, 0.1, 0), East scores 0.9
        /// and NorthEast about 0.71, so East wins.
        /// </summary>
        private static readonly List<KeyValuePair<Vector3, GeneralDirection>> majorCompassPoints = (new[] {
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(0, 1, 0).Normalised(), GeneralDirection.North),
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(1, 1, 0).Normalised(), GeneralDirection.NorthEast),
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(1, 0, 0).Normalised(), GeneralDirection.East),
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(1, -1, 0).Normalised(), GeneralDirection.SouthEast),
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(0, -1, 0).Normalised(), GeneralDirection.South),
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(-1, -1, 0).Normalised(), GeneralDirection.SouthWest),
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(-1, 0, 0).Normalised(), GeneralDirection.West),
                                                                                                         new KeyValuePair<Vector3, GeneralDirection>(new Vector3(-1, 1, 0).Normalised(), GeneralDirection.NorthWest),
                                                                                                     }).ToList();

        /// <summary>
        /// Set by RemoveProfile to the removed profile when parameter rows still referenced it, and
        /// otherwise to null. It is static, so it is shared across every schedule in the process.
        /// </summary>
        public static Profile LastReferencedDeletedProfile { get; set; }

        public static bool IsAllowableCentrelineFile(string filename)
        {
            // Only Dratato string files with the .str extension, in any case, count as centrelines.
            return Path.GetExtension(filename).Equals(".str", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Combines the default D-field mappings with optional ones from the scenario options file.
        /// It registers the user-defined parameters that the optional mappings need, then loads the
        /// file with UseNewParameters. With that mode the parameters come only from the file, and
        /// nothing is carried over from the old design.
        /// </summary>
        public static void ImportDesign(MineSchedTasks.ITaskHost host,
                                        Scenario scenario, string devScenarioFolder,
                                        string centrelinesFilename,
                                        IO.ImportLogger importLogger)
        {
            // Copied to a list so the optional mappings can be concatenated without touching the
            // shared default sequence.
            var predefinedMappings =
                DefaultDratatoMineSchedMappings.ToList();

            var newUserParams = new List<UserDefinedParameterDefinition>();
            // newUserParams is filled as a side effect, with one definition per accepted optional
            // mapping.
            var optionalMappings = GetOptionalParameterMappings(devScenarioFolder, newUserParams);

            var mappings = new FieldMappings(predefinedMappings.Concat(optionalMappings));

            // Keyed by name so that a parameter already defined in the schedule is not added a
            // second time. Its mapping is still used, though.
            var existingUserParams =
                scenario.ScheduleDefinition.UserDefinedParameters.SafeToDictionary(u => u.Name);

            foreach(var userParam in newUserParams)
                if(!existingUserParams.ContainsKey(userParam.Name))
                    scenario.ScheduleDefinition.UserDefinedParameters.Add(userParam);

            // Evaluated later, inside the UI callback in LoadDesign, after reading and merging.
            // Any Error-level message logged by then, including errors raised while reading the
            // file, stops the design from being applied.
            Func<ImportLogger, bool> canLoadFunc = l => !l.Messages.Any(m => m.ErrorLevel == ErrorLevel.Error);
            // The centreline path is kept relative to the scenario's working directory.
            var relToWorkingDir = FileTools.GetRelativePath(centrelinesFilename, scenario.WorkingDirectory);
            FileGeometrySource source = new FileGeometrySource(scenario.WorkingDirectory, relToWorkingDir);
            LoadDesign(host, scenario.ScheduleDefinition, source, MergeBehaviour.UseNewParameters, mappings, importLogger, canLoadFunc);
        }

        /// <summary>
        /// Loads the design. Usess load task to do import.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="schedule">The schedule.</param>
        /// <param name="geometrySource">The centreline file.</param>
        /// <param name="merge">The merge behaviour.</param>
        /// <param name="canLoadFunc">Decides whether the loaded headings may be applied.</param>
        public static void LoadDesign(MineSchedTasks.ITaskHost host,
            ScheduleDefinition schedule, IGeometrySource geometrySource, MergeBehaviour merge,
            FieldMappings mappings, IO.ImportLogger importLogger, Func<ImportLogger, bool> canLoadFunc)
        {
            // Called before reading, so parameter storage is adjusted to the schedule's current
            // user-defined parameters before any heading or parameter row is built.
            schedule.DevelopmentSetup.Design.AdjustParameterStorage(schedule.UserDefinedParameters);
            var design = schedule.DevelopmentSetup.Design;
            design.Locations = schedule.Locations.ToArray();

            // A geological model is passed on only when the schedule has exactly one. With none,
            // or with two or more, StringToHeadings gets null.
            GeologicalModelSource soleModel = null;
            if (schedule.GeologicalModels.Count == 1)
                soleModel = schedule.GeologicalModels[0];

            var reader = new StringFileReader();
            // Snapshot taken before reading. The check after reading uses it to single out
            // profiles that were not there before.
            var existingProfiles = schedule.DevelopmentSetup.Design.Profiles.ToList();
            var toHeadings = new StringToHeadings(mappings, existingProfiles, schedule.UserDefinedParameters, soleModel, importLogger, schedule.WorkingDirectory);

            // The range is 0 to 100 because the second subscriber reports reader.PercentRead after
            // each segment.
            host.Progress.SetProgressRange(0, 100);
            // StringToHeadings is subscribed before the progress callback, so each segment is
            // turned into headings first and progress is reported after it.
            reader.Segments.Subscribe(toHeadings);
            reader.Segments.Subscribe(r =>
                                      {
                                          host.Progress.Progress = reader.PercentRead;
                                      }
                                     );

            // Captured before ReadFile. It is the stamp stored in the design on success, and
            // HasCentrelineDesignChanged later compares the file against it.
            var modifiedStamp = geometrySource.Modifiedstamp;
            reader.ReadFile(geometrySource);
            reader.Dispose();

            // Path-type profiles that are new since the snapshot are checked on disk. A missing
            // file only logs a warning and does not stop the load.
            foreach (var newProfile in schedule.DevelopmentSetup.Design.Profiles.Except(existingProfiles))
                if (newProfile.Type == ProfileType.Path)
                {
                    var addr = FileTools.GetAbsolutePath(schedule.WorkingDirectory, newProfile.GeometrySource.AbsoluteAddress);
                    if (!File.Exists(addr))
                        importLogger.Log(ErrorLevel.Warning, MineSched.Util.Localization.Localizer.Format(() => Resources.LoadDesign_Error_ProfileNotFound, newProfile.Name));
                }
            

            
            

            // When the file produced no headings, an error is logged and the design is left
            // exactly as it was.
            if (toHeadings.Headings.Any())
            {
                #region prepare for merging

                // The existing design parameters go in as the source and the freshly read ones as
                // the destination. Under MergeParameters or UseExistingParameters, values
                // therefore flow from the old headings into the new rows.
                var existingToNewHeadings = MergeHeadings(
                    design.Headings,
                    design.Parameters,
                    toHeadings.Headings,
                    toHeadings.Parameters,
                    merge,
                    importLogger,
                    host
                );

                #endregion


                // A cancel during matching skips applying the design. The MRU cache is still reset
                // below.
                if (!host.Cancelling)
                {
                    #region update UI

                    // Builds the inverse map, from new to existing, for the setup. Pairs where
                    // either side is unnamed are dropped. If a new heading appeared twice as a
                    // value, the first pair met would be kept.
                    var existNewHeadings = new Dictionary<Heading, Heading>();
                    foreach (var kvp in existingToNewHeadings)
                    {
                        if (string.IsNullOrWhiteSpace(kvp.Key.Name) || string.IsNullOrWhiteSpace(kvp.Value.Name) || existNewHeadings.ContainsKey(kvp.Value))
                            continue;

                        existNewHeadings.Add(kvp.Value, kvp.Key);
                    }
                    schedule.DevelopmentSetup.NewToExistingHeadings = existNewHeadings;
                    bool loaded = false;

                    // All design mutation happens inside this callback. canLoadFunc is checked
                    // first, so logged errors leave the design untouched.
                    host.RunOnUI(() =>
                    {
                        if (canLoadFunc(importLogger))
                        {
                            // The headings update block wraps every change below, so profiles,
                            // headings, parameters and schedule references are replaced together.
                            using (design.UpdateHeadingsBlock())
                            {
                                design.GeometrySource = geometrySource;
                                design.Profiles.AddRange(toHeadings.NewProfiles);

                                // Old changing parameters are cleared before the new heading array
                                // is assigned, so no row refers to a heading that is being
                                // replaced.
                                design.Parameters.Clear();
                                design.Headings = toHeadings.Headings.ToArray();
                                design.AssignInitialParameters(toHeadings.InitialParameters.ToArray());
                                design.AssignParameters(toHeadings.Parameters.ToArray());
                                design.CentrelineFileModificationStamp = modifiedStamp;
                                
                                // update schedule references
                                UpdateScheduleHeadingReferences(schedule, existingToNewHeadings);
                                // Runs after the heading references are rewritten. Each new
                                // heading takes the Collection of the existing heading it was
                                // matched to.
                                UpdateCollections(schedule, existingToNewHeadings);

                            }
                            // The flag is read after RunOnUI returns. If the callback declined to
                            // load, or has not run by then, precedences are not recalculated.
                            loaded = true;
                        }
                    });

                    #endregion

                    // invalidateHeadings is false so that IsPrepareModelCurrent is not reset here.
                    // MarkPreparedHeadings then copies the flag from matched old headings whose
                    // geometry is unchanged.
                    if (loaded)
                        CalculatePrecedences(schedule.DevelopmentSetup, false, host.Progress);
                    // Runs on every non-cancelled path where headings were found, even when
                    // canLoadFunc refused the load.
                    MarkPreparedHeadings(existingToNewHeadings);
                }
            }
            else
            {
                importLogger.Log(ErrorLevel.Error, MineSched.Util.Localization.Localizer.Format(() => Resources.LoadDesign_Error_NoHeadingsFound));
            }

            // Reached after both branches, so the named-wildcard MRU cache is reset whether or not
            // headings were found.
            NamedWildcardHelper.ResetMRUCache();
        }

        /// <summary>
        /// For each matched pair, the new heading takes the existing heading's Collection.
        /// Unmatched new headings keep whatever Collection they were built with.
        /// </summary>
        private static void UpdateCollections(ScheduleDefinition schedule, Dictionary<Heading, Heading> existingToNewHeadings)
        {
            foreach (var keyvaluePair in existingToNewHeadings)
            {
                keyvaluePair.Value.Collection = keyvaluePair.Key.Collection;
            }
        }

        /// <summary>
        /// Empties the design and detaches everything that could hold heading objects. Connections
        /// and tracked actuals are cleared, precedences that touch a heading are removed, and
        /// heading-based filters are rebuilt from their text.
        /// </summary>
        public static void UnloadDesign(ScheduleDefinition schedule)
        {
            DevelopmentSetup setup = schedule.DevelopmentSetup;
            DevelopmentDesign design = setup.Design;

            setup.AutomaticConnections.Clear();
            setup.ManualConnections.Clear();
            setup.TrackedActuals.Clear();
            // Only precedences with a Heading at either end are removed. Precedences between other
            // kinds of node survive the unload.
            setup.ManualPrecedences.RemoveAll(item => (item.Primary is Heading) || (item.Secondary is Heading));
            foreach (var rule in setup.DevelopmentRateRules)
            {
                // The rate rule's filter is replaced by a text WildcardFilter built from its
                // string form, so it no longer holds heading objects. A filter whose string is
                // empty is left as it is.
                string wildcardAsString = rule.LocationWildcard.ToString();
                if (wildcardAsString != string.Empty)
                    rule.LocationWildcard = new WildcardFilter(wildcardAsString);
                    
            }
            foreach (var constraint in schedule.GroupLocationConstraints)
            {
                // Same conversion as for the rate rules, applied to each group location
                // constraint's Locations filter.
                string wildcardAsString = constraint.Locations.ToString();
                if (wildcardAsString != string.Empty)
                    constraint.Locations = new WildcardFilter(wildcardAsString);
            }

            //set design to default;
            design.GeometrySource = null;
            // A fresh ModificationSnapshot replaces the stored stamp, so the next load records its
            // own.
            design.CentrelineFileModificationStamp = new ModificationSnapshot();
            design.FieldMappings = null;
            design.Headings = new Heading[0];
            using (design.InitialParameters.EnableUpdates())
                design.InitialParameters.Clear();
            design.Parameters.Clear();

            NamedWildcardHelper.ResetMRUCache();
        }


        /// <summary>
        /// Turns stope precedence files into removal events on MAX_RATE production rules, then
        /// clears all stope precedence definitions. The clear happens even when no file could be
        /// read or no rule was changed.
        /// </summary>
        public static void UpdateProductionRatesFromStopePrecedences(Scenario scenario, ImportLogger importLogger)
        {
            if (scenario.ScheduleDefinition.StopePrecedences.Any())
            {
                var processedStopes = new Dictionary<ItemFilter, StopePrecedence>();
                foreach (var def in scenario.ScheduleDefinition.StopePrecedences)
                {
                    foreach (var sp in ReadStopePrecedences(scenario, def, importLogger))
                    {
                        // The first record for a stope wins across all definitions. It is marked
                        // processed below even when no rule was changed.
                        if (processedStopes.ContainsKey(sp.Stope))
                            continue;

                        // Matching relies on ItemFilter equality between the rule's
                        // LocationWildcard and the stope's SpecificItemFilter.
                        var rates = scenario.ScheduleDefinition.ProductionRateRules.
                                                            Where(r => r.LocationWildcard.Equals(sp.Stope) && r.Parameter == "MAX_RATE");

                        // Zero matching rules, or more than one, leaves every rule untouched.
                        if (rates.Count() == 1)
                        {
                            var rate = rates.First();
                            // A rule that already has a date or event keeps it. Only rules without
                            // one get the Remove event.
                            if (EventList.IsNullOrEmpty(rate.DateOrEvent))
                            {
                                // The stope's rate is removed when the event at its last heading
                                // occurs. The heading is named through the filter's string form.
                                var evt = new SchedulingEvent
                                {
                                    Type = SchedulingEventType.Remove,
                                    LocationName = sp.LastHeading.ToString(),
                                };

                                rate.DateOrEvent = new EventList(evt);
                            }
                        }

                        processedStopes[sp.Stope] = sp;
                    }
                }

                scenario.ScheduleDefinition.StopePrecedences.Clear();
            }
        }

        /// <summary>
        /// Pairs a stope's filter with the filter of the heading that must be reached last, for one
        /// CSV row.
        /// </summary>
        class StopePrecedence
        {
            public ItemFilter Stope { get; set; }
            public ItemFilter LastHeading { get; set; }
        }

        /// <summary>
        /// Reads one stope precedence CSV into stope and last-heading pairs and logs every problem
        /// instead of throwing. An inactive rule gives an Info message. A missing file gives a
        /// warning only when the file setting is not blank.
        /// </summary>
        private static IEnumerable<StopePrecedence> ReadStopePrecedences(Scenario scenario, StopePrecedenceDefinition stopeDef, ImportLogger importLogger)
        {
            var results = new List<StopePrecedence>();
            try
            {
                var filePath = FileTools.GetAbsolutePath(scenario.WorkingDirectory, stopeDef.PrecedencesFile);
                if (!stopeDef.Active)
                {
                    importLogger.Log(ErrorLevel.Info, MineSched.Util.Localization.Localizer.Format(() => Resources.ImportStopPrecedences_Error_InactiveRule, stopeDef.PrecedencesFile));
                }
                else if (!File.Exists(filePath))
                {
                    // A blank or null file setting is treated as no file, and nothing is logged.
                    if ((stopeDef.PrecedencesFile != null) && !String.IsNullOrEmpty(stopeDef.PrecedencesFile.Value.Trim()))
                    {
                        importLogger.Log(ErrorLevel.Warning, MineSched.Util.Localization.Localizer.Format(() => Resources.ImportStopPrecedences_Error_FileNotFound, stopeDef.PrecedencesFile));
                    }
                }
                else
                {
                    var result = CSVTools.LoadCSVAsArray(filePath, System.Text.Encoding.UTF8, CSVTools.CSVOptions.OptionalM);
                    // At least 16 rows are needed, because data starts at row index 15. Shorter
                    // files silently yield no results.
                    if ((result != null) && (result.Length >= 16))
                    {
                        for (int i = 15; i < result.Length; i++)
                        {
                            try
                            {
                                // Each data row must have exactly three columns. Column 0 is the
                                // location, column 2 is the last heading, and column 1 is not
                                // read.
                                if (result[i].Length == 3)
                                {
                                    var locationName = result[i][0];
                                    var lastHeadingName = result[i][2];

                                    // An unknown location is reported before the heading is
                                    // checked, so a row with both names unknown yields only the
                                    // location warning.
                                    if (!scenario.ScheduleDefinition.MaterialHoldersLookup.ContainsKey(locationName))
                                        importLogger.Log(ErrorLevel.Warning, MineSched.Util.Localization.Localizer.Format(() => Resources.ImportStopPrecedences_Error_UnknownLocation, 1 + i, locationName));
                                    else if (!scenario.ScheduleDefinition.DevelopmentSetup.Design.HeadingsLookup.ContainsKey(lastHeadingName))
                                        importLogger.Log(ErrorLevel.Warning, MineSched.Util.Localization.Localizer.Format(() => Resources.ImportStopPrecedences_Error_UnknownHeading, 1 + i, lastHeadingName));
                                    else
                                    {
                                        var stopePrec = new StopePrecedence()
                                        {
                                            Stope = new SpecificItemFilter(scenario.ScheduleDefinition.MaterialHoldersLookup[locationName]),
                                            LastHeading = new SpecificItemFilter(scenario.ScheduleDefinition.DevelopmentSetup.Design.HeadingsLookup[lastHeadingName])
                                        };

                                        results.Add(stopePrec);
                                    }
                                }
                                else
                                {
                                    importLogger.Log(ErrorLevel.Warning, MineSched.Util.Localization.Localizer.Format(() => Resources.ImportStopPrecedences_Error_InvalidLine, 1 + i));
                                }
                            }
                            catch (Exception ex)
                            {
                                importLogger.Log(ErrorLevel.Warning, MineSched.Util.Localization.Localizer.Format(() => Resources.ImportStopPrecedences_Error_GenericLineError, 1 + i, ex.Message));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                importLogger.Log(ErrorLevel.Warning, MineSched.Util.Localization.Localizer.Format(() => Resources.ImportStopPrecedences_Error_GenericFileError, stopeDef.PrecedencesFile, ex.Message));
            }

            return results;
        }


        /// <summary>
        /// Repoints every schedule item that refers to a heading from the old heading object to its
        /// matched new one. Nothing happens when the map is empty. A heading that is neither a key
        /// nor a value of the map becomes null, because GetUpdatedHeadingReference returns null for
        /// it.
        /// </summary>
        private static void UpdateScheduleHeadingReferences(
            ScheduleDefinition schedule,
            Dictionary<Heading, Heading> existingToNewHeadings)
        {
            if (existingToNewHeadings.Count > 0)
            {
                var setup = schedule.DevelopmentSetup;
                // GetAllSequences yields every automatic connection but only manual connections
                // and precedences with both ends set. Items missing an end are not rewritten.
                foreach (var seq in setup.GetAllSequences())
                {
                    var p = seq.Primary;
                    // Only Heading ends are looked up. Other sequence nodes are kept as they are.
                    var newP = (p is Heading ? GetUpdatedHeadingReference((Heading)p, existingToNewHeadings) : p);

                    var s = seq.Secondary;
                    var newS = (s is Heading ? GetUpdatedHeadingReference((Heading)s, existingToNewHeadings) : s);

                    seq.Primary = newP;
                    seq.Secondary = newS;
                }

                foreach (var tracked in setup.TrackedActuals)
                {
                    var heading = tracked.Heading;
                    var newHeading = GetUpdatedHeadingReference(heading, existingToNewHeadings);
                    // Cleared to null before the new value, in the same way as the filters below.
                    tracked.Heading = null;
                    tracked.Heading = newHeading;
                }

                foreach (var rate in setup.DevelopmentRateRules)
                {
                    var orig = rate.LocationWildcard;
                    var updated = GetUpdatedHeadingFilter(orig, existingToNewHeadings);
                    // Set to null first to stop caching of ItemFilter on assignment.
                    rate.LocationWildcard = null;
                    rate.LocationWildcard = updated;

                }

                // Only constraints whose Headings filter is a SpecificItemFilter are rewritten.
                // Other filter kinds keep their current object.
                var groupHeadingsFilters = schedule.GroupLocationConstraints.Where(c => c.Headings is SpecificItemFilter);
                foreach (var groupHeadingFilter in groupHeadingsFilters)
                {
                    var orig = groupHeadingFilter.Headings;
                    var updated = GetUpdatedHeadingFilter(orig, existingToNewHeadings);
                    // Set to null first to stop caching of ItemFilter on assignment.
                    groupHeadingFilter.Headings = null;
                    groupHeadingFilter.Headings = updated;

                }

                foreach (var priority in setup.DevelopmentInitialPriorityDefinitions)
                {
                    var orig = priority.LocationWildcard;
                    var updated = GetUpdatedHeadingFilter(orig, existingToNewHeadings);
                    // Set to null first to stop caching of ItemFilter on assignment.
                    priority.LocationWildcard = null;
                    priority.LocationWildcard = updated;
                }


                // Only priority changes whose filter is a SpecificItemFilter are selected.
                var dynamicHeadingsFilters = setup.DevelopmentPriorityDefinitionChanges.Where(pd => pd.LocationWildcard is SpecificItemFilter);
                foreach (var priority in dynamicHeadingsFilters)
                {
                    // The filter is replaced by a WildcardFilter built from its string form before
                    // being passed on, unlike the initial priorities above, which pass the filter
                    // object itself.
                    var orig = new WildcardFilter(priority.LocationWildcard.ToString());
                    var updated = GetUpdatedHeadingFilter(orig, existingToNewHeadings);
                    // Set to null first to stop caching of ItemFilter on assignment.
                    priority.LocationWildcard = null;
                    priority.LocationWildcard = updated;
                }
            }
        }

        /// <summary>
        /// Maps an old heading to its new one. A key returns its mapped heading and passes on the
        /// old name if the new heading has none. For example, old "H1" matched to an unnamed new
        /// heading makes that heading "H1". A value is already a new heading and is returned as is.
        /// Null, or a heading not in the map, gives null.
        /// </summary>
        private static Heading GetUpdatedHeadingReference(
            Heading heading,
            Dictionary<Heading, Heading> existingToNewHeadings)
        {
            Heading newHeading = null;

            if (heading != null)
            {
                if (existingToNewHeadings.ContainsKey(heading))
                {
                    newHeading = existingToNewHeadings[heading];
                    if (String.IsNullOrEmpty(newHeading.Name))
                        newHeading.Name = heading.Name;
                }
                else if (existingToNewHeadings.ContainsValue(heading))
                {
                    newHeading = heading;
                }
            }

            return newHeading;
        }

        /// <summary>
        /// Rewrites the headings inside a filter. A SpecificItemFilter over a Heading is rebuilt
        /// around the updated reference, which may be null. An OrFilter is rebuilt only when every
        /// flattened sub-filter is a SpecificItemFilter over a Heading. Any other filter, including
        /// mixed OrFilters, is returned unchanged.
        /// </summary>
        private static ItemFilter GetUpdatedHeadingFilter(
            ItemFilter wildcard,
            Dictionary<Heading, Heading> existingToNewHeadings)
        {
            if (wildcard is SpecificItemFilter)
            {
                SpecificItemFilter c = wildcard as SpecificItemFilter;
                var item = c.Item as Heading;
                if (item != null)
                    wildcard = new SpecificItemFilter(GetUpdatedHeadingReference(item, existingToNewHeadings));
            }
            else if (wildcard is OrFilter)
            {
                var filter = wildcard as OrFilter;
                var flattened = filter.GetFlattenedSubFilters();
                var specificHeadingsFilters = flattened.OfType<SpecificItemFilter>().Where(f => f.Item is Heading);
                // Comparing counts checks that the heading-only subset is the whole flattened set.
                // One non-heading sub-filter leaves the OrFilter untouched.
                if (specificHeadingsFilters.Count() == flattened.Count())
                {
                    wildcard = new OrFilter();
                    foreach (var specificHeadingFilter in specificHeadingsFilters)
                    {
                        var heading = specificHeadingFilter.Item as Heading;
                        var updatedSpecificFilter = new SpecificItemFilter(GetUpdatedHeadingReference(heading, existingToNewHeadings));
                        (wildcard as OrFilter).Add(updatedSpecificFilter);
                    }
                }
            }

            return wildcard;
        }


        /// <summary>
        /// Return the heading's general direction (major compass)
        /// </summary>
        /// <param name="heading"></param>
        /// <returns></returns>
        public static GeneralDirection GetGeneralDirection(this Heading heading)
        {
            // Only the first and last centreline points are used, so a winding heading is
            // classified by its overall chord.
            Vector3 first = heading.Centreline.Points[0];
            Vector3 last = heading.Centreline.Points[heading.Centreline.Points.Length - 1];
            Vector3 dir = (last - first).Normalised();
            // A zero-length direction, within the Smidgen tolerance, is reported as Loop before
            // any dip or compass test.
            if (DistanceHelpers.Smidgen.Equals(0, dir.Length))
                return GeneralDirection.Loop;
            // The dip checks are asymmetric. A dip of exactly 45 gives Up, while exactly -45 falls
            // through to the compass points.
            var dip = dir.InclineDegrees;
            if (dip >= 45)
                return GeneralDirection.Up;
            if (dip < -45)
                return GeneralDirection.Down;

            // The direction may carry a vertical part, but every compass vector is flat, so the
            // ranking depends only on the horizontal components.
            var maxCompass =
                majorCompassPoints.Max(pair => Vector3.Dot(dir, pair.Key.Normalised()), pair => pair.Value);
            return maxCompass;
        }

        /// <summary>
        /// Pairs existing headings with new ones in four steps: name dictionaries, unnamed lists,
        /// exact name matches, then geometry for whatever is left. Parameters are then carried over
        /// according to merge. srcParameters belongs to the existing design and destParameters to
        /// the new one. UseNewParameters, or any other value, leaves destParameters alone.
        /// </summary>
        internal static Dictionary<Heading, Heading> MergeHeadings(IEnumerable<Heading> existingHeadings,
            HeadingParametersBindingList srcParameters,
            IEnumerable<Heading> newHeadings,
            HeadingParametersBindingList destParameters,
            MergeBehaviour merge,
            ImportLogger importLogger = null,
            MineSchedTasks.ITaskHost host = null)
        {
            Dictionary<Heading, Heading> existingToNewHeadings = new Dictionary<Heading, Heading>();
            List<Heading> unknownExistingHeadings = new List<Heading>();
            List<Heading> unknownNewHeadings = new List<Heading>();

            var existingHeadingsArr = existingHeadings.ToArray();
            var newHeadingsArr = newHeadings.ToArray();

            Dictionary<string, Heading> existingNames, newNames;
            // Headings sharing a name keep only the last one in the dictionary. The earlier ones
            // end up in neither the name dictionary nor the unknown lists, so they are never
            // matched.
            GetNamedHeadings(existingHeadingsArr, newHeadingsArr, out existingNames, out newNames);

            FindUnnamedHeadings(existingHeadingsArr, newHeadingsArr, unknownExistingHeadings, unknownNewHeadings);

            // Named headings without a counterpart by name are added to the unknown lists, so
            // geometry matching considers them together with the unnamed ones.
            FindMatchingNames(existingNames, newNames, existingToNewHeadings, unknownExistingHeadings, unknownNewHeadings);

            MatchGeometry(unknownExistingHeadings, unknownNewHeadings, existingToNewHeadings, importLogger, host);

            if (merge == MergeBehaviour.MergeParameters)
                MergeParameters(existingToNewHeadings, srcParameters, destParameters);
            else if (merge == MergeBehaviour.UseExistingParameters)
                ReplaceParameters(existingToNewHeadings, srcParameters, destParameters);

            return existingToNewHeadings;
        }

        /// <summary>
        /// The prepared-model flag survives a reload only when the matched pair has the same
        /// direction, length and points. Otherwise the new heading keeps the flag it was built
        /// with.
        /// </summary>
        private static void MarkPreparedHeadings(Dictionary<Heading, Heading> existingToNewHeadings)
        {
            foreach (var keyValue in existingToNewHeadings)
            {
                Heading oldHeading = keyValue.Key;
                Heading newHeading = keyValue.Value;
                if (SamePrepareModelAttributes(oldHeading, newHeading))
                {
                    newHeading.IsPrepareModelCurrent = oldHeading.IsPrepareModelCurrent;
                }
            }
        }

        private static bool SamePrepareModelAttributes(Heading oldHeading, Heading newHeading)
        {
            // Short-circuits in order: direction, then length, then the per-point comparison,
            // which is the most costly.
            return SameDirection(oldHeading, newHeading) &&
                   SameLength(oldHeading, newHeading) &&
                   SamePoints(oldHeading, newHeading);
        }

        private static bool SameLength(Heading oldHeading, Heading newHeading)
        {
            // Lengths are compared with the Within0005 tolerance, while the points below must be
            // equal under Vector3.Equals.
            return Maths.Smidgen.Within0005.Equals(oldHeading.Length, newHeading.Length);
        }

        private static bool SameDirection(Heading oldHeading, Heading newHeading)
        {
            return oldHeading.Direction == newHeading.Direction;
        }

        private static bool SamePoints(Heading oldHeading, Heading newHeading)
        {
            bool samePoints = true;
            // Different point counts fail at once. Otherwise the points are compared in order and
            // the loop stops at the first mismatch.
            if (oldHeading.PointCount != newHeading.PointCount)
            {
                samePoints = false;
            }
            else
            {
                for (int i = 0; i < oldHeading.PointCount; i++)
                {
                    if (!oldHeading.Points[i].Equals(newHeading.Points[i]))
                    {
                        samePoints = false;
                        break;
                    }
                }
            }
            return samePoints;
        }

        internal static void GetNamedHeadings(IEnumerable<Heading> existingHeadings, IEnumerable<Heading> newHeadings, out Dictionary<string, Heading> existingNames, out Dictionary<string, Heading> newNames)
        {
            existingNames = ToDictionary(existingHeadings);
            newNames = ToDictionary(newHeadings);
        }

        /// <summary>
        /// Null headings and headings with a null or empty name are skipped. When names repeat, the
        /// last heading wins. Keys use the default comparer, so "H1" and "h1" are different names.
        /// </summary>
        public static Dictionary<string, Heading> ToDictionary(this IEnumerable<Heading> headings)
        {
            var dict = new Dictionary<string, Heading>();
            foreach (var h in headings)
            {
                if (h != null && !String.IsNullOrEmpty(h.Name))
                    dict[h.Name] = h;
            }
            return dict;
        }

        /// <summary>
        /// Used for UseExistingParameters. The rows read from the file are discarded, each new
        /// heading takes the old heading's name when it has one, and it takes a copy of the old
        /// initial parameters. Every old changing parameter is then copied across.
        /// </summary>
        internal static void ReplaceParameters(Dictionary<Heading, Heading> existingToNewHeadings,
            HeadingParametersBindingList srcParameters,
            HeadingParametersBindingList destParameters)
        {
            destParameters.Clear();
            foreach (var match in existingToNewHeadings)
            {
                Heading old = match.Key, @new = match.Value;
                if (!String.IsNullOrEmpty(old.Name))
                    @new.Name = old.Name;
                @new.InitialParameters.CopyFrom(old.InitialParameters);
                // Reset after CopyFrom so that the row points at the new heading, whatever
                // CopyFrom carried over.
                @new.InitialParameters.Heading = @new;
            }

            for (int i = 0; i < srcParameters.Count; i++)
            {
                HeadingParameter src = srcParameters[i],
                    parmCopy = new HeadingParameter();
                parmCopy.CopyFrom(src);
                // Rows whose heading was matched are repointed to the new heading. Rows of
                // unmatched headings are still added, but with a null heading.
                if ((src.Heading != null) && existingToNewHeadings.ContainsKey(src.Heading))
                    parmCopy.Heading = existingToNewHeadings[src.Heading];
                else
                    parmCopy.Heading = null;
                destParameters.Add(parmCopy);
            }
        }

        /// <summary>
        /// Used for MergeParameters. Each matched pair is merged on its own, and new headings
        /// without a match keep their file values.
        /// </summary>
        private static void MergeParameters(Dictionary<Heading, Heading> existingToNewHeadings,
            HeadingParametersBindingList srcParameters,
            HeadingParametersBindingList destParameters)
        {
            foreach (var match in existingToNewHeadings)
            {
                MergeParameters(match.Key, match.Value, srcParameters, destParameters);
            }
        }

        /// <summary>
        /// Merges one old heading into its new counterpart. The name is copied only when the new
        /// heading has none, unlike ReplaceParameters, which overwrites it. Initial parameters
        /// start from the old values with the new row applied on top. Old changing rows are merged
        /// into new rows at the same LengthAlong or added as copies.
        /// </summary>
        internal static void MergeParameters(Heading existingHeading, Heading newHeading,
            HeadingParametersBindingList srcParameters,
            HeadingParametersBindingList destParameters)
        {
            if (String.IsNullOrEmpty(newHeading.Name))
                newHeading.Name = existingHeading.Name;
            HeadingParameter parmCopy = new HeadingParameter();

            // The base is the old row, and ApplyFrom lays the new row over it. The result is
            // copied back into the new heading's own row.
            parmCopy.CopyFrom(existingHeading.InitialParameters);
            parmCopy.ApplyFrom(newHeading.InitialParameters);
            newHeading.InitialParameters.CopyFrom(parmCopy);
            newHeading.InitialParameters.Heading = newHeading;


            for (int j = 0; j < srcParameters.Count; j++)
            {
                var ip = srcParameters[j];

                // exists in old file - check it for updates
                if (ip.Heading == existingHeading)
                {
                    HeadingParameter dest = null;
                    // Looks for a new row on the same heading at the same LengthAlong within the
                    // Smidgen tolerance. An old row at 12.0 merges with a new row at 12.0, while
                    // an old row at 30.0 with no partner is copied in below. The search is linear,
                    // so the cost grows with both row counts.
                    for (int k = 0; k < destParameters.Count; k++)
                    {
                        var op = destParameters[k];
                        if ((op.Heading == newHeading) && DistanceHelpers.Smidgen.Equals(ip.LengthAlong, op.LengthAlong))
                        {
                            parmCopy = new HeadingParameter();
                            dest = op;
                            parmCopy.CopyFrom(ip);
                            // Again the old row is the base and the existing destination row is
                            // applied over it. The merged values are written back into that same
                            // destination object.
                            parmCopy.ApplyFrom(dest);
                            dest.CopyFrom(parmCopy);
                            dest.Heading = newHeading;
                            break;
                        }
                    }

                    // No partner at this position, so a copy of the old row is added for the new
                    // heading. New rows without an old partner stay as they are.
                    if (dest == null)
                    {
                        dest = new HeadingParameter();
                        dest.CopyFrom(ip);
                        dest.Heading = newHeading;
                        destParameters.Add(dest);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the filter accepts the heading and the filter's text equals the heading's
        /// name.
        /// </summary>
        private static bool IsSpecificItem(ItemFilter filter, Heading heading)
        {
            return filter.AcceptItem(heading) && filter.ToString() == heading.Name;
        }

        /// <summary>
        /// Headings with a null or empty name are added to the unknown lists, appended to anything
        /// already in them.
        /// </summary>
        internal static void FindUnnamedHeadings(IEnumerable<Heading> existingHeadings, IEnumerable<Heading> newHeadings, List<Heading> unknownExistingHeadings, List<Heading> unknownNewHeadings)
        {
            unknownExistingHeadings.AddRange(from h in existingHeadings where String.IsNullOrEmpty(h.Name) select h);
            unknownNewHeadings.AddRange(from h in newHeadings where String.IsNullOrEmpty(h.Name) select h);
        }

        /// <summary>
        /// Matches the headings left over after name matching by geometry, in two passes. The exact
        /// pass needs every point to coincide. The fuzzy pass needs the same start point and
        /// initial direction, and accepts only a single candidate. New headings already in the map
        /// are excluded each time. A cancel returns early with a partial map.
        /// </summary>
        internal static void MatchGeometry(IEnumerable<Heading> unknownExistingHeadings, IEnumerable<Heading> unknownNewHeadings, Dictionary<Heading, Heading> existingToNewHeadings, ImportLogger importLogger = null, MineSchedTasks.ITaskHost host = null)
        {
            var unNamedExistingHeadings = unknownExistingHeadings.ToArray();

            // With no unknown existing headings there is nothing to match, so the spatial index is
            // not even built.
            if (!unNamedExistingHeadings.Any())
                return;
            
            // Only unknown new headings are indexed, so a new heading already matched by name is
            // never offered as a candidate.
            var index = DevelopmentDesign.CreateSpatialIndex(unknownNewHeadings.ToArray());

            var matchingHeadings = new Dictionary<Heading, Heading[]>();

            foreach (var existingHeading in unNamedExistingHeadings)
            {
                if (host != null && host.Cancelling)
                    return;

                // Candidates come from the index near the existing heading's first point, queried
                // with a distance of 0. New headings claimed earlier in this loop are excluded.
                var nearHeadings = index.GetItemsNear(existingHeading.Centreline.Points[0], 0).Except(existingToNewHeadings.Values).ToArray();
                var matching = FindExactMatchingHeadings(existingHeading, nearHeadings);
                // When several new headings coincide exactly, one with the same Dratato string id
                // is preferred, and otherwise the first one found wins.
                var match = matching.FirstOrDefault(h => h.DratatoStringId == existingHeading.DratatoStringId) ?? matching.FirstOrDefault();
                if (match != null)
                {
                    existingToNewHeadings[existingHeading] = match;
                }
                else
                    matchingHeadings.Add(existingHeading, nearHeadings);
            }

            List<Heading> duplicateMatchingHeadings = new List<Heading>();
            foreach (var keyvaluePair in matchingHeadings)
            {
                if (host != null && host.Cancelling)
                    return;

                // Reuses the candidates from the exact pass, minus any new headings claimed since,
                // so one new heading is never given to two old ones.
                var nearButUnNamedNewHeadings = keyvaluePair.Value.Except(existingToNewHeadings.Values).ToArray();
                var matchingfuzzyHeadings = FindFuzzyMatchingHeadings(keyvaluePair.Key, nearButUnNamedNewHeadings);
                // Exactly one fuzzy candidate is accepted. Several candidates are all reported as
                // duplicates and none is matched. None leaves the old heading unmatched.
                if (matchingfuzzyHeadings.Count == 1)
                {
                    existingToNewHeadings[keyvaluePair.Key] = matchingfuzzyHeadings[0];
                }
                else if (matchingfuzzyHeadings.Count > 1)
                {
                    duplicateMatchingHeadings.AddRange(matchingfuzzyHeadings);
                }
            }

            // Duplicates are logged only when a logger was given. Distinct stops a heading that
            // was ambiguous for several old headings from being listed twice.
            if (duplicateMatchingHeadings.Any() && importLogger != null)
                AddWarningForDuplicateMatchingHeading(duplicateMatchingHeadings.Distinct().ToList(), importLogger);
        }

        /// <summary>
        /// A heading with fewer than two points never matches exactly, and the result is an empty
        /// list rather than null.
        /// </summary>
        internal static IList<Heading> FindExactMatchingHeadings(Heading heading, Heading[] candidates)
        {
            List<Heading> result = null;
            if (heading.Centreline.Points.Length > 1)
            {
                result = (from h in candidates
                          where HeadingHelper.AreAllPointsCoincident(h, heading)
                          select h).ToList();
            }

            if (result == null)
                result = new List<Heading>();

            return result;
        }

        /// <summary>
        /// The direction is the unit vector from the first to the second point. A heading with
        /// fewer than two points, or a null or empty candidate array, gives an empty list.
        /// </summary>
        internal static IList<Heading> FindFuzzyMatchingHeadings(Heading heading, Heading[] candidates)
        {
            if (heading.Centreline.Points.Length > 1)
            {
                var pt = heading.Centreline.Points[0];
                var dir = (heading.Centreline.Points[1] - pt).Normalised();

                if (candidates != null && candidates.Any())
                    return FindMatchingHeadingsFromList(pt, dir, candidates);
            }

            return new List<Heading>();
        }

        /// <summary>
        /// Keeps the candidates that start at startPoint and whose direction equals direction, both
        /// as judged by HeadingHelper. A null list gives an empty result.
        /// </summary>
        internal static IList<Heading> FindMatchingHeadingsFromList(Vector3 startPoint, Vector3 direction, Heading[] headingsList)
        {
            IList<Heading> matching = new List<Heading>();
            if (headingsList != null)
            {
                foreach (Heading h in headingsList)
                {
                    if (HeadingHelper.IsStartingAtPoint(h, startPoint) &&
                        HeadingHelper.IsDirectionEqual(h, direction))
                    {
                        matching.Add(h);
                    }
                }
            }

            return matching;
        }

        /// <summary>
        /// Logs one general warning, then one warning per heading with its name, Dratato string id
        /// and segment id.
        /// </summary>
        internal static void AddWarningForDuplicateMatchingHeading(IList<Heading> duplicates, ImportLogger importLogger)
        {
            var message = Resources.LoadDesign_Warning_DuplicateFound;

            importLogger.Log(ErrorLevel.Warning, message);

            foreach (var heading in duplicates)
            {
                message = string.Format(Resources.LoadDesign_Warning_DuplicateHeadingInfo, heading.Name, heading.DratatoStringId, heading.DratatoSegmentId);
                importLogger.Log(ErrorLevel.Warning, message);
            }
        }

        /// <summary>
        /// Names are compared exactly with the dictionaries' own comparer. Old names without a
        /// partner go to unknownExistingHeadings, and new names without a partner go to
        /// unknownNewHeadings.
        /// </summary>
        internal static void FindMatchingNames(IDictionary<string, Heading> existingNames, IDictionary<string, Heading> newNames, Dictionary<Heading, Heading> existingToNewHeadings, List<Heading> unknownExistingHeadings, List<Heading> unknownNewHeadings)
        {
            {
                foreach (KeyValuePair<string, Heading> item in existingNames)
                {
                    Heading match;
                    if (newNames.TryGetValue(item.Key, out match))
                        existingToNewHeadings[item.Value] = match;
                    else
                        unknownExistingHeadings.Add(item.Value);
                }
            }
            {
                foreach (KeyValuePair<string, Heading> item in newNames)
                {
                    Heading match;
                    if (!existingNames.TryGetValue(item.Key, out match))
                        unknownNewHeadings.Add(item.Value);
                }
            }
        }


        #region DevelopmentBuilder re-uses

        /// <summary>
        /// The second argument is passed to Enumerable.Range as a count. So (1, 19) gives D1 to
        /// D19, and (5, 10) gives D5 to D14.
        /// </summary>
        public static IEnumerable<string> MakeDFieldRange(int fromField, int toField)
        {
            return Enumerable.Range(fromField, toField).Select(i => String.Format("D{0}", i));
        }

        [MineSched.Util.Localization.NonLocalised, Flags]
        public enum ExtraData
        {
            NoExtraData = 0,
            HasMineSchedDFields = 0x01,
            HasExtraDFields = 0x02,
        }

        /// <summary>
        /// Scans the first segments of a string file to judge whether its D-fields follow the
        /// MineSched layout, meaning each segment has a distinct D1 name and either a numeric D3
        /// and D4 or a .str D15, and whether any other D-fields carry data.
        /// </summary>
        class ExtraDataFinder
        {
            private int segmentCount;
            private Dictionary<string, int> namesUsed = new Dictionary<string, int>();
            /// <summary>
            /// D1 to D19 are the fields counted as MineSched's own. Any other field with a value
            /// counts as extra.
            /// </summary>
            private IDictionary<string, bool> minesched6DFields = ListTools.SafeToDictionary(MakeDFieldRange(1, 19), true);
            private Dictionary<string, bool> fieldsUsed = new Dictionary<string, bool>();
            private int maxNameUsage;
            private bool allSegmentsHaveWidthHeightOrProfile = true;

            public IEnumerable<string> FieldsUsed
            {
                get { return fieldsUsed.Keys; }
            }

            /// <summary>
            /// Lazily yields the used fields outside D1 to D19, in the order they were first seen.
            /// </summary>
            public IEnumerable<string> UsedNonMineSchedFields
            {
                get
                {
                    foreach (var usedField in fieldsUsed.Keys)
                    {
                        if (!minesched6DFields.ContainsKey(usedField))
                            yield return usedField;
                    }
                }
            }

            /// <summary>
            /// Two segments both named A make maxNameUsage 2, which gives HasExtraDFields, and
            /// leave namesUsed.Count at 1, so no MineSched flag is set. Three segments named A, B
            /// and C, each with numeric D3 and D4, give HasMineSchedDFields, plus HasExtraDFields
            /// if D20 holds data anywhere. A file with no segments gets HasMineSchedDFields, since
            /// both counts are 0 and the width flag starts true.
            /// </summary>
            public ExtraData ExtraData
            {
                get
                {
                    var extraData = ExtraData.NoExtraData;

                    if (maxNameUsage > 1)
                        extraData = ExtraData.HasExtraDFields;

                    // A segment with no points is still counted but cannot add a name, so it alone
                    // stops the MineSched flag.
                    if (segmentCount == namesUsed.Count && allSegmentsHaveWidthHeightOrProfile)
                    {
                        extraData |= ExtraData.HasMineSchedDFields;
                        if (UsedNonMineSchedFields.Any())
                            extraData |= ExtraData.HasExtraDFields;
                    }

                    // A file that fits neither pattern but uses any field is still reported as
                    // having extra D-fields.
                    if ((extraData == ExtraData.NoExtraData) && fieldsUsed.Any())
                        extraData |= ExtraData.HasExtraDFields;

                    return extraData;
                }
            }

            public void ProcessSegment(Util.Geometry.SegmentReference s)
            {
                // Counted before anything else, so empty segments still weigh in the equality test
                // in ExtraData.
                segmentCount++;
                if (s.Segment.Points.Count > 0)
                {
                    foreach (var p in s.Segment.Points)
                    {
                        foreach (var a in p.Attributes)
                        {
                            if (!String.IsNullOrEmpty(a.Value))
                                fieldsUsed[a.Key] = true;
                        }
                    }

                    // Names, widths, heights and profiles are read from the segment's first point
                    // only. Attributes on later points count only towards fieldsUsed.
                    var name = s.Segment[0]["D1"];
                    if (!String.IsNullOrEmpty(name))
                    {
                        if (namesUsed.ContainsKey(name))
                            namesUsed[name]++;
                        else
                            namesUsed[name] = 1;
                        maxNameUsage = Math.Max(maxNameUsage, namesUsed[name]);
                    }

                    // Numbers are parsed with double.TryParse, which uses the current culture. A
                    // segment without both D3 and D4 numeric passes only if D15 ends in .str.
                    if (!(IsNumber(s.Segment[0]["D3"]) && IsNumber(s.Segment[0]["D4"])))
                    {
                        if (!EndWidth(".str", s.Segment[0]["D15"]))
                        {
                            allSegmentsHaveWidthHeightOrProfile = false;
                        }
                    }
                }
                // The exception is thrown on the 101st segment, after it has been counted and
                // scanned. That ends the read, so at most 101 segments are examined.
                if (segmentCount > 100)
                    throw new StopCountingException();
            }

            /// <summary>
            /// True when str ends in .str, in any letter case. A null string gives false.
            /// </summary>
            private bool EndWidth(string suffix, string str)
            {
                return (str != null && str.EndsWith(".str", StringComparison.OrdinalIgnoreCase));
            }

            private bool IsNumber(string str)
            {
                double temp;
                return (str != null && double.TryParse(str, out temp));
            }
        }

        /// <summary>
        /// Runs an ExtraDataFinder over the geometry source. StopCountingException is swallowed, so
        /// stopping early counts as a normal finish. Every field seen is set to true in the
        /// caller's usedFields, and entries already there are kept.
        /// </summary>
        public static ExtraData HasExtraDataInDesign(IGeometrySource geometrySource,  Dictionary<string, bool> usedFields)
        {
            ExtraDataFinder finder = new ExtraDataFinder();
            using (var reader = new StringFileReader())
            {
                reader.Segments.Subscribe(finder.ProcessSegment);
                try
                {
                    reader.ReadFile(geometrySource);
                }
                catch (StopCountingException)
                {
                }
            }

            foreach (var f in finder.FieldsUsed)
                usedFields[f] = true;

            return finder.ExtraData;
        }

        /// <summary>
        /// True when at least one heading has a non-empty name. An empty heading array gives false.
        /// </summary>
        public static bool HasAnyNamedHeadings(this MineSched.Model.Development.DevelopmentDesign design)
        {
            return design.Headings.Length > 0 && design.Headings.Any(h => !String.IsNullOrEmpty(h.Name));
        }

        /// <summary>
        /// True when any initial row sets a density, profile or model, or when any changing
        /// parameter row exists at all.
        /// </summary>
        public static bool HasAnyParameters(this MineSched.Model.Development.DevelopmentDesign design)
        {
            for (int i = 0; i < design.InitialParameters.Count; i++)
            {
                var param = design.InitialParameters[i];
                if (param.Density != null || param.Profile != null || param.Model != null)
                    return true;
            }

            return design.Parameters.Count > 0;
        }

        #endregion

        public static void CalculatePrecedences(DevelopmentSetup setup, bool invalidateHeadings, MineSchedTasks.IProgressFeedback progress)
        {
            CalculatePrecedences(setup, setup.Design.Headings, invalidateHeadings, progress);
        }

        /// <summary>
        /// Profile points are cleared for the whole design first, so each profile is regenerated
        /// from scratch rather than kept.
        /// </summary>
        public static void ReloadAllProfilePoints(this Scenario scenario)
        {
            var setup = scenario.ScheduleDefinition.DevelopmentSetup;
            setup.Design.ClearAllProfilePoints();
            EnsureProfilePoints(scenario);
        }

        public static void EnsureProfilePoints(this Scenario scenario)
        {
            var setup = scenario.ScheduleDefinition.DevelopmentSetup;
            foreach (var profile in setup.Design.Profiles)
            {
                WallGeneration.EnsureProfilePoints(scenario, profile);
            }
        }

        /// <summary>
        /// Rebuilds every heading's automatic predecessors, successors and end contacts from
        /// spatial proximity, then calls UpdateAutoSequences. An empty heading array does nothing,
        /// and UpdateAutoSequences is not called either.
        /// </summary>
        static void CalculatePrecedences(DevelopmentSetup setup, Heading[] headings, bool invalidateHeadings, MineSchedTasks.IProgressFeedback progress)
        {
            if (headings.Any())
            {
                progress.SubTask = MineSched.Util.Localization.Localizer.Format(() => MineSched.Model.Properties.Resources.LoadScenario_Progress_Generating_Heading_Precedences);

                int matchCount = 0;

                // The tolerance is the setup's AutomaticTolerance, in the design's distance units.
                // It is used both to search the spatial tree and to accept a match.
                double proximityUnits = (double)setup.AutomaticTolerance;
                var headingsTree = (SpatialTree<Heading>)setup.Design.HeadingsSpatialIndex;

                using (MSLog.Block("Calculate Precedences"))
                {
                    // All lists are cleared before any heading is processed. Each pass adds
                    // entries to other headings' AutoSuccesors, so clearing inside the main loop
                    // would wipe links that earlier headings had just added.
                    foreach (var h in headings)
                    {
                        h.AutoPredecessors.Clear();
                        h.AutoSuccesors.Clear();
                        h.TouchingAtEnd.Clear();
                        if (invalidateHeadings)
                            h.IsPrepareModelCurrent = false;
                    }

                    progress.SetProgressRange(0, headings.Length);
                    for (int i = 0; i < headings.Length; i++)
                    {
                        // Progress is reported every 200 headings. With 450 headings it is set at
                        // 0, 200 and 400.
                        if (i % 200 == 0)
                            progress.Progress = i;
                        matchCount += AddAutoPrecedencesForStartOfHeading(headings[i], headingsTree, proximityUnits);
                    }

                    Console.WriteLine("Created {0} auto precedences", matchCount);
                }

                setup.UpdateAutoSequences();
            }
        }

        /// <summary>
        /// Links this heading's start to headings it branches off, and records what its end
        /// touches. A match needs the start within tolerance of another heading, more than 0.1
        /// along it. Both sides store that distance: this heading as predecessor data and the other
        /// as successor data. The count covers accepted matches, including ones already present.
        /// </summary>
        private static int AddAutoPrecedencesForStartOfHeading(
            Heading heading, SpatialTree<Heading> spatialIndex, double tolerance)
        {
            int matchCount = 0;
            Vector3 @from = heading[0];
            Vector3 to = heading[heading.PointCount - 1];
            var matchedHeadings = spatialIndex.GetItemsAndSegmentsNear(@from, tolerance);
            foreach (var h in matchedHeadings)
            {
                if (ReferenceEquals(heading, h.Key))
                    continue;
                var pointOnMatch = (PointOnHeading)HeadingHelper.GetClosestPoint(h, @from);
                var endPoint = h.Key[0];
                // Measures the reverse case, how close the other heading's start lies to this
                // heading. If it is no farther than this start lies from the other heading, the
                // link belongs in the other direction.
                var pointOnExisting = HeadingHelper.GetClosestPoint(heading, endPoint);

                if (pointOnMatch != null)
                {
                    double distanceToMatch = (pointOnMatch.Point - @from).Length;

                    if (pointOnExisting != null)
                    {
                        double distanceToSelf = (pointOnExisting.Point - endPoint).Length;
                        // closer to self - ignore
                        if (distanceToSelf <= distanceToMatch)
                            continue;
                    }

                    // A start within 0.1 of the other heading's start is not a branch, so no
                    // precedence is made.
                    if (distanceToMatch <= tolerance && pointOnMatch.DistanceAlongHeading > 0.1)
                    {
                        matchCount++;
                        var pr = Pair.Make(h.Key, pointOnMatch.DistanceAlongHeading);
                        // Contains guards against adding the same pair twice when the spatial
                        // query returns more than one item for the same heading.
                        if (!heading.AutoPredecessors.Contains(pr))
                            heading.AutoPredecessors.Add(pr);

                        var st = Pair.Make(heading, pointOnMatch.DistanceAlongHeading);
                        if (!h.Key.AutoSuccesors.Contains(st))
                            h.Key.AutoSuccesors.Add(st);
                    }
                }
            }

            {
                // End contacts use the same tolerance but no direction test. They are not counted
                // in matchCount and are added without a duplicate check.
                matchedHeadings = spatialIndex.GetItemsAndSegmentsNear(to, tolerance);
                foreach (var h in matchedHeadings)
                {
                    if (ReferenceEquals(heading, h.Key))
                        continue;
                    var pointOnMatch = (PointOnHeading)HeadingHelper.GetClosestPoint(h, to);
                    if (pointOnMatch != null)
                    {
                        if ((pointOnMatch.Point - to).Length <= tolerance)
                        {
                            heading.TouchingAtEnd.Add(Pair.Make(h.Key, pointOnMatch.DistanceAlongHeading));
                        }
                    }
                }

                return matchCount;
            }
        }

        /// <summary>
        /// Links this heading's end to headings whose start, within 0.1 along them, lies within
        /// tolerance of that end. Both entries carry this heading's full length and are added
        /// without a duplicate check.
        /// </summary>
        private static int AddAutoPrecedencesForEndOfHeading(
            Heading heading, SpatialTree<Heading> spatialIndex, double tolerance)
        {
            Vector3 to = heading[heading.PointCount - 1];
            int matchCount = 0;
            var matchedHeadings = spatialIndex.GetItemsAndSegmentsNear(to, tolerance);
            foreach (var h in matchedHeadings)
            {
                if (ReferenceEquals(heading, h.Key))
                    continue;
                var pointOnMatch = (PointOnHeading)HeadingHelper.GetClosestPoint(h, to);
                if (pointOnMatch != null)
                {
                    // near the end of the other heading and near our end
                    if ((pointOnMatch.Point - to).Length <= tolerance &&
                        pointOnMatch.DistanceAlongHeading <= 0.1)
                    {
                        matchCount++;
                        heading.AutoSuccesors.Add(Pair.Make(h.Key, heading.Length));
                        h.Key.AutoPredecessors.Add(Pair.Make(heading, heading.Length));
                    }
                }
            }

            return matchCount;
        }

        /// <summary>
        /// Returns the nodes outside the selection that directly precede any selected node. These
        /// come from each node's Predecessors and from active precedences with both ends set. For
        /// example, with B selected and an active precedence A to B, A is returned. Selected nodes
        /// are never returned.
        /// </summary>
        public static IEnumerable<ISequenceNode> GetPredecessors(this DevelopmentSetup setup, IEnumerable<ISequenceNode> sequenceNodes, IEnumerable<ISequence> precedences)
        {
            var seqArr = sequenceNodes.ToArray();
            Dictionary<ISequenceNode, bool> predecessorSequenceNodes = new Dictionary<ISequenceNode, bool>();
            var successorSequenceNodes = seqArr.SafeToDictionary(true);
            foreach (var seq in seqArr)
            {
                // Nodes' own Predecessors are gathered first, and those already in the selection
                // are skipped.
                var preds = seq.Predecessors;
                foreach (var pred in preds.Where(node => !successorSequenceNodes.ContainsKey(node)))
                    predecessorSequenceNodes[pred] = true;
            }

            // This holds the selected nodes by name; a named successor that is
            // selected marks its wildcard-matched predecessor, if it is not already selected.
            var successorSequenceNodesByNames = seqArr.SafeToDictionary(sequenceNode => sequenceNode.Name);
            var nameToSequenceNode = setup.Design.ScheduleItems.OfType<ISequenceNode>().SafeToDictionary(sequenceNode => sequenceNode.Name);
            foreach (var precedence in precedences.Where(p => p.Active))
            {
                if (precedence.Primary != null && precedence.Secondary != null)
                {
                    if (NamedWildcardHelper.ContainsWildcard(precedence.Primary.Name))
                    {
                        var matchingPrecedences = NamedWildcardHelper.GetMatchingPrecedences(
                            precedence.Primary.Name,
                            precedence.Secondary.Name,
                            nameToSequenceNode.Keys);
                        
                        foreach (var matchingPrecedence in matchingPrecedences)
                        {
                            if (matchingPrecedence.MatchingSuccessorNamesList.Any(s => successorSequenceNodesByNames.ContainsKey(s)))
                                if (!successorSequenceNodesByNames.ContainsKey(matchingPrecedence.PredecessorName))
                                {
                                    //other successors already specify the preceding precedence
                                    predecessorSequenceNodes[nameToSequenceNode[matchingPrecedence.PredecessorName]] = true;
                                }
                        }
                    }
                    else
                    {
                        // A plain precedence adds its primary only when its secondary is selected
                        // and the primary is not.
                        if (successorSequenceNodes.ContainsKey(precedence.Secondary) &&
                            !successorSequenceNodes.ContainsKey(precedence.Primary))
                            predecessorSequenceNodes[precedence.Primary] = true;
                    }
                }
            }

            return predecessorSequenceNodes.Keys;
        }

        /// <summary>
        /// Mirror of GetPredecessors. It returns the nodes outside the selection that directly
        /// follow any selected node, using each node's Succesors and active precedences with both
        /// ends set.
        /// </summary>
        public static IEnumerable<ISequenceNode> GetSuccessors(this DevelopmentSetup setup, IEnumerable<ISequenceNode> sequenceNodes, IEnumerable<ISequence> precedences)
        {
            var seqArr = sequenceNodes.ToArray();
            Dictionary<ISequenceNode, bool> successorSequenceNodes = new Dictionary<ISequenceNode, bool>();
            var predecessorSequenceNodes = seqArr.SafeToDictionary(true);
            foreach (var pred in seqArr)
            {
                var succs = pred.Succesors;
                foreach (var succ in succs.Where(node => !predecessorSequenceNodes.ContainsKey(node)))
                    successorSequenceNodes[succ] = true;
            }
            
            var predecessorSequenceNodesByNames = seqArr.SafeToDictionary(sequenceNode => sequenceNode.Name);
            var nameToSequenceNode = setup.Design.ScheduleItems.OfType<ISequenceNode>().SafeToDictionary(sequenceNode => sequenceNode.Name);
            foreach (var precedence in precedences.Where(p => p.Active))
            {
                if (precedence.Primary != null && precedence.Secondary != null)
                {
                    if (NamedWildcardHelper.ContainsWildcard(precedence.Primary.Name))
                    {
                        var matchingPrecedences = NamedWildcardHelper.GetMatchingPrecedences(
                            precedence.Primary.Name,
                            precedence.Secondary.Name,
                            nameToSequenceNode.Keys);

                        // Wildcard precedences are expanded against every sequence node name. Only
                        // expansions whose predecessor is selected contribute, and blank successor
                        // names are skipped.
                        foreach (var matchingPrecedence in matchingPrecedences.Where(p => predecessorSequenceNodesByNames.ContainsKey(p.PredecessorName)))
                        {
                            foreach (var successorName in matchingPrecedence.MatchingSuccessorNamesList.Where(successorName => successorName.Trim().Length > 0 && !predecessorSequenceNodesByNames.ContainsKey(successorName)))
                            {
                                // predecessor is a current predecessor sequence node and successor is not
                                // mark this node as a successor
                                successorSequenceNodes[nameToSequenceNode[successorName]] = true;
                            }
                        }
                    }
                    else
                    {
                        if (predecessorSequenceNodes.ContainsKey(precedence.Primary) &&
                            !predecessorSequenceNodes.ContainsKey(precedence.Secondary))
                            successorSequenceNodes[precedence.Secondary] = true;
                    }
                }
            }

            return successorSequenceNodes.Keys;
        }

        /// <summary>
        /// Lazily yields all automatic connections, then the manual connections and precedences
        /// that have both ends set. Incomplete manual items are skipped.
        /// </summary>
        public static IEnumerable<ISequence> GetAllSequences(this MineSched.Model.DevelopmentSetup setup)
        {
            foreach (var auto in setup.AutomaticConnections)
            {
                yield return auto;
            }
            foreach (var con in setup.ManualConnections.Where(con => con.Primary != null && con.Secondary != null))
            {
                yield return con;
            }
            foreach (var seq in setup.ManualPrecedences.Where(seq => seq.Primary != null && seq.Secondary != null))
            {
                yield return seq;
            }
        }

        /// <summary>
        /// Starts from the nodes with no Predecessors. It drops the secondary of every manual
        /// connection, active or not, and of every active manual precedence. With
        /// excludeNonPredecessors it keeps only nodes that are primaries of an active precedence.
        /// Example: nodes A, B and C with no predecessors and a precedence A to B give {A, C}, or
        /// {A} when excluding.
        /// </summary>
        public static IEnumerable<ISequenceNode> GetSequenceNodesWithoutPredecssors(this DevelopmentSetup setup, bool excludeNonPredecessors)
        {
            Dictionary<ISequenceNode, bool> sequenceNodes = new Dictionary<ISequenceNode, bool>();
            foreach (var node in setup.Design.ScheduleItems.OfType<ISequenceNode>())
            {
                {
                    if (!node.Predecessors.Any())
                        sequenceNodes[node] = true;
                }
            }
            foreach (var con in setup.ManualConnections)
            {
                if (con.Secondary != null)
                    sequenceNodes.Remove(con.Secondary);
            }

            HashSet<ISequenceNode> sequencePredecessors = new HashSet<ISequenceNode>();
            var nameToSequenceNode = setup.Design.ScheduleItems.OfType<ISequenceNode>().SafeToDictionary(sequenceNode => sequenceNode.Name);
            foreach (var con in setup.ManualPrecedences.Where(p => p.Active && p.Primary != null && p.Secondary != null))
            {
                if (con.Secondary != null)
                {
                    if (NamedWildcardHelper.ContainsWildcard(con.Primary.Name))
                    {
                        var matchingPrecedences = NamedWildcardHelper.GetMatchingPrecedences(
                                con.Primary.Name,
                                con.Secondary.Name,
                                nameToSequenceNode.Keys);

                        foreach (var matchingPrecedence in matchingPrecedences)
                        {
                            // Every expanded predecessor is recorded, whether or not it is still
                            // in the candidate set.
                            sequencePredecessors.Add(nameToSequenceNode[matchingPrecedence.PredecessorName]);

                            foreach (var successorName in matchingPrecedence.MatchingSuccessorNamesList.Where(name => name.Trim().Length > 0))
                            {
                                // A successor with the same name as its predecessor is a
                                // self-precedence and does not remove the node.
                                if (!successorName.Equals(matchingPrecedence.PredecessorName))
                                {
                                    sequenceNodes.Remove(nameToSequenceNode[successorName]);
                                }
                            }
                        }
                    }
                    else
                    {
                        sequencePredecessors.Add(con.Primary);
                        // Likewise, a plain self-precedence records the node as a predecessor
                        // without removing it.
                        if (!con.Secondary.Equals(con.Primary))
                            sequenceNodes.Remove(con.Secondary);
                    }
                }
            }

            if (excludeNonPredecessors)
            {
                var nodesToRemove =
                    sequenceNodes.Where(node => !sequencePredecessors.Contains(node.Key)).Select(node => node.Key).
                        ToArray();

                foreach (var n in nodesToRemove)
                    sequenceNodes.Remove(n);
            }

            return sequenceNodes.Keys;
        }

        /// <summary>
        /// Same filtering as GetSequenceNodesWithoutPredecssors, over surface locations and
        /// location precedences. Here every sorted surface location starts as a candidate, with no
        /// Predecessors check and no manual-connection step.
        /// </summary>
        public static IEnumerable<BaseLocationDefinition> GetSurfaceLocationDefinitionsWithoutPredecssors(this ScheduleDefinition currentSchedule, bool excludeNonPredecessors)
        {
            Dictionary<BaseLocationDefinition, bool> surfaceLocationSequenceNodes = new Dictionary<BaseLocationDefinition, bool>();
            foreach (var node in currentSchedule.SortedSurfaceLocations)
            {
                {
                    surfaceLocationSequenceNodes[node] = true;
                }
            }

            HashSet<BaseLocationDefinition> sequencePredecessors = new HashSet<BaseLocationDefinition>();
            var nameToLocation = currentSchedule.SortedSurfaceLocations.SafeToDictionary(node => node.Name);
            foreach (var con in currentSchedule.LocationPrecedences.Where(p => p.Active && p.Predecessor != null && p.Successor != null))
            {
                if (con.Successor != null)
                {
                    if (NamedWildcardHelper.ContainsWildcard(con.Predecessor.Name))
                    {
                        var matchingPrecedences = NamedWildcardHelper.GetMatchingPrecedences(
                                con.Predecessor.Name,
                                con.Successor.Name,
                                nameToLocation.Keys);

                        foreach (var matchingPrecedence in matchingPrecedences)
                        {
                            sequencePredecessors.Add(nameToLocation[matchingPrecedence.PredecessorName]);

                            foreach (var successorName in matchingPrecedence.MatchingSuccessorNamesList.Where(name => name.Trim().Length > 0))
                            {
                                if (!successorName.Equals(matchingPrecedence.PredecessorName))
                                {
                                    surfaceLocationSequenceNodes.Remove(nameToLocation[successorName]);
                                }
                            }
                        }
                    }
                    else
                    {
                        sequencePredecessors.Add(con.Predecessor);
                        if (!con.Successor.Equals(con.Predecessor))
                            surfaceLocationSequenceNodes.Remove(con.Successor);
                    }
                }
            }

            if (excludeNonPredecessors)
            {
                var nodesToRemove =
                    surfaceLocationSequenceNodes.Where(node => !sequencePredecessors.Contains(node.Key)).Select(node => node.Key).
                        ToArray();

                foreach (var n in nodesToRemove)
                    surfaceLocationSequenceNodes.Remove(n);
            }

            return surfaceLocationSequenceNodes.Keys;
        }
        
        /// <summary>
        /// Relies on ItemFilter equality with a fresh SpecificItemFilter for res. A wildcard rule
        /// that merely includes res is not returned unless it compares equal.
        /// </summary>
        public static IEnumerable<ResourceCapacityRule> GetResourceCapacityRulesMatching(this ScheduleDefinition schedule, MiningResource res)
        {
            return schedule.ResourceCapacityRules.Where(rule => rule.ResourcesWildcard.Equals(new SpecificItemFilter(res))).ToList();
        }

        /// <summary>
        /// Only centrelines and names are exported. Parameters, profiles and other D-fields are not
        /// written.
        /// </summary>
        public static void ExportHeadings(DevelopmentDesign design, string target, GeometrySourceTypeInfo geometrySource)
        {
            var layer = GetLayerFromDevelopmentDesign(design);

            MineSched.Util.Shared.Geometry.StringFileWriter.Save(layer, target, geometrySource);
        }

        #region AlteredDratatoDesignfile, originally used when exporting, using what is now MineSched.Util.Geometry.Layer, deemed non-optimal.
        /// <summary>
        /// Groups polylines by the integer value of each centreline's ID. An ID of "12" goes to
        /// group 12, while an ID that does not parse, such as "A7", falls back to group 0.
        /// </summary>
        private static Util.Geometry.Layer GetLayerFromDevelopmentDesign(DevelopmentDesign design)
        {
            Util.Geometry.Layer layer = new Util.Geometry.Layer();

            foreach (var heading in design.Headings)
            {
                int id = 0;

                int.TryParse(heading.Centreline.ID, out id);

                Util.Geometry.PolylineGroup group;
                if (!layer.PolylineGroups.TryGetValue(id, out group))
                {
                    group = new Util.Geometry.PolylineGroup();
                    layer.PolylineGroups.Add(id, group);
                }

                Util.Geometry.Polyline polyline = new Util.Geometry.Polyline();
                foreach (MineSched.Maths.Vector3 p in heading.Centreline.Points)
                {
                    polyline.Points.Add(new Util.Geometry.Point3D(p.X, p.Y, p.Z));
                }

                // The name goes on the first point as D1. A heading with no points still adds an
                // empty, unnamed polyline.
                if (polyline.Points.Count > 0)
                    polyline.Points[0].Attributes.Add("D1", heading.Name);

                group.Polylines.Add(polyline);
            }
            return layer;
        }
        #endregion

        /// <summary>
        /// Refreshes the source's stamp and compares it with the one recorded at load time. No
        /// geometry source, a stamp whose UTC year is 1601, or any exception during the refresh all
        /// give false.
        /// </summary>
        public static bool HasCentrelineDesignChanged(Scenario scenario, DevelopmentDesign design)
        {
            if (design.GeometrySource != null)
            {
                try
                {
                    design.GeometrySource.RefreshModificationStamp();
                    return (design.GeometrySource.Modifiedstamp.ModifiedUtc.Year != 1601) &&
                           !design.GeometrySource.Modifiedstamp.Equals(design.CentrelineFileModificationStamp);
                }
                catch (Exception)
                {
                    // can't read the file - it's probably missing... 
                }
            }
            return false;
        }

        /// <summary>
        /// Profile.Default and profiles not in the design are ignored. Otherwise every parameter
        /// row pointing at the profile is set to null before the profile is removed.
        /// </summary>
        public static void RemoveProfile(this ScheduleDefinition schedule, Profile profile)
        {
            DevelopmentDesign design = schedule.DevelopmentSetup.Design;

            if (design.Profiles.Contains(profile) && profile != Profile.Default)
            {
                // Referencing rows are looked up for the profile being removed, before its
                // references are cleared, and the result decides whether this profile becomes the
                // new LastReferencedDeletedProfile.
                var referencingRows = GetParameterRowsReferencingProfile(design, profile).Any();

                RemoveParameterProfileReferences(design, profile);

                LastReferencedDeletedProfile = referencingRows ? profile : null;
                design.Profiles.Remove(profile);
            }
        }

        /// <summary>
        /// This is a lazy iterator, so a row of any type other than HeadingParameter throws on
        /// first enumeration, not at the call. A HeadingParameter with a null heading yields
        /// nothing.
        /// </summary>
        public static IEnumerable<Heading> GetHeadingsForParameterRow(DevelopmentDesign design, IHeadingParameter row)
        {
            if (row is HeadingParameter)
            {
                var heading = ((HeadingParameter)row).Heading;
                if (heading != null)
                    yield return heading;
            }
            else
            {
                throw new Exception("Do not know how to handle rows of type " + row.GetType().Name);
            }
        }

        /// <summary>
        /// Matches by reference. Initial rows come first, then changing rows.
        /// </summary>
        internal static IEnumerable<IHeadingParameter> GetParameterRowsReferencingModel(
            this DevelopmentDesign design, GeologicalModelSource model)
        {
            foreach (var p in design.InitialParameters)
            {
                if (ReferenceEquals(p.Model, model))
                    yield return p;
            }
            foreach (var p in design.Parameters)
            {
                if (ReferenceEquals(p.Model, model))
                    yield return p;
            }
        }
        /// <summary>
        /// Matches by reference. Changing rows are yielded before initial rows.
        /// </summary>
        public static IEnumerable<IHeadingParameter> GetParameterRowsReferencingProfile(
            this DevelopmentDesign design, Profile profile)
        {
            var idb = design.Parameters.OfType<IHeadingParameter>().Concat<IHeadingParameter>(design.InitialParameters.OfType<IHeadingParameter>());
            foreach(IHeadingParameter p in idb)
            {
                if (ReferenceEquals(p.Profile, profile))
                    yield return p;
            }
        }

        /// <summary>
        /// Sets Model to null on each referencing row while enumerating. Only properties change,
        /// and the parameter lists themselves are left alone.
        /// </summary>
        public static void RemoveParameterModelReferences(this DevelopmentDesign design, GeologicalModelSource model)
        {
            var parms = GetParameterRowsReferencingModel(design, model);
            foreach (var p in parms)
                p.Model = null;
        }
        public static void RemoveParameterProfileReferences(this DevelopmentDesign design, Profile profile)
        {
            var parms = GetParameterRowsReferencingProfile(design, profile);
            foreach (var p in parms)
                p.Profile = null;
        }

        public static IEnumerable<GeologicalModelSource> GetModelsReferencedInDesign(this ScheduleDefinition schedule)
        {
            return GetHeadingsByParameterModel(schedule).Keys.ToArray();
        }
        /// <summary>
        /// Only models in schedule.GeologicalModels are considered. A model whose referencing rows
        /// have no heading is left out. Values are the per-model dictionaries' key collections,
        /// with each heading listed once.
        /// </summary>
        public static Dictionary<GeologicalModelSource, IEnumerable<Heading>> GetHeadingsByParameterModel(
            this ScheduleDefinition schedule)
        {
            var results = new Dictionary<GeologicalModelSource, IEnumerable<Heading>>();


            foreach (var d in schedule.GeologicalModels)
            {
                var headings = new Dictionary<Heading, bool>();
                var referencingParams = GetParameterRowsReferencingModel(schedule.DevelopmentSetup.Design, d);
                foreach (var p in referencingParams)
                {
                    foreach (var h in GetHeadingsForParameterRow(schedule.DevelopmentSetup.Design, p))
                        headings[h] = true;
                }

                if (headings.Any())
                    results[d] = headings.Keys;
            }

            return results;
        }

        public static IEnumerable<Profile> GetProfilesReferencedInDesign(this ScheduleDefinition schedule)
        {
            return GetHeadingsByParameterProfile(schedule).Keys.ToArray();
        }
        /// <summary>
        /// Same grouping as by model, over the design's profiles. A profile referenced only by rows
        /// without a heading is left out.
        /// </summary>
        public static Dictionary<Profile, IEnumerable<Heading>> GetHeadingsByParameterProfile(
            this ScheduleDefinition schedule)
        {
            var results = new Dictionary<Profile, IEnumerable<Heading>>();

            foreach (var d in schedule.DevelopmentSetup.Design.Profiles)
            {
                var headings = new Dictionary<Heading, bool>();

                var referencingParams = GetParameterRowsReferencingProfile(schedule.DevelopmentSetup.Design, d);
                foreach (var p in referencingParams)
                {
                    foreach (var h in GetHeadingsForParameterRow(schedule.DevelopmentSetup.Design, p))
                        headings[h] = true;
                }

                if (headings.Any())
                    results[d] = headings.Keys;
            }

            return results;
        }

        /// <summary>
        /// Rows with a null heading are skipped. Each value is a lazy iterator from
        /// GetHeadingsForParameterRow, so it is evaluated when read.
        /// </summary>
        public static Dictionary<HeadingParameter, IEnumerable<Heading>> GetHeadingsByInitialParameterRow(
            this ScheduleDefinition schedule)
        {
            var results = new Dictionary<HeadingParameter, IEnumerable<Heading>>();

            foreach (var p in schedule.DevelopmentSetup.Design.InitialParameters)
            {
                if (p.Heading != null)
                    results[p] = GetHeadingsForParameterRow(schedule.DevelopmentSetup.Design, p);
            }

            return results;
        }

        public static Dictionary<HeadingParameter, IEnumerable<Heading>> GetHeadingsByChangingParameterRow(
            this ScheduleDefinition schedule)
        {
            var results = new Dictionary<HeadingParameter, IEnumerable<Heading>>();

            foreach (var p in schedule.DevelopmentSetup.Design.Parameters)
            {
                if (p.Heading != null)
                    results[p] = new[] { p.Heading };
            }

            return results;
        }

        /// <summary>
        /// Builds a table with Heading, Material, Length, Volume and Mass columns, plus one column
        /// per material quality, and stores it on the report definition. A null scenario, provider
        /// or report leaves the report unchanged.
        /// </summary>
        public static void UpdateHeadingsDetailReportData(Scenario scenario, Logic.DataPresentation.SummaryDataProvider provider, Logic.DataPresentation.Location.HeadingsDetailReportDefinition reportDef)
        {
            if (scenario != null && reportDef != null && provider != null)
            {
                var dt = new DataTable();
                DataColumn headingNameColumn1 = dt.Columns.Add("Heading", typeof(string));
                DataColumn materialNameColumn1 = dt.Columns.Add("Material", typeof(string));
                DataColumn lengthColumn = dt.Columns.Add("Length", typeof(double));
                DataColumn volumeColumn = dt.Columns.Add("Volume", typeof(double));
                DataColumn massColumn = dt.Columns.Add("Mass", typeof(double));

                Dictionary<MaterialQualityDefinition, DataColumn> iColumns = new Dictionary<MaterialQualityDefinition, DataColumn>();
                foreach (var quality in scenario.ScheduleDefinition.MaterialQualityDefinitions)
                {
                    // Quality names become column names, so two qualities with the same name, or
                    // one named like a fixed column, make Columns.Add throw.
                    iColumns[quality] = dt.Columns.Add(quality.Name, typeof(double));
                }

                foreach (var row in provider.DataValues)
                {
                    string key = row.Key;
                    SummaryData data = row.Value;
                    string[] bits;

                    // Rows come from keys that split into exactly two parts, heading then
                    // material. Other keys are skipped.
                    if (Logic.DataPresentation.SummaryDataProvider.SplitGroupingKey(key, 2, out bits))
                    {
                        var dRow = dt.Rows.Add();
                        dRow[headingNameColumn1] = bits[0];
                        dRow[materialNameColumn1] = bits[1];

                        // Every numeric value passes through EnsureNotNaN before it is stored.
                        dRow[volumeColumn] = data.Volume.EnsureNotNaN();
                        dRow[massColumn] = data.Mass.EnsureNotNaN();
                        dRow[lengthColumn] = data.Length.EnsureNotNaN();
                        foreach (var quality in iColumns)
                            dRow[quality.Value] = data[quality.Key].Value.EnsureNotNaN();
                    }
                }
                reportDef.DataTable = dt;

            }
        }

        /// <summary>
        /// Reads optional D-field mappings from MineSchedScenarioOptions.xml in the working folder.
        /// Three parallel value lists, for D-fields, names and reporting types, are matched by
        /// index. Each accepted entry adds one user-defined parameter to newUserParams and one
        /// mapping to the result. A missing file gives an empty list.
        /// </summary>
        public static IEnumerable<Mapping> GetOptionalParameterMappings(string workingFolder, List<UserDefinedParameterDefinition> newUserParams)
        {
            List<Mapping> results = new List<Mapping>();
            try
            {
                var optionsFilepath = Path.GetFullPath(Path.Combine(workingFolder, "MineSchedScenarioOptions.xml"));
                if (File.Exists(optionsFilepath))
                {
                    var optionsContent = File.ReadAllText(optionsFilepath);
                    var doc = XDocument.Parse(optionsContent);
                    var rootElt = doc.Element("SimpleSerialisedDatabase");
                    if (rootElt != null)
                    {
                        var groupNode =
                            rootElt.Elements("SimpleSerialisedGroup").FirstOrDefault(
                                n => n.Attribute("group_id") != null && n.Attribute("group_id").Value == "UndergroundConfiguration");
                        if (groupNode != null)
                        {
                            // First throws if any of the three attributes is missing. The catch
                            // below then returns no mappings.
                            var optionalParameterDFieldElements = groupNode.Elements("SimpleSerialisedAttribute").First(n => n.Attribute("name").Value == "OptionalParameterDFields").Elements("Value").ToArray();
                            var optionalParameterNameElements = groupNode.Elements("SimpleSerialisedAttribute").First(n => n.Attribute("name").Value == "OptionalParameterNames").Elements("Value").ToArray();
                            var optionalParameterReportingElements = groupNode.Elements("SimpleSerialisedAttribute").First(n => n.Attribute("name").Value == "OptionalParameterReporting").Elements("Value").ToArray();
                            for (int i = 0; i < optionalParameterDFieldElements.Length; i++)
                            {
                                // D-field names are upper-cased, so d20 in the file maps from D20.
                                var dfield = optionalParameterDFieldElements[i].Value.ToUpper();
                                var name = optionalParameterNameElements[i].Value;
                                // The names and reporting lists are indexed by the D-field list's
                                // position. A shorter list throws, and the mappings collected
                                // before it are kept.
                                var reporting = optionalParameterReportingElements[i].Value;

                                //cleanup legacy values
                                if (reporting.StartsWith("MSI::GUI::"))
                                    reporting = reporting.Substring(10);

                                if (!string.IsNullOrEmpty(dfield) && !string.IsNullOrEmpty(name))
                                {
                                    // Spaces in names become underscores, so "Cu grade" becomes
                                    // parameter Cu_grade.
                                    name = name.Replace(' ', '_');
                                    bool numericKindOfType = false;
                                    bool stringKindOfType = false;
                                    ValueWeighting weighting = ValueWeighting.Length;
                                    // The three weight types make numeric parameters, and Text or
                                    // Description make text ones. Any other reporting value skips
                                    // the entry. For example, D20, "Cu grade" and "MSI::GUI::Mass
                                    // Weight" give a numeric Cu_grade weighted by mass, mapped
                                    // from D20 as decimal.
                                    switch (reporting)
                                    {
                                        case "Volume Weight":
                                            numericKindOfType = true;
                                            weighting = ValueWeighting.Volume;
                                            break;
                                        case "Mass Weight":
                                            numericKindOfType = true;
                                            weighting = ValueWeighting.Mass;
                                            break;
                                        case "Length Weight":
                                            numericKindOfType = true;
                                            weighting = ValueWeighting.Length;
                                            break;
                                        case "Text":
                                        case "Description":
                                            stringKindOfType = true;
                                            break;
                                    }
                                    if (numericKindOfType)
                                    {
                                        var userParam = new UserDefinedParameterDefinition
                                        {
                                            Code = name,
                                            Type = UserDefinedParameterType.Numeric,
                                            WeightBy = weighting
                                        };
                                        newUserParams.Add(userParam);

                                        results.Add(new Mapping(new Field(dfield), new Field(name, typeof(decimal))));
                                    }
                                    else if (stringKindOfType)
                                    {
                                        var userParam = new UserDefinedParameterDefinition
                                        {
                                            Code = name,
                                            Type = UserDefinedParameterType.Text
                                        };
                                        newUserParams.Add(userParam);

                                        results.Add(new Mapping(new Field(dfield), new Field(name, typeof(string))));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }

            return results;
        }
    }
}
