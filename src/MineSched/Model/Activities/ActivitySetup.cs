
namespace MineSched.Model.Activities
{
    /// <summary>
    /// The activities of a schedule, the precedences between them, and the resources with their
    /// capacities and rates that carry them out. The mining activity always exists and is the
    /// first of <see cref="Activities"/>.
    /// </summary>
    public class ActivitySetup
    {
        private readonly ScheduleDefinition schedule;
        private readonly Activity miningActivity;
        private readonly FixedBindingList<Activity> activities = new FixedBindingList<Activity>();
        private readonly FixedBindingList<ActivityPrecedence> precedences = new FixedBindingList<ActivityPrecedence>();
        private readonly FixedBindingList<ActivityResource> resources = new FixedBindingList<ActivityResource>();
        private readonly FixedBindingList<ResourceCapacityRule> capacities = new FixedBindingList<ResourceCapacityRule>();
        private readonly FixedBindingList<MiningRateRule> rates = new FixedBindingList<MiningRateRule>();

        public ActivitySetup(ScheduleDefinition schedule)
        {
            this.schedule = schedule;
            miningActivity = new Activity { Type = ActivityType.Mining };
            activities.Add(miningActivity);
        }

        public ScheduleDefinition Schedule { get { return schedule; } }

        public Activity MiningActivity { get { return miningActivity; } }

        public FixedBindingList<Activity> Activities { get { return activities; } }

        public FixedBindingList<ActivityPrecedence> Precedences { get { return precedences; } }

        public FixedBindingList<ActivityResource> Resources { get { return resources; } }

        public FixedBindingList<ResourceCapacityRule> Capacities { get { return capacities; } }

        public FixedBindingList<MiningRateRule> Rates { get { return rates; } }
    }
}
