using System.Collections.Generic;
using System.Linq;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Queries over the items of a schedule definition.
    /// </summary>
    public static class DefinitionQueries
    {
        /// <summary>
        /// The schedule's material holders, collections included, that the filter accepts.
        /// </summary>
        public static IEnumerable<IMaterialHolder> FindMatchedHolders(this ScheduleDefinition schedule, ItemFilter filter)
        {
            return schedule.MaterialHolders.Filter(filter);
        }

        /// <summary>
        /// The schedule's material holders that the wildcard names, leaving out the names of
        /// material movement definitions; no wildcard matches nothing.
        /// </summary>
        public static IEnumerable<IMaterialHolder> FindMatchedHolders(this ScheduleDefinition schedule, string wildcard, IEnumerable<string> movementNames)
        {
            var filter = FilterHelper.WildcardToFilter(wildcard, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialHoldersLookup, true);
            return schedule.FindMatchedHolders(filter).Where(holder => !movementNames.Contains(holder.Name));
        }

        /// <summary>
        /// The material class filters of the active material movements into the holder.
        /// </summary>
        public static IEnumerable<ItemFilter> GetDefinedMaterialFilters(this ScheduleDefinition schedule, IMaterialHolder holder)
        {
            return schedule.MaterialMovementRules.Where(r => r.Active && r.DestinationLocation == holder).Select(r => r.MaterialClassesWildcard);
        }
    }
}
