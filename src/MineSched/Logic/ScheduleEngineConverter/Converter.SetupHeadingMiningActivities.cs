/*
 * Turns development headings into schedule-engine mining tasks with distance-based precedences,
 * and registers mining locations with their parameters and model cutoffs. For headings,
 * SetupHeadingMiningActivities runs a fixed sequence: pair engine locations with headings, trim
 * each piece to its chunked extent, create one length-measured task per piece, record connection
 * precedences on pieces keyed by distance, push those into the engine, then apply tracked actuals.
 * The steps share converter fields such as headingTasks, headingLookup and the ss setup.
 * SetupMiningLocations fills productionLocationLookup, which SetupLocationParameters reads, so it
 * must run first.
 */
using System.Collections.Generic;
using System.Linq;
using SS = MineSched.ScheduleEngine.Public.Scheduling;
using lr=MineSched.ScheduleEngine.Public.Scheduling;
using dm = MineSched.Model.Development;
using L = MineSched.Logic.Development;
using MHelp = MineSched.Results.Helpers.Material;
using mb = MineSched.ScheduleEngine.Public.GeologicalSetup;
using MineSched.Results.Types.MaterialTypes;
using System;
using DH = MineSched.Logic.Development.DistanceHelpers;


namespace MineSched.Logic.ScheduleEngineConverter
{
    partial class Converter : Views.ILocationsView
    {
        #region Development

        /// <summary>
        /// Order matters: WhenLengthReached uses each piece's Start and Length, so trimming must
        /// come before any precedence is built. It also uses piece.Task, so tasks must exist before
        /// connections are split. Precedences are first collected on the pieces and only then
        /// pushed into the engine.
        /// </summary>
        void SetupHeadingMiningActivities()
        {
            SetupHeadingTaskLookups();
            ShortenTaskSetups();
            CreateTaskForSetups(miningTaskCategory);

            SplitTaskSetupForSuccessors();
            SetupTaskPrecedencesInEngine();
            SetupFinishDatesForTrackedTasks();
        }

        void SetupHeadingTaskLookups()
        {
            // Rebuilt on every call. A location gets an entry only if locationToHeading maps it to
            // a heading, so locations without a heading get no heading task.
            headingTasks = new Dictionary<SS.MiningLocationSetup, HeadingTaskPiece>();
            foreach (var engineLocation in miningLocations)
            {
                if (locationToHeading.ContainsKey(engineLocation))
                {
                    var heading = locationToHeading[engineLocation];
                    headingTasks[engineLocation] = new HeadingTaskPiece(engineLocation, heading);
                }
            }
        }

