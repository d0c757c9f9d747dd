/*
 * Builds two sets of validation elements, one for preparing the model and one for creating a
 * schedule, by merging private group sets and single elements in the static constructor. Static
 * field initializers run in textual order before the static constructor body, so every group is
 * filled before it is copied. The targets are HashSets, so an element that arrives twice is kept
 * once. For example, PriorityDefinition comes both through Precedences and directly.
 */
using System.Collections.Generic;

namespace MineSched.Model.Validation
{
    public static class ValidationClasses
    {
        private static HashSet<ValidationElement> allLocations = new HashSet<ValidationElement>
        {
            ValidationElement.ProductionLocations,
            ValidationElement.FillLocations,
            ValidationElement.Stockpiles,
            ValidationElement.Processes,
            ValidationElement.Headings,
        };

        private static HashSet<ValidationElement> userParameters = new HashSet<ValidationElement>
        {
            ValidationElement.NumericUserParameters,
            ValidationElement.TextUserParameters,
        };

        /// <summary>
        /// This group and the read-only groups after it are merged whole into the public sets by
        /// the static constructor.
        /// </summary>
        private static readonly HashSet<ValidationElement> GeologicalModels = new HashSet<ValidationElement>
        {
            ValidationElement.CsvModels,
            ValidationElement.GridModels,
        };

        private static readonly HashSet<ValidationElement> Precedences = new HashSet<ValidationElement>
        {
            ValidationElement.PrecedenceParameters,
            ValidationElement.SpatialRelationships,
            ValidationElement.StopePrecedences,
            ValidationElement.ManualPrecedences,
            ValidationElement.PolygonPrecedences,
            ValidationElement.PriorityDefinition,
            ValidationElement.LocationPrecedence,
        };

        private static readonly HashSet<ValidationElement> ResourceRates = new HashSet<ValidationElement>
        {
            ValidationElement.ProductionResourceRates,
            ValidationElement.DevelopmentResourceRates,
            ValidationElement.ActivityMiningRate
        };

        /// <summary>
        /// Holds both user parameter kinds as well, so the schedule-creation set gets them through
        /// this group.
        /// </summary>
        private static readonly HashSet<ValidationElement> Material = new HashSet<ValidationElement>
        {
            ValidationElement.MaterialClasses,
            ValidationElement.MaterialQualities,
            ValidationElement.UserCalculations,
            ValidationElement.NumericUserParameters,
            ValidationElement.TextUserParameters,
        };

        private static readonly HashSet<ValidationElement> AncillaryActivities = new HashSet<ValidationElement>
        {
            ValidationElement.AncillaryActivityResources,
            ValidationElement.AncillaryActivities,
            ValidationElement.AncillaryActivityResourceCapacities
        };

        private static readonly HashSet<ValidationElement> Targets = new HashSet<ValidationElement>
        {
            ValidationElement.QualityTargets,
            ValidationElement.RatioTargets,
            ValidationElement.TargetParameters,
        };

        private static readonly HashSet<ValidationElement> Calendars = new HashSet<ValidationElement>
        {
            ValidationElement.WorkingTimeCalendars,
            ValidationElement.HolidayCalendars
        };

        /// <summary>
        /// Readonly fixes only the reference; the contents are whatever Add calls put in.
        /// CutOffDefinition ends up in both sets.
        /// </summary>
        public static readonly HashSet<ValidationElement> PrepareModelValidationElements = new HashSet<ValidationElement>();
        public static readonly HashSet<ValidationElement> ScheduleCreationValidationElements = new HashSet<ValidationElement>();

        static ValidationClasses()
        {
            // Passing a group selects the Add extension below, because HashSet's own Add takes a
            // single element; the calls that pass one element use HashSet's Add.
            PrepareModelValidationElements.Add(GeologicalModels);
            PrepareModelValidationElements.Add(ValidationElement.Headings);
            PrepareModelValidationElements.Add(ValidationElement.CutOffDefinition);

            ScheduleCreationValidationElements.Add(Material);
            ScheduleCreationValidationElements.Add(ValidationElement.Stockpiles);
            ScheduleCreationValidationElements.Add(Targets);
            ScheduleCreationValidationElements.Add(ValidationElement.Processes);
            ScheduleCreationValidationElements.Add(ValidationElement.MaterialMovement);
            ScheduleCreationValidationElements.Add(ValidationElement.ResourceCapacities);
            ScheduleCreationValidationElements.Add(ResourceRates);
            ScheduleCreationValidationElements.Add(AncillaryActivities);
            ScheduleCreationValidationElements.Add(ValidationElement.ProductionProperties);
            ScheduleCreationValidationElements.Add(Precedences);
            ScheduleCreationValidationElements.Add(Calendars);
            ScheduleCreationValidationElements.Add(ValidationElement.LocationConstraints);
            ScheduleCreationValidationElements.Add(ValidationElement.PriorityDefinition);
            ScheduleCreationValidationElements.Add(ValidationElement.CutOffDefinition);
        }

        /// <summary>
        /// Adds each element of range in order. HashSet.Add ignores duplicates, and a null range
        /// throws when the loop starts.
        /// </summary>
        internal static void Add(this HashSet<ValidationElement> set, IEnumerable<ValidationElement> range)
        {
            foreach (var element in range)
            {
                set.Add(element);
            }
        }
    }
}
