/*
 * Turns the scenario's active processes, process rate, property and factor rules, quality,
 * user-calculation and ratio targets, and global target settings into schedule engine setups and
 * target calls. SetupProcesses fills processes and processLookup, which SetupProcessParameters
 * reads, so the two must run in that order. Timing for each rule comes from the shared events
 * converter. Nested view classes give other parts of the conversion read access to the converter's
 * schedule dates, event conversion, heading tasks and task grouping.
 */
using MineSched.Expression;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Results.Helpers.Material;
using MineSched.ScheduleEngine;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Exceptions;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Util;
using StockpileSetup = MineSched.ScheduleEngine.Public.Scheduling.StockpileSetup;
using System;
using System.Collections.Generic;
using System.Linq;


namespace MineSched.Logic.ScheduleEngineConverter
{
    /// <summary>
    /// This classes converts a Schedule Scenario for use in the schedule engine
    /// </summary>
    partial class Converter : IActivityScenarioView, ILocationsView
    {
        #region LocationStuff
        void SetupProcesses()
        {
            processes = new List<ProcessSetup>();
            processLookup = new ScenarioEngineMap<ProcessDefinition, ProcessSetup>();

            // Distinct keeps a process that several active rules send material to from being set
            // up and added to processLookup more than once.
            var allMaterialHolders = ScheduleDefinition.MaterialMovementRules.Where(r => r.Active && r.DestinationLocation != null && r.DestinationLocation.Active).Select(rule => rule.DestinationLocation).Distinct().ToList();
            var allValidProcesses = ScheduleDefinition.Processes.Where(r => r.Active).OrderBy(p => p.Name).OfType<IMaterialHolder>().ToList();

            //Make sure that each resulting process is an actual possible destination!  We can have multiple destinations defined.
            foreach (var loc in allMaterialHolders)
            {
                // Only active processes that are destinations of active rules get setups, and they
                // are added in rule-destination order rather than the name order used for
                // allValidProcesses.
                if (allValidProcesses.Contains(loc))
                {
                    var process = (ProcessDefinition) loc;
                    var processSetup = SetupProcess(process);
                    processes.Add(processSetup);
                    processLookup.Add(process, processSetup);
                }
            }
        }

        void SetupProcessParameters()
        {
            foreach (var process in ScheduleDefinition.Processes.Where(r => r.Active))
            {
                // Depends on processLookup having been filled by SetupProcesses. Active processes
                // that no active rule sends material to are not in processLookup, and only
                // non-null setups are configured.
                var processSetup = processLookup[process];
                if (processSetup != null)
                {
                    ConvertProcessRates(process, processSetup);
                    ConvertProcessTargetParameters(process, processSetup, ScheduleDefinition.TargetPropertyRules);
                    ConvertProcessFactors(process, processSetup);
                }
            }
        }

        void ConvertProcessRates(ProcessDefinition scenarioProcess, ProcessSetup processSetup)
        {
            foreach (var rateRule in scenarioProcess.RateRules.Where(p => p.Active))
            {
                // The rate's timing comes from the rule's own date or event, with no default
                // location.
                var when = events.When(rateRule, null);
                var measure = GetMeasure(rateRule.RateUnits);
                var rate = Quantity.FromAggregate((double)rateRule.Rate.Value, measure);
                var classes = GetMaterialClasses(rateRule.MaterialsWildcard);
                processSetup.SetRate(rate, classes, when);
            }
        }

