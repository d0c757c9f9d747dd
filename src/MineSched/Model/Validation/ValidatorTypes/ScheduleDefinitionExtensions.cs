/*
 * Extension methods on ScheduleDefinition that collect locations, material class names and
 * parameter hosts for validators to check against. GetLocations picks location kinds by
 * LocationTypes flags and streams the results of the per-kind getters, optionally adding members
 * of production collections and development groups. The material-class methods build a list of
 * accepted names from model values, grid-model seams and a fixed "UNDEFINED" entry, and treat
 * every other class name as invalid. GetValidLocationsForParameter builds a lazy set of hosts
 * allowed for a parameter, and IsInvalidLocation compares any set of holders against such a valid
 * set.
 */
using MineSched.Util;
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Development;
using Heading = MineSched.Model.Development.Heading;
using MineSched.Logic.GeoData;
using MineSched.Logic.Parameters;


namespace MineSched.Model.Validation.ValidatorTypes
{
    static class ScheduleDefinitionExtensions
    {
        /// <summary>
        /// Runs lazily, so nothing is read until the caller enumerates. Results come in a fixed
        /// order: production, production collection members, headings, group headings, fill,
        /// processes, stockpiles. An item reached both directly and through a collection is yielded
        /// twice.
        /// </summary>
        public static IEnumerable<INamedObject> GetLocations(this ScheduleDefinition schedule, LocationTypes locationTypes, ItemFilter filter, bool includeCollections = true)
        {
            if ((locationTypes & LocationTypes.ProductionLocations) > 0)
            {
                foreach (LocationDefinition loc in GetProductionLocations(schedule, filter)) yield return loc;

                // Collection members are not checked for Active, and the filter is applied to
                // their collection rather than to the location itself.
                if (includeCollections)
                    foreach (LocationDefinition coll in GetProductionLocationsInCollections(schedule, filter)) yield return coll;
            }

            if ((locationTypes & LocationTypes.DevelopmentLocations) > 0)
            {
                foreach (Heading loc in GetDevelopmentLocations(schedule, filter)) yield return loc;

                if (includeCollections)
                    foreach (Heading coll in GetHeadingsForDevelopmentGroups(schedule, filter)) yield return coll;
            }

            if ((locationTypes & LocationTypes.FillLocations) > 0)
                foreach (LocationDefinition loc in GetFillLocations(schedule, filter)) yield return loc;

            if ((locationTypes & LocationTypes.Processes) > 0)
                foreach (ProcessDefinition loc in GetProcesses(schedule, filter)) yield return loc;

            if ((locationTypes & LocationTypes.Stockpiles) > 0)
                foreach (StockpileDefinition loc in GetStockpiles(schedule, filter)) yield return loc;
        }

        /// <summary>
        /// Keeps only active mining locations, and applies the filter after the Active check.
        /// </summary>
        public static IEnumerable<LocationDefinition> GetProductionLocations(this ScheduleDefinition schedule, ItemFilter filter)
        {
            return
                schedule.Locations.Where(l => l.Active && l.LocationType == LocationDefinition.LocationTypes.Mining)
                        .Filter(filter);
        }

        /// <summary>
        /// Unlike the other getters, this one has no Active check, so every heading in the design
        /// reaches the filter.
        /// </summary>
        public static IEnumerable<Heading> GetDevelopmentLocations(this ScheduleDefinition schedule, ItemFilter filter)
        {
            return schedule.DevelopmentSetup.Design.Headings.Filter(filter);
        }

        /// <summary>
        /// Yields each location whose Collection is a collection that passes the filter, grouped by
        /// collection in filter order. The nested loop scans all locations once per collection.
        /// </summary>
        static IEnumerable<LocationDefinition> GetProductionLocationsInCollections(this ScheduleDefinition schedule, ItemFilter filter)
        {
            foreach (MiningLocationsCollection collection in schedule.Collections.Filter(filter))
                foreach (LocationDefinition location in schedule.Locations)
                    if (location.Collection == collection)
                        yield return location;
        }

        /// <summary>
        /// Mirrors the production version: the filter selects groups, and each heading linked to a
        /// kept group is yielded.
        /// </summary>
        static IEnumerable<Heading> GetHeadingsForDevelopmentGroups(this ScheduleDefinition schedule, ItemFilter filter)
        {
            foreach (DevelopmentDefinition hg in schedule.DevelopmentCollections.Filter(filter))
                foreach (Heading heading in schedule.DevelopmentSetup.Design.Headings)
                    if (heading.Collection == hg)
                        yield return heading;
        }

        public static IEnumerable<LocationDefinition> GetFillLocations(this ScheduleDefinition schedule, ItemFilter filter)
        {
            return schedule.Locations.Where(l => l.Active && l.LocationType == LocationDefinition.LocationTypes.Fill).Filter(filter);
        }

        public static IEnumerable<StockpileDefinition> GetStockpiles(this ScheduleDefinition schedule, ItemFilter filter)
        {
            return schedule.Stockpiles.Where(r => r.Active).Filter(filter);
        }

        public static IEnumerable<ProcessDefinition> GetProcesses(this ScheduleDefinition schedule, ItemFilter filter)
        {
            return schedule.Processes.Where(r => r.Active).Filter(filter);
        }