        /// <summary>
        /// Records precedences on the pieces instead of calling the engine directly;
        /// SetupTaskPrecedencesInEngine later converts each distance-keyed entry into an engine
        /// precedence.
        /// </summary>
        void SplitTaskSetupForSuccessors()
        {
            foreach (var connection in ScheduleDefinition.DevelopmentSetup.AutomaticConnections)
            {
                // Connections missing either side are skipped. Both headings are resolved through
                // headingLookup and then headingTasks.
                if (connection.Primary != null && connection.Secondary != null)
                {
                    var primary = headingLookup[connection.Primary];
                    var primaryHeading = headingTasks[primary];
                    var secondary = headingLookup[connection.Secondary];
                    var secondaryHeading = headingTasks[secondary];

                    // An inactive automatic connection still links the headings, but with zero
                    // adjustment and zero delays. It reduces to "secondary starts when primary
                    // reaches its distance".
                    var adjustment = connection.Active ? connection.Adjustment : 0;
                    var lengthOfSecondary = connection.Active ? connection.SecondaryDelayDays : 0;
                    var maximumSelfRate = connection.Active ? connection.DelayDays : 0;
                    var lengthSecondaryAtStart = connection.Active ? connection.OpeningLength : 0;

                    // Caps the adjusted branch point at the primary's length. Example:
                    // PrimaryDistanceAlong 40, Adjustment 5, Length 30 gives 30, which
                    // WhenLengthReached treats as the primary finishing.
                    var limitedAdjustment = Math.Min(connection.PrimaryDistanceAlong + adjustment, primaryHeading.Length);
                    var whenLengthReached = WhenLengthReached(primaryHeading, limitedAdjustment);

                    var limitedSecondaryLengthAlong = Math.Min(connection.SecondaryDistanceAlong, secondaryHeading.Length);

                    SS.Precedence secondaryDevelopmentStart = SS.ScheduleSetupExtensions.AndAfter(whenLengthReached, TimeSpan.FromDays(lengthOfSecondary));
                    // The secondary may start at its (capped) distance once the primary reaches
                    // the branch point and SecondaryDelayDays have passed.
                    secondaryHeading.AtLength(limitedSecondaryLengthAlong).OneOf.Add(secondaryDevelopmentStart);

                    // With a positive DelayDays, the primary pauses at the branch point for that
                    // many days, because this precedence hangs off the primary's own arrival
                    // there.
                    SS.Precedence selfRateDelayPost = maximumSelfRate > 0
                        ? SS.ScheduleSetupExtensions.AndAfter(whenLengthReached, TimeSpan.FromDays(maximumSelfRate))
                        : null;

                    // The primary also waits for the secondary to open OpeningLength metres, but
                    // only when the branch point lies before the primary's end; at the end there
                    // is nothing left to hold back.
                    SS.Precedence secondaryDevelopmentPost = lengthSecondaryAtStart > 0 && limitedAdjustment < primaryHeading.Length
                        ? WhenLengthReached(secondaryHeading, lengthSecondaryAtStart)
                        : null;

                    if (selfRateDelayPost != null || secondaryDevelopmentPost != null)
                    {
                        // Combines whichever holds exist with WhenAll. For example, with a 3-day
                        // delay and a 10 m opening, the primary resumes past the branch point only
                        // after both are met.
                        var primaryDevelopmentPost = ss.WhenAll(new SS.Precedence[] { selfRateDelayPost, secondaryDevelopmentPost }.Where(p => p != null).ToArray());
                        primaryHeading.AtLength(limitedAdjustment).OneOf.Add(primaryDevelopmentPost);
                    }
                }
            }

            // Manual connections apply only when active. They add one plain link with no
            // adjustment, delay or clamping.
            foreach (var connection in ScheduleDefinition.DevelopmentSetup.ManualConnections.Where(r => r.Active))
            {
                if (connection.Primary != null && connection.Secondary != null)
                {
                    var primary = headingLookup[connection.Primary];
                    var primaryHeading = headingTasks[primary];
                    var secondary = headingLookup[connection.Secondary];
                    var secondaryHeading = headingTasks[secondary];

                    var whenLengthReached = WhenLengthReached(primaryHeading, connection.PrimaryDistanceAlong);
                    secondaryHeading.AtLength(connection.SecondaryDistanceAlong).OneOf.Add(whenLengthReached);
                }
            }
        }

        /// <summary>
        /// Resolves the model heading to its task piece through headingLookup and headingTasks,
        /// then delegates to the piece overload.
        /// </summary>
        SS.Precedence WhenLengthReached(dm.Heading heading, double length)
        {
            var headingPiece = GetEngineHeading(heading);
            return WhenLengthReached(headingPiece, length);
        }

        HeadingTaskPiece GetEngineHeading(dm.Heading heading)
        {
            var location = headingLookup[heading];
            return headingTasks[location];
        }

        SS.Precedence WhenLengthReached(HeadingTaskPiece heading, double length)
        {
            // Converts a heading-relative distance into one relative to the task, then clamps it
            // to [0, Length]. Example: Start 10, Length 50; 35 becomes 25, 5 becomes 0 and 70
            // becomes 50.
            length = Math.Max(0d, length - heading.Start);
            length = Math.Min(heading.Length, length);
            // The end points map to the task's start and finish events, compared via DH.Smidgen.
            // Only interior distances become quantity-reached precedences measured in length.
            if (DH.Smidgen.Equals(0d, length))
            {
                return heading.Task.WhenCanStart;
            }

            if (DH.Smidgen.Equals(length, heading.Length))
            {
                return heading.Task.WhenFinished;
            }

            return ss.WhenQuantityReached(heading.Task, MHelp.Quantity.FromAggregate(length, StandardMeasure.Length), ss.AllMaterials);
        }