        /// <summary>
        /// Applies the shared target property rules whose location wildcard accepts this process.
        /// Property names are matched exactly and case-sensitively. Names not listed here, such as
        /// SWITCH, are left to SetupGlobalTargetParameters. A value that fails to parse is skipped
        /// silently rather than reported.
        /// </summary>
        void ConvertProcessTargetParameters(ProcessDefinition scenarioProcess, ProcessSetup processSetup, FixedBindingList<ProductionPropertyRule> miningPropertyRules)
        {
            foreach (var propertyRule in miningPropertyRules.Where(p => p.Active))
            {
                if (propertyRule.LocationsWildcard.AcceptItem(scenarioProcess))
                {
                    var when = events.When(propertyRule, null);
                    if (propertyRule.Property == "REHANDLE")
                    {
                        Boolean boolResult;
                        if (TryParseBool(propertyRule.Value, out boolResult))
                        {
                            processSetup.SetRehandling(boolResult, when);
                        }
                    }
                    else if (propertyRule.Property == "STOCKPILE_BLENDING_SAMPLE_SIZE")
                    {
                        double result;
                        if (double.TryParse(propertyRule.Value, out result))
                        {
                            processSetup.SetStockpileBlendingSampleSize(result, when);
                        }
                    }
                    else if (propertyRule.Property == "MAX_DRAW")
                    {
                        double result;
                        if (double.TryParse(propertyRule.Value, out result))
                        {
                            processSetup.SetMaximumDraw(result, when);
                        }
                    }
                    else if (propertyRule.Property == "MIN_DRAW")
                    {
                        double result;
                        if (double.TryParse(propertyRule.Value, out result))
                        {
                            processSetup.SetMinimumDraw(result, when);
                        }
                    }
                    else if (propertyRule.Property == "METHOD")
                    {
                        int result;
                        if (int.TryParse(propertyRule.Value, out result))
                        {
                            // Only the value 4 turns on the new blending method. Any other
                            // integer, for example 1 or 3, sets it off for the same timing.
                            if (result == 4)
                            {
                                processSetup.AlwaysNewBlendingMethod(true, when);
                            }
                            else
                            {
                                processSetup.AlwaysNewBlendingMethod(false, when);
                            }
                        }
                    }
                    else if (propertyRule.Property == "ADDITIVE_ONLY_AS_BUFFER")
                    {
                        Boolean boolResult;
                        if (TryParseBool(propertyRule.Value, out boolResult))
                        {
                            processSetup.SetUseAdditiveOnlyAsBuffer(boolResult, when);
                        }
                    }
                    else if (propertyRule.Property == "VARIABLE_THROUGHPUT")
                    {
                        Boolean boolResult;
                        if (TryParseBool(propertyRule.Value, out boolResult))
                        {
                            processSetup.SetVariableThroughput(boolResult, when);
                        }
                    }
                }
            }
        }

        private void ConvertProcessFactors(ProcessDefinition scenarioProcess, ProcessSetup processSetup)
        {
            foreach (var item in scenarioProcess.Factors)
            {
                // Every factor is applied from the schedule start; the rule carries no date or
                // event of its own.
                Precedence when = ss.AtStart;
                var factor = decimal.ToDouble(item.Factor);
                // Negative factors are ignored, while zero is kept as a valid factor.
                if (factor >= 0.0)
                {
                    var measure = GetMeasure(item.Property);
                    // Factors whose property resolves to a measure that is not a MaterialMeasure
                    // are dropped without error.
                    if (measure is MaterialMeasure)
                    {
                        var materialClasses = GetMaterialClasses(item.MaterialsWildcard);

                        processSetup.SetProcessFactor(materialClasses, (MaterialMeasure)measure, factor, when);
                    }
                }
            }
        }

