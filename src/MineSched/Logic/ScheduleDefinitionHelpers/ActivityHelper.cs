#region

using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

#endregion

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public static class ActivityHelper
    {
        #region Public methods

        /// <summary>
        ///     Create a new activity, add it to the schedule's <paramref name="schedule" />'s collection of activities, and
        ///     automatically generate a valid name.
        /// </summary>
        /// <remarks>
        ///     Activities that are not of the mining type receive a random color.
        ///     <para>
        ///         The automatically assigned name is based on the localized name of the activity type, made unique within the
        ///         schedule.
        ///     </para>
        /// </remarks>
        /// <param name="schedule">The schedule to add the activity to.</param>
        /// <param name="type">The type of the new <see cref="Activity" />.</param>
        /// <returns>The new <see cref="Activity" />.</returns>
        public static Activity CreateActivity(this ScheduleDefinition schedule, ActivityType type)
        {
            var activity = new Activity();
            activity.Type = type;

            // Mining activities are left without a color here, matching EnsureNonNullColors, which
            // also skips the mining type.
            if (type != ActivityType.Mining)
            {
                activity.ImageColor = ScheduleDefinition.GetRandomColor();
            }

            // The default name is the localized display value of the type, so the generated name
            // depends on the current culture.
            var initialName = GetDefaultActivityName(type);
            activity.EnsureValidName(schedule, initialName);

            schedule.ActivitySetup.Activities.Add(activity);

            return activity;
        }

        public static string GetDefaultActivityName(ActivityType type)
        {
            return EnumLocalizer.GetEnumDisplayValue(
                type, Resources.Culture, Resources.ResourceManager, RuntimeResourceManager.Default);
        }

        /// <summary>
        ///     Ensure that the name of the current <paramref name="activity" /> is valid in the provided
        ///     <paramref name="schedule" />. If is is not, a new one an semi-intelligent name will be assigned.
        /// </summary>
        /// <remarks>
        ///     If the initial name is not specified, the current <see cref="Activity.Name" /> is used as initial value.
        /// </remarks>
        /// <param name="activity">The activity whose name to check.</param>
        /// <param name="schedule">The schedule the activity belongs to.</param>
        /// <param name="initialName">Suggests a new name. If unspecified, the current name is used instead.</param>
        public static void EnsureValidName(this Activity activity, ScheduleDefinition schedule, string initialName = null)
        {
            // The activity is left out of the comparison set, so a name that collides only with
            // itself stays unchanged. This holds whether or not the activity is already in the
            // schedule.
            var rest = schedule.ActivitySetup.Activities.Except(activity).ToArray();
            var baseName = ScheduleDefinition.MakeSafeName(initialName ?? activity.Name);
            // The numbering for duplicates starts at 2, for example "Haulage" then "Haulage_2",
            // whereas resources start at 1.
            activity.Name = ScheduleDefinition.GetUniqueName(rest, baseName, "_", 2);
        }

        /// <summary>
        ///     Retrieve the activity whose <see cref="Activity.Name" /> matches <paramref name="name" />, or <c>null</c> if no such
        ///     activity exists in the <paramref name="schedule" />.
        /// </summary>
        /// <param name="schedule">The schedule to search in.</param>
        /// <param name="name">The desired name.</param>
        /// <returns>The activity whose <see cref="Activity.Name" /> matches <paramref name="name" />.</returns>
        public static Activity GetActivityByName(this ScheduleDefinition schedule, string name)
        {
            Activity activity = null;

            // The literal "MINING" resolves to the mining-type activity whatever its display name
            // is. It falls back to a normal name match only when no such activity exists.
            if (name == "MINING")
            {
                activity = schedule.ActivitySetup.Activities.FirstOrDefault(a => a.Type == ActivityType.Mining);
            }

            // The name match uses the scenario's name comparer. When several activities match, the
            // first one in the collection wins.
            activity = activity
                       ?? schedule.ActivitySetup.Activities.FirstOrDefault(
                           a => Scenario.NameEqualityComparer.Equals(a.Name, name));

            return activity;
        }

        /// <summary>
        ///     Remove the specified <paramref name="activity" /> from this <paramref name="schedule" />.
        /// </summary>
        /// <param name="schedule">The schedule to fix up.</param>
        /// <param name="activity">The activity to remove.</param>
        public static void RemoveActivity(this ScheduleDefinition schedule, Activity activity)
        {
            schedule.ActivitySetup.Activities.Remove(activity);
            schedule.ActivitySetup.Precedences.RemoveAll(p => p.Predecessor == activity || p.Successor == activity);
            schedule.ActivitySetup.Rates.RemoveAll(r => r.Activity == activity);
            // Capacity rules are matched by comparing the string form of their activity filter
            // with the activity's name. This step must run while the activity still has its name.
            schedule.ActivitySetup.Capacities.RemoveAll(
                r => Scenario.NameEqualityComparer.Equals(r.Activities.ToString(), activity.Name));

            // Per-location properties keyed by the activity are dropped as well, so no location
            // keeps a reference to a removed activity.
            foreach (var location in schedule.MiningLocations)
                location.ActivityProperties.Remove(activity);
        }

        public static KeyValuePair<ActivityResource, ResourceCapacityRule> CreateNewActivityResource(
            this ScheduleDefinition schedule,
            string name)
        {
            var resource = new ActivityResource();
            // Resource names are made unique against existing resources, with the suffix numbering
            // starting at 1.
            resource.Name = ScheduleDefinition.GetUniqueName(schedule.ActivitySetup.Resources, name, "_", 1);
            schedule.ActivitySetup.Resources.Add(resource);

            // Every new resource gets its own capacity rule, added to the schedule together with
            // it. The returned pair lets callers reach both.
            var capacityRule = CreateResourceCapacityRule(resource);
            schedule.ActivitySetup.Capacities.Add(capacityRule);

            return new KeyValuePair<ActivityResource, ResourceCapacityRule>(resource, capacityRule);
        }

        /// <summary>
        ///     Gets a <see cref="ResourceCapacityRule" /> for the specified <paramref name="resource" />, with an initial value.
        /// </summary>
        /// <param name="resource">The resource.</param>
        public static ResourceCapacityRule CreateResourceCapacityRule(ActivityResource resource)
        {
            var rule = new ResourceCapacityRule {Comments = "Initial value"};
            rule.ResourcesWildcard = new SpecificItemFilter(resource);
            return rule;
        }

        /// <summary>
        ///     Determines whether <paramref name="schedule" /> accepts assigning an <see cref="ActivityResource" /> to the
        ///     specified <paramref name="activity" /> .
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        /// <param name="activity">The activity.</param>
        /// <returns>
        ///     <c>true</c> if accepted; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanAcceptResourceAllocation(this ScheduleDefinition schedule, Activity activity)
        {
            // Only non-mining activities accept resource allocations. The schedule argument is not
            // consulted.
            return activity.Type != ActivityType.Mining;
        }

        /// <summary>
        ///     Determines whether there already is the specified <paramref name="resource" /> assigned to <paramref name="activity" />.
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        /// <param name="activity">The activity.</param>
        /// <param name="resource">The resource.</param>
        /// <returns>
        ///     <c>true</c> if allocated; otherwise, <c>false</c>.
        /// </returns>
        public static bool ResourceAllocationExists(this ScheduleDefinition schedule, Activity activity, Resource resource)
        {
            // Allocation is recognised only by a rate rule whose resource filter equals a filter
            // for exactly this resource. Rules that reach the resource through a wider wildcard do
            // not count.
            var rule = schedule.ActivitySetup.Rates.FirstOrDefault(
                r => r.Activity == activity && r.ResourceWildcard.Equals(new SpecificItemFilter(resource)));

            return rule != null;
        }

        public static MiningRateRule CreateActivityRateRule(
            this ScheduleDefinition schedule,
            Activity activity,
            ActivityResource resource,
            RuleCreationOption addBehaviour)
        {
            var rule = new ProductionRateRule();
            rule.Activity = activity;
            rule.ResourceWildcard = new SpecificItemFilter(resource);
            rule.LocationWildcard = FilterHelper.All;
            rule.Parameter = "MAX_RATE";
            // The rate value is the resource's maximum capacity as text. If that capacity is null,
            // ToString on the empty decimal? gives an empty string.
            rule.Value = schedule.GetMaximumCapacityForResource(resource).ToString();

            // With any option other than AddToList, the rule is only built and returned, and the
            // schedule is not changed.
            if (addBehaviour == RuleCreationOption.AddToList)
            {
                schedule.ActivitySetup.Rates.Add(rule);
            }

            return rule;
        }

        public static decimal? GetMaximumCapacityForResource(this ScheduleDefinition schedule, ActivityResource res)
        {
            return MiningResourceHelper.GetMaximumCapacityForResource(res, schedule.ActivitySetup.Capacities);
        }

        public static IEnumerable<Activity> GetSuccessors(
            this IEnumerable<ActivityPrecedence> precedences,
            Activity predecessor)
        {
            // A null precedence collection yields an empty sequence instead of throwing.
            return precedences?.Where(p => p.Predecessor == predecessor).Select(p => p.Successor) ??
                   new Activity[] {};
        }

        public static IEnumerable<Activity> GetPredecessors(
            this IEnumerable<ActivityPrecedence> precedences,
            Activity successor)
        {
            return precedences?.Where(p => p.Successor == successor).Select(p => p.Predecessor) ??
                   new Activity[] {};
        }

        public static IEnumerable<MiningRateRule> GetActivityRateRulesExplicitlyMatching(
            this ScheduleDefinition schedule,
            ActivityResource res)
        {
            var resourceFilter = new SpecificItemFilter(res);
            // The result is materialised with ToList so callers can remove rules from Rates while
            // iterating over it.
            return schedule.ActivitySetup.Rates.Where(rule => rule.ResourceWildcard.Equals(resourceFilter)).ToList();
        }

        /// <summary>
        ///     Removes the specified resource from the schedule.
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        /// <param name="resource">The resource.</param>
        public static void DeleteActivityResource(this ScheduleDefinition schedule, ActivityResource resource)
        {
            // Both collections are held in update blocks while the rules and the resource are
            // removed, so the removals happen inside a single update for each collection.
            using (schedule.ActivitySetup.Rates.UpdateBlock(true))
            using (schedule.ActivitySetup.Capacities.UpdateBlock(true))
            {
                // Remove production rules where the ResourceWildcard matches the resource name
                foreach (var rule in GetActivityRateRulesExplicitlyMatching(schedule, resource))
                {
                    schedule.ActivitySetup.Rates.Remove(rule);
                }

                // delete capacities where the wildcard matches the resource name
                foreach (var rule in GetActivityResourceCapacityRulesMatching(schedule, resource))
                {
                    schedule.ActivitySetup.Capacities.Remove(rule);
                }

                // delete the actual resource
                schedule.ActivitySetup.Resources.Remove(resource);
            }
        }

        public static IEnumerable<ResourceCapacityRule> GetActivityResourceCapacityRulesMatching(
            this ScheduleDefinition schedule,
            ActivityResource res)
        {
            var resourceFilter = new SpecificItemFilter(res);
            return schedule.ActivitySetup.Capacities.Where(
                        rule => rule.ResourcesWildcard.Equals(resourceFilter)).ToList();
        }

        #endregion

        public static Activity[] CalculateActivitySequence(
            IEnumerable<Activity> activitiesSequence,
            IEnumerable<ActivityPrecedence> precedences)
        {
            var sequence = activitiesSequence.ToArray();

            // The original order is used as a tie-breaker if the precedence order is unclear.
            var originalOrder = sequence.Select((item, index) => Tuple.Create(item, index)).ToDictionary(
                pair => pair.Item1, pair => pair.Item2);

            // The level of each item when considering precedence
            var levelOrder = new Dictionary<Activity, int>();

            // The "seed" is the set of items with no predecessors
            var seed = sequence.Where(
                a => !precedences.GetPredecessors(a).Any()).ToList();
            // Items on a cycle with no root above them never enter the seed, so they stay out of
            // the level map until the fallback below.
            var hit = new HashSet<Activity>();
            var level = 0;

            // Breadth-first walk from the seed set. A successor enters the seed only once all of its
            // predecessors are hit, so each item ends at its longest path from a root. Example: with
            // A→B, A→C and C→B, B is set to level 2.
            while (seed.Any())
            {
                var items = seed.ToArray();
                seed.Clear();

                foreach (var item in items)
                {
                    hit.Add(item);
                    levelOrder[item] = level;

                    foreach (var successor in precedences.GetSuccessors(item))
                    {
                        // Items already in the hit set are skipped, as are items with a
                        // predecessor not yet hit.
                        if (!hit.Contains(successor)
                            && precedences.GetPredecessors(successor).All(p => hit.Contains(p)))
                        {
                            seed.Add(successor);
                        }
                    }
                }

                level++;
            }

            // Items that were never reached are placed after all others
            foreach (var item in sequence)
                if (!levelOrder.ContainsKey(item))
                    levelOrder[item] = int.MaxValue;

            // Items with equal levels keep their input order, because the second key is each
            // item's index in the input. Example: B and C both at level 1, with C listed first in
            // the input, come out as C then B.
            var ordered = sequence.OrderBy(a => levelOrder[a]).ThenBy(a => originalOrder[a]);
            return ordered.ToArray();
        }

        /// <summary>
        ///     Builds a dictionary of rate rules grouped by activity (does NOT include rate rules that do not specify an activity).
        /// </summary>
        /// <param name="schedule">The schedule to analyze.</param>
        public static Dictionary<Activity, MiningRateRule[]> GetRateRulesForActivities(ScheduleDefinition schedule)
        {
            var rulesByActivity = from rate in schedule.ActivitySetup.Rates
                                  where rate.Activity != null
                                  group rate by rate.Activity;

            // Each activity with at least one rate rule gets an array of its rules in collection
            // order. Activities without rules have no key at all.
            return rulesByActivity.ToDictionary(pair => pair.Key, pair => pair.ToArray());
        }

        public static void EnsureNonNullColors(ActivitySetup setup)
        {
            // Only missing colors are filled in, so colors that already exist are kept.
            foreach (var activity in setup.Activities)
                if (!activity.ImageColor.HasValue && activity.Type != ActivityType.Mining)
                {
                    activity.ImageColor = ScheduleDefinition.GetRandomColor();
                }
        }
    }
}
