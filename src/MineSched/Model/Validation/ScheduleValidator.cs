/*
 * Runs a caller-chosen set of validators over a scenario's schedule definition and streams the
 * problems they find. Validate is a lazy iterator that checks each ValidationElement in a fixed
 * order, filters some collections first and hands each sequence to Validator<T,V>.Validate.
 * ValidateScenario consumes that stream: the first error throws, and warnings go to an optional
 * callback that decides whether to go on. Progress is reported as Start, Update(0), Update(100)
 * and Finish. The last two run only when the stream is enumerated to its end, so an early return
 * or an exception skips them.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;

using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Model.Validation.ValidatorTypes;
using MineSched.Logic.Haulage;
using MineSched.Exceptions;
using MineSched.Util;

namespace MineSched.Model.Validation
{
    public class ScheduleValidator
    {
        /// <summary>
        /// A basic reference to the scenario
        /// Being validated
        /// </summary>
        public readonly Scenario Scenario;
        /// <summary>
        /// Holds a silent no-op sink when the one-argument constructor is used; the two-argument
        /// constructor stores whatever it is given.
        /// </summary>
        private readonly IValidationProgress progressFeedback;

        /// <summary>
        /// The schedule being validated
        /// </summary>
        public ScheduleDefinition Schedule
        {
            // Read through Scenario on every access, so each validation block sees the scenario's
            // current schedule definition.
            get { return Scenario.ScheduleDefinition; }
        }

        /// <summary>
        /// Installs the no-op progress sink so that Validate can call progress methods without null
        /// checks.
        /// </summary>
        public ScheduleValidator(Scenario scenario)
        {
            Scenario = scenario;
            progressFeedback = new NoValidationProgress();
        }

        /// <summary>
        /// Ignores every progress call and reports Cancelling as false.
        /// </summary>
        private class NoValidationProgress : IValidationProgress
        {
            public void Start() { }
            public void Message(string messageKey, params object[] arguments) { }
            public void Update(double percentageComplete) { }
            public void Finish() { }
            public bool Cancelling { get { return false; } }
        }

        /// <summary>
        /// Returns true when all problems are enumerated without an error and without a warning
        /// that stops validation. Returns false when a warning is not accepted.
        /// </summary>
        public static bool ValidateScenario(Scenario scenario, HashSet<ValidationElement> validationElements,
                                            ValidationWarningCallback warningHandler = null)
        {
            using (MSLog.Block("ScheduleValidator.Validate()"))
            {
                var scheduleValidator = new ScheduleValidator(scenario);
                // Set through the callback's out parameter. Once it is true, later warnings are no
                // longer passed to the handler and do not stop validation.
                bool promptedWarnings = false;
                foreach (Problem problem in scheduleValidator.Validate(validationElements))
                {
                    // The first error ends enumeration, so later validation blocks never run. The
                    // message is built lazily from the lambda only when the exception asks for it.
                    if (problem.Severity == Severity.Error)
                        throw new UserHandleableException(problem.ProblemContext.ScheduleContext, () => FormatProblem(problem));

                    // A problem whose severity is neither Error nor Warning is passed over without
                    // any action.
                    if (problem.Severity == Severity.Warning && !promptedWarnings)
                    {
                        // With no handler, any warning makes the method return false. If the
                        // handler returns true and sets promptedWarnings to true, later warnings
                        // are skipped. If it returns true and leaves promptedWarnings false, it is
                        // asked again on the next warning.
                        var continueValidation = warningHandler != null ? warningHandler(problem, out promptedWarnings) : false;
                        if (!continueValidation)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Joins the localized source and description into one sentence pair, each ending in
        /// exactly one period.
        /// </summary>
        private static String FormatProblem(Problem problem)
        {
            string source = problem.ProblemContext.SourceDescription.AsLocalizedString();
            string description = problem.ProblemDescription.AsLocalizedString();

            //Get rid of any existing periods at the end of strings
            source = source.TrimEnd(new[] { '.' });
            // TrimEnd removes every trailing period, not only one. For example, source "Stockpile
            // A." and description "Capacity is zero.." become "Stockpile A. Capacity is zero.".
            description = description.TrimEnd(new[] { '.' });

            return String.Format("{0}. {1}.", source, description);
        }

        /// <summary>
        /// Lets a caller observe progress through its own sink.
        /// </summary>
        public ScheduleValidator(Scenario scenario, IValidationProgress progressFeedback)
        {
            Scenario = scenario;
            this.progressFeedback = progressFeedback;
        }

        #region public methods
        /// <summary>
        /// Because this is an iterator, none of its body runs until enumeration starts. Each pass
        /// over the result runs every selected validator again. The order of the blocks below sets
        /// the order in which problems appear.
        /// </summary>
        public IEnumerable<Problem> Validate(HashSet<ValidationElement> validationElement)
        {
            // Runs on the first MoveNext, not when Validate is called.
            progressFeedback.Start();
            progressFeedback.Update(0);
            
            if (validationElement.Contains(ValidationElement.CsvModels))
            {
                // Picks only the CSV model sources out of the mixed geological model list. Grid
                // sources are picked out the same way in the next block.
                foreach (var problem in Validator<CSVModelSource, CsvModelValidator>.Validate(Scenario, Schedule.GeologicalModels.OfType<CSVModelSource>()))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.GridModels))
            {
                foreach (var problem in Validator<GridModelSource, GridModelValidator>.Validate(Scenario, Schedule.GeologicalModels.OfType<GridModelSource>()))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.ProductionLocations))
            {
                // Only mining locations are validated here. Fill locations go through the same
                // validator in a later block, so their problems come after the headings,
                // stockpiles and processes.
                foreach (var problem in Validator<LocationDefinition, LocationWithBlocksValidator>.Validate(Scenario, Schedule.Locations.Where(l => l.LocationType == LocationDefinition.LocationTypes.Mining)))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.Headings))
            {
                foreach (var problem in Validator<Heading, DevelopmentLocationValidator>.Validate(Scenario, Schedule.DevelopmentSetup.Design.Headings))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.Stockpiles))
            {
                foreach (var problem in Validator<StockpileDefinition, StockpileValidator>.Validate(Scenario, Schedule.Stockpiles))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.Processes))
            {
                foreach (var problem in Validator<ProcessDefinition, ProcessValidator>.Validate(Scenario, Schedule.Processes))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.FillLocations))
            {
                // Uses the same validator type as the mining-location block, applied to fill
                // locations.
                foreach (var problem in Validator<LocationDefinition, LocationWithBlocksValidator>.Validate(Schedule.Scenario, Schedule.Locations.Where(l => l.LocationType == LocationDefinition.LocationTypes.Fill)))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.MaterialMovement))
            {
                // Validates every material movement rule, including inactive ones, before any haul
                // route is checked.
                foreach (var problem in Validator<MaterialMovementRule, MaterialMovementRuleValidator>.Validate(Schedule.Scenario, Schedule.MaterialMovementRules))
                    yield return problem;
                // Only haul routes referenced by at least one active rule are validated, so a
                // broken route that no active rule uses produces no problem.
                var helper = new HaulRouteHelper(Scenario);
                var activeMaterialMovementRules = Schedule.MaterialMovementRules.Where(m => m.Active);
                // activeMaterialMovementRules is a deferred query, so it is filtered again for
                // each route that the helper tests.
                var haulRoutes = Schedule.HaulRoutes.Where( r => helper.IsReferencedByAnyMaterialMovementRule(r, activeMaterialMovementRules ));
                foreach (var problem in Validator<HaulRoute, HaulRouteValidator>.Validate(Schedule.Scenario, haulRoutes))
                    yield return problem;
            }

            if(validationElement.Contains(ValidationElement.AncillaryActivities))
            {
                foreach (var problem in Validator<Activity, AncillaryActivityValidator>.Validate(Schedule.Scenario, Schedule.ActivitySetup.Activities))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.AncillaryActivityResources))
            {
                foreach (var problem in Validator<ActivityResource, AncillaryActivityResourceValidator>.Validate(Schedule.Scenario, Schedule.ActivitySetup.Resources))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.ResourceCapacities))
            {
                foreach (var problem in Validator<ResourceCapacityRule, ResourceCapacityRuleValidator>.Validate(Schedule.Scenario, Schedule.ResourceCapacityRules))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.ProductionResourceRates))
            {
                // Production, development and activity rates all use MiningRateRuleValidator, each
                // over its own rule collection.
                foreach (var problem in Validator<MiningRateRule, MiningRateRuleValidator>.Validate(Schedule.Scenario, Schedule.ProductionRateRules))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.DevelopmentResourceRates))
            {
                foreach (var problem in Validator<MiningRateRule, MiningRateRuleValidator>.Validate(Schedule.Scenario, Schedule.DevelopmentSetup.DevelopmentRateRules))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.LocationPrecedence))
            {
                foreach (var problem in Validator<LocationPrecedence, LocationPrecedenceValidator>.Validate(Schedule.Scenario, Schedule.LocationPrecedences))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.ManualPrecedences))
            {
                foreach (var problem in Validator<ManualPrecedence, ManualPrecedenceValidator>.Validate(Schedule.Scenario, Schedule.DevelopmentSetup.ManualPrecedences))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.WorkingTimeCalendars))
            {
                // Working and holiday calendars use the same validator but are selected by type in
                // separate blocks, each controlled by its own element flag.
                foreach (var problem in Validator<Calendar, CalendarValidator>.Validate(Schedule.Scenario, Schedule.Calendars.Where(c => c.Type == Calendar.CalendarType.Working)))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.HolidayCalendars))
            {
                foreach (var problem in Validator<Calendar, CalendarValidator>.Validate(Schedule.Scenario, Schedule.Calendars.Where(c => c.Type == Calendar.CalendarType.Holiday)))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.ProductionProperties))
            {
                foreach (var problem in Validator<ProductionPropertyRule, ProductionPropertyValidator>.Validate(Schedule.Scenario, Schedule.ProductionProperties))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.PrecedenceParameters))
            {
                // ProductionPropertyRule items are checked by different validators depending on
                // their collection: production properties, precedence properties or target
                // properties.
                foreach (var problem in Validator<ProductionPropertyRule, PrecedenceValidator>.Validate(Schedule.Scenario, Schedule.PrecedenceProperties))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.QualityTargets))
            {
                foreach (var problem in Validator<QualityTargetRule, QualityTargetRuleValidator>.Validate(Schedule.Scenario, Schedule.QualityTargetRules))
                    yield return problem;
            }
            if (validationElement.Contains(ValidationElement.RatioTargets))
            {
                foreach (var problem in Validator<MaterialRatioTargetRule, MaterialRatioTargetRuleValidator>.Validate(Schedule.Scenario, Schedule.MaterialRatioTargetRules))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.TargetParameters))
            {
                // Target property rules reuse the ProductionPropertyRule type but are checked by
                // TargetParameterValidator.
                foreach (var problem in Validator<ProductionPropertyRule, TargetParameterValidator>.Validate(Schedule.Scenario, Schedule.TargetPropertyRules))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.ActivityMiningRate))
            {
                foreach (var problem in Validator<MiningRateRule, MiningRateRuleValidator>.Validate(Schedule.Scenario, Schedule.ActivitySetup.Rates))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.AncillaryActivityResourceCapacities))
            {
                // Ancillary capacities use their own validator, not the
                // ResourceCapacityRuleValidator used for schedule resource capacities.
                foreach (var problem in Validator<ResourceCapacityRule, AncillaryActivityResourceCapacityRuleValidator>.Validate(Schedule.Scenario, Schedule.ActivitySetup.Capacities))
                    yield return problem;
            }

            //UserCalculations
            if (validationElement.Contains(ValidationElement.UserCalculations))
            {
                foreach (var problem in Validator<UserCalculationDefinition, UserCalculationValidator>.Validate(Schedule.Scenario, Schedule.UserCalculations))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.LocationConstraints))
            {
                // Reaches the constraint list through Scenario.ScheduleDefinition, which is the
                // same path the Schedule property uses.
                foreach (var problem in Validator<GroupLocationConstraintRule, GroupLocationConstraintRuleValidator>.Validate(Schedule.Scenario, Scenario.ScheduleDefinition.GroupLocationConstraints))
                    yield return problem;
            }

            if (validationElement.Contains(ValidationElement.SpatialRelationships))
            {
                foreach (var problem in Validator<SpatialRelationshipDefinition, SpatialValidator>.Validate(Schedule.Scenario, Scenario.ScheduleDefinition.SpatialRelationships))
                    yield return problem;
            }
            
            if (validationElement.Contains(ValidationElement.PolygonPrecedences))
            {
                // Polygon precedences run after spatial relationships and before cutoff
                // definitions.
                foreach(var problem in Validator<PolygonPrecedenceDefinition, PolygonPrecedenceValidator>.Validate(Schedule.Scenario, Scenario.ScheduleDefinition.PolygonPrecedences))
                    yield return problem;
            }
            
            if (validationElement.Contains(ValidationElement.CutOffDefinition))
            {
                foreach (var problem in Validator<CutoffDefinition, CutOffDefinationValidator>.Validate(Schedule.Scenario,
                    Scenario.ScheduleDefinition.CutoffDefinitions))
                    yield return problem;
            }

            // A single flag covers three lists of priority changes: production, surface and
            // development. The inner braces only scope each loop.
            if (validationElement.Contains(ValidationElement.PriorityDefinition))
            {
                { 
                    // Production and surface priority changes share
                    // ProductionPriorityDefinitionValidator.
                    foreach (
                        var problem in
                            Validator<PriorityDefinition, ProductionPriorityDefinitionValidator>.Validate(Schedule.Scenario,
                                Scenario.ScheduleDefinition.ProductionPriorityDefinitionChanges))
                        yield return problem;
                }
                {
                    foreach (
                        var problem in
                            Validator<PriorityDefinition, ProductionPriorityDefinitionValidator>.Validate(Schedule.Scenario,
                                Scenario.ScheduleDefinition.SurfacePriorityDefinitionChanges))
                        yield return problem;
                }
                //develpment
                {
                    // Development priority changes come from the development setup and use their
                    // own validator.
                    foreach (
                        var problem in
                            Validator<PriorityDefinition, DevelopmentPriorityDefinitionValidator>.Validate(Schedule.Scenario,
                                Scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentPriorityDefinitionChanges))
                        yield return problem;
                }
            }

            // Reached only after every selected block has been fully enumerated.
            progressFeedback.Update(100);
            progressFeedback.Finish();
        }
        #endregion
    }
}
