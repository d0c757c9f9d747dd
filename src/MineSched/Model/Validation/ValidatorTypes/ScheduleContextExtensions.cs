using System.Collections.Generic;
using System.Linq;
using MineSched.Model.Development;
using MineSched.Model.Activities;
using MineSched.Util;
using MineSched.Exceptions;
using MineSched.Reflection;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Records the names of defined items in the schedule context so later checks can look
    /// references up by name. Only the name is stored.
    /// </summary>
    static internal class ScheduleContextExtensions
    {
        public static void AddMaterialClasses(this ScheduleContext scheduleContext, IEnumerable<MaterialClassDefinition> materialClasses)
        {
            // Duplicate names are kept or dropped according to the collection type of
            // MaterialClasses.
            scheduleContext.MaterialClasses.AddRange(materialClasses.Select((MaterialClassDefinition mc) => mc.Name));
        }

        public static void AddMaterialClass(this ScheduleContext scheduleContext, MaterialClassDefinition materialClass)
        {
            scheduleContext.MaterialClasses.Add(materialClass.Name);
        }

        public static void AddQualities(this ScheduleContext scheduleContext, IEnumerable<MaterialQualityDefinition> qualities)
        {
            // Goes through AddQuality one by one, so both paths record a quality the same way.
            foreach (MaterialQualityDefinition q in qualities)
                scheduleContext.AddQuality(q);
        }

        public static void AddQuality(this ScheduleContext scheduleContext, MaterialQualityDefinition quality)
        {
            scheduleContext.MaterialQualities.Add(quality.Name);
        }

        public static void AddUserParameter(this ScheduleContext scheduleContext, UserDefinedParameterDefinition userParameter)
        {
            scheduleContext.UserParameters.Add(userParameter.Name);
        }

        public static void AddUserCalculation(this ScheduleContext scheduleContext, UserCalculationDefinition calc)
        {
            scheduleContext.UserCalculations.Add(calc.Name);
        }

        public static void AddResources(this ScheduleContext scheduleContext, IEnumerable<Resource> resources)
        {
            // An empty sequence adds nothing; a null sequence throws when enumerated.
            scheduleContext.Resources.AddRange(resources.Select((Resource r) => r.Name));
        }

        public static void AddResource(this ScheduleContext scheduleContext, Resource resource)
        {
            scheduleContext.Resources.Add(resource.Name);
        }

        // Add a usable location such as a stockpile to the schedule context
        public static void AddLocation(this ScheduleContext scheduleContext, StockpileDefinition location)
        {
            scheduleContext.StockpileLocations.Add(location.Name);
        }

        // Add a usable location such as a heading to the schedule context
        public static void AddLocation(this ScheduleContext scheduleContext, LocationDefinition location)
        {
            // A fill location is added as a fill location, a mining location as a production location
            if (location.LocationType == LocationDefinition.LocationTypes.Fill)
                scheduleContext.FillLocations.Add(location.Name);
            else if (location.LocationType == LocationDefinition.LocationTypes.Mining)
                scheduleContext.ProductionLocations.Add(location.Name);
        }

        // Add a usable location such as a process to the schedule context
        public static void AddLocation(this ScheduleContext scheduleContext, ProcessDefinition location)
        {
            scheduleContext.ProcessLocations.Add(location.Name);
        }

        // Add a usable location such as a heading to the schedule context
        public static void AddLocation(this ScheduleContext scheduleContext, Heading location)
        {
            scheduleContext.DevelopmentLocations.Add(location.Name);
        }

        // Add a usable location such as a heading to the schedule context
        public static void AddLocation(this ScheduleContext scheduleContext, IMaterialHolder location)
        {
            // Check order matters: a LocationDefinition is routed through its own overload so the
            // type-based mapping applies. A holder of any other type is silently ignored.
            if (location is LocationDefinition)
                scheduleContext.AddLocation(location as LocationDefinition);
            else if (location is StockpileDefinition)
                scheduleContext.StockpileLocations.Add(location.Name);
            else if (location is ProcessDefinition)
                scheduleContext.ProcessLocations.Add(location.Name);
        }

        // Add an ancillary activity to the schedule context
        public static void AddActivity(this ScheduleContext scheduleContext, Activity activity)
        {
            scheduleContext.AncillaryActivities.Add(activity.Name);
        }
    }
}