        /// <summary>
        /// Tracking works per heading: each heading with usable actuals gets its own tracking group
        /// containing just its task.
        /// </summary>
        void SetupFinishDatesForTrackedTasks()
        {
            if (ScheduleDefinition.DevelopmentSetup.TrackingEnabled)
            {
                ss.SetDateWhenTrackingIsDone(ScheduleDefinition.DevelopmentSetup.TrackingEndDate);
            }
            
            // Keeps active actuals that have both a date and a heading, then groups them by
            // heading into (LengthAlong, When) pairs.
            var tracked = from actual in ScheduleDefinition.DevelopmentSetup.TrackedActuals.Where(r => r.Active)
                          select new { actual, date = actual.DateReached }
                              into a where a.date != null && a.actual.Heading != null
                              group a.actual by a.actual.Heading into grouped
                              select new { grouped.Key, Actuals = (from a in grouped select new { a.LengthAlong, When = a.DateReached.Value}).ToArray()};

            foreach (var headingTracking in tracked)
            {
                var engineLocation = headingLookup[headingTracking.Key];
                var heading = headingTasks[engineLocation];

                // Collects the events of active MAX_RATE rules whose location wildcard accepts
                // this heading. The task may start once any one of them has occurred.
                var rateRuleTracking = new List<SS.Precedence>();

                foreach (var m in ScheduleDefinition.DevelopmentSetup.DevelopmentRateRules)
                {
                    // Add all the dates implied by max rates and such like...
                    var valid = m.Active && m.Parameter == "MAX_RATE" && m.LocationWildcard.AcceptItem(headingTracking.Key);
                    if (valid)
                    {
                        var when = events.When(m, headingTracking.Key);
                        rateRuleTracking.Add(when);
                    }
                }

                heading.Task.AddPredecessorAnyOneOf(rateRuleTracking);

                // This is the new setup, where we create a tracking group
                var trackingGroup = ss.CreateTrackingGroup();
                // The group holds just this heading's task and measures progress in length, so
                // actual quantities below are metres along the task.
                trackingGroup.SetAllTasks(new[] { heading.Task }, StandardMeasure.Length);

                foreach (var details in headingTracking.Actuals)
                {
                    // An actual at or before zero length cannot be a quantity, so it becomes a
                    // start constraint: the task cannot begin before that date.
                    if (DH.Smidgen.LessOrEqual(details.LengthAlong, 0d))
                    {
                        heading.Task.AddPredecessor(ss.When(details.When));
                    }
                    else
                    {
                        // Positive lengths record the date by which that much length was actually
                        // finished. The value is passed as given, without subtracting the piece's
                        // Start.
                        trackingGroup.SetActualFinishDateForQuantity(MHelp.Quantity.FromAggregate(details.LengthAlong, StandardMeasure.Length), details.When);
                    }
                }
            }
        }