        void SetupQualityTargets()
        {
            //look up each of the required quality types
            if (ScheduleDefinition.QualityTargetRules.Count > 0)
            {
                
                foreach (var r in ScheduleDefinition.QualityTargetRules.Where(r => r.Active))
                {
                    // The target code can resolve to a quality, a numeric user parameter or a user
                    // calculation. A code found as a quality is treated as a quality even if it
                    // also names a user parameter. A code matching none of the three throws.
                    if (qualityLookup.ContainsKey(r.TargetCode) || numericUserParameterLookup.ContainsKey(r.TargetCode))
                    {
                        var destination = ScheduleDefinition.GetMaterialHolderByName(r.DestinationLocationName);
                        var materialMeasure = qualityLookup.ContainsKey(r.TargetCode)? qualityLookup[r.TargetCode] : (MaterialMeasure)numericUserParameterLookup[r.TargetCode];
                        // The lag is given in days, so a lag of 2.5 moves the target 2.5 days
                        // after its date or event. The destination is the default location for
                        // events.
                        var when = events.When(r.DateOrEvent, TimeSpan.FromDays((double)r.DateOrEventLag), destination);
                        var priority = System.Convert.ToDouble(r.Priority);

                        var classes = GetMaterialClasses(r.MaterialClassesWildcard);
                        double result;
                        if (double.TryParse(r.TargetValue, out result))
                        {
                            // Target and optional upper and lower thresholds become unweighted
                            // averaged quantities in the same measure. A missing threshold stays
                            // null.
                            var target = Quantity.FromAveragedValueNoWeight(result, materialMeasure);
                            var tolerance = r.TargetUpperThreshold == null ? null : Quantity.FromAveragedValueNoWeight(System.Convert.ToDouble(r.TargetUpperThreshold.Value), materialMeasure);
                            var lowerTolerance = r.TargetLowerThreshold == null ? null : Quantity.FromAveragedValueNoWeight(System.Convert.ToDouble(r.TargetLowerThreshold.Value), materialMeasure);

                            var stockpile = GetStockpiles(r.DestinationLocationName).FirstOrDefault();
                            var process = GetProcesses(r.DestinationLocationName).FirstOrDefault();
                            var fill = GetFillLocations(r.DestinationLocationName).FirstOrDefault();
                            // The destination name is tried as a stockpile first, then as a
                            // process, then as a fill location. If it matches none of them, no
                            // target is set and the rule is passed over without error.
                            if (stockpile != null)
                            {
                                ss.TargetScheduling.SetQualityTarget(stockpile.Item2, classes, target, tolerance,lowerTolerance, new Priority(priority), when);
                            }
                            else if (process != null)
                            {
                                ss.TargetScheduling.SetQualityTarget(process, classes, target, tolerance, lowerTolerance, new Priority(priority), when);
                            }
                            else if (fill != null)
                            {
                                ss.TargetScheduling.SetQualityTarget(fill, classes, target, tolerance, lowerTolerance, new Priority(priority), when);
                            }
                            continue;
                        }
                        // A target value that cannot be parsed as a number stops the conversion
                        // with an exception instead of being skipped.
                        throw new InvalidOperationException($"Could not parse target value {r.TargetValue}"); 

                    }
                    else if (userCalculationLookup.ContainsKey(r.TargetCode))
                    {
                        //user calculation
                        var destination = ScheduleDefinition.GetMaterialHolderByName(r.DestinationLocationName);
                        var userCalculation = userCalculationLookup[r.TargetCode];
                        var when = events.When(r.DateOrEvent, TimeSpan.FromDays((double)r.DateOrEventLag), destination);
                        var priority = System.Convert.ToDouble(r.Priority);

                        var classes = GetMaterialClasses(r.MaterialClassesWildcard);
                        double result;
                        if (double.TryParse(r.TargetValue, out result))
                        {
                            var stockpile = GetStockpiles(r.DestinationLocationName).FirstOrDefault();
                            var process = GetProcesses(r.DestinationLocationName).FirstOrDefault();
                            var fill = GetFillLocations(r.DestinationLocationName).FirstOrDefault();
                            // Unlike quality targets, user-calculation thresholds are passed as
                            // plain nullable doubles rather than as quantities.
                            var upperTarget = r.TargetUpperThreshold == null ? null : (double?)System.Convert.ToDouble(r.TargetUpperThreshold.Value);
                            var lowerTarget = r.TargetLowerThreshold == null ? null : (double?)System.Convert.ToDouble(r.TargetLowerThreshold.Value);

                            if (stockpile != null)
                            {
                                ss.TargetScheduling.SetUserCalculationTarget(stockpile.Item2, classes, userCalculation, result, upperTarget, lowerTarget, new Priority(priority), when);
                            }
                            else if (process != null)
                            {
                                ss.TargetScheduling.SetUserCalculationTarget(process, classes, userCalculation, result, upperTarget, lowerTarget, new Priority(priority), when);
                            }
                            else if (fill != null)
                            {
                                ss.TargetScheduling.SetUserCalculationTarget(fill, classes, userCalculation, result, upperTarget, lowerTarget, new Priority(priority), when);
                            }
                            continue;
                        }
                        throw new InvalidOperationException($"Could not parse target value {r.TargetValue}"); 

                        
                    }
                    else
                    {
                        throw new NotImplementedException("Unknown target type for quality target");
                    }
                }
            }
        }