        /// <summary>
        /// Distinct compares MaterialClassDefinition objects, not names, so two classes with the
        /// same name can both stay. For example, class "Ore" with ModelValue "X" gives "Ore", and a
        /// seam with code "S1" and Type "X" adds "Ore:S1".
        /// </summary>
        public static IEnumerable<string> GetValidMaterialClassesNames(this ScheduleDefinition schedule)
        {
            var preValidation = schedule.MaterialClasses
                .Where(mc => !string.IsNullOrEmpty(mc.ModelValue));
            var validMattClass = preValidation.Distinct().Select(mc => mc.Name).ToList();

            var gridModelMattClasses = GetGridModelMaterialClassNames(schedule);
            validMattClass.AddRange(gridModelMattClasses);
            validMattClass.Add("UNDEFINED");
            return validMattClass;
        }

        /// <summary>
        /// Except also removes repeats, so each invalid name appears once. A class with an empty
        /// ModelValue is reported unless its name matches "UNDEFINED" or a grid-model "Name:Code"
        /// entry.
        /// </summary>
        public static IEnumerable<string> GetInvalidMaterialClassNames(this ScheduleDefinition schedule)
        {
            var validMattClass = GetValidMaterialClassesNames(schedule);

            return schedule.MaterialClasses.Select(p => p.Name).Except(validMattClass).ToList();
        }

        /// <summary>
        /// For every seam of every grid model source, each class whose ModelValue is "WAST" or
        /// equals the seam Type yields "Name:Code". The HashSet drops names repeated across models
        /// or seams.
        /// </summary>
        public static HashSet<string> GetGridModelMaterialClassNames(this ScheduleDefinition schedule)
        {
            var result = new HashSet<string>();
            var gridModelSources = schedule.GeologicalModels.OfType<GridModelSource>();
            if (gridModelSources.Any())
            {
                foreach (GridModelSource gmSource in gridModelSources)
                {
                    foreach (SeamSequenceDefinition ssd in gmSource.Model.GetSeams())
                    {
                        foreach (MaterialClassDefinition mc in schedule.MaterialClasses)
                        {
                            if (mc.ModelValue == "WAST" || mc.ModelValue == ssd.Type)
                            {
                                string mattClassWithSeam = string.Format("{0}:{1}", mc.Name, ssd.Code);
                                result.Add(mattClassWithSeam);
                            }
                        }
                    }
                }
            }

            return result;
        }

        public static bool ContainsNumericUserParameter(this ScheduleDefinition schedule, string name)
        {
            INamedObject parameter;

            if (schedule.UserDefinedParametersLookup.TryGetValue(name, out parameter))
            {
                // The lookup entry is cast directly, so any object stored under this name must be
                // a UserDefinedParameterDefinition or the cast throws.
                UserDefinedParameterDefinition udp = (UserDefinedParameterDefinition)parameter;
                return udp.Type == UserDefinedParameterType.Numeric;
            }
            else
                return false;
        }

        /// <summary>
        /// The out list gets every holder missing from validLocations, before any filtering, with
        /// repeats collapsed by Except. The method returns true only if at least one of those
        /// holders passes the filter, so out-of-filter mismatches are still listed but do not
        /// count.
        /// </summary>
        public static bool IsInvalidLocation(this ScheduleDefinition schedule, ItemFilter filter,
            IEnumerable<INamedObject> validLocations, IEnumerable<INamedObject> locationHolders,
            out List<INamedObject> invalidLocations)
        {
            invalidLocations = locationHolders.Except(validLocations).ToList();
            if (invalidLocations.Any())
            {
                var inconsitentLocations = invalidLocations.Filter(filter).ToList();
                if (inconsitentLocations.Any())
                {
                    return true;
                }
            }

            return false;
        }

        public static void GetValidLocationsForParameter(this ScheduleDefinition schedule, ParametersManager.ParameterFlag parameterFlag,
            out IEnumerable<INamedObject> validLocations)
        {
            // The method starts from an empty collection so that any mix of flags can append to
            // it. When no flag matches, the caller receives an empty sequence.
            validLocations = new Collection<INamedObject>();

            // Each test needs every bit of the named flag to be set in parameterFlag.
            if ((parameterFlag & ParametersManager.ParameterFlag.MiningLocation) == ParametersManager.ParameterFlag.MiningLocation)
            {
                // Concat builds a deferred query, so MaterialHolders is read when the result is
                // enumerated, not here. A host that meets more than one selected predicate appears
                // once for each.
                validLocations = validLocations.Concat(
                    (from host in schedule.MaterialHolders
                     where host.IsMiningLocation()
                     select host));
            }

            if ((parameterFlag & ParametersManager.ParameterFlag.FillLocation) == ParametersManager.ParameterFlag.FillLocation)
            {

                validLocations = validLocations.Concat(
                    (from host in schedule.MaterialHolders
                     where host.IsFillLocation()
                     select host));
            }

            if ((parameterFlag & ParametersManager.ParameterFlag.ProcessLocation) == ParametersManager.ParameterFlag.ProcessLocation)
            {
                validLocations = validLocations.Concat(
                    (from host in schedule.MaterialHolders
                     where host.IsProcess()
                     select host));
            }

            if ((parameterFlag & ParametersManager.ParameterFlag.StockpileLocation) == ParametersManager.ParameterFlag.StockpileLocation)
            {
                validLocations = validLocations.Concat(
                    (from host in schedule.MaterialHolders
                     where host.IsStockpile()
                     select host));
            }

            if ((parameterFlag & ParametersManager.ParameterFlag.AdditiveStockpileLocation) == ParametersManager.ParameterFlag.AdditiveStockpileLocation)
            {
                // schedule.Scenario is read inside the query, so its value at enumeration time
                // decides which hosts count as additive stockpiles.
                validLocations = validLocations.Concat(
                    (from host in schedule.MaterialHolders
                     where host.IsAdditiveStockpile(schedule.Scenario)
                     select host));
            }
        }
    }
}
