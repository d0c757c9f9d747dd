/*
 * Classifies a schedule's material holders by their runtime type (mining, fill, stockpile,
 * process, development, mining-location collection). On that classification it builds the source
 * and destination lists, the table of allowed movement pairs and the parameter flags. Helpers
 * create rules and add them to the schedule's collections, or remove them from there. The
 * eventual-materials search walks movement rules backwards from a destination through each rule's
 * accepted sources. It shares one visited map across the recursion, so each holder is resolved
 * once and cycles end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Parameters;
using MineSched.Model;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public static class MaterialMovementHelper
    {
        #region Material movement rules helpers

        /// <summary>
        /// Fill locations are excluded in both branches. A one-pit scenario drops mining-location
        /// collections but keeps underground mining locations; any other configuration does the
        /// reverse.
        /// </summary>
        public static IEnumerable<IMaterialHolder> GetMaterialSources(this ScheduleDefinition schedule)
        {

            if (schedule.Scenario.Configuration == ScenarioConfigurations.OnePit)
            {
                return schedule.MaterialHolders.Where(l =>
                    !IsFillLocation(l) &&
                    !IsMiningLocationsCollection(l));
            }
            else
            {
                return schedule.MaterialHolders.Where(l =>
                    !IsFillLocation(l) &&
                    !IsUndergroundMiningLocation(l));
            }
        }

        public static IEnumerable<IMaterialHolder> GetMaterialSourcesOfTypePitAndStockpile(this ScheduleDefinition schedule)
        {
            // Unlike GetMaterialSources, fill locations are kept here; only processes, development
            // definitions and mining-location collections are dropped.
            return schedule.MaterialHolders.Where(h => !IsProcess(h) && !IsDevelopmentDefinition(h) && !IsMiningLocationsCollection(h));
        }

        public static IEnumerable<IMaterialHolder> GetMaterialDestinations(this ScheduleDefinition schedule)
        {
            return schedule.MaterialHolders.Where(l => IsMaterialDestination(l));
        }

        public static bool MaterialMovementExists(this ScheduleDefinition schedule, IMaterialHolder from, IMaterialHolder to)
        {
            // The destination is matched by name with the case-sensitive string ==, and the source
            // through the wildcard's AcceptItem. Rules with a null destination or wildcard are
            // skipped, and a rule's Active flag is not checked.
            return schedule.MaterialMovementRules.Any(r => r.DestinationLocation != null && r.DestinationLocation.Name == to.Name && r.SourceLocationWildcard != null && r.SourceLocationWildcard.AcceptItem(from));
        }

        #endregion

        #region IMaterialHolder helper functions

        public static bool IsMiningLocation(this IMaterialHolder holder)
        {
            // Any holder that is not a LocationDefinition gives false, so the cast runs only after
            // the type test succeeds.
            return holder is LocationDefinition &&  ((LocationDefinition)holder).LocationType == LocationDefinition.LocationTypes.Mining;
        }

        public static bool IsUndergroundMiningLocation(this IMaterialHolder holder)
        {
            // The && short-circuits, so the cast is reached only once IsMiningLocation has
            // confirmed a LocationDefinition.
            return IsMiningLocation(holder) && ((LocationDefinition)holder).Configuration == LocationDefinition.LocationConfiguration.Underground;
        }

        public static bool IsMiningLocationsCollection(this IMaterialHolder holder)
        {
            return holder is MiningLocationsCollection;
        }

        public static bool IsFillLocation(this IMaterialHolder holder)
        {
            return holder is LocationDefinition && ((LocationDefinition)holder).LocationType == LocationDefinition.LocationTypes.Fill;
        }

        public static bool IsStockpile(this IMaterialHolder holder)
        {
            return holder is StockpileDefinition;
        }

        public static bool IsAdditiveStockpile(this IMaterialHolder holder, Scenario scenario)
        {
            // a stockpile is additive if it is never the destination in any material movement rule
            return  
                IsStockpile(holder) &&
                !scenario.ScheduleDefinition.MaterialMovementRules.Any(m => m.DestinationLocation != null && Scenario.NameComparer.Equals(m.DestinationLocation.Name, holder.Name));
        }

        public static bool IsProcess(this IMaterialHolder holder)
        {
            return holder is ProcessDefinition;
        }

        public static bool IsDevelopmentDefinition(this IMaterialHolder holder)
        {
            return holder is DevelopmentDefinition;
        }

        /// <summary>
        /// The schedule's material holders the filter accepts. Fill locations are the dumps; the
        /// schedule holds material qualities and cut-off definitions apart from its holders, so
        /// they are never among them.
        /// </summary>
        public static IEnumerable<IMaterialHolder> GetMaterialHolders(ScheduleDefinition schedule, ItemFilter filter,
            bool includeMaterialQualitiesHolders = true, bool includeCutoffDefinitions = true, bool includeDumps = true)
        {
            // Of the three flags, only includeDumps changes the result; when it is false, fill
            // locations are removed after the filter runs.
            return schedule.MaterialHolders.Filter(filter).Where(holder => includeDumps || !holder.IsFillLocation());
        }

        public static bool IsMaterialDestination(this IMaterialHolder holder)
        {
            // Mining locations, mining-location collections and development definitions are
            // therefore never destinations.
            return holder.IsFillLocation() || holder.IsProcess() || holder.IsStockpile();
        }

        #endregion

        public static bool CanCreateMaterialMovement(IMaterialHolder from, IMaterialHolder to)
        {
            // a material movement can be created if the following is true:
            // - it never starts and ends at the same location
            // - it does not start from a fill location
            // - it does not end in a mining location or development location
            // - neither source nor destination is inactive
            return from != to &&
                from.Active && to.Active &&
                (
                    (from.IsMiningLocation() && to.IsStockpile()) ||
                    (from.IsMiningLocation() && to.IsProcess()) ||
                    (from.IsMiningLocation() && to.IsFillLocation()) ||
                    (from.IsMiningLocationsCollection() && to.IsStockpile()) ||
                    (from.IsMiningLocationsCollection() && to.IsProcess()) ||

                    (from.IsStockpile() && to.IsProcess()) ||
                    (from.IsStockpile() && to.IsStockpile()) ||
                    (from.IsMiningLocationsCollection() && to.IsFillLocation()) ||
                    (from.IsStockpile() && to.IsFillLocation()) ||
                    
                    (from.IsProcess() && to.IsProcess()) ||
                    (from.IsDevelopmentDefinition() && to.IsProcess()) ||
                    (from.IsDevelopmentDefinition() && to.IsStockpile()) ||
                    (from.IsDevelopmentDefinition() && to.IsFillLocation())
                );
        }

        public static MaterialMovementRule CreateMaterialMovement(this Scenario scenario, IMaterialHolder from, IMaterialHolder to)
        {
            // No check against CanCreateMaterialMovement or existing rules is made, so calling
            // twice adds two equal rules.
            var rule = new MaterialMovementRule();
            // The source wildcard accepts only this one holder.
            rule.SourceLocationWildcard = new SpecificItemFilter(from);
            rule.Active = true;
            rule.DestinationLocation = to;
            scenario.ScheduleDefinition.MaterialMovementRules.Add(rule);

            return rule;
        }

        public static LocationPrecedence CreatePrecedence(this ScheduleDefinition schedule, LocationDefinition predecessor, LocationDefinition successor)
        {
            var rule = new LocationPrecedence();
            rule.Active = true;
            rule.Predecessor = predecessor;
            rule.Successor = successor;
            // Like CreateMaterialMovement, this appends without looking for an existing precedence
            // between the same pair.
            schedule.LocationPrecedences.Add(rule);

            return rule;
        }

        public static void Remove(this ScheduleDefinition schedule, MaterialMovementRule rule)
        {
            // Matches are collected first and removed after the loop, so the collection is not
            // changed while it is being enumerated.
            var rulesToRemove = new List<MaterialMovementRule>();
            foreach (var r in schedule.MaterialMovementRules)
            {
                // A match needs an equal source wildcard, the same destination object and an equal
                // material-class wildcard. Every duplicate of the given rule is removed, even when
                // the passed instance is not itself in the collection.
                if (r.SourceLocationWildcard != null &&
                    r.SourceLocationWildcard.Equals(rule.SourceLocationWildcard) &&
                    ReferenceEquals(r.DestinationLocation, rule.DestinationLocation) &&
                    r.MaterialClassesWildcard.Equals(rule.MaterialClassesWildcard))
                {
                    rulesToRemove.Add(r);                    
                }
            }
            schedule.MaterialMovementRules.Remove(rulesToRemove);
        }

        public static ParametersManager.ParameterFlag GetFlagsForLocationTypes(this IEnumerable<IMaterialHolder> holders, Scenario scenario = null)
        {
            // An empty sequence returns Undefined; each holder ORs in one bit, so a mining
            // location and a process give MiningLocation | ProcessLocation.
            var flag = ParametersManager.ParameterFlag.Undefined;
            foreach (var holder in holders)
            {
                if (holder.IsMiningLocation())
                {
                    flag |= ParametersManager.ParameterFlag.MiningLocation;
                }
                else if (holder.IsFillLocation())
                {
                    flag |= ParametersManager.ParameterFlag.FillLocation;
                }
                else if (holder.IsStockpile())
                {
                    // Without a scenario the rules cannot be checked, so every stockpile falls
                    // back to StockpileLocation.
                    if (scenario != null && holder.IsAdditiveStockpile(scenario))
                    {
                        flag |= ParametersManager.ParameterFlag.AdditiveStockpileLocation;
                    }
                    else
                    {
                        flag |= ParametersManager.ParameterFlag.StockpileLocation;
                    }
                }
                else if (holder.IsProcess())
                {
                    flag |= ParametersManager.ParameterFlag.ProcessLocation;
                }
                else if (!holder.IsDevelopmentDefinition() && !holder.IsMiningLocationsCollection())
                {
                    throw new Exception("Cannot determine flag for unknown IMaterialHolder type: " + holder.GetType().Name);
                }
            }
            return flag;
        }

        #region Material movement in DAG

        public static IMaterialHolder[] GetSourceLocations(ScheduleDefinition schedule,  MaterialMovementRule r)
        {
            // The destination itself and any pair CanCreateMaterialMovement rejects, such as an
            // inactive holder, are dropped from the wildcard's matches.
            return FilterHelper.Filter(schedule.MaterialHolders, r.SourceLocationWildcard)
                .Where(loc => loc != r.DestinationLocation && CanCreateMaterialMovement(loc, r.DestinationLocation))
                .ToArray();
        }

        
        /// <summary>
        /// Each public overload starts a fresh visited map, so results are not cached from one call
        /// to the next.
        /// </summary>
        public static IEnumerable<MaterialClassDefinition> GetEventualMaterials(ScheduleDefinition schedule, IMaterialHolder destination)
        {
            var visited = new Dictionary<IMaterialHolder, MaterialClassDefinition[]>();
            return GetEventualMaterials(schedule, destination, visited);
        }

        public static IEnumerable<MaterialClassDefinition> GetEventualMaterials(ScheduleDefinition schedule, MaterialMovementRule rule)
        {
            var visited = new Dictionary<IMaterialHolder, MaterialClassDefinition[]>();
            return GetEventualMaterials(schedule, rule, visited);
        }

        private static MaterialClassDefinition[] GetEventualMaterials(ScheduleDefinition schedule, MaterialMovementRule r, Dictionary<IMaterialHolder, MaterialClassDefinition[]> visited)
        {
            var sources = GetSourceLocations(schedule, r);
            var materials = new List<MaterialClassDefinition>();
            // Sources already in the visited map reuse their stored result. A holder still being
            // resolved holds an empty entry, which breaks cycles.
            var cycle = sources.Select(d => GetEventualMaterials(schedule, d, visited)).ToArray();
            foreach (var c in cycle)
            {
                materials.AddRange(c);
            }

            // The gathered list may hold repeats; the rule's material-class wildcard narrows it,
            // and the destination-side overload removes repeats with Distinct.
            return FilterHelper.Filter(materials, r.MaterialClassesWildcard).ToArray();
        }


        private static MaterialClassDefinition[] GetEventualMaterials(ScheduleDefinition schedule, IMaterialHolder destination, Dictionary<IMaterialHolder, MaterialClassDefinition[]> visited)
        {
            MaterialClassDefinition[] result;
            if (!visited.TryGetValue(destination, out result))
            {
                // The empty placeholder is stored before recursing, so a holder that is reached
                // again while it is still being resolved contributes nothing.
                result = new MaterialClassDefinition[0];
                visited[destination] = result;
                // Destinations are matched by reference, and inactive rules are included.
                var rules = schedule.MaterialMovementRules.Where(r => r.DestinationLocation == destination);
                var enumerable = rules as MaterialMovementRule[] ?? rules.ToArray();
                if (enumerable.Any())
                {
                    var supportList = new List<MaterialClassDefinition>();
                    foreach (var r in enumerable)
                    {
                        supportList.AddRange(GetEventualMaterials(schedule, r, visited));
                    }
                    result = supportList.Distinct().ToArray();
                }
                else //no rules for destination
                {
                    // A holder that no rule feeds, such as a pit, is taken to yield every material
                    // class. With pit → stockpile → process, the process rule reaches the
                    // stockpile, whose rule reaches the pit, which gives all classes; each rule's
                    // wildcard then narrows them on the way back.
                    result = schedule.MaterialClasses.ToArray();
                }
                // Holders resolved inside a cycle keep the results they computed while this entry
                // was still empty.
                visited[destination] = result;
            }
          
            return result;
        }
      
        #endregion
    }
}
