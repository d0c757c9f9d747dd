/*
 * Validates an active activity resource's name against the rest of the schedule and yields at most
 * one error. A clash with any mining resource name is checked first and ends validation. The check
 * for duplicates among activity resources runs only when no mining resource shares the name.
 */
using System.Collections.Generic;
using MineSched.Exceptions;
using MineSched.Model.Activities;
using System.Linq;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class AncillaryActivityResourceValidator : Validator<ActivityResource, AncillaryActivityResourceValidator>
    {
        private static ProblemContext GetProblemContext(ActivityResource activityResource)
        {
            var summary = new FormattedString(() => ValidatorResources.ACTIVITY_RESOURCE_SUMMARY, activityResource.Name);
            var context = new MineSched.Exceptions.ScheduleContext();
            context.AddResource(activityResource);
            return new ProblemContext(context, activityResource, summary);
        }

        public override IEnumerable<Problem> Validate(ActivityResource activityResource)
        {
            // Inactive resources produce no problems and no context.
            if (!activityResource.Active)
            {
                yield break;
            }

            var context = GetProblemContext(activityResource);

            // The yield break after each problem keeps one resource from getting both errors.
            if (CheckMiningResourcesWithSameName(activityResource))
            {
                yield return new Problem(context, Severity.Error, () => ValidatorResources.ACTIVITY_RESOURCE_NAME_SAME_AS_MINING_RESOURCE, activityResource.Name);
                yield break;
            }

            if (CheckForActivityResourcesWithDuplicateNames(activityResource))
            {
                yield return new Problem(context, Severity.Error, () => ValidatorResources.ACTIVITY_RESOURCE_WITH_DUPLICATE_NAME, activityResource.Name);
                yield break;
            }
        }

        private bool CheckMiningResourcesWithSameName(ActivityResource activityResource)
        {
            // Names are compared with string ==, which is exact and case-sensitive, so "Drill" and
            // "drill" do not clash.
            return Schedule.MiningResources.Any(miningResource => miningResource.Name == activityResource.Name);
        }

        private bool CheckForActivityResourcesWithDuplicateNames(ActivityResource activityResource)
        {
            // The != test skips the resource being validated, so it is not counted as its own
            // duplicate; two other resources sharing a name are each reported when each is
            // validated.
            return Schedule
                .ActivitySetup
                .Resources
                .Any(res => res != activityResource && res.Name == activityResource.Name);
        }
    }
}