        void SetupGlobalTargetParameters()
        {
            foreach (var propertyRule in ScheduleDefinition.TargetPropertyRules.Where(r => r.Active))
            {
                // Global parameters have no location, so the event is resolved without a default
                // location.
                var when = events.When(propertyRule.DateOrEvent, TimeSpan.FromDays((double)propertyRule.DateOrEventLag), null);
                if (propertyRule.Property.Equals("SWITCH"))
                {
                    double result;
                    if (double.TryParse(propertyRule.Value, out result))
                    {
                        //while value might be outside [0,1] it will be mapped
                        ss.TargetScheduling.SetMethod1PeriodPortion(result.Clamp(0, 1), when);
                    }
                }
                else if (propertyRule.Property.Equals("ADDITIVE_LOAD_SIZE"))
                {
                    double result;
                    if (double.TryParse(propertyRule.Value, out result))
                    {
                        ss.TargetScheduling.SetAdditiveLoadSize(result, when);
                    }
                }
            }
        }

        void SetupRatioTargets()
        {
            if (ScheduleDefinition.MaterialRatioTargetRules.Count > 0)
            {
                foreach (var r in ScheduleDefinition.MaterialRatioTargetRules.Where(r => r.Active))
                {
                    MaterialMeasure measure;
                    // An empty or null unit means mass. MASS, VOLUME and LENGTH are matched in any
                    // case, so "volume" gives the volume measure. Any other text is looked up as a
                    // quality code.
                    if (String.IsNullOrEmpty(r.RatioUnit))
                    {
                        measure = StandardMeasure.Mass;
                    }
                    else if (string.Equals("MASS", r.RatioUnit, StringComparison.InvariantCultureIgnoreCase))
                    {
                        measure = StandardMeasure.Mass;
                    }
                    else if (string.Equals("VOLUME", r.RatioUnit, StringComparison.InvariantCultureIgnoreCase))
                    {
                        measure = StandardMeasure.Volume;
                    }
                    else if (string.Equals("LENGTH", r.RatioUnit, StringComparison.InvariantCultureIgnoreCase))
                    {
                        measure = StandardMeasure.Length;
                    }
                    else
                    {
                        measure = qualityLookup[r.RatioUnit];
                    }
                    var priority = System.Convert.ToDouble(r.Priority);
                    // The from and to wildcards can each expand to several destinations, and the
                    // ratio is set across all of them together.
                    var from = GetDestinations(r.RatioFromLocationsWildcard).ToArray();
                    var fromClasses = GetMaterialClasses(r.FromMaterialClassesWildcard);
                    var to = GetDestinations(r.RatioToLocationsWildcard).ToArray();
                    var toClasses = GetMaterialClasses(r.ToMaterialClassesWildcard);
                    var when = events.When(r.DateOrEvent, TimeSpan.FromDays((double)r.DateOrEventLag), null);
                    double result;
                    if (double.TryParse(r.TargetValue, out result))
                    {
                        var target = Quantity.FromAveragedValueNoWeight(result, measure);
                        ss.TargetScheduling.SetRatioTarget(from, fromClasses, to, toClasses, measure, target, new Priority(priority), when);
                        continue;
                    }
                    // As with quality targets, a target value that cannot be parsed throws instead
                    // of being skipped.
                    throw new InvalidOperationException($"Could not parse target value {r.TargetValue}"); 
                }
            }
        }
        #endregion

