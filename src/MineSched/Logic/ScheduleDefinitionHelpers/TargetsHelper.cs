/*
 * Decides whether a quality target from the results corresponds to a quality target rule of the
 * schedule, matching by destination name, target code and material classes.
 */
using System;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Results;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public static class TargetsHelper
    {
        public static bool IsValidResultQualityTarget(this QualityTarget qt, ScheduleDefinition schedule)
        {
            var wildcard = new OrFilter();

            // Target class names with no class of that name in the schedule are skipped and add
            // nothing to the filter.
            foreach (string mcName in qt.MaterialClasses)
            {
                var mc = schedule.MaterialClasses
                    .FirstOrDefault(mc_ => mc_.Name == mcName);

                if (mc != null)
                {
                    wildcard.Add(new SpecificItemFilter(mc));
                }
            }

            // The class comparison counts how many schedule material classes the rule's wildcard
            // selects and how many the target's filter selects, and requires the two counts to be
            // equal.
            var rule = schedule.QualityTargetRules
                .Where(r => r.DestinationLocationName == qt.Destination &&
                    r.TargetCode == qt.Quality &&
                    schedule.MaterialClasses.Filter(r.MaterialClassesWildcard).Count() ==
                    schedule.MaterialClasses.Filter(wildcard).Count())
                .FirstOrDefault();

            return rule != null;
        }

    }
}