        /// <summary>
        /// Each piece's predecessors map a distance along the heading to two lists. OneOf entries
        /// need any one precedence and All entries need every one. Empty lists are skipped.
        /// </summary>
        void SetupTaskPrecedencesInEngine()
        {
            foreach (var headingPiece in headingTasks.Values)
            {
                foreach (var stopStop in headingPiece.predecessors)
                {
                    if (stopStop.Value.OneOf.Count > 0)
                    {
                        SetupOrTaskPrecedencesInEngine(headingPiece, stopStop.Value.OneOf, stopStop.Key);
                    }

                    if (stopStop.Value.All.Count > 0)
                    {
                        SetupAndTaskPrecedencesInEngine(headingPiece, stopStop.Value.All, stopStop.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Subtracts Start to work in task-relative distance. At or before the start, the list
        /// becomes an ordinary any-one-of start predecessor. Inside the task, the task stops at
        /// that quantity and restarts when any precedence is met. Example: Start 10, End 60; 30
        /// becomes a stop at 20 and 5 becomes a start predecessor. A relative distance not below
        /// End adds nothing.
        /// </summary>
        void SetupOrTaskPrecedencesInEngine(HeadingTaskPiece heading, List<SS.Precedence> orPredecessors, double lengthAlong)
        {
            lengthAlong -= heading.Start;
            if (DH.Smidgen.LessOrEqual(lengthAlong, 0d))
            {
                heading.Task.AddPredecessorAnyOneOf(orPredecessors);
            }
            else if (DH.Smidgen.Less(lengthAlong, heading.End))
            {
                var finishStartPrecedence = ss.WhenQuantityReached(heading.Task, MHelp.Quantity.FromAggregate(lengthAlong, StandardMeasure.Length), ss.AllMaterials);
                var anyOneOfPrecedence = ss.WhenAnyOneOf(orPredecessors.ToArray());
                ss.AddStopStart(heading.Task, finishStartPrecedence, anyOneOfPrecedence);
            }
        }

        /// <summary>
        /// Same placement rules as the OR variant, except every precedence must be met, through
        /// AddPredecessorAllOf or WhenAll.
        /// </summary>
        void SetupAndTaskPrecedencesInEngine(HeadingTaskPiece heading, List<SS.Precedence> andPredecessors, double lengthAlong)
        {
            lengthAlong -= heading.Start;
            if (DH.Smidgen.LessOrEqual(lengthAlong, 0d))
            {
                heading.Task.AddPredecessorAllOf(andPredecessors);
            }
            else if (DH.Smidgen.Less(lengthAlong, heading.End))
            {
                var finishStartPrecedence = ss.WhenQuantityReached(heading.Task, MHelp.Quantity.FromAggregate(lengthAlong, StandardMeasure.Length), ss.AllMaterials);
                var anyOneOfPrecedence = ss.WhenAll(andPredecessors.ToArray());
                ss.AddStopStart(heading.Task, finishStartPrecedence, anyOneOfPrecedence);
            }
        }

        /// <summary>
        /// Joins the precedences' ToString text with commas, with no spaces.
        /// </summary>
        static string FormatPrecedences(IEnumerable<lr.Precedence> andPredecessors)
        {
            return string.Join(",", andPredecessors.Select(p => p.ToString()));
        }

        /// <summary>
        /// Creates one task per heading piece in the given category, named after the heading and
        /// measured in length. It also records the task as the sole entry for that location and
        /// category in locationTasks.
        /// </summary>
        void CreateTaskForSetups(SS.MiningTaskCategorySetup taskType)
        {
            foreach (var heading in headingTasks.Values)
            {
                heading.Task = taskType.AddTask(heading.Location, heading.Heading.Name);
                heading.Task.SetWorkingUnits(new [] { StandardMeasure.Length });
                locationTasks[heading.Location][taskType] = new [] { heading.Task };
            }
        }

        /// <summary>
        /// The shortening method comes from the ShortenHeadings flag. Trimming is then based on
        /// where the surviving chunks lie along the heading.
        /// </summary>
        void ShortenTaskSetups()
        {
            var parameters = scenario.ScheduleDefinition.DevelopmentSetup.Design.Parameters;
            foreach (var keyValuePair in headingTasks)
            {
                var source = keyValuePair.Value.Heading;
                List<L.Chunk> uncutChunks = L.ChunkingUncut.CreateUncutChunks(source, parameters, lineCleaner).ToList();
                L.Chunking.ShortenChunksForHeading(uncutChunks, source, parameters, scenario.ScheduleDefinition.DevelopmentSetup.ShortenHeadings
                    ? Model.HeadingShortenMethod.HeadingUsingRfg : Model.HeadingShortenMethod.HeadingUsingUncut, lineCleaner);

                if (uncutChunks.Count > 0)
                {
                    var piece = keyValuePair.Value;
                    // Cut the setup to the region of interest
                    var offsetLength = uncutChunks[0].StartDistanceAlongHeading;
                    // Length after the last chunk's end. Example: a 100 m heading with chunks from
                    // 10 to 85 gives offset 10 and trailing 15.
                    var trailingLength = source.Length - uncutChunks[uncutChunks.Count - 1].StartDistanceAlongHeading - uncutChunks[uncutChunks.Count - 1].Length;
                    // Without AdjustLengthValues, both trims come off the end, so positions stay
                    // measured from the heading origin: for a piece spanning 0 to 100 this gives 0
                    // to 75. With the flag, the start moves instead, giving 10 to 85.
                    if (!ScheduleDefinition.DevelopmentSetup.AdjustLengthValues)
                    {
                        ShortenEnd(piece, offsetLength);
                        ShortenEnd(piece, trailingLength);
                    }
                    else
                    {
                        ShortenStart(piece, offsetLength);
                        ShortenEnd(piece, trailingLength);
                    }
                }
                else
                {
                    // With no chunks, every piece collapses to zero length at 0.
                    foreach (var piece in GetPieces(keyValuePair.Value))
                    {
                        piece.Start = 0d;
                        piece.End = 0d;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the start forward, but never past End, so a piece can shrink to zero length but
        /// never invert.
        /// </summary>
        void ShortenStart(HeadingTaskPiece piece, double lengthToRemove)
        {
            piece.Start += lengthToRemove;
            if (piece.Start > piece.End)
            {
                piece.Start = piece.End;
            }
        }

        /// <summary>
        /// Pulls the end back, but never before Start, mirroring ShortenStart.
        /// </summary>
        void ShortenEnd(HeadingTaskPiece piece, double lengthToRemove)
        {
            piece.End -= lengthToRemove;
            if (piece.End < piece.Start)
            {
                piece.End = piece.Start;
            }
        }
        #endregion


        /// <summary>
        /// Groups engine locations by their scenario collection. Locations without a collection are
        /// left out, and the first location of a collection creates its list.
        /// </summary>
        void AddCollectionLocation(Model.LocationDefinition scenarioLocation, SS.MiningLocationSetup engineLocation)
        {
            if (scenarioLocation.Collection != null)
            {
                List<SS.MiningLocationSetup> locations;
                if (!collectionToLocationLookup.TryGetValue(scenarioLocation.Collection, out locations))
                {
                    locations = new List<SS.MiningLocationSetup>();
                    collectionToLocationLookup[scenarioLocation.Collection] = locations;
                }

                locations.Add(engineLocation);
            }
        }


        /// <summary>
        /// Replaces productionLocationLookup on each call. Only active locations of the Mining type
        /// are registered; other types are ignored here.
        /// </summary>
        void SetupMiningLocations()
        {
            productionLocationLookup = new ScenarioEngineMap<Model.LocationDefinition, SS.MiningLocationSetup>();
            foreach (Model.LocationDefinition forecastSetup in ScheduleDefinition.MiningLocations.Where(l => l.Active))
            {
                if (forecastSetup.LocationType == Model.LocationDefinition.LocationTypes.Mining)
                {
                    SetupMiningLocation(forecastSetup);
                }
            }
        }

        /// <summary>
        /// Builds the block precedence description first because both the model loader and the
        /// precedence loader are derived from it. The engine location must be created before it is
        /// entered into the lookups, collections, cutoffs and sequence groups.
        /// </summary>
        void SetupMiningLocation(Model.LocationDefinition scenarioLocation)
        {
            var blockPrecedenceDescription = CreatePrecedenceDescription(ScheduleDefinition, scenarioLocation);
            var location = LocationDescriptionHelper.Convert(scenarioLocation, scenario.WorkingDirectory);
            var modelLoader = GetMiningModelLoader(blockPrecedenceDescription.ModelDescription, location);
            var precedenceLoader = GetPrecedenceLoader(blockPrecedenceDescription);

            var engineLocation = ss.AddProductionLocation(scenarioLocation.Name, location, modelLoader, precedenceLoader);
            miningLocations.Add(engineLocation);
            namedObjectToLocationLookup[scenarioLocation] = engineLocation;
            productionLocationLookup.Add(scenarioLocation, engineLocation);
            AddCollectionLocation(scenarioLocation, engineLocation);
            SetupCutoffs(scenarioLocation, engineLocation, blockPrecedenceDescription.ModelDescription);
            SetupGroupsInSequence(scenarioLocation, engineLocation, ScheduleDefinition.PrecedenceProperties);
        }

        void SetupLocationParameters()
        {
            foreach (var scenarioLocation in ScheduleDefinition.MiningLocations.Where(l => l.Active))
            {
                // Only mining locations are in this lookup, so it is read after the type check.
                if (scenarioLocation.LocationType == Model.LocationDefinition.LocationTypes.Mining)
                {
                    var engineLocation = productionLocationLookup[scenarioLocation];
                    ConvertSwellFactors(scenarioLocation, engineLocation, ScheduleDefinition.ProductionProperties);
                    ConvertProductionFactors(scenarioLocation, engineLocation, ScheduleDefinition.ProductionRateRules);
                    ConvertBlockFactors(scenarioLocation, engineLocation, ScheduleDefinition.ProductionProperties);
                    ConvertBlockVolumes(scenarioLocation, engineLocation, ScheduleDefinition.ProductionProperties);
                    ConvertLocationPriorities(scenarioLocation, engineLocation, ScheduleDefinition.ProductionProperties);
                    ConvertMiningLocationTargetParameters(scenarioLocation, engineLocation, ScheduleDefinition.TargetPropertyRules);
                }
            }
        }

        void SetupStockpileParameters()
        {
            foreach (Model.StockpileDefinition stockpile in ScheduleDefinition.Stockpiles.Where(r => r.Active))
            {
                // Expects stockpileLookup to already hold every active stockpile; the indexer is
                // used directly.
                SS.StockpileSetup engineStockpile = stockpileLookup[stockpile];
                ConvertSwellFactors(stockpile, engineStockpile, ScheduleDefinition.ProductionProperties);
                ConvertProductionFactors(stockpile, engineStockpile, ScheduleDefinition.ProductionRateRules);
                ConvertStockpileCapacities(stockpile, engineStockpile, ScheduleDefinition.ProductionProperties);
                ConvertStockpileTargetParameters(stockpile, engineStockpile, ScheduleDefinition.TargetPropertyRules);
            }
        }

        // The database model handles multiple cutoffs by grouping them by normalised date (midnight) and then updating the model 
        // repeatedly after loading it for the first date given.  Thus we have to have the cutoff dates combined into a single list
        void SetupCutoffs(Model.LocationDefinition scenarioLocation, SS.MiningLocationSetup engineLocation, mb.ModelDescription description)
        {
            // Update cutoffs for models applicable to all jobs..
            var events = from cutoff in ScheduleDefinition.CutoffDefinitions.Select(cutoff => new {cutoff, date = cutoff.EffectiveDateValue ?? ScheduleDefinition.SchedulingStartDate})
                         where cutoff.cutoff.Active && cutoff.cutoff.LocationsWildcard.AcceptItem(scenarioLocation) && cutoff.date > ScheduleDefinition.SchedulingStartDate
                         orderby cutoff.date
                         select cutoff.date;

            // Only cutoffs dated after the scheduling start get an update; undated ones default to
            // the start and are excluded. Dates are cut to midnight and deduplicated, so two
            // cutoffs at different times of the same day trigger one model update.
            foreach (var event1 in events.Select(d => d.Date).Distinct())
            {
                ss.UpdateModelDuringSchedule(engineLocation, GetMiningModelCutoffLoader(description, event1), ss.When(event1));
            }

            // Grid models also need the cutoff values themselves, not just the update dates.
            SetupCutoffsForGridModels(scenarioLocation, engineLocation, description);
        }

        void SetupCutoffsForGridModels(Model.LocationDefinition scenarioLocation, SS.MiningLocationSetup engineLocation, mb.ModelDescription description)
        {
            // Only grid-model inputs carry cutoff lists; other model types return without change.
            var gridModel = description.InputData as mb.GeologicalModels.GridModel;
            if (gridModel != null)
            {
                // Unlike SetupCutoffs, this includes cutoffs dated on the scheduling start,
                // including undated ones, because it uses >=.
                var cutoffs = ScheduleDefinition.CutoffDefinitions.Select(cutoff => new {cutoff, date = cutoff.EffectiveDateValue ?? ScheduleDefinition.SchedulingStartDate})
                                                .Where(a => a.cutoff.Active && a.date >= ScheduleDefinition.SchedulingStartDate && a.cutoff.LocationsWildcard.AcceptItem(scenarioLocation)).Select(a => a.cutoff);

                foreach (var cutoffDefinition in cutoffs)
                {
                    // This silently ignores unmapped qualities, because this is not a level at which to throw an error
                    Quality quality;
                    if (qualityLookup.TryGetValue(cutoffDefinition.GradeAttrName, out quality))
                    {
                        var date = cutoffDefinition.EffectiveDateValue ?? ScheduleDefinition.SchedulingStartDate;
                        var cutoff = new mb.GeologicalModels.GridModel.Cutoff(cutoffDefinition.ModelValue, quality, decimal.ToDouble(cutoffDefinition.MinValue),
                                                                               decimal.ToDouble(cutoffDefinition.MaxValue));
                        // Cutoffs are grouped under their exact effective date, not the
                        // midnight-normalised date, so same-day cutoffs at different times land in
                        // separate lists.
                        if (!gridModel.Cutoffs.ContainsKey(date))
                        {
                            gridModel.Cutoffs.Add(date, new List<mb.GeologicalModels.GridModel.Cutoff>());
                        }

                        gridModel.Cutoffs[date].Add(cutoff);
                    }
                }
            }
        }
    }
}