        #region ActivityStuff
        /// <summary>
        /// Exposes the converter's schedule start, end, period end dates and precedences to code
        /// that only needs a schedule view.
        /// </summary>
        private class ScheduleView : IScheduleView
        {
            private readonly Converter converter;
            public ScheduleView(Converter converter)
            {
                this.converter = converter;
            }
            public DateTime Start { get { return converter.ss.ScheduleStart; } }
            public DateTime End { get { return converter.ss.ScheduleEnd; } }
            public DateTime GetPeriodEndDate(int period)
            {
                // Out-of-range periods are clamped. With 12 periods, period 0 or -3 returns
                // periodEnds[0], period 15 returns the last entry, and period 5 returns
                // periodEnds[5]. In-range periods therefore need periodEnds to hold at least
                // TotalPeriodCount + 1 entries.
                if (period < 1)
                {
                    return converter.periodEnds[0];
                }
                if (period > converter.ScheduleDefinition.TotalPeriodCount)
                {
                    return converter.periodEnds[converter.periodEnds.Count - 1];
                }
                return converter.periodEnds[period];
            }
            public Precedence AtStart { get { return converter.ss.AtStart; } }
            public Precedence AtDate(DateTime date) { return converter.ss.When(date); }
        }

        internal class EventConverterView : IEventConverterView
        {
            private readonly Converter converter;
            public EventConverterView(Converter converter)
            {
                this.converter = converter;
            }
            /// <summary>
            /// Passes the request to the converter's event converter, using defaultLocation when
            /// the date or event names no location itself.
            /// </summary>
            public Precedence GetEvent(HasDateOrEvent dateOrEvent, INamedObject defaultLocation)
            {
                return converter.events.When(dateOrEvent, defaultLocation);
            }
        }

        internal partial class ConverterTaskView : ITaskView
        {
            private readonly Converter converter;
            private readonly IHeadingsView headingsView;

            public ConverterTaskView(Converter converter, IHeadingsView headingsView)
            {
                this.converter = converter;
                this.headingsView = headingsView;
            }

            /// <summary>
            /// Any matches every location. Surface and Underground match only locations with that
            /// configuration, and any other type matches nothing.
            /// </summary>
            private bool IsLocationType(LocationDefinition location, ProductionLocationType type)
            {
                if (type != ProductionLocationType.Any)
                {
                    return (type == ProductionLocationType.Surface && location.Configuration == LocationDefinition.LocationConfiguration.Surface) ||
                           (type == ProductionLocationType.Underground && location.Configuration == LocationDefinition.LocationConfiguration.Underground);
                }
                return true;
            }

            public IEnumerable<Tuple<INamedObject, TaskSetup>> GetTasksForDevelopmentHeadings(ItemFilter filter)
            {
                // The query is deferred, so headingLookup and locationTasks are read when the
                // result is enumerated, not when this method returns. Null headings and headings
                // without a setup are skipped. Single throws unless the heading's location has
                // exactly one task in the mining category.
                return from heading in headingsView.GetDevelopmentHeadings(filter)
                       where heading != null && converter.headingLookup.ContainsKey(heading)
                       let setup = converter.headingLookup[heading]
                       let taskSetups = converter.locationTasks[setup][converter.miningTaskCategory].Single()
                       select Tuple.Create((INamedObject)heading, taskSetups);
            }

            public GroupOfTasksSetup CreateGroup(IEnumerable<MiningTask> tasks)
            {
                // Hands the tasks to the engine scenario, which builds the group.
                return converter.ss.CreateGroup(tasks);
            }
        }
        #endregion
    }
}
