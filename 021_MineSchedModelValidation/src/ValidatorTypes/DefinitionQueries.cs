using System.Collections.Generic;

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
    }
}
